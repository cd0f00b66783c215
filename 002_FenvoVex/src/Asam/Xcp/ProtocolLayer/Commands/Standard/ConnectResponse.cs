/*
 * Decodes a connect reply. Byte 2 is the communication mode, whose BYTE_ORDER flag selects
 * big-endian when set. Byte 3 is the maximum CTO size, and bytes 4 to 5 are the maximum DTO size.
 */
using FenvoVex.Asam.Xcp.TransportLayer;
using System;

namespace FenvoVex.Asam.Xcp.ProtocolLayer.Commands.Standard
{
    public class ConnectResponse : Response
    {
        public ConnectResponse(XcpProtocolClient protocol, IPacket packet)
            : base(protocol, packet)
        {
        }

        public CommunicationMode CommunicationMode
        {
            get
            {
                return (CommunicationMode)(Packet[2]);
            }
        }

        public ByteOrder ByteOrder
        {
            get
            {
                return (CommunicationMode & CommunicationMode.BYTE_ORDER) == 0 ?
                FenvoVex.Asam.Xcp.ByteOrder.LittleEndian : FenvoVex.Asam.Xcp.ByteOrder.BigEndian;
            }
        }

        public Int32 MaximumCtoSize
        {
            get
            {
                return Packet[3];
            }
        }

        public Int32 MaximumDtoSize
        {
            get
            {
                // Decoded in the order just derived: bytes 0x00 0x08 give 8 big-endian or 2048
                // little-endian.
                return ByteOrder.DecodeUInt16(Packet, 4);
            }
        }
    }
}
