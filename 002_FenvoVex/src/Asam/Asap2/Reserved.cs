/*
 * Places one reserved entry by a short Position and a DataSize, both written as XML attributes.
 */
namespace FenvoVex.Asam.Asap2
{

    public class Reserved
    {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short Position { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DataSizeEnumeration DataSize { get; set; }
    }
}
