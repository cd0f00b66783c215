namespace FenvoVex.Asam.Asap2
{

    /// <summary>
    /// Refers to a layout by name; an unset name reads back as an empty string.
    /// </summary>
    public class StandardRecordLayout
    {
        private string name;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name
        {
            get
            {
                return this.name ?? string.Empty;
            }
            set
            {
                this.name = value;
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
            // Never null, because Name maps null to an empty string.
            return this.Name;
        }
    }
}
