/*
 * Wraps a display format string for the calibration tool. The getter turns null into an empty
 * string, and ToString returns the same value.
 */
using System.Xml.Serialization;

namespace FenvoVex.Asam.Asap2
{
    /// <summary>
    /// Display format for the calibration tool.
    /// </summary>
    public class Format
    {
        private string formatString;

        [XmlAttribute]
        public string FormatString
        {
            get { return this.formatString ?? string.Empty; }
            set { this.formatString = value; }
        }

        public override string ToString()
        {
            return FormatString;
        }
    }
}
