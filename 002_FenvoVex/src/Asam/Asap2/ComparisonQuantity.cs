using System.Diagnostics;
using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    /// <summary>
    /// Specifies a MEASUREMENT entity serving as the comparison quantity of a CHARACTERISTIC.
    /// </summary>
    public class ComparisonQuantity
    {
        /// <summary>
        /// Name read from XML. It is used only while Quantity is null.
        /// </summary>
        private string name;
        /// <summary>
        /// Hidden from the debugger view. It is only ever read here, through Quantity.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Measurement quantity;

        /// <summary>
        /// Defines a MEASUREMENT entity serving as the comparison quantity.
        /// </summary>
        /// <remarks>
        /// This is a mandatory attribute.
        /// </remarks>
        [XmlAttribute]
        public string Name
        {
            // The linked Quantity's name takes precedence. A null result becomes an empty string.
            get
            {
                string name = Quantity == null ? this.name : Quantity.Name;
                return name ?? string.Empty;
            }
            // The text is stored and also pushed to the linked Measurement when one exists,
            // renaming it.
            set
            {
                this.name = value;
                if (Quantity != null)
                    Quantity.Name = value;
            }
        }

        /// <summary>
        /// Not serialized. Only Name travels in the XML.
        /// </summary>
        [XmlIgnore]
        public Measurement Quantity
        {
            get { return this.quantity; }
        }
    }
}
