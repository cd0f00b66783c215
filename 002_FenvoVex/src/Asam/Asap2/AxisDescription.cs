/*
 * Describes one axis for XML serialization: the attribute kind, limits and point count are XML
 * attributes, and the optional settings are child elements. The links to a conversion method and
 * to an input measurement are kept out of the XML and written as name attributes instead. Each
 * name property returns the linked object's name, then a stored name, then a fixed placeholder.
 * Setting the placeholder stores null, so an unset link round-trips through the XML unchanged.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    public class AxisDescription
    {
        string conversionName;
        string inputQuantityName;
        /// <summary>
        /// This read-only list is filled by the serializer, with one entry per ANNOTATION child.
        /// </summary>
        readonly Collection<Annotation> annotations = new Collection<Annotation>();

        [XmlElement("ANNOTATION")]
        public Collection<Annotation> Annotations
        {
            get { return annotations; }
        }

        [XmlAttribute]
        public AxisAttributeEnumeration Attribute { get; set; }

        [XmlElement("AXIS_PTS_REF")]
        public AxisPointsReference AxisPointsReference { get; set; }

        [XmlElement("BYTE_ORDER")]
        public ByteOrder ByteOrder { get; set; }

        [XmlIgnore]
        public ConversionMethod Conversion { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute("Conversion")]
        public string ConversionName
        {
            get
            {
                // A linked Conversion always wins. A name set while an object is linked is stored,
                // but it is not returned until the link is cleared.
                if (Conversion != null) return Conversion.Name;
                if (!string.IsNullOrEmpty(conversionName)) return conversionName;
                return "NO_COMPU_METHOD";
            }
            // Example: with no Conversion and no stored name, the getter returns NO_COMPU_METHOD.
            // Setting that same text stores null, so the next read gives the placeholder again and
            // never treats it as a real name.
            set { conversionName = value == "NO_COMPU_METHOD" ? null : value; }
        }

        [XmlElement("CURVE_AXIS_REF")]
        public CurveAxisReference CurveAxisReference { get; set; }

        [XmlElement("DEPOSIT")]
        public DepositMode Deposit { get; set; }

        [XmlElement("EXTENDED_LIMITS")]
        public ExtendedLimits ExtendedLimits { get; set; }

        [XmlElement("FIX_AXIS_PAR")]
        public FixedAxisParameters FixedAxisParameters { get; set; }

        [XmlElement("FIX_AXIS_PAR_LIST")]
        public FixedAxisParametersList FixedAxisParametersList { get; set; }

        [XmlElement("FIX_AXIS_PAR_DIST")]
        public FixedAxisParametersDistance FixedAxisParametersDistance { get; set; }

        [XmlElement("FORMAT")]
        public Format Format { get; set; }

        [XmlIgnore]
        public Measurement InputQuantity { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute("InputQuantity")]
        public string InputQuantityName
        {
            // Uses the same three-step lookup as ConversionName, with NO_INPUT_QUANTITY as the
            // placeholder that the setter turns into null.
            get
            {
                if (InputQuantity != null) return InputQuantity.Name;
                if (!string.IsNullOrEmpty(inputQuantityName)) return inputQuantityName;
                return "NO_INPUT_QUANTITY";
            }
            set { inputQuantityName = value == "NO_INPUT_QUANTITY" ? null : value; }
        }

        [XmlAttribute]
        public double LowerLimit { get; set; }

        [XmlAttribute("MaxAxisPoints")]
        public short MaximumAxisPoints { get; set; }

        [XmlElement("MAX_GRAD")]
        public MaximumGradient MaximumGradient { get; set; }

        [XmlElement("MONOTONY")]
        public Monotonicity Monotonicity { get; set; }

        [XmlElement("READ_ONLY")]
        public ReadOnly ReadOnly { get; set; }

        [XmlAttribute]
        public double UpperLimit { get; set; }
    }
}
