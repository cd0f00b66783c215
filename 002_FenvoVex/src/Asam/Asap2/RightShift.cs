namespace FenvoVex.Asam.Asap2
{

    /// <summary>
    /// Right-shift amount, written as the Bitcount attribute.
    /// </summary>
    public class RightShift
    {

        [System.Xml.Serialization.XmlAttributeAttribute("Bitcount")]
        public int BitCount { get; set; }

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            // Gives the bare count, for example "4".
            return this.BitCount.ToString();
        }
    }
}
