/*
 * Maps the two short attributes of the ASAP2 version element. ToString joins them as
 * Version.Upgrade, so Version 1 and Upgrade 71 print as "1.71".
 */
using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    public class Asap2Version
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
