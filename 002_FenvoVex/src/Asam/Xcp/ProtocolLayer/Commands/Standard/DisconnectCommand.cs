/*
 * Sends DISCONNECT (0xFE, one byte) and marks the client Disconnected without taking SendSemaphore
 * or waiting for a reply, so its own SendReceive never uses TimeOut.
 */
using System.Threading.Tasks;
using FenvoVex.Asam.Xcp.TransportLayer;

namespace FenvoVex.Asam.Xcp.ProtocolLayer.Commands.Standard
{
    internal class DisconnectCommand : Command
    {
        public DisconnectCommand(XcpProtocolClient protocol)
            : base(protocol, 0xFE, 1)
        {
        }

        public override async Task SendReceive()
        {
            await Send();
            Protocol.State = ProtocolState.Disconnected;
        }

        public override int TimeOut
        {
            get { return Protocol.Timeouts.T1; }
        }
    }
}
