/*
 * Holds seven SI base-quantity exponents as short XML attributes, each limited to -32768 through
 * 32767. Each is a value type that defaults to 0 and is always written, so an exponent that was
 * never set appears as 0.
 */
namespace FenvoVex.Asam.Asap2
{

    public class SIExponents
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short AmountOfSubstance { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short ElectricCurrent { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short Length { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short LuminousIntensity { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short Mass { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short Temperature { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short Time { get; set; }
    }
}
