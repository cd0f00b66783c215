/*
 * Stores an alternate display name in the display_name attribute. A null value reads back as an
 * empty string, also through ToString.
 */
using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    public class DisplayIdentifier
    {
        private string displayName;

        [XmlAttribute("display_name")]
        public string DisplayName
        {
            get { return this.displayName ?? string.Empty; }
            set { this.displayName = value; }
        }

        public override string ToString()
        {
            return this.DisplayName;
        }
    }
}
