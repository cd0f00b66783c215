using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    /// <summary>
    /// Defines a set of equidistant axis points defined by parameters.
    /// </summary>
    public class FixedAxisParameters
    {
        /// <summary>
        /// Defines the number of axis points in this axis.
        /// </summary>
        /// <remarks>
        /// This is a mandatory attribute.
        /// </remarks>
        [XmlAttribute("Numberapo")]
        public short NumberOfAxisPoints { get; set; }

        /// <summary>
        /// Defines offset of the first axis point.
        /// </summary>
        /// <remarks>
        /// Offset is calculated as value = (offset + shift * element_no)
        /// or integer = (offset + element_no). This is a mandatory attribute.
        /// </remarks>
        [XmlAttribute]
        public short Offset { get; set; }

        /// <summary>
        /// Defines shift of this axis.
        /// </summary>
        /// <remarks>
        /// The attribute is mandatory in ASAP2 2.0 but not defined in ASAP2 2.5 anymore.
        /// </remarks>
        [XmlAttribute]
        public short Shift { get; set; }
    }
}
