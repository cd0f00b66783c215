/*
 * Builds the eight-byte PROGRAM_CLEAR packet with the mode in byte 1 and the 32-bit clear range at
 * bytes 4 to 7; bytes 2 and 3 are not written. It waits with the T4 timeout rather than T1.
 */
using FenvoVex.Data;

namespace FenvoVex.Asam.Xcp.ProtocolLayer.Commands.Program
{
    class ProgramClearCommand : Command
    {
        public ProgramClearCommand(XcpProtocolClient protocol, ProgramClearMode mode, uint clearRange) : base(protocol, Xcp.PID_PROGRAM_CLEAR, 8)
        {
            Mode = mode;
            ClearRange = clearRange;
        }

        public ProgramClearMode Mode { set { Packet[1] = (byte)value; } }

        public uint ClearRange { set { Protocol.ByteOrder.EncodeUInt32(Packet, 4, value); } }

        public override int TimeOut
        {
            get { return Protocol.Timeouts.T4; }
        }
    }
}
