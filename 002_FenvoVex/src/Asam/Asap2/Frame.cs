using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    /// <summary>
    /// Defines a frame which can be acquired using XCP.
    /// </summary>
    public class Frame
    {
        /// <summary>
        /// Both string fields may hold null. Their getters return empty strings instead.
        /// </summary>
        private string longIdentifier;
        private string name;

        /// <summary>
        /// Specifies all rasters of a FRAME keyword or FUNCTION.
        /// </summary>
        [XmlElement("FRAME_MEASUREMENT")]
        public FrameMeasurement FrameMeasurement { get; set; }

        /// <summary>
        /// IF_DATA definitions.
        /// </summary>
        [XmlElement("IF_DATA")]
        public Collection<InterfaceData> InterfaceData
        {
            // Any number of IF_DATA blocks, each an "IF_DATA" element.
            get { return this.interfaceData; }
        }
        private readonly Collection<InterfaceData> interfaceData = new Collection<InterfaceData>();

        /// <summary>
        /// Long Description of the FRAME.
        /// </summary>
        /// <remarks>
        /// This is a mandatory attribute.
        /// </remarks>
        [XmlAttribute]
        public string LongIdentifier
        {
            // Never null, although the attribute is mandatory.
            get { return this.longIdentifier ?? string.Empty; }
            set { this.longIdentifier = value; }
        }

        /// <summary>
        /// FRAME name.
        /// </summary>
        /// <remarks>
        /// This is a mandatory attribute.
        /// </remarks>
        [XmlAttribute]
        public string Name
        {
            // Never null, although the attribute is mandatory.
            get { return this.name ?? string.Empty; }
            set { this.name = value; }
        }

        /// <summary>
        /// Defines the base rate in milliseconds.
        /// </summary>
        /// <remarks>
        /// Base rate in milliseconds. This is a mandatory attribute.
        /// </remarks>
        [XmlAttribute]
        public int Rate { get; set; }

        /// <summary>
        /// Stauts if the variable are acquired in a single or multiplied step.
        /// </summary>
        /// <remarks>
        /// If the dimension is greater than two, then the measurements will be
        /// statisitcally unordered in time.
        /// </remarks>
        [XmlAttribute]
        public short ScalingUnit { get; set; }
    }
}
