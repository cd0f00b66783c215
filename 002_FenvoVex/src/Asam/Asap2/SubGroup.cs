/*
 * Serializes sub-group references as repeated Identifier elements. It prefers a stored name array
 * and otherwise lists the Name of each Group in the private collection.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    public class SubGroup
    {
        private readonly Collection<Group> groups = new Collection<Group>();
        private string[] identifiers;

        [XmlElement("Identifier")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string[] Identifiers
        {
            get
            {
                // Returns the stored array itself, not a copy, so changes to its elements show up
                // in later reads.
                if (this.identifiers != null)
                    return this.identifiers;

                if (this.groups.Count == 0)
                    return new string[0];

                var result = new string[this.groups.Count];
                var index = 0;
                foreach (Group g in this.groups)
                    result[index++] = g.Name;

                return result;
            }
            set
            {
                this.identifiers = value;
            }
        }
    }
}
