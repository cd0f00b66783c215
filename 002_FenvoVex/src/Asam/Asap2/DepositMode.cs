/*
 * Wraps one DepositModeEnumeration value as the Mode attribute; ToString gives the enum member
 * name.
 */
using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    public class DepositMode
    {
        [XmlAttribute]
        public DepositModeEnumeration Mode { get; set; }

        public override string ToString()
        {
            return Mode.ToString();
        }
    }
}
