/*
 * Produces the Identifier elements for output measurements. If an identifier array has been set,
 * it is returned as it is. Otherwise the names of the private measurements collection are copied,
 * in order, into a new array.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    public class OutputMeasurement
    {
        private readonly Collection<Measurement> measurements = new Collection<Measurement>();
        private string[] identifiers;

        [XmlElement("Identifier")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string[] Identifiers
        {
            get
            {
                if (this.identifiers != null)
                    return this.identifiers;

                // When there is no array and no measurement, the result is an empty array rather
                // than null.
                if (this.measurements.Count == 0)
                    return new string[0];

                var result = new string[this.measurements.Count];
                var index = 0;
                foreach (Measurement m in this.measurements)
                    result[index++] = m.Name;

                return result;
            }
            set
            {
                this.identifiers = value;
            }
        }
    }
}
