/*
 * Builds a four-byte PROGRAM_PREPARE packet carrying the code size as a 16-bit value at bytes 2 to
 * 3. It uses the protocol's byte order and throws for sizes above 65535.
 */
namespace FenvoVex.Asam.Xcp.ProtocolLayer.Commands.Program
{
    class ProgramPrepareCommand : Command
    {
        public ProgramPrepareCommand(XcpProtocolClient protocol, int codeSize) : base(protocol, Xcp.PID_PROGRAM_PREPARE, 4)
        {
            if (codeSize > ushort.MaxValue) throw new System.ArgumentOutOfRangeException(nameof(codeSize));

            Protocol.ByteOrder.EncodeUInt16(Packet, 2, (ushort)codeSize);
        }

        public override int TimeOut
        {
            get { return Protocol.Timeouts.T5; }
        }
    }
}
