/*
 * Builds the eight-byte SHORT_UPLOAD request with the length in byte 1, the address extension in
 * byte 3, and the 32-bit address at bytes 4 to 7 in the protocol's byte order. The reply becomes
 * an UploadResponse, which copies the returned bytes out.
 */
using System;
using FenvoVex.Asam.Xcp.TransportLayer;
using FenvoVex.Data;

namespace FenvoVex.Asam.Xcp.ProtocolLayer.Commands.Standard
{
    public class ShortUploadCommand : Command
    {
        public ShortUploadCommand(XcpProtocolClient protocol, byte extension, uint address, int length) : base(protocol, Xcp.PID_SHORT_UPLOAD, 8)
        {
            Length = length;
            Extension = extension;
            Address = address;
        }

        public int Length
        {
            set
            {
                // The upper bound is the protocol's maximum CTO size minus one. For example, with
                // MaximumCtoSize 8, only lengths 1 to 7 pass. This check reads Protocol, which the
                // base constructor receives before this body runs.
                if (value < 1 || value > (Protocol.MaximumCtoSize - 1)) throw new ArgumentOutOfRangeException(nameof(Length));

                Packet[1] = (byte)value;
            }
        }

        public byte Extension { set { Packet[3] = value; } }

        public uint Address { set { Protocol.ByteOrder.EncodeUInt32(Packet, 4, value); } }

        public override int TimeOut
        {
            get { return Protocol.Timeouts.T1; }
        }

        protected override void SetResponse(IPacket packet)
        {
            Response = new UploadResponse(Protocol, packet);
        }

        public new UploadResponse Response
        {
            get { return (UploadResponse)base.Response; }
            set { base.Response = value; }
        }
    }
}
