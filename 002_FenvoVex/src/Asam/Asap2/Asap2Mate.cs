/*
 * Describes an ASAP2 document as an object model that XmlSerializer reads and writes, with
 * Asap2Document as the root and each property's attribute fixing its XML element or attribute
 * name. Several classes keep a name string from the XML while also exposing a linked object
 * (Adjustable, Characteristic, Measurement, Criterion); when that object is set, it supplies the
 * name and receives any renames. The name-array properties return the array read from XML if one
 * was set, and otherwise build names from a private collection. Count attributes are computed from
 * collection sizes, and Asap2Error records where parsing failed.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2 {
	
	
	/// <summary>
	/// Root type mapped to the ASAP2 element; its three children are read and written in the order
	/// the properties are declared.
	/// </summary>
	[XmlRoot("ASAP2")]
	public class Asap2Document {
		
		private A2mlVersion a2mlVersionField;

		private Asap2Version asap2VersionField;

		private Project projectField;
		
		[XmlElementAttribute("A2ML_VERSION")]
		public A2mlVersion A2mlVersion {
			get {
				return this.a2mlVersionField;
			}
			set {
				this.a2mlVersionField = value;
			}
		}
		
		[XmlElementAttribute("ASAP2_VERSION")]
		public Asap2Version Asap2Version {
			get {
				return this.asap2VersionField;
			}
			set {
				this.asap2VersionField = value;
			}
		}

		[XmlElementAttribute("PROJECT")]
		public Project Project {
			get {
				return this.projectField;
			}
			set {
				this.projectField = value;
			}
		}

		/// <summary>
		/// Built once when the class is first used and then shared, because constructing an
		/// XmlSerializer generates serialization code and costs far more than reusing one.
		/// </summary>
		internal static readonly XmlSerializer Serializer = new XmlSerializer(typeof(Asap2Document));
	}
	
	public class WordAlignment {
		
		private short alignmentBorderField;
		
		/// <summary>
		/// Written as an attribute named AlignmentBorder, and limited to the short range -32768 to
		/// 32767.
		/// </summary>
		[XmlAttributeAttribute()]
		public short AlignmentBorder {
			get {
				return this.alignmentBorderField;
			}
			set {
				this.alignmentBorderField = value;
			}
		}
		
		public override string ToString() {
			return AlignmentBorder.ToString();
		}
	}
	
	public class VariantCharacteristic {
		
		private string nameField;
		
		private string[] criterionNamesField;

		private VariantAddress variantAddressField;
        
        /// <summary>
        /// Not serialized; when non-null, it overrides nameField as the source of Name.
        /// </summary>
        [XmlIgnore()]
        public Adjustable Adjustable { get; }

        [XmlAttributeAttribute()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string Name {
            // The linked Adjustable's name wins over the value read from XML, and null becomes
            // empty; with no Adjustable and nameField null, this returns "".
            get { return (Adjustable == null ? nameField : Adjustable.Name) ?? string.Empty; }
            set {
                nameField = value;
                // nameField is always stored, so if Adjustable is null the value read from XML is
                // kept; otherwise the rename also goes to the linked object.
                if (Adjustable != null) Adjustable.Name = value;
            }
        }

        [XmlElementAttribute("CriterionName")]
        [EditorBrowsable(EditorBrowsableState.Never)]
		public string[] CriteriaNames {
			get {
				// Any non-null array from the setter takes precedence, even an empty one, so a
				// deserialized list hides the criteria collection.
				if (criterionNamesField != null) return criterionNamesField;
                // A fresh empty array is returned each time, so callers never share one instance.
                if (criteria.Count == 0) return new string[0];
			    var names = new string[criteria.Count];
                var i = 0;
                // Builds a new array on each call from the criteria in collection order; writing
                // into it does not change the criteria.
                foreach (var criterion in criteria) names[i++] = criterion.Name;
			    return names;
			}
			set {
				criterionNamesField = value;
			}
		}
        /// <summary>
        /// Source of names only when criterionNamesField is null.
        /// </summary>
        private readonly Collection<VariantCriterion> criteria = new Collection<VariantCriterion>();

		[XmlElementAttribute("VAR_ADDRESS")]
		public VariantAddress VariantAddress {
			get {
				return this.variantAddressField;
			}
			set {
				this.variantAddressField = value;
			}
		}
		
		public override string ToString() {
			return Name;
		}
	}
	
	public class Virtual {
	    private readonly Collection<Measurement> measurements = new Collection<Measurement>();

        private string[] namesField;
        
        [XmlElementAttribute("MeasuringChannel")]
        [EditorBrowsable(EditorBrowsableState.Never)]
		public string[] Names {
			get {
                // The same precedence as CriteriaNames: a set array wins, and otherwise the
                // measurement names are copied in collection order, with an empty array when there
                // are none.
                if (namesField != null) return namesField;
                if (measurements.Count == 0) return new string[0];
                var names = new string[measurements.Count];
                var i = 0;
                foreach (var measurement in measurements) names[i++] = measurement.Name;
                return names;
			}
			set {
				namesField = value;
			}
		}
	}

	/// <summary>
	/// The message is fixed, and the real cause travels as InnerException, so callers should report
	/// that together with FileName, Line and Column.
	/// </summary>
	public class Asap2Error : Exception {
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string fileName;

		public Asap2Error(Exception innerException, string fileName, int line, int column)
            : base("Error parsing ASAP2 file", innerException) {
			FileName = fileName;
			Line = line;
			Column = column;
		}

		/// <summary>
		/// The location of the failure, for the caller to report.
		/// </summary>
		public string FileName {
			get { return fileName; }
			set { fileName = value; }
		}

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int line;

		public int Line {
			get { return line; }
			set { line = value; }
		}

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int column;

		public int Column {
			get { return column; }
			set { column = value; }
		}
	}
	
	public class VariantSelectionCharacteristic {
		
		private string nameField;
        
        [XmlIgnore()]
        public Characteristic Characteristic { get; }

        [XmlAttributeAttribute()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string Name {
            // Same rule as VariantCharacteristic.Name: a linked Characteristic supplies the name,
            // and null reads back as "".
            get { return (Characteristic == null ? nameField : Characteristic.Name) ?? string.Empty; }
            set {
                nameField = value;
                if (Characteristic != null) Characteristic.Name = value;
            }
        }
        
        public override string ToString() {
            return Name;
        }
	}

	public class VariantCriterion {
	    private readonly Collection<string> values = new Collection<string>();

        private string longIdentifierField;
		
		private string nameField;

        [XmlAttributeAttribute()]
		public string LongIdentifier {
			get {
				return longIdentifierField ?? string.Empty;
			}
			set {
				longIdentifierField = value;
			}
		}

        [XmlAttributeAttribute()]
        public string Name {
			get {
				return nameField ?? string.Empty;
			}
			set {
				nameField = value;
			}
		}

        /// <summary>
        /// Get-only, so XmlSerializer adds each Value element to this existing collection rather
        /// than replacing it.
        /// </summary>
        [XmlElementAttribute("Value")]
		public Collection<string> Values {
			get {
				return values;
			}
		}

        [XmlElementAttribute("VAR_MEASUREMENT")]
		public VariantMeasurement VariantMeasurement {
			get; set;
		}

        [XmlElementAttribute("VAR_SELECTION_CHARACTERISTIC")]
		public VariantSelectionCharacteristic VariantSelectionCharacteristic {
			get; set;
		}

        public override string ToString() {
            return Name;
        }
	}
	
	public class VirtualCharacteristic {
        private readonly Collection<Adjustable> adjustables = new Collection<Adjustable>();

        private string[] identifiersField;

		private string formulaField;

        [XmlElementAttribute("Characteristic")]
		public string[] Identifiers {
			get {
                // A set array wins; otherwise adjustable names are copied in order, with an empty
                // array when there are none.
                if (identifiersField != null) return identifiersField;
                if (adjustables.Count == 0) return new string[0];
                var identifiers = new string[adjustables.Count];
                var i = 0;
                foreach (var adjustable in adjustables) identifiers[i++] = adjustable.Name;
                return identifiers;
			}
			set {
				identifiersField = value;
			}
		}

        [XmlAttributeAttribute()]
		public string Formula {
			get {
				// A missing Formula attribute reads as "" rather than null.
				return formulaField ?? string.Empty;
			}
			set {
				formulaField = value;
			}
		}
	}
	
	public class VerbalConversionTable : ConversionTableBase {
        private Collection<VerbalConversionTableValuePair> values =
			new Collection<VerbalConversionTableValuePair>();

		[XmlAttributeAttribute()]
		public ConversionTypeEnumeration ConversionType {
			get; set;
		}
		
		[XmlElementAttribute("DEFAULT_VALUE")]
		public DefaultValue DefaultValue {
			get; set;
		}

        [XmlAttributeAttribute()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public short NumberValuePairs
        {
            // The unchecked cast wraps past 32767, so 32768 pairs would be written as -32768.
            get { return (short)values.Count; }
            set { }
        }

        [XmlElementAttribute("Value")]
		public Collection<VerbalConversionTableValuePair> Values {
			get {
				return values;
			}
			set {
				// Unlike most collections here, this one can be replaced outright, which also
				// changes what NumberValuePairs reports.
				values = value;
			}
		}
	}
	
	public class VerbalRangeConversionTable : ConversionTableBase {
        private readonly Collection<VerbalRangeConversionTableValueTriple> values =
			new Collection<VerbalRangeConversionTableValueTriple>();

        [XmlElementAttribute("DEFAULT_VALUE")]
		public DefaultValue DefaultValue {
			get; set;
		}

        [XmlAttributeAttribute()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public short NumberValueTriples
        {
            // Derived from the triple count, with the same discarded setter and short wraparound
            // as NumberValuePairs.
            get { return (short)values.Count; }
            set { }
        }

        [XmlElementAttribute("Value")]
		public Collection<VerbalRangeConversionTableValueTriple> Values {
			get {
				return values;
			}
		}
	}
	
	/// <summary>
	/// Inside this namespace, Version means this class rather than System.Version, because the
	/// enclosing namespace is searched before using directives.
	/// </summary>
	public class Version {
		
		private string versionIdentifierField;

        [XmlAttributeAttribute()]
		public string VersionIdentifier {
			get {
				return versionIdentifierField ?? string.Empty;
			}
			set {
				versionIdentifierField = value;
			}
		}

        public override string ToString() {
            return VersionIdentifier;
        }
    }
	
	public class VariantNaming {

        /// <summary>
        /// The enum property is written as an attribute named Tag, using the enum member's name.
        /// </summary>
        [XmlAttributeAttribute("Tag")]
		public VariantNamingStyleEnumeration Format {
			get; set;
		}

        public override string ToString()
        {
            return Format.ToString();
        }
    }
	
	public class VariantMeasurement {
		
		private string nameField;
        
        [XmlIgnore()]
        public Measurement Measurement { get; }

        [XmlAttributeAttribute()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string Name {
            // A linked Measurement supplies the name when present, and null reads back as "".
            get { return (Measurement == null ? nameField : Measurement.Name) ?? string.Empty; }
            set {
                nameField = value;
                if (Measurement != null) Measurement.Name = value;
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }
	
	public class VerbalRangeConversionTableValueTriple {
		
		private string outputField;

        /// <summary>
        /// Mapped to InValMax and InValMin; the pair bounds the inputs that map to Output, and the
        /// two values are stored independently of each other.
        /// </summary>
        [XmlAttributeAttribute("InValMax")]
		public double InputMaximum {
			get; set;
		}

        [XmlAttributeAttribute("InValMin")]
        public double InputMinimum {
			get; set; 
		}

        [XmlAttributeAttribute("OutVal")]
		public string Output {
			get {
				return outputField ?? string.Empty;
			}
			set {
				outputField = value;
			}
		}
	}
	
	public class VariantSeparator {
		
		private string separatorField;
		
		[XmlAttributeAttribute()]
		public string Separator {
			get {
				// A missing separator reads as "", so ToString never returns null.
				return separatorField ?? string.Empty;
			}
			set {
				separatorField = value;
			}
		}
		
		public override string ToString() {
			return Separator;
		}
	}
	
	public class VariantForbiddenCombination {
        /// <summary>
        /// Each VariantCriterionPair names one criterion and the value it takes within a
        /// combination.
        /// </summary>
        private readonly Collection<VariantCriterionPair> combinations = new Collection<VariantCriterionPair>();

        [XmlElementAttribute("Combination")]
		public Collection<VariantCriterionPair> Combinations {
			get {
				return combinations;
			}
		}
	}
	
	public class VariantCriterionPair {
		
		private string nameField;

		private string valueField;

        [XmlIgnore()]
        public VariantCriterion Criterion { get; }

        [XmlAttributeAttribute("CriterionName")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string Name {
            // A linked Criterion supplies the name when present, and a rename is pushed back into
            // it, so every pair linked to that criterion sees the change.
            get { return (Criterion == null ? nameField : Criterion.Name) ?? string.Empty; }
            set {
                nameField = value;
                if (Criterion != null) Criterion.Name = value;
            }
        }

		[XmlAttributeAttribute("CriterionValue")]
		public string Value {
			get {
				// The chosen criterion value, read as "" when the CriterionValue attribute is
				// absent.
				return valueField ?? string.Empty;
			}
			set {
				valueField = value;
			}
		}

        public override string ToString() {
            return Name;
        }
    }

	public class VariantCoding {
		
		/// <summary>
		/// These three collections are created with the object and have no setters, so
		/// deserialization and callers fill them in place.
		/// </summary>
		private readonly Collection<VariantCharacteristic> variantCharacteristicField = new Collection<VariantCharacteristic>();
		
		private readonly Collection<VariantCriterion> variantCriterionField = new Collection<VariantCriterion>();

		private readonly Collection<VariantForbiddenCombination> variantForbiddenCombinationField =
			new Collection<VariantForbiddenCombination>();

		private VariantNaming variantNamingField;

		private VariantSeparator variantSeparatorField;

		[XmlElementAttribute("VAR_CHARACTERISTIC")]
		public Collection<VariantCharacteristic> VariantCharacteristics {
			get {
				return variantCharacteristicField;
			}
		}

        [XmlElementAttribute("VAR_CRITERION")]
		public Collection<VariantCriterion> VariantCriteria {
			get {
				return variantCriterionField;
			}
		}
		
		[XmlElementAttribute("VAR_FORBIDDEN_COMB")]
		public Collection<VariantForbiddenCombination> VariantForbiddenCombinations {
			get {
				return variantForbiddenCombinationField;
			}
		}

		/// <summary>
		/// Optional single elements; they stay null when the XML omits them.
		/// </summary>
		[XmlElementAttribute("VAR_NAMING")]
		public VariantNaming VariantNaming {
			get {
				return variantNamingField;
			}
			set {
				variantNamingField = value;
			}
		}
		
		[XmlElementAttribute("VAR_SEPARATOR")]
		public VariantSeparator VariantSeparator {
			get {
				return variantSeparatorField;
			}
			set {
				variantSeparatorField = value;
			}
		}
	}
}
