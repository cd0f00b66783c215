/*
 * Stores the offset as an int and writes it to XML as eight-digit hex, so 4096 becomes
 * "0x00001000".
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    public class EcuCalibrationOffset
    {
        [XmlIgnore]
        public int Offset { get; set; }

        [XmlAttribute("Offset")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string OffsetString
        {
            get { return String.Format("0x{0:X8}", Offset); }
            // Skips the first two characters before parsing, so "0x00001000" yields 4096.
            set { Offset = Convert.ToInt32(value.Substring(2), 16); }
        }

        public override string ToString()
        {
            return OffsetString;
        }
    }
}
