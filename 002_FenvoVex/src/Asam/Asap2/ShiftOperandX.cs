/*
 * Maps to SHIFT_OP_X in RecordLayout, with a Datatype attribute and a short Position attribute.
 */
namespace FenvoVex.Asam.Asap2
{

    public class ShiftOperandX
    {

        [System.Xml.Serialization.XmlAttributeAttribute("Datatype")]
        public DataTypeEnumeration DataType { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short Position { get; set; }
    }
}
