using System;

namespace FenvoVex.Asam.Asap2
{
    /// <summary>
    /// Interface count, written as the Num attribute; the short limits it to 32767.
    /// </summary>
    public class NumberOfInterfaces
    {
        [System.Xml.Serialization.XmlAttributeAttribute("Num")]
        public short Number { get; set; }

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            // Gives the bare number, for example "2".
            return this.Number.ToString();
        }
    }
}
