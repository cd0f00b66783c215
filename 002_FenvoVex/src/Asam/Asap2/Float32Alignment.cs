using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    /// <summary>
    /// Alignment border for data type FLOAT32_IEEE.
    /// </summary>
    public class Float32Alignment
    {
        /// <summary>
        /// Alignment border for FLOAT32_IEEE. It is 0 when absent.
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
