/*
 * Plain data classes that XmlSerializer maps to and from an XML form of an ASAP2 description. Each
 * class is one element: scalar properties become attributes, and child objects or collections
 * become nested elements named after ASAP2 keywords. Module is the widest container here; it holds
 * the collections of measurements, functions, groups, conversion methods and other definitions,
 * while Measurement, MemorySegment and MemoryLayout carry per-item detail. Where the in-memory
 * value is a number or an object link, an XmlIgnore property holds the typed value and a hidden
 * string property does the text conversion, so reading and writing go through that pair. String
 * fields that may be null are exposed through properties that fall back to an empty string.
 */
namespace FenvoVex.Asam.Asap2 {
	/// <summary>
	/// One FUNCTION element. Name and long identifier are attributes, annotations are repeated
	/// ANNOTATION children, and each of the characteristic, measurement, sub-function and version
	/// children appears at most once. A child left null is omitted on write and stays null after a
	/// read that lacks it.
	/// </summary>
	public class Function {

		/// <summary>
		/// Readonly and created up front so the get-only Annotations property is never null. For a
		/// get-only collection, XmlSerializer calls Add on the existing instance while reading
		/// instead of assigning a new one.
		/// </summary>
		private readonly System.Collections.ObjectModel.Collection<Annotation> annotations = new System.Collections.ObjectModel.Collection<Annotation>();
		private string longIdentifier;
		private string name;

		/// <summary>
		/// Each Annotation item is written as its own ANNOTATION element directly inside the parent
		/// element, with no wrapping list element; the collection order is the document order.
		/// </summary>
		[System.Xml.Serialization.XmlElement("ANNOTATION")]
		public System.Collections.ObjectModel.Collection<Annotation> Annotations {
			get { return this.annotations; }
		}

		[System.Xml.Serialization.XmlElement("DEF_CHARACTERISTIC")]
		public DefinedCharacteristic DefinedCharacteristic {
			get;
			set;
		}

		[System.Xml.Serialization.XmlElement("REF_CHARACTERISTIC")]
		public ReferencedCharacteristic ReferencedCharacteristic {
			get;
			set;
		}

		[System.Xml.Serialization.XmlElement("IN_MEASUREMENT")]
		public InputQuantityMeasurement InputQuantityMeasurement {
			get;
			set;
		}

		[System.Xml.Serialization.XmlElement("LOC_MEASUREMENT")]
		public LocalMeasurement LocalMeasurement {
			get;
			set;
		}

		/// <summary>
		/// The getter returns an empty string when unset, so the attribute is written as an empty
		/// value rather than dropped. Reading a document without the attribute leaves the field
		/// null, which still reads back as empty.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute]
		public string LongIdentifier {
			get { return this.longIdentifier ?? string.Empty; }
			set { this.longIdentifier = value; }
		}

		[System.Xml.Serialization.XmlAttribute]
		public string Name {
			get { return this.name ?? string.Empty; }
			set { this.name = value; }
		}

		[System.Xml.Serialization.XmlElement("OUT_MEASUREMENT")]
		public OutputMeasurement OutputMeasurement {
			get;
			set;
		}

		[System.Xml.Serialization.XmlElement("SUB_FUNCTION")]
		public SubFunction SubFunction {
			get;
			set;
		}

		[System.Xml.Serialization.XmlElement("FUNCTION_VERSION")]
		public FunctionVersion Version {
			get;
			set;
		}
	}

	/// <summary>
	/// A flat list of names. Each entry becomes a repeated Name child element, written in
	/// collection order, and duplicates are kept as they are.
	/// </summary>
	public class FunctionList {

		private readonly System.Collections.ObjectModel.Collection<string> names = new System.Collections.ObjectModel.Collection<string>();

		[System.Xml.Serialization.XmlElement("Name")]
		public System.Collections.ObjectModel.Collection<string> Names {
			get { return this.names; }
		}
	}

	/// <summary>
	/// Attributes only. The XML names Addresstype and Datatype differ in case from the property
	/// names, so a rename must keep the strings in the attributes. Value-type properties have no
	/// unset state and are written even at their default, for example Position as 0.
	/// </summary>
	public class FunctionValues {

		[System.Xml.Serialization.XmlAttribute("Addresstype")]
		public AddressTypeEnumeration AddressType {
			get;
			set;
		}

		[System.Xml.Serialization.XmlAttribute("Datatype")]
		public DataTypeEnumeration DataType {
			get;
			set;
		}

		[System.Xml.Serialization.XmlAttribute]
		public IndexModeEnumeration IndexMode {
			get;
			set;
		}

		[System.Xml.Serialization.XmlAttribute]
		public short Position {
			get;
			set;
		}
	}

	/// <summary>
	/// Wraps the version text; ToString returns that text, or an empty string rather than null when
	/// none was set.
	/// </summary>
	public class FunctionVersion {

