using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    /// <summary>
    /// RES_AXIS_PTS_X has a fixed size to make it easier to reserve memory
    /// for possible axis point numbers while knowing the maximum number
    /// of points on a rescaling axis.
    /// </summary>
    public class FixedNumberOfAxisPointsZ
    {
        /// <summary>
        /// Fixed count used to size the reserved memory. It is 0 when absent.
        /// </summary>
        [XmlAttribute]
        public short NumberOfAxisPoints { get; set; }

        /// <summary>
        /// Returns the point count as decimal text.
        /// </summary>
        public override string ToString()
        {
            return NumberOfAxisPoints.ToString();
        }
    }
}
