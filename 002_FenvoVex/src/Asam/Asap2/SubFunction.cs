/*
 * Serializes sub-function references as repeated Identifier elements. It uses a stored name array
 * when one is set, and otherwise the Name of each Function in the private collection.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    public class SubFunction
    {
        private readonly Collection<Asap2.Function> functions = new Collection<Asap2.Function>();
        private string[] identifiers;

        [XmlElement("Identifier")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string[] Identifiers
        {
            get
            {
                if (this.identifiers != null)
                    return this.identifiers;

                if (this.functions.Count == 0)
                    return new string[0];

                // The array is sized from Count before the loop, so each function fills one slot
                // in order. Three functions give three names.
                var result = new string[this.functions.Count];
                var index = 0;
                foreach (Function f in this.functions)
                    result[index++] = f.Name;

                return result;
            }
            set
            {
                this.identifiers = value;
            }
        }
    }
}
