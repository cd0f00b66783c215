/*
 * Builds the checksum request: code 0xF3 in an eight-byte packet, with the block size in bytes 4
 * to 7 encoded in the device byte order learned at connect. SetResponse rejects replies shorter
 * than five bytes, which Command.Receive logs before it keeps waiting. The command uses timeout
 * T2, where the other shown commands use T1.
 */
using FenvoVex.Asam.Xcp.TransportLayer;
using System;

namespace FenvoVex.Asam.Xcp.ProtocolLayer.Commands.Standard
{
    public class BuildChecksumCommand : Command
    {
        public BuildChecksumCommand(XcpProtocolClient protocol, UInt32 blockSize)
            : base(protocol, 0xF3, 8)
        {
            BlockSize = blockSize;
        }

        public UInt32 BlockSize
        {
            set
            {
                Protocol.ByteOrder.EncodeUInt32(Packet, 4, value);
            }
        }

        public override int TimeOut
        {
            get { return Protocol.Timeouts.T2; }
        }

        protected override void SetResponse(IPacket packet)
        {
            if (packet.Length < 5)
            {
                throw new ArgumentOutOfRangeException("packet");
            }

            Response = new BuildChecksumResponse(Protocol, packet);
        }

        public new BuildChecksumResponse Response
        {
            get { return (BuildChecksumResponse)base.Response; }
            set { base.Response = value; }
        }

    }
}
