/*
 * Carries a Gradient and an Offset as double XML attributes, both 0 when unset.
 */
namespace FenvoVex.Asam.Asap2
{

    public class UnitConversion
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Gradient { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Offset { get; set; }
    }
}