		private string versionIdentifier;

		[System.Xml.Serialization.XmlAttribute]
		public string VersionIdentifier {
			get { return this.versionIdentifier ?? string.Empty; }
			set { this.versionIdentifier = value; }
		}

		public override string ToString() {
			return this.VersionIdentifier;
		}
	}

	/// <summary>
	/// Same shape as Function, but Name and LongIdentifier map to the attributes GroupName and
	/// GroupLongIdentifier. FunctionsReferenced maps to FUNCTION_LIST, so a group's function names
	/// come out as Name children inside that element.
	/// </summary>
	public class Group {

		private readonly System.Collections.ObjectModel.Collection<Annotation> annotations = new System.Collections.ObjectModel.Collection<Annotation>();
		private string longIdentifier;
		private string name;

		[System.Xml.Serialization.XmlElement("ANNOTATION")]
		public System.Collections.ObjectModel.Collection<Annotation> Annotations {
			get { return this.annotations; }
		}

		[System.Xml.Serialization.XmlElement("REF_CHARACTERISTIC")]
		public ReferencedCharacteristic ReferencedCharacteristic {
			get;
			set;
		}

		[System.Xml.Serialization.XmlElement("FUNCTION_LIST")]
		public FunctionList FunctionsReferenced {
			get;
			set;
		}

		[System.Xml.Serialization.XmlAttribute("GroupLongIdentifier")]
		public string LongIdentifier {
			get { return this.longIdentifier ?? string.Empty; }
			set { this.longIdentifier = value; }
		}

		[System.Xml.Serialization.XmlElement("REF_MEASUREMENT")]
		public ReferencedMeasurement ReferencedMeasurement {
			get;
			set;
		}

		[System.Xml.Serialization.XmlAttribute("GroupName")]
		public string Name {
			get { return this.name ?? string.Empty; }
			set { this.name = value; }
		}

		[System.Xml.Serialization.XmlElement("ROOT")]
		public Root Root {
			get;
			set;
		}

		[System.Xml.Serialization.XmlElement("SUB_GROUP")]
		public SubGroup SubGroup {
			get;
			set;
		}
	}

	/// <summary>
	/// Declares no members, so an instance is written as an element with no attributes or children.
	/// </summary>
	public class GuardRails {

	}

	/// <summary>
	/// A Comment attribute plus optional PROJECT_NO and VERSION children; Comment reads as empty
	/// rather than null when unset.
	/// </summary>
	public class Header {

		private string comment;

		[System.Xml.Serialization.XmlAttribute]
		public string Comment {
			get { return this.comment ?? string.Empty; }
			set { this.comment = value; }
		}

		[System.Xml.Serialization.XmlElement("PROJECT_NO")]
		public ProjectNumber ProjectNumber {
			get;
			set;
		}

		[System.Xml.Serialization.XmlElement("VERSION")]
		public Version Version {
			get;
			set;
		}
	}

	/// <summary>
	/// Two attributes, a data type and a position. Both are value types, so they are always
	/// written, with 0 or the first enum value when never assigned.
	/// </summary>
	public class Identification {

		[System.Xml.Serialization.XmlAttribute("Datatype")]
		public DataTypeEnumeration DataType {
			get;
			set;
		}

		[System.Xml.Serialization.XmlAttribute]
		public short Position {
			get;
			set;
		}
	}

	/// <summary>
	/// Lists measurement identifiers as repeated Identifier elements. It either stores the names
	/// directly or derives them from Measurement objects.
	/// </summary>
	public class InputQuantityMeasurement {

		/// <summary>
		/// Supplies the names for Identifiers when no explicit array has been stored; the
		/// collection is private and created empty.
		/// </summary>
		private readonly System.Collections.ObjectModel.Collection<Measurement> measurements = new System.Collections.ObjectModel.Collection<Measurement>();
		private string[] identifiers;

		/// <summary>
		/// Hidden from IntelliSense but public, because XmlSerializer needs a public read/write
		/// property to read and write the Identifier elements.
		/// </summary>
		[System.Xml.Serialization.XmlElement("Identifier")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public string[] Identifiers {
			get {
				// An explicitly assigned array wins over names taken from measurements, and that
				// includes the array XmlSerializer assigns while reading.
				if (this.identifiers != null) {
					return this.identifiers;
				} else if (this.measurements.Count == 0) {
					// Returns a new empty array instead of null, so callers can loop without a
					// null check and no Identifier element is written.
					return new string[0];
				}
				// Copies each measurement's Name in collection order; two measurements named A and
				// B give a new array of length 2 holding "A" then "B". The array is rebuilt on
				// every get, so editing it does not change the collection.
				var identifiers = new string[this.measurements.Count];
				var i = 0;
				foreach (var m in this.measurements) {
					identifiers[i++] = m.Name;
				}
				return identifiers;
			}
			// Assigning null clears the stored array and makes the getter fall back to measurement
			// names again.
			set { this.identifiers = value; }
		}
	}

