namespace FenvoVex.Asam.Asap2
{

    /// <summary>
    /// Wraps a single short written as the Number attribute.
    /// </summary>
    public class Number
    {

        [System.Xml.Serialization.XmlAttributeAttribute("Number")]
        public short NumberProperty { get; set; }

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            // Uses the current culture; for a short that only affects the sign symbol.
            return this.NumberProperty.ToString();
        }
    }
}
