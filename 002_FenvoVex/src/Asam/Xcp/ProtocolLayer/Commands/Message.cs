/*
 * Message holds the packet and the owning client shared by commands and responses, and its
 * constructor rejects null for either. Response adds nothing, so a command without its own
 * SetResponse exposes the raw reply packet through it.
 */
using FenvoVex.Asam.Xcp.TransportLayer;
using System;

namespace FenvoVex.Asam.Xcp.ProtocolLayer.Commands
{
    public abstract class Message
    {
        public Message(XcpProtocolClient protocol, IPacket packet)
        {
            if(protocol == null) throw new ArgumentNullException("protocol");
            if (packet == null) throw new ArgumentNullException("packet");
            this.Packet = packet;
            this.Protocol = protocol;
        }

        public IPacket Packet
        {
            get;
            set;
        }
        
        public XcpProtocolClient Protocol
        {
            get;
            set;
        }
    }
    public class Response : Message
    {
        public Response(XcpProtocolClient protocol, IPacket packet)
            :base(protocol, packet)
        {
        }
    }
}
