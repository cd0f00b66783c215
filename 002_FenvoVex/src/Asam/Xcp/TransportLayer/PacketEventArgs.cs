using System;

namespace FenvoVex.Asam.Xcp.TransportLayer
{
    /// <summary>
    /// Carries one packet that arrived outside a command and response exchange, such as a DAQ packet.
    /// </summary>
    public class PacketEventArgs : EventArgs
    {
        public PacketEventArgs(IPacket packet)
        {
            Packet = packet;
        }

        public IPacket Packet { get; }
    }
}
