/*
 * Builds a two-byte UPLOAD request holding the byte count in byte 1. It also defines
 * UploadResponse, which both upload commands use to copy reply data out.
 */
using FenvoVex.Asam.Xcp.TransportLayer;
using FenvoVex.Data;

namespace FenvoVex.Asam.Xcp.ProtocolLayer.Commands.Standard
{
    class UploadCommand : Command
    {
        public UploadCommand(XcpProtocolClient protocol, int length) : base(protocol, Xcp.PID_UPLOAD, 2)
        {
            Length = length;
        }

        public int Length
        {
            set
            {
                // Uses the same bound as the short upload, from 1 to MaximumCtoSize minus one.
                if (value < 1 || value > Protocol.MaximumCtoSize - 1) throw new System.ArgumentOutOfRangeException(nameof(Length));

                Packet[1] = (byte)value;
            }
        }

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

    public class UploadResponse : Response
    {
        public UploadResponse(XcpProtocolClient protocol, IPacket packet) : base(protocol, packet)
        {

        }

        /// <summary>
        /// Copies every byte after byte 0 of the reply into buffer, starting at offset. For
        /// example, a 5-byte reply copies 4 bytes. The count comes from the packet length, not from
        /// the requested length, so the buffer needs room for Packet.Length minus one bytes past
        /// offset.
        /// </summary>
        public void Read(byte[] buffer, int offset)
        {
            int bytesToRead = Packet.Length - 1;

            Packet.Read(1, buffer, offset, bytesToRead);
        }
    }
}
