/*
 * Builds a SHORT_DOWNLOAD packet with a fixed eight-byte header followed by the data. The header
 * holds the data count in byte 1, the address extension in byte 3, and the 32-bit address at bytes
 * 4 to 7 in the protocol's byte order. Byte 2 is not written.
 */
using FenvoVex.Data;

namespace FenvoVex.Asam.Xcp.ProtocolLayer.Commands.Calibration
{
    public class ShortDownloadCommand : Command
    {
        /// <summary>
        /// The count is the byte size itself, so data longer than 255 bytes throws. For example, 4
        /// data bytes give a 12-byte packet with a count of 4.
        /// </summary>
        public ShortDownloadCommand(XcpProtocolClient protocol, byte extension, uint address, byte[] data, int offset, int size) : base(protocol, Xcp.PID_SHORT_DOWNLOAD, size + 8)
        {
            NumDataElements = size;
            Extension = extension;
            Address = address;
            Write(data, offset, size);
        }

        public int NumDataElements
        {
            set
            {
                if (value < 0 || value > byte.MaxValue) throw new System.ArgumentOutOfRangeException(nameof(NumDataElements));

                Packet[1] = (byte)value;
            }
        }

        public byte Extension { set { Packet[3] = value; } }

        public uint Address { set { Protocol.ByteOrder.EncodeUInt32(Packet, 4, value); } }

        public void Write(byte[] data, int offset, int size)
        {
            Packet.Write(8, data, offset, size);
        }

        public override int TimeOut
        {
            get { return Protocol.Timeouts.T1; }
        }
    }
}
