/*
 * Maps an element with a single short Number attribute, printed as its plain decimal value.
 */
using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    public class ArraySize
    {
        [XmlAttribute]
        public short Number { get; set; }

        public override string ToString()
        {
            return Number.ToString();
        }
    }
}
