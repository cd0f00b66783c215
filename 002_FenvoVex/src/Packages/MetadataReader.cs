using FenvoVex.BinaryData;
using FenvoVex.Checksums;
using FenvoVex.Data;
using System;
using System.Linq;
using System.Text;
using Encoding = System.Text.Encoding;

namespace FenvoVex.Packages
{
    /// <summary>
    /// Viewer for image metadata.
    /// </summary>
    public class MetadataReader
    {
        /// <summary>
        /// Constructs image metadata viewer from image memory.
        /// </summary>
        /// <param name="memory">binary data of the image</param>
        /// <param name="address">the base address of the image</param>
        /// <param name="checksum">checksum algorithm used to sign the image</param>
        public MetadataReader(IMemory memory, uint address, IChecksum checksum)
        {
            // Every field is read through this memory, so an encoding is required up front.
            if (memory.Encoding == null)
                throw new ArgumentException($"{nameof(Memory)}.{nameof(Memory.Encoding)} must not be null.");

            this.Memory = memory;
            this.Address = address;
            this.Checksum = checksum;
        }

        /// <summary>
        /// Gets image data.
        /// </summary>
        private IMemory Memory { get; }

        /// <summary>
        /// Gets the memory address where the signature is encoded.
        /// </summary>
        private UInt32 Address { get; }

        /// <summary>
        /// Gets the checksum algorithm used to sign image.
        /// </summary>
        private IChecksum Checksum { get; }

        /// <summary>
        /// Gets the identifier from the image signature.
        /// </summary>
        public UInt32 Identifier
        {
            get { return Memory.ReadUInt32(Address); }
        }

        public Int32 Length
        {
            // Counts bytes from the identifier to the end of the parameters, not including the
            // trailing checksum. Two segments and one parameter give 16 + 16 + 32 = 64.
            get { return (int)Memory.ReadUInt32(Address + 4); }
        }

        /// <summary>
        /// Gets number of segments in image.
        /// </summary>
        public Int32 SegmentCount
        {
            get
            {
                return (Int32)Memory.ReadUInt32(Address + 8);
            }
        }

        /// <summary>
        /// Gets number of parameters in image.
        /// </summary>
        public int ParameterCount
        {
            get { return (int)Memory.ReadUInt32(Address + 12); }
        }

        public struct SegmentDescriptor
        {
            public UInt32 Address;
            public UInt32 Length;
        }

        /// <summary>
        /// The index must lie in [0, SegmentCount).
        /// </summary>
        public SegmentDescriptor ReadSegmentDescriptor(int index)
        {
            if (index >= this.SegmentCount || index < 0)
                throw new ArgumentOutOfRangeException(nameof(index));

            // Skip 4 byte identifier + 3 later 4 byte fields in metadata.
            var offset = this.Address + 16;
            var segmentDescriptor = new SegmentDescriptor();
            // Descriptor i is at Address + 16 + 8 * i, so index 2 is at +32.
            segmentDescriptor.Address = Memory.ReadUInt32(offset + (uint)(8 * index));
            segmentDescriptor.Length = Memory.ReadUInt32(offset + (uint)(8 * index) + 4);

            return segmentDescriptor;
        }

        public string ReadParameter(int index)
        {
            if (index >= ParameterCount || index < 0)
                throw new ArgumentOutOfRangeException(nameof(index));

            // Parameters follow the segment table. With 3 segments, parameter 0 is at Address + 40
            // and parameter 1 at + 72.
            var offset = this.Address + 16 + (uint)(8 * SegmentCount);
            var paramEncoding = Memory.Range(offset + (uint)(32 * index), 32).ToArray();
            string param = Encoding.UTF8.GetString(paramEncoding, 0, paramEncoding.Length);

            // Strip all characters after the terminator.
            int terminatorIndex = param.IndexOf('\0');
            // Slots are zero-padded. A value that fills all 32 bytes has no terminator and is
            // returned whole.
            if (terminatorIndex >= 0)
                param = param.Substring(0, terminatorIndex);

            return param;
        }

        public bool IsValid
        {
            get
            {
                // The 16-byte header must be readable before Length and the counts can be trusted.
                if (!this.Memory.Contains(this.Address, 16))
                    return false;

                // Ensure total length is within range.
                if (!this.Memory.Contains(this.Address,this.Length+4))
                    return false;

                // Ensure length field correctly represents number of bytes from signature to end of parameters
                var expectedLength = (uint)(16 + 8 * this.SegmentCount + 32 * this.ParameterCount);

                // A mismatch means the counts and the length disagree, which also keeps the
                // checksum read below inside the declared block.
                if (expectedLength != this.Length)
                    return false;

                var actualChecksum = this.Checksum.Calculate(Memory.Range(this.Address, (int)expectedLength));
                // The stored checksum is the word right after the metadata block.
                var expectedChecksum = Memory.ReadUInt32(this.Address + expectedLength);

                return (actualChecksum == expectedChecksum);
            }
        }
    }
}
