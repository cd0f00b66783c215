/*
 * Lists referenced characteristics. In XML only repeated Identifier elements appear. Adjustables
 * is ignored by the serializer and supplies the names when no explicit identifier array has been
 * set.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    public class ReferencedCharacteristic
    {
        private readonly Collection<Asap2.Adjustable> adjustables = new Collection<Asap2.Adjustable>();
        private string[] identifiers;

        [XmlIgnore()]
        public Collection<Asap2.Adjustable> Adjustables
        {
            get
            {
                return this.adjustables;
            }
        }

        [XmlElement("Identifier")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string[] Identifiers
        {
            get
            {
                // An assigned array, such as one produced while reading XML, takes priority over
                // names taken from Adjustables. Setting null returns to the derived list.
                if (this.identifiers != null)
                    return this.identifiers;

                if (this.adjustables.Count == 0)
                    return new string[0];

                var result = new string[this.adjustables.Count];
                var index = 0;
                foreach (Adjustable a in this.adjustables)
                    result[index++] = a.Name;

                return result;
            }
            set
            {
                this.identifiers = value;
            }
        }
    }
}
