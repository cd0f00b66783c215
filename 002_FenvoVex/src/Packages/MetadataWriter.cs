/*
 * Builds and writes a metadata block in the layout MetadataReader parses. The block holds
 * identifier, total length, segment count and parameter count as four 4-byte fields, then an
 * address/length pair for each segment, then a 32-byte slot for each parameter. After the block it
 * writes a checksum of the block, and after each segment's last byte a checksum of that segment. A
 * writer can start empty with fixed counts or copy a block already read from an image.
 */
using System;
using System.Text;
using FenvoVex.BinaryData;
using FenvoVex.Checksums;
using FenvoVex.Data;

namespace FenvoVex.Packages
{
    public class MetadataWriter
    {
        public MetadataWriter(int segmentCount, int parameterCount)
        {
            this.Segments = new MetadataReader.SegmentDescriptor[segmentCount];
            this.Parameters = new string[parameterCount];
        }

        public MetadataWriter(MetadataReader metadata)
        {
            // Blocks whose length or checksum do not check out are refused, so only data that
            // MetadataReader accepts is copied.
            if (!metadata.IsValid)
            {
                const string message = "Invalid metadata contained in image.";
                throw new ArgumentException(message, nameof(metadata));
            }

            this.Identifier = metadata.Identifier;
            this.Segments = new MetadataReader.SegmentDescriptor[metadata.SegmentCount];
            this.Parameters = new string[metadata.ParameterCount];

            for (int i = 0; i < this.Segments.Length; i++)
            {
                var segment = metadata.ReadSegmentDescriptor(i);
                this.Segments[i].Address = segment.Address;
                this.Segments[i].Length = segment.Length;
            }

            for (int i = 0; i < this.Parameters.Length; i++)
            {
                this.Parameters[i] = metadata.ReadParameter(i);
            }
        }

        public UInt32 Identifier { get; set; }

        public MetadataReader.SegmentDescriptor[] Segments { get; } 

        public string[] Parameters { get; }

        public void Write(IMemory image, UInt32 signatureAddress, IChecksum checksum)
        {
            // identifier (4 bytes) + length (4 bytes) + num segments (4 bytes) + num params (4 bytes) + (address + length) pairs + 32 bytes per param.
            var signatureLength = 4 + 4 + 4 + 4 + 8 * this.Segments.Length + 32 * this.Parameters.Length;
            // Parameter slots start after the 16 fixed bytes and the segment pairs. With 2
            // segments and 1 parameter they begin at 32, and the block is 64 bytes long.
            var paramOffset = 16 + 8 * this.Segments.Length;

            var metadata = new byte[signatureLength];

            var encoding = image.Encoding;
            encoding.Encode(this.Identifier, metadata, 0);
            // The length field holds the block size without the trailing checksum, which is the
            // value MetadataReader.IsValid compares against.
            encoding.Encode(signatureLength, metadata, 4);
            encoding.Encode(this.Segments.Length, metadata, 8);
            encoding.Encode(this.Parameters.Length, metadata, 12);

            for (int i = 0; i < this.Segments.Length; i++)
            {
                encoding.Encode(this.Segments[i].Address, metadata, 16 + i * 8);
                encoding.Encode(this.Segments[i].Length, metadata, 20 + i * 8);
            }

            for (int i = 0; i < this.Parameters.Length; i++)
            {
                if (System.Text.Encoding.UTF8.GetByteCount(this.Parameters[i]) > 32)
                    throw new ArgumentOutOfRangeException($"{nameof(this.Parameters)}[{i}]", this.Parameters[i], "Parameters cannot be greater than 32 bytes.");

                // Unused slot bytes stay zero from the new array, and the reader cuts each
                // parameter at its first '\0'.
                System.Text.Encoding.UTF8.GetBytes(this.Parameters[i], 0, Math.Min(this.Parameters[i].Length, 32), metadata, paramOffset + i * 32);
            }

            image.Write(signatureAddress, metadata, 0, metadata.Length);

            // The checksum is computed over the bytes as read back from the image after writing.
            // It is stored in the 4 bytes right after the block.
            var signatureChecksum = checksum.Calculate(image.Range(signatureAddress, metadata.Length));
            image.Write(signatureAddress + (uint) metadata.Length, signatureChecksum);

            // Write segment checksums.
            for (int i = 0; i < this.Segments.Length; i++)
            {
                var segmentChecksum = checksum.Calculate(image.Range(this.Segments[i].Address, (int) this.Segments[i].Length));
                // Each segment checksum overwrites the 4 bytes directly after that segment's
                // Length bytes.
                image.Write(this.Segments[i].Address + this.Segments[i].Length, segmentChecksum);
            }
        }
    }
}
