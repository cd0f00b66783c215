/*
 * Describes the rights of one user level for XML. It has a UserLevelId attribute, an optional
 * READ_ONLY element, and repeatable REF_GROUP elements gathered in a get-only collection.
 */
using System.Collections.ObjectModel;

namespace FenvoVex.Asam.Asap2
{
    public class UserRights
    {
        private readonly Collection<Asap2.ReferencedGroup> referencedGroups = new Collection<Asap2.ReferencedGroup>();
        private string userLevelIdentifier;

        /// <summary>
        /// ReadOnly has no members, so only its presence counts. A null value leaves out READ_ONLY
        /// entirely.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("READ_ONLY")]
        public Asap2.ReadOnly ReadOnly { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("REF_GROUP")]
        public Collection<Asap2.ReferencedGroup> ReferencedGroups
        {
            get
            {
                return this.referencedGroups;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("UserLevelId")]
        public string UserLevelIdentifier
        {
            get
            {
                return this.userLevelIdentifier ?? string.Empty;
            }
            set
            {
                this.userLevelIdentifier = value;
            }
        }
    }
}
