using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    /// <summary>
    /// Describes the rescale axis layout inside a record layout. Each member maps to an XML
    /// attribute. Unset enum and short values serialize as their zero value, not as the defaults
    /// named below.
    /// </summary>
    public class AxisRescaleZ
    {
        /// <summary>
        /// Addressing format for this axis.
        /// </summary>
        [XmlAttribute("Addressing")]
        public AddressTypeEnumeration AddressType { get; set; }

        /// <summary>
        /// Data type of each axis point.
        /// </summary>
        /// <remarks>
        /// This is an optional attribute. The default of this attribute is UBYTE.
        /// </remarks>
        [XmlAttribute("Datatype")]
        public DataTypeEnumeration DataType { get; set; }

        /// <summary>
        /// Order of the axis points in the CHARACTERISTIC.
        /// </summary>
        [XmlAttribute("IndexIncr")]
        public IndexOrderEnumeration IndexIncrement { get; set; }

        /// <summary>
        /// Maximum number of rescaling pairs for this axis.
        /// </summary>
        /// <remarks>
        /// When this attribute is given, it can be used by a
        /// measurement or calibration program to check if this rescale
        /// axis has enough reserved memory for the maximum number of rescalepairs.
        /// This attribute should only be given if a CHARACTERISTIC with an RESCALE axis
        /// is used for measurements or is made calibratable and if the associated AXIS_PTS are
        /// deposited dynamically (depending on INDEX_MODE of the AXIS_PTS).
        /// This is an optional attribute.
        /// </remarks>
        [XmlAttribute("MaxNumberOfRescalePairs")]
        public short MaximumNumberOfRescalePairs { get; set; }

        /// <summary>
        /// Y position of the axis (for an X-Y (ASCII-) plot).
        /// </summary>
        /// <remarks>
        /// This is an optional attribute. The default of this attribute
        /// is 1, i.e. the default layout of the axis is a horizontal table,
        /// with the axis points increasing from left to right.
        /// </remarks>
        [XmlAttribute]
        public short Position { get; set; }
    }
}
