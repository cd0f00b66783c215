/*
 * Builds the one-byte PROGRAM_RESET packet. SendReceive is overridden to send only, so no reply is
 * awaited or stored.
 */
using System.Threading.Tasks;

namespace FenvoVex.Asam.Xcp.ProtocolLayer.Commands.Program
{
    public class ProgramResetCommand : Command
    {
        public ProgramResetCommand(XcpProtocolClient protocol) : base(protocol, Xcp.PID_PROGRAM_RESET, 1) { }

        public override int TimeOut
        {
            get { return Protocol.Timeouts.T5; }
        }

        public override async Task SendReceive()
        {
            await Send();
        }
    }
}
