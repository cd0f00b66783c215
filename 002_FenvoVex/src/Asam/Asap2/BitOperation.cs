using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    /// <summary>
    /// Bit operations defining bit coding.
    /// </summary>
    public class BitOperation
    {
        /// <summary>
        /// ASCET bit operator left shift.
        /// </summary>
        [XmlElement("LEFT_SHIFT")]
        public LeftShift LeftShift { get; set; }

        /// <summary>
        /// ASCET bit operator right shift.
        /// </summary>
        [XmlElement("RIGHT_SHIFT")]
        public RightShift RightShift { get; set; }

        /// <summary>
        /// ASCET bit operator sign extend.
        /// </summary>
        [XmlElement("SIGN_EXTEND")]
        public SignExtend SignExtend { get; set; }
    }
}
