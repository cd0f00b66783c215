/*
 * Builds a four-byte CLEAR_DAQ_LIST packet carrying only the DAQ list number. The number is a
 * 16-bit value at bytes 2 and 3 in the protocol's byte order, and byte 1 is not written.
 */
using FenvoVex.Data;

namespace FenvoVex.Asam.Xcp.ProtocolLayer.Commands.DataAcquisition
{
    public class ClearDaqListCommand : Command
    {
        public ClearDaqListCommand(XcpProtocolClient protocol, int daqListNumber) : base(protocol, Xcp.PID_CLEAR_DAQ_LIST, 4)
        {
            DaqListNumber = daqListNumber;
        }

        public int DaqListNumber
        {
            set
            {
                // Values below zero or above 65535 throw instead of being truncated by the cast.
                if (value < 0 || value > ushort.MaxValue) throw new System.ArgumentOutOfRangeException(nameof(DaqListNumber));

                Protocol.ByteOrder.EncodeUInt16(Packet, 2, (ushort)value);
            }
        }

        public override int TimeOut
        {
            get { return Protocol.Timeouts.T1; }
        }
    }
}
