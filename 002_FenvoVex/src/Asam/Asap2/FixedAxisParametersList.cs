using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    /// <summary>
    /// Defines a predefined axis values list of a CHARACTERISTIC.
    /// </summary>
    /// <remarks>
    /// This keyword's contents should be used by tools, to select a few axis points
    /// as simple points out of the CHARACTERISTIC. That means that tools should only
    /// show a few axis points to the user for select.
    /// </remarks>
    public class FixedAxisParametersList
    {
        /// <summary>
        /// Defines the values of the axis.
        /// </summary>
        [XmlElement("AxisPts_Value")]
        public Collection<double> Values
        {
            // Values in document order, each an "AxisPts_Value" element. The list is filled by the
            // serializer through Add.
            get { return this.values; }
        }
        readonly Collection<double> values = new Collection<double>();
    }
}
