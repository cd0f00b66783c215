/*
 * One-byte bit flags describing a DAQ list mode; members combine with bitwise OR.
 */
namespace FenvoVex.Asam.Xcp.ProtocolLayer.Commands.DataAcquisition
{
	using System;

	[Flags]
	public enum DaqListMode : byte
	{
		ALTERNATING = 0x01,
		DIRECTION = 0x02,
		TIMESTAMP = 0x10,
		PID_OFF = 0x20
	}
}
