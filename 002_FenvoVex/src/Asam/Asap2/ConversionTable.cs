using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    /// <summary>
    /// COMPU_TAB defines a conversion table for finite, discrete associations
    /// between two values (example: gear box position 0 = Neutral, 1 = first gear,
    /// 2 = second gear, 3 = backward, 4 = unknown default). The left column must
    /// increase strictly monotonically.
    /// </summary>
    public class ConversionTable : ConversionTableBase
    {
        /// <summary>
        /// Specifies whether the COMPU_Tab is a conversion for value to text, or value to range text.
        /// </summary>
        [XmlAttribute]
        public ConversionTypeEnumeration ConversionType { get; set; }

        /// <summary>
        /// Specifies the default value if no VTAB entry is matching.
        /// </summary>
        /// <remarks>
        /// If no DEFAULT_VALUE_NUMERIC is specified, TAB_INTP is acting like TAB_NOINTP
        /// for values outside the range of the supporting points.
        /// </remarks>
        [XmlElement("DEFAULT_VALUE")]
        public DefaultValue DefaultValue { get; set; }

        /// <summary>
        /// Written so the XML carries the pair count, which is derived from Values, for example 3
        /// pairs give 3. The cast to short assumes no more than 32767 pairs.
        /// </summary>
        [XmlAttribute]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public short NumberValuePairs
        {
            get { return (short)this.values.Count; }
            // The setter must exist for XmlSerializer, but it ignores the value. The count always
            // follows Values.
            set { /* empty*/ }
        }

        /// <summary>
        /// Value to text or value to range text lookup table entries.
        /// </summary>
        [XmlElement("Values")]
        public Collection<ConversionTableValuePair> Values
        {
            // Each pair is serialized as a repeated "Values" element. Insertion order is kept.
            get { return this.values; }
        }
        private readonly Collection<ConversionTableValuePair> values = new Collection<ConversionTableValuePair>();
    }
}
