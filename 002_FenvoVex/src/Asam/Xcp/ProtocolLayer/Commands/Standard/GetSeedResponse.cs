using FenvoVex.Asam.Xcp.TransportLayer;
using System;

namespace FenvoVex.Asam.Xcp.ProtocolLayer.Commands.Standard
{
    public class GetSeedResponse : Response
    {
        public GetSeedResponse(XcpProtocolClient protocol, IPacket packet) : base(protocol, packet)
        {
        }
        /// <summary>
        /// Gets the length of the seed.
        /// </summary>
        /// <value>
        /// The length.
        /// </value>
        public Byte Length
        {
            get
            {
                return Packet[1];
            }
        }

        /// <summary>
        /// If the length of the seed is 4 bytes the seed is returned as a UInt32
        /// </summary>
        public UInt32 SeedAsUInt32
        {
            get
            {
                // A 4-byte seed needs at least 6 packet bytes: status, length, then the seed at
                // byte 2. Other seed lengths throw here.
                if (Length == 4 && Packet.Length >= 6)
                    return Protocol.ByteOrder.DecodeUInt32(Packet, 2);
                throw new InvalidOperationException("The response message doesn't contain a valid UInt32 seed.");
            }
        }
    }
}
