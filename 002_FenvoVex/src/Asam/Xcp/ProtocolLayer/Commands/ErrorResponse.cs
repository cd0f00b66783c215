/*
 * Typed wrapper for a negative reply; Command.Receive stores one before terminating and throwing.
 */
using FenvoVex.Asam.Xcp.TransportLayer;

namespace FenvoVex.Asam.Xcp.ProtocolLayer.Commands
{
    public class ErrorResponse : Response
    {
        public ErrorResponse(XcpProtocolClient protocol, IPacket packet) : base(protocol, packet)
        {
        }
    }
}
