using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    /// <summary>
    /// <para>
    /// If END is reached without a matching in-value, this default is used.
    /// </para>
    /// <para>
    /// If no DEFAULT_VALUE_NUMERIC is specified, TAB_INTP is acting like TAB_NOINTP
    /// for values outside the range of the supporting points.
    /// </para>
    /// </summary>
    public class DefaultValue
    {
        /// <summary>
        /// The backing field may be null. The getter returns an empty string instead.
        /// </summary>
        private string displayString;

        /// <summary>
        /// Serialized under the lowercase name "display_string".
        /// </summary>
        [XmlAttribute("display_string")]
        public string DisplayString
        {
            get { return this.displayString ?? string.Empty; }
            set { this.displayString = value; }
        }

        /// <summary>
        /// Returns the display text, never null.
        /// </summary>
        public override string ToString()
        {
            return this.DisplayString;
        }
    }
}
