/*
 * Y-axis counterpart, used as NO_AXIS_PTS_Y, with a Datatype attribute and a short Position
 * attribute.
 */
namespace FenvoVex.Asam.Asap2
{

    public class NumberOfAxisPointsY 
    {

        [System.Xml.Serialization.XmlAttributeAttribute("Datatype")]
        public DataTypeEnumeration DataType { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short Position { get; set; }
    }
}
