/*
 * Checks that ImageFormatter, MetadataWriter with MetadataReader, and SoftwareSignature place
 * their fields and per-segment checksums at the expected offsets, using the byte-sum SumChecksum.
 * Image supplies a fresh 0x200-byte little-endian buffer whose byte i holds i, so every
 * checksummed range has known content.
 */
using System;
using System.Linq;
using System.Text;
using FenvoVex.BinaryData;
using FenvoVex.Data;
using FenvoVex.Packages;
using Xunit;

namespace WirelessOne.Tests.Core
{
    public class MetadataTests
    {
        private static readonly SumChecksum Checksum = new SumChecksum();

        private static Memory Image()
        {
            var data = Enumerable.Range(0, 0x200).Select(i => (byte)i).ToArray();
            return new Memory(0, data) { Encoding = BinaryEncoding.LittleEndian };
        }

        [Fact]
        public void Image_formatter_writes_the_header_and_a_checksum_after_the_content()
        {
            // 50 bytes of content at 0x1000, encoded big-endian.
            var formatter = new ImageFormatter(new Memory(0x1000, new byte[50]), BinaryEncoding.BigEndian, Checksum);
            formatter.EncodeIdentifier(0xCAFE);
            formatter.EncodeVersion("1.0");
            formatter.EncodeLength();
            formatter.EncodeCrc(0x1040);
            var memory = formatter.GetMemory();

            // EncodeCrc(0x1040) grows the memory to 64 bytes; the length field holds 52, the next
            // word holds its complement, and the sum over the first 52 bytes sits right after them
            // at 0x1034.
            Assert.Equal(64, memory.Length);
            Assert.Equal((0xCAFEu, 52u, ~52u), (memory.ReadUInt32(0x1000), memory.ReadUInt32(0x1004), memory.ReadUInt32(0x1008)));
            Assert.Equal("1.0", Encoding.UTF8.GetString(memory.Data, 12, 3));
            Assert.Equal(Checksum.Calculate(memory.Data, 0, 52), memory.ReadUInt32(0x1034));
            // A second EncodeCrc, here to 0x1080, throws.
            Assert.Throws<InvalidOperationException>(() => formatter.EncodeCrc(0x1080));
        }

        [Fact]
        public void Metadata_written_into_an_image_reads_back_and_validates()
        {
            var image = Image();
            var writer = new MetadataWriter(2, 1) { Identifier = 0x55 };
            writer.Segments[0].Address = 0x100;
            writer.Segments[0].Length = 0x20;
            writer.Segments[1].Address = 0x140;
            writer.Segments[1].Length = 0x10;
            writer.Parameters[0] = "serial";

            writer.Write(image, 0x10, Checksum);
            var reader = new MetadataReader(image, 0x10, Checksum);

            Assert.True(reader.IsValid);
            Assert.Equal((0x55u, 2, 1), (reader.Identifier, reader.SegmentCount, reader.ParameterCount));
            Assert.Equal(0x140u, reader.ReadSegmentDescriptor(1).Address);
            Assert.Equal("serial", reader.ReadParameter(0));
            // Each segment's checksum is stored directly after it, here at 0x100 + 0x20.
            Assert.Equal(Checksum.Calculate(image.Range(0x100, 0x20)), image.ReadUInt32(0x120));
            // 0x30 lies inside the metadata written from 0x10, and the same reader now reports
            // invalid, so IsValid checks the current image bytes.
            image.Data[0x30]++;
            Assert.False(reader.IsValid);
        }

        [Fact]
        public void Software_signature_is_written_with_a_checksum_after_each_segment()
        {
            var image = Image();
            var signature = new SoftwareSignature(1) { Identifier = 7, Version = "2.1", PartNumber = "P", Build = "B", Phase = "X" };
            signature.Segments[0] = new SegmentDescriptor { Address = 0x100, Length = 0x10 };

            signature.Write(image, 0x10, Checksum);

            // From 0x10: identifier, segment count, the descriptor's address and length, then at
            // 0x20 the version as a NUL-terminated string.
            Assert.Equal((7u, 1u, 0x100u, 0x10u), (image.ReadUInt32(0x10), image.ReadUInt32(0x14), image.ReadUInt32(0x18), image.ReadUInt32(0x1C)));
            Assert.Equal("2.1\0", Encoding.UTF8.GetString(image.Data, 0x20, 4));
            Assert.Equal(Checksum.Calculate(image.Range(0x100, 0x10)), image.ReadUInt32(0x110));
            // Written at 0x180, near the end of the 0x200-byte image, the signature is rejected.
            Assert.Throws<ArgumentOutOfRangeException>(() => signature.Write(image, 0x180, Checksum));
        }
    }
}
