/*
 * Builds a PROGRAM packet with a two-byte header, the element count in byte 1, and the data from
 * byte 2 on. For example, 6 data bytes give an 8-byte packet. It waits with the T5 timeout.
 */
using FenvoVex.Data;

namespace FenvoVex.Asam.Xcp.ProtocolLayer.Commands.Program
{
    class ProgramCommand : Command
    {
        /// <summary>
        /// The count is not checked against size; it only has to fit one byte, from 0 to 255.
        /// </summary>
        public ProgramCommand(XcpProtocolClient protocol, int numDataElements, byte[] data, int offset, int size) : base(protocol, Xcp.PID_PROGRAM, (size + 2))
        {
            NumDataElements = numDataElements;
            Write(data, offset, size);
        }

        public int NumDataElements
        {
            set
            {
                if (value < 0 || value > 255) throw new System.ArgumentOutOfRangeException(nameof(NumDataElements));

                Packet[1] = (byte)value;
            }
        }

        public void Write(byte[] data, int offset, int size)
        {
            Packet.Write(2, data, offset, size);
        }

        public override int TimeOut
        {
            get { return Protocol.Timeouts.T5; }
        }
    }
}
