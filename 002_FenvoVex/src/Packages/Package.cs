/*
 * Root of an XML package file. It holds an identifier written as "0x" hex, release notes, named
 * parameters, and the controllers keyed by number. The two loaders run the XmlSerializer over
 * either a file path or a caller's stream and return the resulting Package. Errors from the reader
 * or serializer propagate to the caller.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;

namespace FenvoVex.Packages
{
	[XmlInclude(typeof(Parameter))]
	[XmlInclude(typeof(Image))]
	[XmlInclude(typeof(Package))]
	[XmlInclude(typeof(Controller))]
	public class Package
	{
        public Package()
        {
            Controllers = new SerializableDictionary<uint, Controller>();
            Parameters = new SerializableDictionary<string, string>();
        }

        [XmlIgnore]
        public UInt32 Identifier { get; set; }

        [XmlElement(ElementName = "Identifier")]
        public string HexIdentifier
        {
            get { return ("0x" + Identifier.ToString("X")); }
            // As with the other hex identifiers, the first two characters are dropped unchecked
            // and the rest is read as hex.
            set { Identifier = UInt32.Parse(value.Remove(0, 2), NumberStyles.HexNumber); }
        }

        public string ReleaseNotes { get; set; }

        public SerializableDictionary<string, string> Parameters { get; set; }

        public SerializableDictionary<UInt32, Controller> Controllers { get; set; }

        public static Package LoadPackageFromFile(string packageFilePath)
        {
            var serializer = new XmlSerializer(typeof (Package));
            using (var reader = XmlReader.Create(packageFilePath))
            {
                Debug.Assert(reader != null);

                var package = serializer.Deserialize(reader) as Package;
                if (package == null)
                    return null;

                return package;
            }
		}

		/// <summary>
		/// Loads the specified package file and returns the entire package.
		/// </summary>
		public static Package LoadPackageFromStream(System.IO.Stream packageFileStream)
		{
			var serializer = new XmlSerializer(typeof(Package));
			// The reader is disposed on exit. Under XmlReader's default settings the caller's
			// stream stays open and remains the caller's to close.
			using (var reader = XmlReader.Create(packageFileStream))
			{
				Debug.Assert(reader != null);

				var package = serializer.Deserialize(reader) as Package;
				if (package == null)
					return null;

				return package;
			}
		}
	}
}
