/*
 * Holds the control unit name as an attribute. The getter returns an empty string for null, and
 * ToString returns that value.
 */
using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    public class Ecu
    {
        private string controlUnit;

        [XmlAttribute]
        public string ControlUnit
        {
            get { return this.controlUnit ?? string.Empty; }
            set { this.controlUnit = value; }
        }

        public override string ToString()
        {
            return this.ControlUnit;
        }
    }
}
