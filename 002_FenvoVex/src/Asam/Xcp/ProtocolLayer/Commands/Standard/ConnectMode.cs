/*
 * Connect mode stored in one byte, where normal is 0 and user-defined is 1.
 */
namespace FenvoVex.Asam.Xcp.ProtocolLayer.Commands.Standard
{
	public enum ConnectMode : byte
	{
		Normal = 0,
		UserDefined = 1
	}
}
