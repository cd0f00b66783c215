/*
 * Sets the device's memory transfer address ahead of uploads, downloads, checksums and
 * programming. It uses code 0xF6 in an eight-byte packet, with the extension in byte 3 and the
 * address in bytes 4 to 7 in the client's connect-time byte order.
 */
using FenvoVex.Asam.Xcp.TransportLayer;
using System;
using FenvoVex.Data;

namespace FenvoVex.Asam.Xcp.ProtocolLayer.Commands.Standard
{
    public class SetMemoryTransferAddressCommand : Command
    {
        public SetMemoryTransferAddressCommand(XcpProtocolClient protocol, byte extension, uint address)
            : base(protocol, 0xF6, 8)
        {
            Extension = extension;
            Address = address;
        }

        public Byte Extension 
        {
            set
            {
                ((IData)Packet)[3] = value;
            }
        }

        public UInt32 Address
        {
            set
            {
                Protocol.ByteOrder.EncodeUInt32(Packet, 4, value);
            }
        }

        public override int TimeOut
        {
            get { return Protocol.Timeouts.T1; }
        }
    }
}
