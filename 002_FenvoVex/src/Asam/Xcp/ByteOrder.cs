/*
 * Pairs an XCP byte order with the BinaryEncoding that turns 16- and 32-bit values into bytes, and
 * moves those bytes into or out of an IData at a byte offset. The constructor is private, so
 * LittleEndian and BigEndian are the only instances.
 */
using FenvoVex.BinaryData;
using FenvoVex.Data;

namespace FenvoVex.Asam.Xcp
{
    /// <summary>
    /// The byte order an ECU reports in its CONNECT response, used to encode and decode the
    /// multi-byte fields of packets.
    /// </summary>
    public class ByteOrder
    {
        public static readonly ByteOrder LittleEndian = new ByteOrder(BinaryData.ByteOrder.LittleEndian, BinaryEncoding.LittleEndian);

        public static readonly ByteOrder BigEndian = new ByteOrder(BinaryData.ByteOrder.BigEndian, BinaryEncoding.BigEndian);

        private readonly BinaryEncoding encoding;

        private ByteOrder(BinaryData.ByteOrder order, BinaryEncoding encoding)
        {
            Order = order;
            this.encoding = encoding;
        }

        public BinaryData.ByteOrder Order { get; }

        /// <summary>
        /// Writes 2 bytes at offset. For example, 0x1234 becomes 34 12 in little-endian and 12 34
        /// in big-endian.
        /// </summary>
        public void EncodeUInt16(IData data, int offset, ushort value)
        {
            var bytes = encoding.Encode(value);
            data.Write(offset, bytes, 0, bytes.Length);
        }

        public void EncodeUInt32(IData data, int offset, uint value)
        {
            var bytes = encoding.Encode(value);
            data.Write(offset, bytes, 0, bytes.Length);
        }

        public ushort DecodeUInt16(IData data, int offset)
        {
            var bytes = new byte[2];
            data.Read(offset, bytes, 0, bytes.Length);
            return encoding.DecodeUInt16(bytes, 0);
        }

        /// <summary>
        /// Reads exactly 4 bytes starting at offset, so the data must hold at least offset + 4
        /// bytes.
        /// </summary>
        public uint DecodeUInt32(IData data, int offset)
        {
            var bytes = new byte[4];
            data.Read(offset, bytes, 0, bytes.Length);
            return encoding.DecodeUInt32(bytes, 0);
        }
    }
}
