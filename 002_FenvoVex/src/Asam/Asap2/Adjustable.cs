/*
 * Base class for named objects. Name is written as an XML attribute, and its getter turns a null
 * backing value into an empty string, so ToString never returns null.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class Adjustable
    {
        string name;

        [XmlAttribute]
        public string Name
        {
            get { return name ?? string.Empty; }
            set { name = value; }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
