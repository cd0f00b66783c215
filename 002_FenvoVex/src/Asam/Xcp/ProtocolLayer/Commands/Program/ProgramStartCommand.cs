/*
 * Builds the one-byte PROGRAM_START packet, waits with the T3 timeout, and wraps the reply in a
 * ProgramStartResponse. Callers read the programming limits from that response. The typed Response
 * property casts what the base stores.
 */
using FenvoVex.Asam.Xcp.TransportLayer;
using FenvoVex.Data;

namespace FenvoVex.Asam.Xcp.ProtocolLayer.Commands.Program
{
    class ProgramStartCommand : Command
    {
        public ProgramStartCommand(XcpProtocolClient protocol) : base(protocol, Xcp.PID_PROGRAM_START, 1) { }

        public new ProgramStartResponse Response
        {
            get { return (ProgramStartResponse)base.Response; }
            set { base.Response = value; }
        }

        public override int TimeOut
        {
            get { return Protocol.Timeouts.T3; }
        }

        protected override void SetResponse(IPacket packet)
        {
            Response = new ProgramStartResponse(Protocol, packet);
        }
    }

    class ProgramStartResponse : Response
    {
        public ProgramStartResponse(XcpProtocolClient protocol, IPacket packet) : base(protocol, packet) { }

        /// <summary>
        /// Reads byte 3 of the reply as a value from 0 to 255.
        /// </summary>
        public int MaximumCtoSize
        {
            get { return Packet[3]; }
        }

        /// <summary>
        /// Reads byte 4 of the reply as a value from 0 to 255.
        /// </summary>
        public int MaximumBlockSize
        {
            get { return Packet[4]; }
        }
    }
}
