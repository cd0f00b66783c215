using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    /// <summary>
    /// Defines the method being used for calibration.
    /// </summary>
    /// <remarks>
    /// This keyword defines the calibration method being used. This keyword can only be
    /// used within the context of FUNCTION.
    /// </remarks>
    public class CalibrationMethod
    {
        /// <summary>
        /// The backing field may be null. The Method getter maps null to an empty string.
        /// </summary>
        private string method;

        /// <summary>
        /// Defines a set of BLOBs be referenced as a calibration set.
        /// </summary>
        /// <remarks>
        /// This is a mandatory keyword.
        /// </remarks>
        [XmlElement("CALIBRATION_HANDLE")]
        public Collection<CalibrationHandle> CalibrationHandles
        {
            // Get-only, like the other collections here. XmlSerializer fills it through Add when
            // it reads the XML.
            get { return this.calibrationHandles; }
        }
        private readonly Collection<CalibrationHandle> calibrationHandles = new Collection<CalibrationHandle>();

        /// <summary>
        /// Calibration method name.
        /// </summary>
        /// <remarks>
        /// This is a mandatory attribute.
        /// </remarks>
        [XmlAttribute]
        public string Method
        {
            // Never returns null, even when the attribute was absent from the XML.
            get { return this.method ?? string.Empty; }
            set { this.method = value; }
        }

        /// <summary>
        /// Version of this calibration method.
        /// </summary>
        /// <remarks>
        /// This is a mandatory attribute.
        /// </remarks>
        [XmlAttribute]
        public int Version { get; set; }
    }
}