	/// <summary>
	/// An IF_DATA element identified by its Name attribute.
	/// </summary>
	public class InterfaceData {

		private string name;
		/// <summary>
		/// Hidden from debugger windows, so inspecting an InterfaceData in the debugger shows Name
		/// but not this text.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string content;

		[System.Xml.Serialization.XmlAttribute]
		public string Name {
			get { return this.name ?? string.Empty; }
			set { this.name = value; }
		}

		/// <summary>
		/// Write-only. XmlSerializer handles only properties with both a public getter and setter,
		/// so Content takes no part in XML reading or writing, and this class offers no way to read
		/// it back.
		/// </summary>
		public string Content {
			set { this.content = value; }
		}
	}

	/// <summary>
	/// Holds the formula text in a lower-case gx attribute; the getter returns an empty string when
	/// it is unset.
	/// </summary>
	public class InverseFormula {

		private string gx;

		[System.Xml.Serialization.XmlAttribute("gx")]
		public string Gx {
			get { return this.gx ?? string.Empty; }
			set { this.gx = value; }
		}
	}

	/// <summary>
	/// Bit count in the attribute Bitcount. ToString gives just the number, so a count of 3 shows
	/// as "3".
	/// </summary>
	public class LeftShift {

		[System.Xml.Serialization.XmlAttribute("Bitcount")]
		public int BitCount {
			get;
			set;
		}

		public override string ToString() {
			return this.BitCount.ToString();
		}
	}

	/// <summary>
	/// Uses the same Identifiers logic as InputQuantityMeasurement: a stored array wins, otherwise
	/// the names of the private measurements in order, otherwise an empty array.
	/// </summary>
	public class LocalMeasurement {

		private readonly System.Collections.ObjectModel.Collection<Measurement> measurements = new System.Collections.ObjectModel.Collection<Measurement>();
		private string[] identifiers;

		[System.Xml.Serialization.XmlElement("Identifier")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public string[] Identifiers {
			get {
				if (this.identifiers != null) {
					return this.identifiers;
				} else if (this.measurements.Count == 0) {
					return new string[0];
				}
				var identifiers = new string[this.measurements.Count];
				var i = 0;
				foreach (var m in this.measurements) {
					identifiers[i++] = m.Name;
				}
				return identifiers;
			}
			set { this.identifiers = value; }
		}
	}

	/// <summary>
	/// Carries one alignment border value; ToString shows only that number, for example 4 as "4".
	/// </summary>
	public class LongAlignment {

		[System.Xml.Serialization.XmlAttribute]
		public short AlignmentBorder {
			get;
			set;
		}

		public override string ToString() {
			return this.AlignmentBorder.ToString();
		}
	}

	/// <summary>
	/// Same layout as FunctionList: each name is a repeated Name child element in collection order.
	/// </summary>
	public class MapList {

		private readonly System.Collections.ObjectModel.Collection<string> names = new System.Collections.ObjectModel.Collection<string>();

		[System.Xml.Serialization.XmlElement("Name")]
		public System.Collections.ObjectModel.Collection<string> Names {
			get { return this.names; }
		}
	}

	/// <summary>
	/// Three short attributes, xDim, yDim and zDim, whose XML names differ from the property names.
	/// Each is written even when 0, since a short has no unset state.
	/// </summary>
	public class MatrixDimensions {

		[System.Xml.Serialization.XmlAttribute("xDim")]
		public short XDimension {
			get;
			set;
		}

		[System.Xml.Serialization.XmlAttribute("yDim")]
		public short YDimension {
			get;
			set;
		}

		[System.Xml.Serialization.XmlAttribute("zDim")]
		public short ZDimension {
			get;
			set;
		}
	}

	/// <summary>
	/// The attribute name MaxGradient differs from the property name Gradient; a rename must keep
	/// the attribute string.
	/// </summary>
	public class MaximumGradient {

		[System.Xml.Serialization.XmlAttribute("MaxGradient")]
		public double Gradient {
			get;
			set;
		}
	}

	/// <summary>
	/// Rate and ScalingUnit are plain attributes, and both are written even at 0.
	/// </summary>
	public class MaximumRefreshRate {

		[System.Xml.Serialization.XmlAttribute]
		public int Rate {
			get;
			set;
		}

		[System.Xml.Serialization.XmlAttribute]
		public short ScalingUnit {
			get;
			set;
		}
	}

	/// <summary>
	/// One MEASUREMENT element: limits, accuracy, resolution, data type and names as attributes,
	/// with optional single children for layout, addressing and display detail. Its conversion
	/// method goes out only as a name through ConversionName. ToString returns Name, so lists and
	/// debuggers show the measurement's identifier.
	/// </summary>
	public class Measurement {

