/*
 * Maps the two short version attributes of an A2ML version element. ToString joins them as
 * Version.Upgrade with no padding, so Version 1 and Upgrade 5 print as "1.5".
 */
using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    public class A2mlVersion
    {
        [XmlAttribute]
        public short Upgrade { get; set; }

        [XmlAttribute]
        public short Version { get; set; }

        public override string ToString()
        {
            return Version + "." + Upgrade;
        }
    }
}
