/*
 * Used for NO_AXIS_PTS_Z and holds the same Datatype and short Position attributes as X and Y.
 */
namespace FenvoVex.Asam.Asap2
{

    public class NumberOfAxisPointsZ
    {

        [System.Xml.Serialization.XmlAttributeAttribute("Datatype")]
        public DataTypeEnumeration DataType { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short Position { get; set; }

    }
}
