using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    /// <summary>
    /// Determines the byte order for the data type of this CHARACTERISTIC.
    /// </summary>
    /// <remarks>
    /// This is an optional attribute.
    /// </remarks>
    public class ByteOrder
    {
        /// <summary>
        /// The attribute is named "ByteOrder", the same as the class.
        /// </summary>
        [XmlAttribute("ByteOrder")]
        public ByteOrderEnumeration Order { get; set; }

        /// <summary>
        /// Shows the enum member name, for example for display in lists.
        /// </summary>
        public override string ToString()
        {
            return Order.ToString();
        }
    }
}
