/*
 * Maps the Z-axis point layout attributes. The XML names Addressing, Datatype and IndexIncr differ
 * from the property names, so renaming a property must keep its attribute string.
 */
using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    public class AxisPointsZ
    {
        [XmlAttribute("Addressing")]
        public AddressTypeEnumeration AddressType { get; set; }

        [XmlAttribute("Datatype")]
        public DataTypeEnumeration DataType { get; set; }

        [XmlAttribute("IndexIncr")]
        public IndexOrderEnumeration IndexIncrement { get; set; }

        [XmlAttribute]
        public short Position { get; set; }
    }
}
