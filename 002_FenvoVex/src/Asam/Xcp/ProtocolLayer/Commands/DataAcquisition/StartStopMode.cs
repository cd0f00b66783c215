/*
 * Mutually exclusive stop, start or select codes with explicit numeric values, not combinable
 * flags.
 */
namespace FenvoVex.Asam.Xcp.ProtocolLayer.Commands.DataAcquisition
{
	public enum StartStopMode
	{
		Stop = 0x00,
		Start = 0x01,
		Select = 0x02,
	}
}
