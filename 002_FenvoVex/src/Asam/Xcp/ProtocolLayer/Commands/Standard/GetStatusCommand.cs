/*
 * Requests session status with code 0xFD in a one-byte packet, waits up to T1, and wraps a
 * positive reply in GetStatusResponse for XcpProtocolClient.GetStatus.
 */
using FenvoVex.Asam.Xcp.TransportLayer;

namespace FenvoVex.Asam.Xcp.ProtocolLayer.Commands.Standard
{
     public class GetStatusCommand : Command
     {
         public GetStatusCommand(XcpProtocolClient protocol)
             : base(protocol, 0xFD, 1)
         {
         }

         public override int TimeOut
         {
             get { return Protocol.Timeouts.T1; }
         }

         protected override void SetResponse(IPacket packet)
         {
             Response = new GetStatusResponse(Protocol, packet);
         }
     }
}
