/*
 * Builds a four-byte START_STOP_DAQ_LIST packet with the mode in byte 1 and the DAQ list number at
 * bytes 2 to 3. The reply is wrapped in a StartStopDaqListResponse. The typed Response property
 * hides the base one and casts whatever the base stores.
 */
using FenvoVex.Asam.Xcp.TransportLayer;
using FenvoVex.Data;

namespace FenvoVex.Asam.Xcp.ProtocolLayer.Commands.DataAcquisition
{
    public class StartStopDaqListCommand : Command
    {
        public StartStopDaqListCommand(XcpProtocolClient protocol, StartStopMode mode, int daqListNumber) : base(protocol, Xcp.PID_START_STOP_DAQ_LIST, 4)
        {
            Mode = mode;
            DaqListNumber = daqListNumber;
        }

        /// <summary>
        /// The mode is written as a byte without any range check.
        /// </summary>
        public StartStopMode Mode { set { Packet[1] = (byte)value; } }

        public int DaqListNumber
        {
            set
            {
                if (value < 0 || value > ushort.MaxValue) throw new System.ArgumentOutOfRangeException(nameof(DaqListNumber));

                Protocol.ByteOrder.EncodeUInt16(Packet, 2, (ushort)value);
            }
        }

        public new StartStopDaqListResponse Response
        {
            get { return (StartStopDaqListResponse)base.Response; }
            set { base.Response = value; }
        }

        public override int TimeOut
        {
            get { return Protocol.Timeouts.T1; }
        }

        /// <summary>
        /// Overridden so the reply packet becomes the typed response that the Response property
        /// casts back.
        /// </summary>
        protected override void SetResponse(IPacket packet)
        {
            Response = new StartStopDaqListResponse(Protocol, packet);
        }
    }

    public class StartStopDaqListResponse : Response
    {
        public StartStopDaqListResponse(XcpProtocolClient protocol, IPacket packet) : base(protocol, packet) { }

        /// <summary>
        /// Reads byte 1 of the reply as an unsigned value from 0 to 255.
        /// </summary>
        public int FirstPid
        {
            get { return Packet[1]; }
        }
    }
}
