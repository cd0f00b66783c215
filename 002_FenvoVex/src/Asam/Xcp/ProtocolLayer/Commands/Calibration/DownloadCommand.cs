/*
 * Builds a DOWNLOAD packet with the element count in byte 1 and the data from byte 2 on, so the
 * packet is two bytes longer than the data. It waits with the T1 timeout.
 */
using FenvoVex.Data;

namespace FenvoVex.Asam.Xcp.ProtocolLayer.Commands.Calibration
{
    public class DownloadCommand : Command
    {
        /// <summary>
        /// The count is taken as given and is not compared with size. For example, size 6 gives an
        /// 8-byte packet whatever count is passed.
        /// </summary>
        public DownloadCommand(XcpProtocolClient protocol, int numDataElements, byte[] data, int offset, int size) : base(protocol, Xcp.PID_DOWNLOAD, size + 2)
        {
            NumDataElements = numDataElements;
            Write(data, offset, size);
        }

        public int NumDataElements
        {
            set
            {
                // Counts must fit in one byte, so anything outside 0 to 255 throws.
                if (value < 0 || value > byte.MaxValue) throw new System.ArgumentOutOfRangeException(nameof(NumDataElements));

                Packet[1] = (byte)value;
            }
        }

        public void Write(byte[] data, int offset, int size)
        {
            Packet.Write(2, data, offset, size);
        }

        public override int TimeOut
        {
            get { return Protocol.Timeouts.T1; }
        }
    }
}
