/*
 * Writes a header into an image's memory and appends a checksum. The header starts at the memory
 * address plus a header offset: the identifier is at +0, the length at +4, its one's complement at
 * +8, version bytes from +12, and 32-byte parameter slots from +44. The length field records
 * whatever length is current when EncodeLength runs. EncodeCrc can run only once, and it grows the
 * length afterwards.
 */
using System;
using FenvoVex.BinaryData;
using FenvoVex.Checksums;
using FenvoVex.Data;
using System.Text;

namespace FenvoVex.Packages
{
    public class ImageFormatter
    {
        public event EventHandler<string> OutputMessage;

        private Memory ImageMemory { get; set; }
        private UInt32 HeaderOffset { get; set; }
        private UInt32 HeaderAddress { get { return this.ImageMemory.Address + this.HeaderOffset; } }

        private bool crcEncoded = false;

        /// <summary>
        /// This is the offset of the next free parameter slot from the header start. The first
        /// parameter goes to +44 and the second to +76.
        /// </summary>
        private uint parameterOffset = 44;

        public ImageFormatter(Memory mem, BinaryEncoding encoding, IChecksum checksumAlgorithm, uint headerOffset = 0)
        {
            mem.Encoding = encoding;
            this.ChecksumAlgorithm = checksumAlgorithm;
            this.ImageMemory = mem;
            this.HeaderOffset = headerOffset;
            // Rounds the length up to whole 4-byte words: 13 becomes 16, and 16 stays 16.
            this.ImageMemory.Length = ((this.ImageMemory.Length + 3) / 4) * 4;
        }

        public IChecksum ChecksumAlgorithm { get; }

        public void EncodeIdentifier(UInt32 identifier)
        {
            this.ImageMemory.Write(this.HeaderAddress, identifier);
        }

        /// <summary>
        /// Encodes image length in header. *Must call after adding all desired content to image.*
        /// </summary>
        public void EncodeLength()
        {
            this.ImageMemory.Write(this.HeaderAddress + 4, this.ImageMemory.Length);
            // Write one's complement of length as error detection.
            this.ImageMemory.Write(this.HeaderAddress + 8, ~(this.ImageMemory.Length));
        }

        public UInt32 VersionAddress
        {
            get { return this.HeaderAddress + 12; }
        }

        public void EncodeVersion(string version)
        {
            if (string.IsNullOrEmpty(version))
                return;

            var versionBytes = Encoding.UTF8.GetBytes(version);
            this.ImageMemory.Write(this.HeaderAddress + 12, versionBytes, 0, versionBytes.Length);
        }

        public void EncodeParameter(string parameter)
        {
            if (string.IsNullOrEmpty(parameter))
                return;

            var paramBytes = Encoding.UTF8.GetBytes(parameter);
            if (paramBytes.Length > 32)
                throw new InvalidOperationException("Encoded Parameters Cannot be greater than 32 bytes");


            // Slots are 32 bytes apart, so a shorter parameter leaves the rest of its slot as it
            // was.
            this.ImageMemory.Write(this.HeaderAddress + this.parameterOffset, paramBytes, 0, paramBytes.Length);
            parameterOffset += 32;
        }

        public void EncodeCrc(UInt32 endAddress)
        {
            if (this.crcEncoded)
                throw new InvalidOperationException("Crc has already been encoded and cannot be changed");
            // The end address must lie more than four bytes beyond the current end.
            if (endAddress <= this.ImageMemory.EndAddress + 4)
                throw new InvalidOperationException("The specified end address is less than the end address before the crc was appended");

            var imgBytes = new byte[this.ImageMemory.Length];
            // The length grows by 4 to hold the checksum word written just after the original
            // bytes. The buffer keeps the old size, so the checksum covers only those original
            // bytes.
            this.ImageMemory.Length += 4;
            this.ImageMemory.Read(this.ImageMemory.Address, imgBytes, 0, imgBytes.Length);
            var checksum = this.ChecksumAlgorithm.Calculate(imgBytes, 0, imgBytes.Length);
            this.ImageMemory.Write(this.ImageMemory.Address + (uint)imgBytes.Length, checksum);

            var imageLength = endAddress - this.ImageMemory.Address;
            // Rounds the new length up to a multiple of endAddress - Address. With Address 0x1000,
            // an old length of 0x100 and endAddress 0x2000, the length becomes 0x104 and then
            // 0x1000.
            this.ImageMemory.Length = (int)((this.ImageMemory.Length + imageLength - 1) / imageLength) * (int)imageLength;

            this.crcEncoded = true;
        }

        public Memory GetMemory()
        {
            return this.ImageMemory;
        }

        private void OnOutput(string message) { this.OutputMessage?.Invoke(this, message); }
    }
}
