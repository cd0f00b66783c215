using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    /// <summary>
    /// Alignment border for data type FLOAT64_IEEE.
    /// </summary>
    public class Float64Alignment
    {
        /// <summary>
        /// Alignment border for FLOAT64_IEEE. It is 0 when absent.
        /// </summary>
        [XmlAttribute]
        public short AlignmentBorder { get; set; }

        /// <summary>
        /// Returns the border as decimal text.
        /// </summary>
        public override string ToString()
        {
            return AlignmentBorder.ToString();
        }
    }
}
