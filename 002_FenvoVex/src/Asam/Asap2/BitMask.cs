using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    /// <summary>
    /// Bit mask
    /// </summary>
    /// <remarks>
    /// This keyword must be used if bit positions are used within INTEL
    /// and MOTOROLA keyword. The bit-mask is always an aligned fomat of 32 bit for
    /// by XCP measurement/calibration. A masked position always has the value 1.
    /// </remarks>
    public class BitMask
    {
        /// <summary>
        /// The numeric mask used in code. XML carries only the hex text in MaskString.
        /// </summary>
        [XmlIgnore]
        public int Mask { get; set; }

        /// <summary>
        /// Serialization bridge for Mask. The getter writes eight hex digits, so 255 becomes
        /// "0x000000FF" and -1 becomes "0xFFFFFFFF". The setter drops the first two characters and
        /// parses the rest as base 16, so "0xFFFFFFFF" reads back as -1. A null value throws.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute(AttributeName="Mask")]
        public string MaskString
        {
            get { return String.Format("0x{0:X8}", Mask); }
            set { Mask = Convert.ToInt32(value.Substring(2), 16); }
        }
    }
}
