using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    /// <summary>
    /// Defines a set of equidistant axis points defined by parameters.
    /// The distance between two axis points is variable.
    /// </summary>
    public class FixedAxisParametersDistance
    {
        /// <summary>
        /// Number of axis points in this axis.
        /// </summary>
        /// <remarks>
        /// This is a mandatory attribute.
        /// </remarks>
        [XmlAttribute("Numberapo")]
        public short NumberOfAxisPoints { get; set; }

        /// <summary>
        /// Defines offset of the first value.
        /// </summary>
        /// <remarks>
        /// offset is at element_no == 1. This is a mandatory attribute.
        /// </remarks>
        [XmlAttribute]
        public short Offset { get; set; }

        /// <summary>
        /// distance between two values.
        /// </summary>
        /// <remarks>
        /// This is a mandatory attribute.
        /// </remarks>
        [XmlAttribute]
        public short Distance { get; set; }
    }
}
