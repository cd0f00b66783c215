/*
 * Holds a 32-bit mask as an int and exchanges it with XML as hex text. "0x80000000" is stored in
 * the int as a negative value and is written back unchanged.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    public class ErrorMask
    {
        [XmlIgnore]
        public int Mask { get; set; }

        [XmlAttribute("Mask")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string MaskString
        {
            get { return String.Format("0x{0:X8}", Mask); }
            set { Mask = Convert.ToInt32(value.Substring(2), 16); }
        }

        public override string ToString()
        {
            return MaskString;
        }
    }
}
