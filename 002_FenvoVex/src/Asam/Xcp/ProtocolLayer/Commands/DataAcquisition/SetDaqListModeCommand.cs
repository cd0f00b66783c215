/*
 * Builds the eight-byte SET_DAQ_LIST_MODE packet. It holds the mode in byte 1, the DAQ list number
 * at bytes 2 to 3, the event channel at bytes 4 to 5, the prescaler in byte 6 and the priority in
 * byte 7. The 16-bit fields use the protocol's byte order, and every numeric setter checks its
 * range before writing.
 */
using FenvoVex.Data;

namespace FenvoVex.Asam.Xcp.ProtocolLayer.Commands.DataAcquisition
{
    public class SetDaqListModeCommand : Command
    {
        public SetDaqListModeCommand(XcpProtocolClient protocol, DaqListMode daqListMode, int daqListNumber, int eventChannel, int prescaler, int priority) : base(protocol, Xcp.PID_SET_DAQ_LIST_MODE, 8)
        {
            // The mode is cast straight to a byte without any range check, unlike the numeric
            // fields.
            Packet[1] = (byte)daqListMode;
            DaqListNumber = daqListNumber;
            EventChannel = eventChannel;
            Prescaler = prescaler;
            Priority = priority;
        }

        public int DaqListNumber
        {
            set
            {
                if (value < 0 || value > ushort.MaxValue) throw new System.ArgumentOutOfRangeException(nameof(DaqListNumber));

                Protocol.ByteOrder.EncodeUInt16(Packet, 2, (ushort)value);
            }
        }

        public int EventChannel
        {
            set
            {
                // The event channel has the same 0 to 65535 range as the list number because it
                // also fills two bytes.
                if (value < 0 || value > ushort.MaxValue) throw new System.ArgumentOutOfRangeException(nameof(EventChannel));

                Protocol.ByteOrder.EncodeUInt16(Packet, 4, (ushort)value);
            }
        }

        public int Prescaler
        {
            set
            {
                // The prescaler and priority must each fit one byte, from 0 to 255. For example, a
                // prescaler of 256 throws ArgumentOutOfRangeException.
                if (value < 0 || value > byte.MaxValue) throw new System.ArgumentOutOfRangeException(nameof(Prescaler));

                Packet[6] = (byte)value;
            }
        }

        public int Priority
        {
            set
            {
                if (value < 0 || value > byte.MaxValue) throw new System.ArgumentOutOfRangeException(nameof(Priority));

                Packet[7] = (byte)value;
            }
        }

        public override int TimeOut
        {
            get { return Protocol.Timeouts.T1; }
        }
    }
}
