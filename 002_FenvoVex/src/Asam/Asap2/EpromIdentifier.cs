/*
 * Wraps the identifier attribute string. Both the property and ToString return an empty string
 * when the value is null.
 */
using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    public class EpromIdentifier
    {
        private string identifier;

        [XmlAttribute]
        public string Identifier
        {
            get { return this.identifier ?? string.Empty; }
            set { this.identifier = value; }
        }

        public override string ToString()
        {
            return this.Identifier;
        }
    }
}
