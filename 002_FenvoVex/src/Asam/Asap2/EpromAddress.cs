/*
 * Stores the address as an int and writes it as "0x" plus eight hex digits. Reading skips the
 * first two characters and parses the rest in base 16.
 */
using System;
using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    public class EpromAddress
    {
        [XmlIgnore]
        public int Address { get; set; }

        [XmlAttribute("Address")]
        public string AddressString
        {
            get { return String.Format("0x{0:X8}", Address); }
            set { Address = Convert.ToInt32(value.Substring(2), 16); }
        }

        public override string ToString()
        {
            return AddressString;
        }
    }
}
