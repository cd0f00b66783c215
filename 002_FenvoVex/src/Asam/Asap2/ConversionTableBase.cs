/*
 * Provides the name and long-identifier attributes shared by conversion tables. Both getters
 * return an empty string instead of null, and ToString shows the name.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ConversionTableBase
    {
        private string longIdentifier;
        private string name;

        [XmlAttribute]
        public string LongIdentifier
        {
            get { return this.longIdentifier ?? string.Empty; }
            set { this.longIdentifier = value; }
        }

        /// <summary>
        /// ConversionTableReference reads this value, and renames it, when this table is linked to
        /// it.
        /// </summary>
        [XmlAttribute]
        public string Name
        {
            get { return this.name ?? string.Empty; }
            set { this.name = value; }
        }

        public override string ToString()
        {
            return this.Name;
        }
    }
}
