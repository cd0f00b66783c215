/*
 * A typed reply for UNLOCK that adds no members beyond the base constructor.
 */
using FenvoVex.Asam.Xcp.ProtocolLayer.Commands.Calibration;
using FenvoVex.Asam.Xcp.TransportLayer;
using FenvoVex.Data;

namespace FenvoVex.Asam.Xcp.ProtocolLayer.Commands.Standard
{
    public class UnlockResponse : Response
    {
        public UnlockResponse(XcpProtocolClient protocol, IPacket packet) : base(protocol, packet)
        {

        }
    }
}
