/*
 * Builds a six-byte UNLOCK packet that always carries a four-byte key. Byte 1 is set to 4, and the
 * key is encoded at bytes 2 to 5 in the protocol's byte order. The reply becomes an
 * UnlockResponse.
 */
using FenvoVex.Asam.Xcp.TransportLayer;
using FenvoVex.Data;

namespace FenvoVex.Asam.Xcp.ProtocolLayer.Commands.Standard
{
    public class UnlockCommand : Command
    {
        public UnlockCommand(XcpProtocolClient protocol, uint key) : base(protocol, Xcp.PID_UNLOCK, 6)
        {
            Length = 4;
            KeyAsUInt32 = key;
        }

        public byte Length { set { Packet[1] = value; } }

        public uint KeyAsUInt32 { set { Protocol.ByteOrder.EncodeUInt32(Packet, 2, value); } }

        public override int TimeOut
        {
            get { return Protocol.Timeouts.T1; }
        }

        protected override void SetResponse(IPacket packet)
        {
            Response = new UnlockResponse(Protocol, packet);
        }
    }
}