		private readonly System.Collections.ObjectModel.Collection<Annotation> annotations = new System.Collections.ObjectModel.Collection<Annotation>();
		/// <summary>
		/// Repeated IF_DATA children, kept readonly so the get-only property can be filled by Add
		/// while reading.
		/// </summary>
		private readonly System.Collections.ObjectModel.Collection<InterfaceData> interfaceData = new System.Collections.ObjectModel.Collection<InterfaceData>();
		/// <summary>
		/// Backing text for ConversionName, used only when no Conversion object is linked; null
		/// means no method name.
		/// </summary>
		private string conversionName;
		private string longIdentifier;
		private string name;

		[System.Xml.Serialization.XmlAttribute]
		public double Accuracy {
			get;
			set;
		}

		[System.Xml.Serialization.XmlElement("ANNOTATION")]
		public System.Collections.ObjectModel.Collection<Annotation> Annotations {
			get { return this.annotations; }
		}

		[System.Xml.Serialization.XmlElement("ARRAY_SIZE")]
		public ArraySize ArraySize {
			get;
			set;
		}

		[System.Xml.Serialization.XmlElement("BIT_MASK")]
		public BitMask BitMask {
			get;
			set;
		}

		[System.Xml.Serialization.XmlElement("BIT_OPERATION")]
		public BitOperation BitOperation {
			get;
			set;
		}

		[System.Xml.Serialization.XmlElement("BYTE_ORDER")]
		public ByteOrder ByteOrder {
			get;
			set;
		}

		/// <summary>
		/// Typed link to a conversion method, kept out of the XML. It reaches the document only as
		/// the method's name through ConversionName.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public ConversionMethod Conversion {
			get;
			set;
		}

		/// <summary>
		/// Resolves the Conversion attribute in a fixed order. A linked Conversion object gives its
		/// Name; otherwise a stored non-empty name is used; otherwise the text NO_COMPU_METHOD is
		/// used. For example, with no link and a stored name of "CM1" the result is "CM1", and with
		/// neither the result is NO_COMPU_METHOD.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("Conversion")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public string ConversionName {
			get {
				if (this.Conversion != null) {
					return this.Conversion.Name;
				} else if (!string.IsNullOrEmpty(this.conversionName)) {
					return this.conversionName;
				} else {
					return "NO_COMPU_METHOD";
				}
			}
			// Stores NO_COMPU_METHOD as null, so reading that text and writing it back gives the
			// same text without keeping the marker as a real name. An empty string is stored as
			// is, and the getter still treats it as no name. This setter does not touch
			// Conversion, so a linked object still wins on the next get.
			set { this.conversionName = (value != "NO_COMPU_METHOD") ? value : null; }
		}

		[System.Xml.Serialization.XmlAttribute("Datatype")]
		public DataTypeEnumeration DataType {
			get;
			set;
		}

		[System.Xml.Serialization.XmlElement("DISPLAY_IDENTIFIER")]
		public DisplayIdentifier DisplayIdentifier {
			get;
			set;
		}

		[System.Xml.Serialization.XmlElement("ECU_ADDRESS")]
		public EcuAddress EcuAddress {
			get;
			set;
		}

		[System.Xml.Serialization.XmlElement("ECU_ADDRESS_EXTENSION")]
		public EcuAddressExtension EcuAddressExtension {
			get;
			set;
		}

		[System.Xml.Serialization.XmlElement("ERROR_MASK")]
		public ErrorMask ErrorMask {
			get;
			set;
		}

		[System.Xml.Serialization.XmlElement("FORMAT")]
		public Format Format {
			get;
			set;
		}

		[System.Xml.Serialization.XmlElement("FUNCTION_LIST")]
		public FunctionList FunctionList {
			get;
			set;
		}

		[System.Xml.Serialization.XmlElement("IF_DATA")]
		public System.Collections.ObjectModel.Collection<InterfaceData> InterfaceData {
			get { return this.interfaceData; }
		}

		[System.Xml.Serialization.XmlAttribute]
		public string LongIdentifier {
			get { return this.longIdentifier ?? string.Empty; }
			set { this.longIdentifier = value; }
		}

		/// <summary>
		/// LowerLimit and UpperLimit are independent doubles; nothing here checks that the lower
		/// one is not above the upper one.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute]
		public double LowerLimit {
			get;
			set;
		}

		[System.Xml.Serialization.XmlElement("MATRIX_DIM")]
		public MatrixDimensions MatrixDimensions {
			get;
			set;
		}

		[System.Xml.Serialization.XmlElement("MAX_REFRESH")]
		public MaximumRefreshRate MaximumRefreshRate {
			get;
			set;
		}

		[System.Xml.Serialization.XmlElement("REF_MEMORY_SEGMENT")]
		public MemorySegmentReference MemorySegmentReference {
			get;
			set;
		}

