/*
 * Bit flags packed into one communication mode byte, so members can be combined with bitwise OR.
 */
namespace FenvoVex.Asam.Xcp.ProtocolLayer.Commands
{
	using System;

	[Flags]
	public enum CommunicationMode : byte
	{
		BYTE_ORDER = 0x01,
		ADDRESS_GRANULARITY_0 = 0x02,
		ADDRESS_GRANULARITY_1 = 0x04,
		SLAVE_BLOCK_MODE = 0x40,
		OPTIONAL = 0x80,
	}
}
