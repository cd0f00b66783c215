using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    /// <summary>
    /// Specifies the size in bits of the data type used for overall bitwise
    /// data acquisition..
    /// </summary>
    public class DataSize
    {
        /// <summary>
        /// Size in bits, stored as a short attribute. It is 0 when absent.
        /// </summary>
        [XmlAttribute]
        public short Size { get; set; }

        /// <summary>
        /// Returns the bit count as decimal text.
        /// </summary>
        public override string ToString()
        {
            return Size.ToString();
        }
    }
}
