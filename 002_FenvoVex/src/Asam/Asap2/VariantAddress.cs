/*
 * Keeps variant addresses as ints, which are hidden from XML, and exposes them as hexadecimal
 * Address text elements built anew on each read.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    public class VariantAddress
    {
        private readonly Collection<int> addresses = new Collection<int>();

        [XmlIgnore()]
        public Collection<int> Addresses
        {
            get
            {
                return this.addresses;
            }
        }

        [XmlElement("Address")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Collection<string> AddressesText
        {
            get
            {
                var result = new Collection<string>();

                foreach (int a in this.addresses)
                    result.Add("0x" + a.ToString("X8", System.Globalization.CultureInfo.InvariantCulture));

                return result;
            }
            set
            {
                this.addresses.Clear();
                // Drops the first two characters without checking them and parses the rest in base
                // 16, so 0x1A gives 26. Because the list was cleared first, a failing entry leaves
                // only the earlier entries in place.
                foreach (string s in value)
                    this.addresses.Add(Convert.ToInt32(s.Substring(2), 16));
            }
        }
    }
}
