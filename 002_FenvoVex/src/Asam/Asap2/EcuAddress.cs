/*
 * Keeps the address as an int and writes it to XML as hex text, so 255 becomes "0x000000FF".
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    public class EcuAddress
    {
        [XmlIgnore]
        public int Address { get; set; }

        [XmlAttribute("Address")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string AddressString
        {
            get { return String.Format("0x{0:X8}", Address); }
            // The first two characters are dropped without being parsed, so the input needs a
            // two-character prefix such as "0x".
            set { Address = Convert.ToInt32(value.Substring(2), 16); }
        }

        public override string ToString()
        {
            return AddressString;
        }
    }
}
