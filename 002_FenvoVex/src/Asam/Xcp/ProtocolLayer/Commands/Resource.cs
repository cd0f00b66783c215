/*
 * One-byte bit flags for resources; bit 0x02 is unassigned, and members combine with bitwise OR.
 */
namespace FenvoVex.Asam.Xcp.ProtocolLayer.Commands
{
	using System;

	[Flags]
	public enum Resource : byte
	{
		CAL_PAG = 0x01,
		DAQ = 0x04,
		STIM = 0x08,
		PGM = 0x10,
	}
}
