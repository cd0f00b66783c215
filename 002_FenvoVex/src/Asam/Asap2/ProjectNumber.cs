namespace FenvoVex.Asam.Asap2
{

    /// <summary>
    /// Project number, written as the ProjectNumber attribute; an unset value reads back as empty.
    /// </summary>
    public class ProjectNumber
    {
        private string number;

        [System.Xml.Serialization.XmlAttributeAttribute("ProjectNumber")]
        public string Number
        {
            get
            {
                return this.number ?? string.Empty;
            }
            set
            {
                this.number = value;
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
            // Never null, because Number maps null to an empty string.
            return this.Number;
        }
    }
}
