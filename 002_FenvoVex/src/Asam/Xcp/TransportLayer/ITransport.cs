/*
 * Transport abstraction where callers create a packet, send it as a command and await its response
 * within a timeout, while DAQ packets arrive through an event.
 */
namespace FenvoVex.Asam.Xcp.TransportLayer
{
	using System;
	using System.Threading.Tasks;

	public interface ITransport : IDisposable
	{
		IPacket CreatePacket();

		Task SendCommand(IPacket commandPacket);

		Task<IPacket> ReceiveResponse(IPacket commandPacket, int timeOut);

		void FlushPacketQueue();

		event EventHandler<PacketEventArgs> DaqPacketReceived;
	}
}
