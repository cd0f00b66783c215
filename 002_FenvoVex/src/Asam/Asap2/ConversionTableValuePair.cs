using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    /// <summary>
    /// Contains the supporting point pairs "physical value"
    /// with according "internal value" of the conversion table.
    /// </summary>
    public class ConversionTableValuePair
    {
        /// <summary>
        /// Input value.
        /// </summary>
        [XmlAttribute("InVal")]
        public double Input { get; set; }

        /// <summary>
        /// Output value.
        /// </summary>
        [XmlAttribute("OutVal")]
        public double Output { get; set; }
    }
}
