/*
 * Models a named, adjustable block of axis points at a memory address, with limits, conversion,
 * input quantity and record layout, for XML serialization. The object links Conversion, Deposit
 * and InputQuantity are not serialized; only their names travel as attributes. Address is kept as
 * an int and exposed to XML as a hex string. Most optional settings are nullable child elements.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    public class AxisPoints: Adjustable
    {
        /// <summary>
        /// These names come from XML and are returned only while no matching linked object is set.
        /// </summary>
        string conversionName;
        string depositName;
        string inputQuantityName;
        string longIdentifier;
        readonly Collection<Annotation> annotations = new Collection<Annotation>();

        /// <summary>
        /// Creates an empty IF_DATA list, so the property is not null after construction unless a
        /// caller assigns null.
        /// </summary>
        public AxisPoints()
        {
            InterfaceData = new Collection<InterfaceData>();
        }

        [XmlIgnore]
        public int Address { get; set; }

        [XmlAttribute("Address")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string AddressString
        {
            // Formats the address as 0x followed by eight uppercase hex digits, so Address 0x1A2B
            // gives "0x00001A2B". The setter drops the first two characters without checking them
            // and parses the rest as hex, so the input needs a two-character prefix. "0xFFFFFFFF"
            // parses to -1, which prints back as the same string.
            get { return $"0x{Address:X8}"; }
            set { Address = Convert.ToInt32(value.Substring(2), 16); }
        }

        [XmlElement("ANNOTATION")]
        public Collection<Annotation> Annotations
        {
            get { return annotations; }
        }

        [XmlElement("BYTE_ORDER")]
        public ByteOrder ByteOrder { get; set; }

        [XmlElement("CALIBRATION_ACCESS")]
        public CalibrationAccess CalibrationAccess { get; set; }

        [XmlIgnore]
        public ConversionMethod Conversion { get; set; }

        [XmlAttribute("Conversion")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string ConversionName
        {
            // Returns the linked Conversion's name, else the stored name, else NO_COMPU_METHOD.
            // The setter stores that placeholder as null.
            get
            {
                if (Conversion != null) return Conversion.Name;
                if (!string.IsNullOrEmpty(conversionName)) return conversionName;
                return "NO_COMPU_METHOD";
            }
            set { conversionName = value == "NO_COMPU_METHOD" ? null : value; }
        }

        /// <summary>
        /// This is the record layout object, serialized by name through DepositName. DepositMode is
        /// the separate DEPOSIT child element.
        /// </summary>
        [XmlIgnore]
        public RecordLayout Deposit { get; set; }

        [XmlElement("DEPOSIT")]
        public DepositMode DepositMode { get; set; }

        [XmlAttribute("Deposit")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string DepositName
        {
            // Unlike the conversion name, there is no placeholder here. An unlinked, unnamed
            // deposit reads as an empty string.
            get
            {
                var value = Deposit == null ? depositName : Deposit.Name;
                return value ?? string.Empty;
            }
            set
            {
                depositName = value;
                // Setting the name also renames the linked RecordLayout object itself, not just
                // this reference to it.
                if (Deposit != null) Deposit.Name = value;
            }
        }

        [XmlElement("DISPLAY_IDENTIFIER")]
        public DisplayIdentifier DisplayIdentifier { get; set; }

        [XmlElement("ECU_ADDRESS_EXTENSION")]
        public EcuAddressExtension EcuAddressExtension { get; set; }

        [XmlElement("EXTENDED_LIMITS")]
        public ExtendedLimits ExtendedLimits { get; set; }

        [XmlElement("FORMAT")]
        public Format Format { get; set; }

        [XmlElement("FUNCTION_LIST")]
        public FunctionList FunctionList { get; set; }

        [XmlElement("GUARD_RAILS")]
        public GuardRails GuardRails { get; set; }

        [XmlIgnore]
        public Measurement InputQuantity { get; set; }

        [XmlAttribute("InputQuantity")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string InputQuantityName
        {
            // NO_INPUT_QUANTITY plays the same role here that NO_COMPU_METHOD plays for the
            // conversion.
            get
            {
                if (InputQuantity != null) return InputQuantity.Name;
                if (!string.IsNullOrEmpty(inputQuantityName)) return inputQuantityName;
                return "NO_INPUT_QUANTITY";
            }
            set { inputQuantityName = value == "NO_INPUT_QUANTITY" ? null : value; }
        }

        [XmlElement("IF_DATA")]
        public Collection<InterfaceData> InterfaceData { get; set; }

        [XmlAttribute]
        public string LongIdentifier
        {
            // A null backing value reads as an empty string.
            get { return longIdentifier ?? String.Empty; }
            set { longIdentifier = value; }
        }

        [XmlAttribute]
        public double LowerLimit { get; set; }

        [XmlAttribute("MaxAxisPoints")]
        public short MaximumAxisPoints { get; set; }

        [XmlAttribute("MaxDiff")]
        public double MaximumDifference { get; set; }

        [XmlElement("REF_MEMORY_SEGMENT")]
        public MemorySegmentReference MemorySegmentReference { get; set; }

        [XmlElement("READ_ONLY")]
        public ReadOnly ReadOnly { get; set; }

        [XmlAttribute]
        public double UpperLimit { get; set; }
    }
}
