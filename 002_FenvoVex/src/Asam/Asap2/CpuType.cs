/*
 * Wraps the CPU attribute string. The getter turns null into an empty string, so ToString and
 * serialization never see null.
 */
using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    public class CpuType
    {
        private string cpu;

        [XmlAttribute("CPU")]
        public string Cpu
        {
            get { return this.cpu ?? string.Empty; }
            set { this.cpu = value; }
        }

        public override string ToString()
        {
            return this.Cpu;
        }
    }
}
