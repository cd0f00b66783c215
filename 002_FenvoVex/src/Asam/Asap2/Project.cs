/*
 * Models a project that owns an optional HEADER and any number of MODULE children for XML
 * serialization. Name and LongIdentifier are attributes that read as empty strings when unset.
 */
using System.Collections.ObjectModel;

namespace FenvoVex.Asam.Asap2
{
    public class Project
    {
        /// <summary>
        /// Readonly and exposed get-only, so modules are always added to this same instance. Each
        /// module becomes one MODULE element, in order.
        /// </summary>
        private readonly Collection<Asap2.Module> modules = new Collection<Asap2.Module>();
        private string longIdentifier;
        private string name;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name
        {
            get
            {
                return this.name ?? string.Empty;
            }
            set
            {
                this.name = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LongIdentifier
        {
            get
            {
                return this.longIdentifier ?? string.Empty;
            }
            set
            {
                this.longIdentifier = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("HEADER")]
        public Asap2.Header Header { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("MODULE")]
        public Collection<Asap2.Module> Modules
        {
            get
            {
                return this.modules;
            }
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            // Goes through the Name getter, so a project with no name shows as an empty string,
            // not null.
            return this.Name;
        }
    }
}
