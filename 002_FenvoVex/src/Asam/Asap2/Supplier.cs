namespace FenvoVex.Asam.Asap2
{

    /// <summary>
    /// Manufacturer name; an unset value reads back as empty.
    /// </summary>
    public class Supplier
    {
        private string manufacturer;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Manufacturer
        {
            get
            {
                return this.manufacturer ?? string.Empty;
            }
            set
            {
                this.manufacturer = value;
            }
        }

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            // Never null, because Manufacturer maps null to an empty string.
            return this.Manufacturer;
        }
    }
}
