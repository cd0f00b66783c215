/*
 * Reads a checksum reply: byte 1 gives the checksum type and Checksum decodes bytes 4 to 7 in the
 * device byte order.
 */
using FenvoVex.Asam.Xcp.TransportLayer;
using System;

namespace FenvoVex.Asam.Xcp.ProtocolLayer.Commands.Standard
{
    public class BuildChecksumResponse : Response
    {
        public BuildChecksumResponse(XcpProtocolClient protocol, IPacket packet)
            : base(protocol, packet)
        {
            // Construction fails for replies under five bytes, the same limit
            // BuildChecksumCommand.SetResponse checks.
            if (packet.Length < 5)
            {
                throw new ArgumentOutOfRangeException("packet"); 
            }
        }

        public ChecksumType ChecksumType
        {
            get
            {
                // The byte is cast without a check, so an unlisted value still yields a
                // ChecksumType and fails only when Checksum is read.
                return (ChecksumType)(Packet[1]);
            }
        }

        public UInt32 Checksum
        {
            get
            {
                // Every type carries its value in the 4 bytes from byte 4, in the device's byte
                // order; a narrower sum is zero-extended. An unknown type throws when read.
                switch (ChecksumType)
                 {
                    case ChecksumType.XCP_ADD_11:
                    case ChecksumType.XCP_ADD_12:
                    case ChecksumType.XCP_ADD_14:
                    case ChecksumType.XCP_ADD_22:
                    case ChecksumType.XCP_ADD_24:
                    case ChecksumType.XCP_ADD_44:
                    case ChecksumType.XCP_CRC_16:
                    case ChecksumType.XCP_CRC_16_CITT:
                    case ChecksumType.XCP_CRC_32:
                    case ChecksumType.XCP_USER_DEFINED:
                        return Protocol.ByteOrder.DecodeUInt32(Packet, 4);
                     default:
                         throw new ArgumentOutOfRangeException("ChecksumType");
                 }
            }
        }
    }
}