		[System.Xml.Serialization.XmlAttribute]
		public string Name {
			get { return this.name ?? string.Empty; }
			set { this.name = value; }
		}

		[System.Xml.Serialization.XmlElement("READ_WRITE")]
		public ReadWrite ReadWrite {
			get;
			set;
		}

		/// <summary>
		/// Resolution is a short attribute that is written even at 0.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute]
		public short Resolution {
			get;
			set;
		}

		[System.Xml.Serialization.XmlElement("VIRTUAL")]
		public Virtual Virtual {
			get;
			set;
		}

		[System.Xml.Serialization.XmlAttribute]
		public double UpperLimit {
			get;
			set;
		}

		/// <summary>
		/// Returns Name, which is empty rather than null when unset.
		/// </summary>
		public override string ToString() {
			return this.Name;
		}
	}

	/// <summary>
	/// One MEMORY_LAYOUT element. Address, Size and five offsets are held as ints and written as
	/// fixed-width hex text, and ProgramType maps to the attribute PrgType.
	/// </summary>
	public class MemoryLayout {

		private readonly System.Collections.ObjectModel.Collection<InterfaceData> interfaceData = new System.Collections.ObjectModel.Collection<InterfaceData>();

		/// <summary>
		/// The numeric address used by code. It is excluded from XML and reaches the document only
		/// through AddressText.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public int Address {
			get;
			set;
		}

		/// <summary>
		/// Text form of Address for the Address attribute. It is always "0x" plus eight upper-case
		/// hex digits, so 4096 is written as 0x00001000 and -1 as 0xFFFFFFFF.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Xml.Serialization.XmlAttribute("Address")]
		public string AddressText {
			get { return string.Format("0x{0:X8}", this.Address); }
			// Drops the first two characters, expecting the 0x prefix the getter writes, and
			// parses the rest as base 16. "0x00001000" gives 4096, and hex above 7FFFFFFF wraps to
			// a negative int, matching the getter. A null value throws NullReferenceException,
			// text shorter than two characters throws ArgumentOutOfRangeException, and more than
			// eight hex digits overflow.
			set { this.Address = System.Convert.ToInt32(value.Substring(2), 16); }
		}

		[System.Xml.Serialization.XmlElement("IF_DATA")]
		public System.Collections.ObjectModel.Collection<InterfaceData> InterfaceData {
			get { return this.interfaceData; }
		}

