/*
 * Keeps referenced measurements as objects in Measurements, which is hidden from XML, and writes
 * their names as repeated Identifier elements. An explicitly set identifier array takes priority
 * over those names.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    public class ReferencedMeasurement
    {
        private readonly Collection<Measurement> measurements = new Collection<Measurement>();
        private string[] identifiers;

        [XmlElement("Identifier")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string[] Identifiers
        {
            get
            {
                // Once set, the array is returned as it is, even if Measurements later changes.
                // Assign null to go back to deriving names.
                if (this.identifiers != null)
                    return this.identifiers;

                // With no measurements and no array, the getter returns an empty array, never
                // null.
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

        [XmlIgnore()]
        public Collection<Measurement> Measurements
        {
            get
            {
                return this.measurements;
            }
        }
    }
}
