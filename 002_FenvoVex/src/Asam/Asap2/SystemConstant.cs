/*
 * Holds a named constant as two string attributes that read as empty when null.
 */
namespace FenvoVex.Asam.Asap2
{

    public class SystemConstant
    {
        private string name;
        private string value;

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

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Value
        {
            get
            {
                return this.value ?? string.Empty;
            }
            set
            {
                // The this. prefix is needed because the field shares the name value with the
                // setter's implicit parameter. Without it, the parameter would be assigned to
                // itself.
                this.value = value;
            }
        }
    }
}
