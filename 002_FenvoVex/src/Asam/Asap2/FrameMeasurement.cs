/*
 * Produces the measurement names written as Identifier elements. It takes them from an array set
 * directly, or else from the Measurement objects it holds.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    /// <summary>
    /// Specifies one or more measurements of a FRAME keyword or a FUNCTION.
    /// </summary>
    public class FrameMeasurement
    {
        private string[] measurementNames;
        private readonly Collection<Measurement> measurements = new Collection<Measurement>();

        [XmlElement("Identifier")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string[] MeasurementNames
        {
            get
            {
                // A set array always wins, even when it is empty; only null falls through to the
                // collection.
                if (measurementNames != null)
                    return measurementNames;
                if (this.measurements.Count == 0)
                    return new string[0];

                // Copies each measurement's Name in collection order, so two measurements give a
                // two-element array.
                string[] array = new string[this.measurements.Count];
                int i = 0;
                foreach (Measurement measurement in this.measurements)
                    array[i++] = measurement.Name;

                return array;
            }
            set { measurementNames = value; }
        }
    }
}
