/*
 * Holds the integer handle list of a BLOB, read from and written to repeated Handle XML elements.
 */
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    /// <summary>
    /// Handles for this BLOB.
    /// </summary>
    public class CalibrationHandle
    {
        /// <summary>
        /// The property has only a getter, so the serializer adds one entry to the existing
        /// collection for each Handle element.
        /// </summary>
        [XmlElement("Handle")]
        public Collection<int> Handles
        {
            get { return this.handles; }
        }
        private readonly Collection<int> handles = new Collection<int>();
    }
}
