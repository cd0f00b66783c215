/*
 * Wraps the Customer attribute string, returns an empty string in place of null, and uses that
 * value as its ToString text.
 */
using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    public class Customer
    {
        private string customerName;

        [XmlAttribute("Customer")]
        public string CustomerName
        {
            get { return this.customerName ?? string.Empty; }
            set { this.customerName = value; }
        }

        public override string ToString()
        {
            return this.CustomerName;
        }
    }
}
