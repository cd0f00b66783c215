/*
 * Maps to OFFSET_Y in RecordLayout, with a Datatype attribute and a short Position attribute.
 */
namespace FenvoVex.Asam.Asap2
{

    public class OffsetY
    {

        [System.Xml.Serialization.XmlAttributeAttribute("Datatype")]
        public DataTypeEnumeration DataType { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short Position { get; set; }
    }
}
