/*
 * Builds the eight-byte WRITE_DAQ packet describing one entry. It holds the bit offset in byte 1,
 * the size in byte 2, the address extension in byte 3, and the 32-bit address at bytes 4 to 7 in
 * the protocol's byte order.
 */
using FenvoVex.Data;

namespace FenvoVex.Asam.Xcp.ProtocolLayer.Commands.DataAcquisition
{
    public class WriteDaqCommand : Command
    {
        /// <summary>
        /// When no bit offset is given, this constructor passes 0xFF.
        /// </summary>
        public WriteDaqCommand(XcpProtocolClient protocol, byte extension, uint address, int size) : this(protocol, extension, address, size, 0xFF) { }

        public WriteDaqCommand(XcpProtocolClient protocol, byte extension, uint address, int size, int bitOffset) : base(protocol, Xcp.PID_WRITE_DAQ, 8)
        {
            Extension = extension;
            Address = address;
            Size = size;
            BitOffset = bitOffset;
        }

        public int BitOffset
        {
            set
            {
                // Only 0 to 31 or exactly 0xFF are accepted. For example, 32 or 0xFE throw, while
                // 0xFF passes.
                if ((value < 0 || value > 0x1F) && value != 0xFF) throw new System.ArgumentOutOfRangeException(nameof(BitOffset));

                Packet[1] = (byte)value;
            }
        }

        public int Size
        {
            set
            {
                if (value < 0 || value > byte.MaxValue) throw new System.ArgumentOutOfRangeException(nameof(Size));

                Packet[2] = (byte)value;
            }
        }

        public byte Extension { set { Packet[3] = value; } }

        public uint Address { set { Protocol.ByteOrder.EncodeUInt32(Packet, 4, value); } }

        public override int TimeOut
        {
            get { return Protocol.Timeouts.T1; }
        }
    }
}
