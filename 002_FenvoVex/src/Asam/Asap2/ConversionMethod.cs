using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    /// <summary>
    /// Conversion
    /// </summary>
    /// <remarks>
    /// This entity defines all conversion from internal values,
    /// to physical values for CHARACTERISTICs and MEASUREMENTs entities.
    /// If additional unit transformations are needed, UNIT or REF_UNIT can be used.
    /// Values of keyword-parameters are stored in format according to ASAM-MC2, chapter 2.1.2.
    /// Depending on conversion type, further rules can be given. If INT to PHYS or PHYS to INT
    /// conversions are needed, a FORMULA keyword can be used or a COMPU_TAB_REF can determine
    /// further rules by a COMPU_TAB.
    /// The rules for conversions are:
    ///   physical_value is the "real" value of a measurement or calibration depending on
    /// used unit and limits.
    /// COMPU_METHOD        
    ///         Conversion for internal value with or without unit, to physical value with or without unit.
    ///         Types is IDENTICAL, LINEAR, RAT_FUNC, TAB_INTP, TAB_NOINTP and FORMULA.
    ///         Examples of usage: CHARACTERISTIC, MEASUREMENT.
    /// </remarks>
    public class ConversionMethod
    {
        /// <summary>
        /// All four string fields may hold null. Their getters return empty strings instead.
        /// </summary>
        private string format;
        private string longIdentifier;
        private string name;
        private string unit;

        /// <summary>
        /// Coefficients to be used within the conversion.
        /// </summary>
        /// <remarks>
        /// This is an optional attribute in some cases.
        /// </remarks>
        [XmlElement("COEFFS")]
        public Coefficients Coefficients { get; set; }

        /// <summary>
        /// Reference by name a COMPU_TAB for value to text conversions (IDENTICAL,
        /// TAB_INTP, TAB_NOINTP).
        /// </summary>
        /// <remarks>
        /// This is an optional attribute in some cases.
        /// </remarks>
        [XmlElement("COMPU_TAB_REF")]
        public ConversionTableReference ConversionTableReference { get; set; }

        /// <summary>
        /// Type of the conversion method.
        /// </summary>
        [XmlAttribute]
        public ConversionTypeEnumeration ConversionType { get; set; }

        /// <summary>
        /// Format string for value conversion the string is compatible to 'C' language
        /// format strings with an extension appended by a colon (Example "%7.3:342.52").
        /// </summary>
        /// <remarks>
        /// This is an optional attribute.
        /// The format string always uses the '.' as decimal seperator independent of the system
        /// settings.
        /// </remarks>
        [XmlAttribute]
        public string Format
        {
            // Never null. An absent attribute reads as an empty string.
            get { return this.format ?? string.Empty; }
            set { this.format = value; }
        }

        /// <summary>
        /// Defines a formula in a programming language.
        /// </summary>
        /// <remarks>
        /// This is an optional attribute in some cases.
        /// </remarks>
        [XmlElement("FORMULA")]
        public Formula Formula { get; set; }

        /// <summary>
        /// Long description of the Compu-Method.
        /// </summary>
        [XmlAttribute]
        public string LongIdentifier
        {
            // Never null. An absent attribute reads as an empty string.
            get { return this.longIdentifier ?? string.Empty; }
            set { this.longIdentifier = value; }
        }

        /// <summary>
        /// Name of the conversion method.
        /// </summary>
        [XmlAttribute]
        public string Name
        {
            // Never null. Characteristic.ConversionName reads this when a conversion is linked.
            get { return this.name ?? string.Empty; }
            set { this.name = value; }
        }

        /// <summary>
        /// Physical unit.
        /// </summary>
        /// <remarks>
        /// This is an optional attribute.
        /// </remarks>
        [XmlAttribute]
        public string Unit
        {
            // Never null. An absent attribute reads as an empty string.
            get { return this.unit ?? string.Empty; }
            set { this.unit = value; }
        }

        /// <summary>
        /// Foreign key reference by name into the UNIT-table with physical unit.
        /// </summary>
        /// <remarks>
        /// This is an optional attribute.
        /// </remarks>
        [XmlElement("REF_UNIT")]
        public UnitReference UnitReference { get; set; }
    }
}
