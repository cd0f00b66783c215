using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    /// <summary>
    /// Coefficients of the function.
    /// </summary>
    public class Coefficients
    {
        /// <summary>
        /// Coefficient a.
        /// </summary>
        [XmlAttribute("a")]
        public double A { get; set; }

        /// <summary>
        /// Coefficient b.
        /// </summary>
        [XmlAttribute("b")]
        public double B { get; set; }

        /// <summary>
        /// Coefficient c.
        /// </summary>
        [XmlAttribute("c")]
        public double C { get; set; }

        /// <summary>
        /// Coefficient d.
        /// </summary>
        [XmlAttribute("d")]
        public double D { get; set; }

        /// <summary>
        /// Coefficient e.
        /// </summary>
        [XmlAttribute("e")]
        public double E { get; set; }

        /// <summary>
        /// Coefficient f.
        /// </summary>
        [XmlAttribute("f")]
        public double F { get; set; }
    }
}
