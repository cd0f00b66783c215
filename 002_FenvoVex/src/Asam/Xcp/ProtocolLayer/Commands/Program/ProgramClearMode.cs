/*
 * Two exclusive clear modes, absolute or functional, coded as 0 and 1.
 */
namespace FenvoVex.Asam.Xcp.ProtocolLayer.Commands.Program
{
	public enum ProgramClearMode
	{
		Absolute = 0x00,
		Functional = 0x01,
	}
}
