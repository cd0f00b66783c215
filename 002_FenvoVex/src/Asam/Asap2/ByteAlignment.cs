using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    /// <summary>
    /// Default byte alignment for this module.
    /// </summary>
    public class ByteAlignment
    {
        /// <summary>
        /// Alignment border value for this module, serialized as a plain attribute.
        /// </summary>
        [XmlAttribute]
        public short AlignmentBorder { get; set; }

        /// <summary>
        /// Shows the bare border number, for example "4".
        /// </summary>
        public override string ToString()
        {
            return AlignmentBorder.ToString();
        }
    }
}
