/*
 * Describes one target controller for XML serialization. It holds an identifier, a firmware
 * version string with the device address where the version is stored, named parameters and the
 * list of images to program.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;

namespace FenvoVex.Packages
{
    [XmlInclude(typeof(Parameter))]
    [XmlInclude(typeof(Image))]
    [XmlInclude(typeof(Package))]
    [XmlInclude(typeof(Controller))]
    public class Controller
    {
        public Controller()
        {
            this.Parameters = new SerializableDictionary<string, string>();
            this.Images = new List<Image>();
        }

        [XmlIgnore]
        public UInt32 Identifier { get; set; }

        [XmlElement(ElementName = "Identifier")]
        public string HexIdentifier
        {
            get { return ("0x" + Identifier.ToString("X")); }
            // The setter drops the first two characters without checking them and reads the rest
            // as hex, so "0x1A" gives 26. A value shorter than two characters throws.
            set { Identifier = UInt32.Parse(value.Remove(0, 2), NumberStyles.HexNumber); }
        }

        public string Version { get; set; }

        public UInt32 VersionAddress { get; set; }

        public SerializableDictionary<string, string> Parameters { get; set; }

        public List<Image> Images { get; set; }
    }
}
