using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    /// <summary>
    /// FIX_AXIS_PAR_DIST defines a fixed number of axis points whose values can be calculated
    /// with the algorithm: Example formula X = (axis_points_x + (element_no -1) * distance)
    /// </summary>
    /// <remarks>
    /// This is a mandatory attribute.
    /// </remarks>
    public class FixedNumberOfAxisPointsX
    {
        /// <summary>
        /// Point count. It is 0 when absent, which gives no computed points.
        /// </summary>
        [XmlAttribute]
        public short NumberOfAxisPoints { get; set; }

        /// <summary>
        /// Returns the point count as decimal text.
        /// </summary>
        public override string ToString()
        {
            return this.NumberOfAxisPoints.ToString();
        }
    }
}
