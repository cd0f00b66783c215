/*
 * Typed wrapper for a status reply; it exposes only the raw packet inherited from Message.
 */
using FenvoVex.Asam.Xcp.TransportLayer;
namespace FenvoVex.Asam.Xcp.ProtocolLayer.Commands.Standard
{
    public class GetStatusResponse : Response
    {
        public GetStatusResponse(XcpProtocolClient protocol, IPacket packet) : base(protocol, packet)
        {
        }
    }
}
