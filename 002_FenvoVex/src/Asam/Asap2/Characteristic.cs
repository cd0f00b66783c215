using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    /// <summary>
    /// Defines a parameter in the calibration memory.
    /// </summary>
    /// <remarks>
    /// Provides all information on how to apply a conversion
    /// to a characteristic value and how to access it via Measurement
    /// and Calibration protocols (XCP). It also provides the physical
    /// memory location (address).
    /// </remarks>
    public class Characteristic : Adjustable
    {
        /// <summary>
        /// Names read from XML are kept here until Conversion or Deposit is assigned. After that,
        /// the linked objects supply the names.
        /// </summary>
        private string conversionName;
        private string depositName;
        private string longIdentifier;

        /// <summary>
        /// Address of the characteristic in the calibration memory.
        /// </summary>
        /// <remarks>
        /// This is a mandatory attribute.
        /// </remarks>
        [XmlIgnore]
        public int Address { get; set; }

        /// <summary>
        /// Hex text form of Address, for example 4096 gives "0x00001000". The setter requires a
        /// two-character prefix before the digits.
        /// </summary>
        [XmlAttribute("Address")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string AddressString
        {
            get { return String.Format("0x{0:X8}", Address); }
            set { Address = Convert.ToInt32(value.Substring(2), 16); }
        }
        
        /// <summary>
        /// Annotations of this CHARACTERISTIC.
        /// </summary>
        [XmlElement("ANNOTATION")]
        public Collection<Annotation> Annotations
        {
            get { return this.annotations; }
        }
        private readonly Collection<Annotation> annotations = new Collection<Annotation>();

        /// <summary>
        /// Specifies the AXIS_DESCR(s) of a CHARACTERISTIC.
        /// </summary>
        /// <remarks>
        /// A characteristic without AXIS_DESCR(s) is a VALUE.
        /// VAL_BLKs are defined with 2 AXIS_DESCR(s)
        /// </remarks>
        [XmlElement("AXIS_DESCR")]
        public Collection<AxisDescription> AxesDescriptions
        {
            get { return this.axesDescriptions; }
        }
        private readonly Collection<AxisDescription> axesDescriptions = new Collection<AxisDescription>();

        /// <summary>
        /// Defines a bit-mask.
        /// </summary>
        /// <remarks>
        /// This keyword must be used if bit positions are used within INTEL
        /// and MOTOROLA keyword. The bit-mask is always an aligned fomat of 32 bit for
        /// by XCP measurement/calibration. A masked position always has the value 1.
        /// </remarks>
        [XmlElement("BIT_MASK")]
        public BitMask BitMask { get; set; }

        /// <summary>
        /// Determines the byte order for the data type of this CHARACTERISTIC.
        /// </summary>
        /// <remarks>
        /// This is an optional attribute.
        /// </remarks>
        [XmlElement("BYTE_ORDER")]
        public ByteOrder ByteOrder { get; set; }

        /// <summary>
        /// Calibration access mode of this CHARACTERISTIC.
        /// </summary>
        [XmlElement("CALIBRATION_ACCESS")]
        public CalibrationAccess CalibrationAccess { get; set; }

        /// <summary>
        /// Comparison quantity to an INPUT_QUANTITY measurement variable.
        /// </summary>
        [XmlElement("COMPARISON_QUANTITY")]
        public ComparisonQuantity ComparisonQuantity { get; set; }

        /// <summary>
        /// Conversion method associated with the CHARACTERISTIC.
        /// </summary>
        [XmlIgnore]
        public ConversionMethod Conversion { get; set; }

        /// <summary>
        /// Name written to the "Conversion" attribute. The linked Conversion takes precedence, then
        /// the stored name. With neither present, the getter yields "NO_COMPU_METHOD".
        /// </summary>
        [XmlAttribute("Conversion")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string ConversionName
        {
            get
            {
                // A linked object wins over the stored text, so renaming the ConversionMethod
                // changes what is written.
                if (Conversion != null)
                    return Conversion.Name;
                if (!string.IsNullOrEmpty(this.conversionName))
                    return this.conversionName;
                // An empty or null name serializes as the placeholder "NO_COMPU_METHOD" rather
                // than an empty attribute.
                return "NO_COMPU_METHOD";
            }
            set
            {
                // The placeholder is turned back into null on read. This makes an empty name and
                // "NO_COMPU_METHOD" round-trip the same way.
                this.conversionName = value != "NO_COMPU_METHOD" ? value : null;
            }
        }

        /// <summary>
        /// Specifies a dependent CHARACTERISTIC.
        /// </summary>
        /// <remarks>
        /// This keyword must be used if a CHARACTERISTIC has CURVE_AXIS as definition of
        /// one of its axes.
        /// </remarks>
        [XmlElement("DEPENDENT_CHARACTERISTIC")]
        public DependentCharacteristic DependentCharacteristic { get; set; }

        /// <summary>
        /// RECORD_LAYOUT associated with the CHARACTERISTIC.
        /// </summary>
        [XmlIgnore]
        public RecordLayout Deposit { get; set; }

        /// <summary>
        /// Name of the RECORD_LAYOUT. When Deposit is linked, its name is read from it, and setting
        /// this property renames it.
        /// </summary>
        [XmlAttribute("Deposit")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string DepositName
        {
            get
            {
                // The linked Deposit takes precedence over the name stored from XML.
                string name = Deposit == null ? depositName : Deposit.Name;
                return name ?? string.Empty;
            }
            set
            {
                this.depositName = value;
                // Writing here also renames the linked RecordLayout, which affects every other
                // holder of that object.
                if (Deposit != null)
                    Deposit.Name = value;
            }
        }

        /// <summary>
        /// Defines an alternate display identifier for a characteristic.
        /// </summary>
        [XmlElement("DISPLAY_IDENTIFIER")]
        public DisplayIdentifier DisplayIdentifier { get; set; }

        /// <summary>
        /// Address extension of the characteristic.
        /// </summary>
        /// <remarks>
        /// Contains address extension as described by the XCP protocol. Different address extensions
        /// allow access to different address spaces e.g. CODE, DATA, EEPROM etc.
        /// </remarks>
        [XmlElement("ECU_ADDRESS_EXTENSION")]
        public EcuAddressExtension EcuAddressExtension { get; set; }

        /// <summary>
        /// Extended limits (physical limits) for the value of this CHARACTERISTIC.
        /// </summary>
        /// <remarks>
        /// EXTENDED_LIMITS defines the physical (maybe infinite) lower/upper limit
        /// for the value of this CHARACTERISTIC, before its conversion to the physical value.
        /// For value blocks, the same lower/upper limit are valid for all elements.
        /// EXTENDED_LIMITS can define the whole extended range of a characteristic and should not
        /// be used for structural check.
        /// </remarks>
        [XmlElement("EXTENDED_LIMITS")]
        public ExtendedLimits ExtendedLimits { get; set; }

        /// <summary>
        /// Specifies the display format.
        /// </summary>
        [XmlElement("FORMAT")]
        public Format Format { get; set; }

        /// <summary>
        /// List of functions referencing this CHARACTERISTIC.
        /// </summary>
        [XmlElement("FUNCTION_LIST")]
        public FunctionList FunctionList { get; set; }

        /// <summary>
        /// Upper and lower limit for the value entered when modifying this CHARACTERISTIC.
        /// </summary>
        /// <remarks>
        /// GUARD_RAILS defines an UPPER_LIMIT and LOWER_LIMIT for the value of this CHARACTERISTIC
        /// that will never be passed out of the ranges. So it is not necessary to check the transmitted value
        /// again before using it. For value blocks the same upper and lower limit are valid for each element.
        /// The range between LOWER_LIMIT and UPPER_LIMIT should be usable in characteristic
        /// structural check. Together with a structural check, it can use to ensure that the transferred
        /// value is added to the normal operating range.
        /// </remarks>
        [XmlElement("GUARD_RAILS")]
        public GuardRails GuardRails { get; set; }

        /// <summary>
        /// IF_DATA definitions.
        /// </summary>
        [XmlElement("IF_DATA")]
        public Collection<InterfaceData> InterfaceData
        {
            // Any number of IF_DATA blocks, each serialized as an "IF_DATA" element.
            get { return this.interfaceData; }
        }
        private readonly Collection<InterfaceData> interfaceData = new Collection<InterfaceData>();

        /// <summary>
        /// Long description of the characteristic. Null is stored but read back as an empty string.
        /// </summary>
        [XmlAttribute]
        public string LongIdentifier
        {
            get { return this.longIdentifier ?? string.Empty; }
            set { this.longIdentifier = value; }
        }

        /// <summary>
        /// Plain double limit. It is always written, and 0 when unset.
        /// </summary>
        [XmlAttribute]
        public double LowerLimit { get; set; }

        /// <summary>
        /// Association of one or more file names with one or more characteristics.
        /// </summary>
        /// <remarks>
        /// This entity allows the association of one or more file names with one or more
        /// characteristics.
        /// </remarks>
        [XmlElement("MAP_LIST")]
        public MapList MapList { get; set; }

        /// <summary>
        /// Optional MATRIX_DIM element. Null omits it from the XML.
        /// </summary>
        [XmlElement("MATRIX_DIM")]
        public MatrixDimensions MatrixDimensions { get; set; }

        /// <summary>
        /// Serialized under the short name "MaxDiff". It defaults to 0 when absent.
        /// </summary>
        [XmlAttribute("MaxDiff")]
        public double MaximumDifference { get; set; }

        /// <summary>
        /// Optional MAX_REFRESH element. Null omits it.
        /// </summary>
        [XmlElement("MAX_REFRESH")]
        public MaximumRefreshRate MaximumRefreshRate { get; set; }

        /// <summary>
        /// Optional REF_MEMORY_SEGMENT element. Null omits it.
        /// </summary>
        [XmlElement("REF_MEMORY_SEGMENT")]
        public MemorySegmentReference MemorySegmentReference { get; set; }

        /// <summary>
        /// Length of the elements of this value blocks.
        /// </summary>
        /// <remarks>
        /// NUMBER defines the number of elements in VAL_BLK. If AXIS_PTS are
        /// used, NUMBER does not need to be supplied since it is identical to the
        /// NUMBER of x_axis_points times the NUMBER of y_axis_points
        /// of VALUE CHARACTERISTICs. If STD_AXIS is used, make sure that NUMBER is equal
        /// to the NUMBER of y_axis_points.
        /// </remarks>
        [XmlElement("NUMBER")]
        public Number Number { get; set; }

        /// <summary>
        /// Optional READ_ONLY marker element. Null means the element is absent.
        /// </summary>
        [XmlElement("READ_ONLY")]
        public ReadOnly ReadOnly { get; set; }

        /// <summary>
        /// Defines the type of the CHARACTERISTIC.
        /// </summary>
        [XmlAttribute]
        public CharacteristicTypeEnumeration Type { get; set; }

        /// <summary>
        /// Plain double limit. It is always written, and 0 when unset.
        /// </summary>
        [XmlAttribute]
        public double UpperLimit { get; set; }

        /// <summary>
        /// Optional VIRTUAL_CHARACTERISTIC element. Null omits it.
        /// </summary>
        [XmlElement("VIRTUAL_CHARACTERISTIC")]
        public VirtualCharacteristic VirtualCharacteristic { get; set; }
    }
}
