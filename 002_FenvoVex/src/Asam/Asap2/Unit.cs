/*
 * Describes a unit for XML. Name, LongIdentifier and Display are string attributes that read as
 * empty when null, and Type is an enum attribute. SI_EXPONENTS, UNIT_CONVERSION and REF_UNIT are
 * optional child elements that stay null and unwritten unless set.
 */
namespace FenvoVex.Asam.Asap2
{
    public class Unit
    {
        private string display;
        private string longIdentifier;
        private string name;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Display
        {
            get
            {
                return this.display ?? string.Empty;
            }
            set
            {
                this.display = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LongIdentifier
        {
            get
            {
                return this.longIdentifier ?? string.Empty;
            }
            set
            {
                this.longIdentifier = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name
        {
            get
            {
                return this.name ?? string.Empty;
            }
            set
            {
                this.name = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("SI_EXPONENTS")]
        public Asap2.SIExponents SIExponents { get; set; }

        /// <summary>
        /// Type is an enum attribute, so it is always written. If it was never assigned, the enum's
        /// zero value is written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public Asap2.UnitTypeEnumeration Type { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("UNIT_CONVERSION")]
        public Asap2.UnitConversion UnitConversion { get; set; }

        /// <summary>
        /// REF_UNIT and UNIT_CONVERSION can both be set, and this class does not check them against
        /// each other.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("REF_UNIT")]
        public Asap2.UnitReference UnitReference { get; set; }
    }
}
