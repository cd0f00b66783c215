/*
 * Keeps the extension as a short and writes it as four-digit hex text, so 1 becomes "0x0001".
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    public class EcuAddressExtension
    {
        [XmlIgnore]
        public short Extension { get; set; }

        [XmlAttribute("Extension")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string ExtensionString
        {
            get { return String.Format("0x{0:X4}",Extension); }
            // Drops the two-character prefix and parses the rest in base 16 into a short. ToString
            // returns the same hex text.
            set { Extension = Convert.ToInt16(value.Substring(2), 16); }
        }

        public override string ToString()
        {
            return ExtensionString;
        }
    }
}