		/// <summary>
		/// Offset1 through Offset5 each pair an int with a hidden string attribute that uses the
		/// same 0x-prefixed eight-digit hex text as Address.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public int Offset1 {
			get;
			set;
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Xml.Serialization.XmlAttribute("Offset1")]
		public string Offset1String {
			get { return string.Format("0x{0:X8}", this.Offset1); }
			set { this.Offset1 = System.Convert.ToInt32(value.Substring(2), 16); }
		}

		[System.Xml.Serialization.XmlIgnore]
		public int Offset2 {
			get;
			set;
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Xml.Serialization.XmlAttribute("Offset2")]
		public string Offset2String {
			get { return string.Format("0x{0:X8}", this.Offset2); }
			set { this.Offset2 = System.Convert.ToInt32(value.Substring(2), 16); }
		}

		[System.Xml.Serialization.XmlIgnore]
		public int Offset3 {
			get;
			set;
		}

		[System.Xml.Serialization.XmlAttribute("Offset3")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public string Offset3String {
			get { return string.Format("0x{0:X8}", this.Offset3); }
			set { this.Offset3 = System.Convert.ToInt32(value.Substring(2), 16); }
		}

		[System.Xml.Serialization.XmlIgnore]
		public int Offset4 {
			get;
			set;
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Xml.Serialization.XmlAttribute("Offset4")]
		public string Offset4String {
			get { return string.Format("0x{0:X8}", this.Offset4); }
			set { this.Offset4 = System.Convert.ToInt32(value.Substring(2), 16); }
		}

		[System.Xml.Serialization.XmlIgnore]
		public int Offset5 {
			get;
			set;
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Xml.Serialization.XmlAttribute("Offset5")]
		public string Offset5String {
			get { return string.Format("0x{0:X8}", this.Offset5); }
			set { this.Offset5 = System.Convert.ToInt32(value.Substring(2), 16); }
		}

		[System.Xml.Serialization.XmlIgnore]
		public int Size {
			get;
			set;
		}

		/// <summary>
		/// Size uses the same hex text as Address, for example 256 as 0x00000100. Unlike the offset
		/// strings, this one is not hidden from IntelliSense.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("Size")]
		public string SizeText {
			get { return string.Format("0x{0:X8}", this.Size); }
			set { this.Size = System.Convert.ToInt32(value.Substring(2), 16); }
		}

		[System.Xml.Serialization.XmlAttribute("PrgType")]
		public MemoryLayoutProgramTypeEnumeration ProgramType {
			get;
			set;
		}
	}

	/// <summary>
	/// One MEMORY_SEGMENT element with the same hex address, size and offset pairs as MemoryLayout,
	/// plus a name, a long identifier, an attribute, a memory type and a program type. ToString
	/// returns Name.
	/// </summary>
	public class MemorySegment {

		private readonly System.Collections.ObjectModel.Collection<InterfaceData> interfaceData = new System.Collections.ObjectModel.Collection<InterfaceData>();
		private string longIdentifier;
		private string name;

		[System.Xml.Serialization.XmlIgnore]
		public int Address {
			get;
			set;
		}

		/// <summary>
		/// Writes Address as 0x plus eight upper-case hex digits. The setter drops the first two
		/// characters and parses the rest as base 16, so it throws on null or very short text.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Xml.Serialization.XmlAttribute("Address")]
		public string AddressString {
			get { return string.Format("0x{0:X8}", this.Address); }
			set { this.Address = System.Convert.ToInt32(value.Substring(2), 16); }
		}

		[System.Xml.Serialization.XmlAttribute]
		public MemoryAttributeEnumeration Attribute {
			get;
			set;
		}

		[System.Xml.Serialization.XmlElement("IF_DATA")]
		public System.Collections.ObjectModel.Collection<InterfaceData> InterfaceData {
			get { return this.interfaceData; }
		}

		[System.Xml.Serialization.XmlAttribute]
		public string LongIdentifier {
			get { return this.longIdentifier ?? string.Empty; }
			set { this.longIdentifier = value; }
		}

		[System.Xml.Serialization.XmlAttribute]
		public MemoryTypeEnumeration MemoryType {
			get;
			set;
		}

		[System.Xml.Serialization.XmlAttribute]
		public string Name {
			get { return this.name ?? string.Empty; }
			set { this.name = value; }
		}

		[System.Xml.Serialization.XmlIgnore]
		public int Offset1 {
			get;
			set;
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Xml.Serialization.XmlAttribute("Offset1")]
		public string Offset1String {
			get { return string.Format("0x{0:X8}", this.Offset1); }
			set { this.Offset1 = System.Convert.ToInt32(value.Substring(2), 16); }
		}

		[System.Xml.Serialization.XmlIgnore]
		public int Offset2 {
			get;
			set;
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Xml.Serialization.XmlAttribute("Offset2")]
		public string Offset2String {
			get { return string.Format("0x{0:X8}", this.Offset2); }
			set { this.Offset2 = System.Convert.ToInt32(value.Substring(2), 16); }
		}

		[System.Xml.Serialization.XmlIgnore]
		public int Offset3 {
			get;
			set;
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Xml.Serialization.XmlAttribute("Offset3")]
		public string Offset3String {
			get { return string.Format("0x{0:X8}", this.Offset3); }
			set { this.Offset3 = System.Convert.ToInt32(value.Substring(2), 16); }
		}

		[System.Xml.Serialization.XmlIgnore]
		public int Offset4 {
			get;
			set;
		}

		[System.Xml.Serialization.XmlAttribute("Offset4")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public string Offset4String {
			get { return string.Format("0x{0:X8}", this.Offset4); }
			set { this.Offset4 = System.Convert.ToInt32(value.Substring(2), 16); }
		}

		[System.Xml.Serialization.XmlIgnore]
		public int Offset5 {
			get;
			set;
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Xml.Serialization.XmlAttribute("Offset5")]
		public string Offset5String {
			get { return string.Format("0x{0:X8}", this.Offset5); }
			set { this.Offset5 = System.Convert.ToInt32(value.Substring(2), 16); }
		}

		[System.Xml.Serialization.XmlAttribute("PrgType")]
		public MemorySegmentProgramTypeEnumeration ProgramType {
			get;
			set;
		}

		/// <summary>
		/// Size is excluded from XML and written only through SizeString, in the same 0x plus eight
		/// hex digit form.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public int Size {
			get;
			set;
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Xml.Serialization.XmlAttribute("Size")]
		public string SizeString {
			get { return string.Format("0x{0:X8}", this.Size); }
			set { this.Size = System.Convert.ToInt32(value.Substring(2), 16); }
		}

		public override string ToString() {
			return this.Name;
		}
	}

	/// <summary>
	/// A REF_MEMORY_SEGMENT element that names a segment. When a MemorySegment object is linked,
	/// that segment's name is used and kept in step; otherwise the name is held locally.
	/// </summary>
	public class MemorySegmentReference {

		private string name;
		/// <summary>
		/// Hidden from debugger windows; the linked segment is reached through the MemorySegment
		/// property.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private MemorySegment memorySegment;

		/// <summary>
		/// Read-only and excluded from XML. When it is null, Name falls back to the locally stored
		/// text.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public MemorySegment MemorySegment {
			get { return this.memorySegment; }
		}

		[System.Xml.Serialization.XmlAttribute]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public string Name {
			get {
				// Prefers the linked segment's current name, so renaming the segment elsewhere
				// shows up here. With no link, the stored name is used, and null becomes an empty
				// string.
				var name = (this.MemorySegment == null) ? this.name : this.MemorySegment.Name;
				return name ?? string.Empty;
			}
			// Always stores the value locally. When a segment is linked, it also renames that
			// segment, so every holder of the same MemorySegment object sees the new name.
			set {
				this.name = value;
				if (this.MemorySegment != null) {
					this.MemorySegment.Name = value;
				}
			}
		}
	}

	/// <summary>
	/// One MODULE element: the main container for definitions. Each collection maps to repeated
	/// elements of one ASAP2 keyword, such as MEASUREMENT or COMPU_METHOD, and A2ML, FRAME,
	/// MOD_COMMON, MOD_PAR and VARIANT_CODING appear at most once. ToString returns Name.
	/// </summary>
	public class Module {

		/// <summary>
		/// All collections are readonly and created at construction. Their get-only properties are
		/// therefore never null, and XmlSerializer fills them by Add while reading.
		/// </summary>
		private readonly System.Collections.ObjectModel.Collection<AxisPoints> axisPoints = new System.Collections.ObjectModel.Collection<AxisPoints>();
		private readonly System.Collections.ObjectModel.Collection<Characteristic> characteristics = new System.Collections.ObjectModel.Collection<Characteristic>();
		private readonly System.Collections.ObjectModel.Collection<ConversionMethod> conversionMethods = new System.Collections.ObjectModel.Collection<ConversionMethod>();
		private readonly System.Collections.ObjectModel.Collection<ConversionTable> conversionTables = new System.Collections.ObjectModel.Collection<ConversionTable>();
		private readonly System.Collections.ObjectModel.Collection<VerbalConversionTable> verbalConversionTables = new System.Collections.ObjectModel.Collection<VerbalConversionTable>();
		private readonly System.Collections.ObjectModel.Collection<VerbalRangeConversionTable> verbalRangeConversionTables = new System.Collections.ObjectModel.Collection<VerbalRangeConversionTable>();
		private readonly System.Collections.ObjectModel.Collection<Function> functions = new System.Collections.ObjectModel.Collection<Function>();
		private readonly System.Collections.ObjectModel.Collection<Group> groups = new System.Collections.ObjectModel.Collection<Group>();
		private readonly System.Collections.ObjectModel.Collection<InterfaceData> interfaceData = new System.Collections.ObjectModel.Collection<InterfaceData>();
		private readonly System.Collections.ObjectModel.Collection<Measurement> measurements = new System.Collections.ObjectModel.Collection<Measurement>();
		private readonly System.Collections.ObjectModel.Collection<RecordLayout> recordLayouts = new System.Collections.ObjectModel.Collection<RecordLayout>();
		private readonly System.Collections.ObjectModel.Collection<Unit> units = new System.Collections.ObjectModel.Collection<Unit>();
		private readonly System.Collections.ObjectModel.Collection<UserRights> userRights = new System.Collections.ObjectModel.Collection<UserRights>();
		private string longIdentifier;
		private string name;

		/// <summary>
		/// A single optional A2ML child; a null value is left out on write.
		/// </summary>
		[System.Xml.Serialization.XmlElement("A2ML")]
		public A2ml A2ml {
			get;
			set;
		}

		[System.Xml.Serialization.XmlElement("AXIS_PTS")]
		public System.Collections.ObjectModel.Collection<AxisPoints> AxisPoints {
			get { return this.axisPoints; }
		}

		[System.Xml.Serialization.XmlElement("CHARACTERISTIC")]
		public System.Collections.ObjectModel.Collection<Characteristic> Characteristics {
			get { return this.characteristics; }
		}

		/// <summary>
		/// Conversion methods listed here are separate objects from the one a Measurement links
		/// through Conversion. A measurement only refers to its method by name in the XML.
		/// </summary>
		[System.Xml.Serialization.XmlElement("COMPU_METHOD")]
		public System.Collections.ObjectModel.Collection<ConversionMethod> ConversionMethods {
			get { return this.conversionMethods; }
		}

		[System.Xml.Serialization.XmlElement("COMPU_TAB")]
		public System.Collections.ObjectModel.Collection<ConversionTable> ConversionTables {
			get { return this.conversionTables; }
		}

		[System.Xml.Serialization.XmlElement("COMPU_VTAB")]
		public System.Collections.ObjectModel.Collection<VerbalConversionTable> VerbalConversionTables {
			get { return this.verbalConversionTables; }
		}

		[System.Xml.Serialization.XmlElement("COMPU_VTAB_RANGE")]
		public System.Collections.ObjectModel.Collection<VerbalRangeConversionTable> VerbalRangeConversionTables {
			get { return this.verbalRangeConversionTables; }
		}

		[System.Xml.Serialization.XmlElement("FRAME")]
		public Frame Frame {
			get;
			set;
		}

		[System.Xml.Serialization.XmlElement("FUNCTION")]
		public System.Collections.ObjectModel.Collection<Function> Functions {
			get { return this.functions; }
		}

		[System.Xml.Serialization.XmlElement("GROUP")]
		public System.Collections.ObjectModel.Collection<Group> Groups {
			get { return this.groups; }
		}

		[System.Xml.Serialization.XmlElement("IF_DATA")]
		public System.Collections.ObjectModel.Collection<InterfaceData> InterfaceData {
			get { return this.interfaceData; }
		}

		[System.Xml.Serialization.XmlAttribute]
		public string LongIdentifier {
			get { return this.longIdentifier ?? string.Empty; }
			set { this.longIdentifier = value; }
		}

		/// <summary>
		/// Each Measurement becomes its own MEASUREMENT element in collection order; duplicate
		/// names are not rejected here.
		/// </summary>
		[System.Xml.Serialization.XmlElement("MEASUREMENT")]
		public System.Collections.ObjectModel.Collection<Measurement> Measurements {
			get { return this.measurements; }
		}

		[System.Xml.Serialization.XmlElement("MOD_COMMON")]
		public ModuleCommon ModuleCommon {
			get;
			set;
		}

		[System.Xml.Serialization.XmlElement("MOD_PAR")]
		public ModuleParameters ModuleParameters {
			get;
			set;
		}

		[System.Xml.Serialization.XmlAttribute]
		public string Name {
			get { return this.name ?? string.Empty; }
			set { this.name = value; }
		}

		[System.Xml.Serialization.XmlElement("RECORD_LAYOUT")]
		public System.Collections.ObjectModel.Collection<RecordLayout> RecordLayouts {
			get { return this.recordLayouts; }
		}

		[System.Xml.Serialization.XmlElement("UNIT")]
		public System.Collections.ObjectModel.Collection<Unit> Units {
			get { return this.units; }
		}

		[System.Xml.Serialization.XmlElement("USER_RIGHTS")]
		public System.Collections.ObjectModel.Collection<UserRights> UserRights {
			get { return this.userRights; }
		}

		[System.Xml.Serialization.XmlElement("VARIANT_CODING")]
		public VariantCoding VariantCoding {
			get;
			set;
		}

		/// <summary>
		/// Returns Name, which is empty rather than null when unset.
		/// </summary>
		public override string ToString() {
			return this.Name;
		}
	}

	/// <summary>
	/// A MOD_COMMON element: a Comment attribute plus optional byte order, data size, deposit,
	/// record layout and alignment children. Each ALIGNMENT_* keyword maps to its own alignment
	/// class, and a null child is omitted on write.
	/// </summary>
	public class ModuleCommon {

		private string comment;

		/// <summary>
		/// ALIGNMENT_BYTE, ALIGNMENT_WORD, ALIGNMENT_LONG and the two IEEE float alignments are
		/// separate optional children, so any subset can be present.
		/// </summary>
		[System.Xml.Serialization.XmlElement("ALIGNMENT_BYTE")]
		public ByteAlignment ByteAlignment {
			get;
			set;
		}

		[System.Xml.Serialization.XmlElement("BYTE_ORDER")]
		public ByteOrder ByteOrder {
			get;
			set;
		}

		[System.Xml.Serialization.XmlAttribute]
		public string Comment {
			get { return this.comment ?? string.Empty; }
			set { this.comment = value; }
		}

		[System.Xml.Serialization.XmlElement("DATA_SIZE")]
		public DataSize DataSize {
			get;
			set;
		}

		/// <summary>
		/// The DEPOSIT element maps to the property named Deposit, whose type is DepositMode.
		/// </summary>
		[System.Xml.Serialization.XmlElement("DEPOSIT")]
		public DepositMode Deposit {
			get;
			set;
		}

		[System.Xml.Serialization.XmlElement("ALIGNMENT_FLOAT64_IEEE")]
		public Float64Alignment Float64Alignment {
			get;
			set;
		}

		[System.Xml.Serialization.XmlElement("ALIGNMENT_FLOAT32_IEEE")]
		public Float32Alignment Float32Alignment {
			get;
			set;
		}

		[System.Xml.Serialization.XmlElement("ALIGNMENT_LONG")]
		public LongAlignment LongAlignment {
			get;
			set;
		}

		[System.Xml.Serialization.XmlElement("S_REC_LAYOUT")]
		public StandardRecordLayout StandardRecordLayout {
			get;
			set;
		}

		[System.Xml.Serialization.XmlElement("ALIGNMENT_WORD")]
		public WordAlignment WordAlignment {
			get;
			set;
		}
	}
}
