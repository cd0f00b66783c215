namespace FenvoVex.Asam.Asap2
{

    /// <summary>
    /// User name; an unset value reads back as empty.
    /// </summary>
    public class User
    {
        private string userName;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string UserName
        {
            get
            {
                return this.userName ?? string.Empty;
            }
            set
            {
                this.userName = value;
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
            // Never null, because UserName maps null to an empty string.
            return this.UserName;
        }
    }
}
