using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    /// <summary>
    /// <para>
    /// Defines a formula relation between two values.
    /// </para>
    /// <para>
    /// f(x) = 5.33 + 5.4 +  sin(5.22 * f(x)) in ASCET syntax.
    /// </para>
    /// </summary>
    public class Formula
    {
        /// <summary>
        /// The backing field may be null. The Fx getter returns an empty string instead.
        /// </summary>
        private string fx;

        /// <summary>
        /// Function body according to ASCET syntax.
        /// </summary>
        [XmlAttribute("fx")]
        public string Fx
        {
            // Never null, so callers can parse it without a null check.
            get { return this.fx ?? string.Empty; }
            set { this.fx = value; }
        }

        /// <summary>
        /// Inverse formula to Fx.
        /// </summary>
        [XmlElement("FORMULA_INV")]
        public InverseFormula InverseFormula { get; set; }
    }
}
