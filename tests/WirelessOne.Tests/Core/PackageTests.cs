/*
 * Checks how Image splits memory into segments and how a package survives an XML round trip.
 * Reverse is an IDataTransform that reverses the bytes, which shows which segment fields hold
 * transformed data and which hold raw data.
 */
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using FenvoVex.Compression;
using FenvoVex.Data;
using FenvoVex.Packages;
using Xunit;

namespace WirelessOne.Tests.Core
{
    public class PackageTests
    {
        private class Reverse : IDataTransform
        {
            public byte[] Transform(byte[] data) => data.Reverse().ToArray();
        }

        [Fact]
        public void Image_cuts_memory_at_erase_blocks_and_checksums_the_raw_bytes()
        {
            var data = Enumerable.Range(0, 0x300).Select(i => (byte)i).ToArray();

            // Erase granularity 0x400 cuts 0x2300 to 0x25FF at 0x2400, giving segments of 0x100
            // and 0x200 bytes.
            var image = new Image(new Memory(0x2300, data), 0x400, new SumChecksum(), new Reverse());

            Assert.Equal(new[] { 0x2300u, 0x2400u }, image.Segments.Select(s => s.Address));
            Assert.Equal(new[] { 0x100, 0x200 }, image.Segments.Select(s => s.Length));
            var second = data.Skip(0x100).ToArray();
            // The checksum is taken over the raw bytes, while Data holds them reversed.
            Assert.Equal(new SumChecksum().Calculate(second), image.Segments[1].Checksum);
            Assert.Equal(second.Reverse(), image.Segments[1].Data);
        }

        [Fact]
        public void Package_loads_from_xml()
        {
            var controller = new Controller { Identifier = 2, Version = "1.2.3" };
            controller.Images.Add(new Image(new Memory(0x2000, new byte[] { 9, 8, 7 }), 0x400, new SumChecksum(), null));
            var package = new Package { Identifier = 0xAB };
            package.Controllers.Add(2, controller);
            var xml = new MemoryStream();
            new XmlSerializer(typeof(Package)).Serialize(xml, package);
            // Rewound so LoadPackageFromStream reads from the start.
            xml.Position = 0;

            var loaded = Package.LoadPackageFromStream(xml);

            Assert.Equal(0xABu, loaded.Identifier);
            var segment = loaded.Controllers[2].Images.Single().Segments.Single();
            Assert.Equal("1.2.3", loaded.Controllers[2].Version);
            // The loaded checksum 24 is the byte sum 9 + 8 + 7 from SumChecksum.
            Assert.Equal((0x2000u, 24u, 3), (segment.Address, segment.Checksum, segment.Length));
            Assert.Equal(new byte[] { 9, 8, 7 }, segment.Data);
        }
    }
}
