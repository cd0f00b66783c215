using System;
using FenvoVex.Asam.Xcp.TransportLayer;
using FenvoVex.IO.Signals;
using FenvoVex.Data;

namespace FenvoVex.Asam.Xcp.ProtocolLayer.Commands.Standard
{
    public class GetSeedCommand : Command
    {
        /// <summary>
        /// Packet: code, mode at byte 1, resource at byte 2.
        /// </summary>
        public GetSeedCommand(XcpProtocolClient protocol, Resource resource) : base(protocol, 0xF8, 3)
        {
            Mode = 0x0;
            Resource = resource;
        }

        /// <summary>
        /// Sets the Mode byte of the XCP messages, can only be 0 currently.
        /// </summary>
        /// <value>
        /// The mode.
        /// </value>
        public Byte Mode
        {
            set
            {
                ((IData)Packet)[1] = value;
            }
        }

        /// <summary>
        /// Sets the resource protected. CAL/PGM.
        /// </summary>
        /// <value>
        /// The resource.
        /// </value>
        public Resource Resource
        {
            set
            {
                ((IData)Packet)[2] = (Byte)value;
            }
        }

        public override int TimeOut
        {
            get
            {
                return Protocol.Timeouts.T1;
            }
        }

        protected override void SetResponse(IPacket packet)
        {
            Response = new GetSeedResponse(Protocol, packet);
        }
    }
}
