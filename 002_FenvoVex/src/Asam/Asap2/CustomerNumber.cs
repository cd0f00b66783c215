/*
 * Holds the number as a string attribute, not a numeric type. A null value reads back as an empty
 * string, also through ToString.
 */
using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    public class CustomerNumber
    {
        private string number;

        [XmlAttribute]
        public string Number
        {
            get { return this.number ?? string.Empty; }
            set { this.number = value; }
        }

        public override string ToString()
        {
            return this.Number;
        }
    }
}
