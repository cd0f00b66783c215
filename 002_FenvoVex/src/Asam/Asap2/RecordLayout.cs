/*
 * Describes a record layout for XML serialization as a Name attribute plus optional child
 * elements. Most children come in X, Y and Z variants, and each property maps to one element such
 * as AXIS_PTS_X or NO_RESCALE_Y. Every single child is a reference that defaults to null and is
 * left out of the XML while null, so a layout lists only the entries it sets. RESERVED is the only
 * repeatable child and is kept in a get-only collection. ToString reports the name for display.
 */
using System.Collections.ObjectModel;

namespace FenvoVex.Asam.Asap2
{
    public class RecordLayout
    {
        /// <summary>
        /// Created with the object and never replaced. XmlSerializer and callers add to it, and
        /// multiple RESERVED entries keep their document order.
        /// </summary>
        private readonly Collection<Asap2.Reserved> reserves = new Collection<Asap2.Reserved>();
        /// <summary>
        /// Backing store for Name. Null is allowed here, but the getter maps it to an empty string.
        /// </summary>
        private string name;

        /// <summary>
        /// The axis groups below use a separate type for each axis, so the compiler rejects an X
        /// entry assigned to a Y property.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("AXIS_PTS_X")]
        public Asap2.AxisPointsX AxisPointsX { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("AXIS_PTS_Y")]
        public Asap2.AxisPointsY AxisPointsY { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("AXIS_PTS_Z")]
        public Asap2.AxisPointsZ AxisPointsZ { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("AXIS_RESCALE_X")]
        public Asap2.AxisRescaleX AxisRescaleX { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("AXIS_RESCALE_Y")]
        public Asap2.AxisRescaleY AxisRescaleY { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("AXIS_RESCALE_Z")]
        public Asap2.AxisRescaleZ AxisRescaleZ { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ALIGNMENT_BYTE")]
        public Asap2.ByteAlignment ByteAlignment { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("DIST_OP_X")]
        public Asap2.DistanceOperandX DistanceOperandX { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("DIST_OP_Y")]
        public Asap2.DistanceOperandY DistanceOperandY { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("DIST_OP_Z")]
        public Asap2.DistanceOperandZ DistanceOperandZ { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("FIX_NO_AXIS_PTS_X")]
        public Asap2.FixedNumberOfAxisPointsX FixedNumberOfAxisPointsX { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("FIX_NO_AXIS_PTS_Y")]
        public Asap2.FixedNumberOfAxisPointsY FixedNumberOfAxisPointsY { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("FIX_NO_AXIS_PTS_Z")]
        public Asap2.FixedNumberOfAxisPointsZ FixedNumberOfAxisPointsZ { get; set; }

        /// <summary>
        /// ALIGNMENT_FLOAT32_IEEE and ALIGNMENT_FLOAT64_IEEE map to distinct properties, so one
        /// layout can set both.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ALIGNMENT_FLOAT32_IEEE")]
        public Asap2.Float32Alignment Float32Alignment { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ALIGNMENT_FLOAT64_IEEE")]
        public Asap2.Float64Alignment Float64Alignment { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("FNC_VALUES")]
        public Asap2.FunctionValues FunctionValues { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("IDENTIFICATION")]
        public Asap2.Identification Identification { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ALIGNMENT_LONG")]
        public Asap2.LongAlignment LongAlignment { get; set; }

        /// <summary>
        /// Name is the only value written as an attribute of the layout element. Every other member
        /// here is a child element.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name
        {
            get
            {
                return this.name ?? string.Empty;
            }
            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// The NO_AXIS_PTS, NO_RESCALE, OFFSET, RIP_ADDR, SHIFT_OP and SRC_ADDR types each pair a
        /// Datatype attribute with a short Position. The element name, not the class shape, tells
        /// which role an entry fills.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("NO_AXIS_PTS_X")]
        public Asap2.NumberOfAxisPointsX NumberOfAxisPointsX { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("NO_AXIS_PTS_Y")]
        public Asap2.NumberOfAxisPointsY NumberOfAxisPointsY { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("NO_AXIS_PTS_Z")]
        public Asap2.NumberOfAxisPointsZ NumberOfAxisPointsZ { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("NO_RESCALE_X")]
        public Asap2.NumberOfRescaleAxisPointsX NumberOfRescaleAxisPointsX { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("NO_RESCALE_Y")]
        public Asap2.NumberOfRescaleAxisPointsY NumberOfRescaleAxisPointsY { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("NO_RESCALE_Z")]
        public Asap2.NumberOfRescaleAxisPointsZ NumberOfRescaleAxisPointsZ { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("OFFSET_X")]
        public Asap2.OffsetX OffsetX { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("OFFSET_Y")]
        public Asap2.OffsetY OffsetY { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("OFFSET_Z")]
        public Asap2.OffsetZ OffsetZ { get; set; }

        /// <summary>
        /// Unlike the other children, RESERVED may occur many times. Each Reserved entry carries
        /// its own Position and DataSize.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("RESERVED")]
        public Collection<Asap2.Reserved> Reserves
        {
            get
            {
                return this.reserves;
            }
        }

        /// <summary>
        /// The interpolation result comes in four forms, W plus X, Y and Z, and each is a separate
        /// optional element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("RIP_ADDR_W")]
        public Asap2.ResultOfInterpolationAddressW ResultOfInterpolationAddressW { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("RIP_ADDR_X")]
        public Asap2.ResultOfInterpolationAddressX ResultOfInterpolationAddressX { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("RIP_ADDR_Y")]
        public Asap2.ResultOfInterpolationAddressY ResultOfInterpolationAddressY { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("RIP_ADDR_Z")]
        public Asap2.ResultOfInterpolationAddressZ ResultOfInterpolationAddressZ { get; set; }

        /// <summary>
        /// Shift operands, like the source addresses below, hold only a Datatype and a Position.
        /// This class performs no shifting itself.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("SHIFT_OP_X")]
        public Asap2.ShiftOperandX ShiftOperandX { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("SHIFT_OP_Y")]
        public Asap2.ShiftOperandY ShiftOperandY { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("SHIFT_OP_Z")]
        public Asap2.ShiftOperandZ ShiftOperandZ { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("SRC_ADDR_X")]
        public Asap2.SourceAddressX SourceAddressX { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("SRC_ADDR_Y")]
        public Asap2.SourceAddressY SourceAddressY { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("SRC_ADDR_Z")]
        public Asap2.SourceAddressZ SourceAddressZ { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ALIGNMENT_WORD")]
        public Asap2.WordAlignment WordAlignment { get; set; }

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            // Uses the Name getter, so an unnamed layout prints as an empty string rather than
            // null.
            return this.Name;
        }
    }
}
