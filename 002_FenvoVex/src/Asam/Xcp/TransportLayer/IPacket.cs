using FenvoVex.Data;

namespace FenvoVex.Asam.Xcp.TransportLayer
{
    /// <summary>
    /// One XCP frame (CTO or DTO), made by ITransport.CreatePacket. Byte 0 is the command code of a
    /// request, or the packet identifier of a reply.
    /// </summary>
    public interface IPacket : IData
    {
    }
}
