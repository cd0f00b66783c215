/*
 * Builds the six-byte SET_DAQ_PTR packet that selects a DAQ list, an ODT and an ODT entry. The
 * list number is a 16-bit value at bytes 2 to 3 in the protocol's byte order, the ODT number is in
 * byte 4 and the entry number is in byte 5. Byte 1 is not written.
 */
using FenvoVex.Data;

namespace FenvoVex.Asam.Xcp.ProtocolLayer.Commands.DataAcquisition
{
    public class SetDaqPointerCommand : Command
    {
        public SetDaqPointerCommand(XcpProtocolClient protocol, int daqListNumber, int odtNumber, int odtEntryNumber) : base(protocol, Xcp.PID_SET_DAQ_PTR, 6)
        {
            DaqListNumber = daqListNumber;
            OdtNumber = odtNumber;
            OdtEntryNumber = odtEntryNumber;
        }

        public int DaqListNumber
        {
            set
            {
                if (value < 0 || value > ushort.MaxValue) throw new System.ArgumentOutOfRangeException(nameof(DaqListNumber));

                Protocol.ByteOrder.EncodeUInt16(Packet, 2, (ushort)value);
            }
        }

        public int OdtNumber
        {
            set
            {
                // The ODT and entry numbers each have one byte, so they are limited to 0 to 255.
                // For example, an OdtNumber of 256 throws.
                if (value < 0 || value > byte.MaxValue) throw new System.ArgumentOutOfRangeException(nameof(OdtNumber));

                Packet[4] = (byte)value;
            }
        }

        public int OdtEntryNumber
        {
            set
            {
                if (value < 0 || value > byte.MaxValue) throw new System.ArgumentOutOfRangeException(nameof(OdtEntryNumber));

                Packet[5] = (byte)value;
            }
        }

        public override int TimeOut
        {
            get { return Protocol.Timeouts.T1; }
        }
    }
}
