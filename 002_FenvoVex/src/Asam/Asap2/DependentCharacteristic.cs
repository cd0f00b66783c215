using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    /// <summary>
    /// This keyword must be used if a CHARACTERISTIC has CURVE_AXIS as 
    /// definition of one of its axis.
    /// </summary>
    public class DependentCharacteristic
    {
        /// <summary>
        /// The backing field may be null. The Formula getter returns an empty string instead.
        /// </summary>
        private string formula;
        
        /// <summary>
        /// Characteristic names as plain strings, each in a "Characteristic" element. They are not
        /// resolved to objects here.
        /// </summary>
        [XmlElement("Characteristic")]
        public Collection<string> Characteristics
        {
            get { return this.characteristics; }
        }
        private readonly Collection<string> characteristics = new Collection<string>();

        /// <summary>
        /// Never null. An absent attribute reads as an empty string.
        /// </summary>
        [XmlAttribute]
        public string Formula
        {
            get { return this.formula ?? string.Empty; }
            set { this.formula = value; }
        }
    }
}
