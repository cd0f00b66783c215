using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    /// <summary>
    /// Calibration access mode of this CHARACTERISTIC.
    /// </summary>
    public class CalibrationAccess
    {
        /// <summary>
        /// The access mode is stored as an enum attribute.
        /// </summary>
        [XmlAttribute]
        public CalibrationAccessTypeEnumeration Type { get; set; }

        /// <summary>
        /// Returns the enum member name of Type.
        /// </summary>
        public override string ToString()
        {
            return Type.ToString();
        }
    }
}
