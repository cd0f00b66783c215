using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    /// <summary>
    /// <para>
    /// EXTENDED_LIMITS defines the physical (maybe infinite) lower/upper limit
    /// for the value of this CHARACTERISTIC, before its conversion to the physical value.
    /// </para>
    /// <para>
    /// For value blocks, the same lower/upper limit are valid for all elements.
    /// </para>
    /// <para>
    /// EXTENDED_LIMITS can define the whole extended range of a characteristic
    /// and should not be used for structural check.
    /// </para>
    /// </summary>
    public class ExtendedLimits
    {
        /// <summary>
        /// Always written. It is 0 when absent, which is not the same as an infinite limit.
        /// </summary>
        [XmlAttribute]
        public double LowerLimit { get; set; }

        /// <summary>
        /// Always written. It is 0 when absent.
        /// </summary>
        [XmlAttribute]
        public double UpperLimit { get; set; }
    }
}
