/*
 * One contiguous piece of an image. It holds the start address, the checksum and length of the raw
 * bytes, and the data to program, which may be transformed. Address and checksum travel in XML as
 * "0x" hex strings.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using FenvoVex.Checksums;
using FenvoVex.Data;
using FenvoVex.Compression;

namespace FenvoVex.Packages
{
    public class Segment
    {
        [XmlIgnore]
        public UInt32 Address { get; set; }

        [XmlElement(ElementName = "Address")]
        public string HexAddress
        {
            get { return ("0x" + Address.ToString("X")); }
            set
            {
                Address = UInt32.Parse(value.Remove(0, 2), System.Globalization.NumberStyles.HexNumber);
            }
        }

        [XmlIgnore]
        public UInt32 Checksum { get; set; }

        [XmlElement(ElementName = "Checksum")]
        public string HexChecksum
        {
            get { return ("0x" + Checksum.ToString("X")); }
            set
            {
                Checksum = UInt32.Parse(value.Remove(0, 2), System.Globalization.NumberStyles.HexNumber);
            }
        }

        private byte[] data;
        public byte[] Data
        {
            get { return data; }
            set
            {
                data = value;
                // Length is filled from the data only while it is still 0, so an explicit Length
                // takes precedence, whether set before or after.
                if (Length == 0)
                {
                    Length = data.Length;
                }
            }
        }

        public Int32 Length { get; set; }

        public Segment(IMemory memory, IChecksum checksum, IDataTransform transform)
        {
            this.Address = memory.Address;

            var bytes = new byte[memory.Length];
            memory.Read(memory.Address, bytes, 0, bytes.Length);
            this.Checksum = checksum.Calculate(bytes, 0, bytes.Length);
            // Checksum and Length describe the untransformed bytes and are set before Data takes
            // the transformed ones. As a result Length can differ from Data.Length.
            this.Length = bytes.Length;

            this.Data = transform != null ? transform.Transform(bytes) : bytes;
        }

        public Segment()
        {
        }
    }
}
