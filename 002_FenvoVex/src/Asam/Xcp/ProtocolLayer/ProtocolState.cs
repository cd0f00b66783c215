/*
 * Two-state connection status for the protocol layer, whose default value is Disconnected.
 */
namespace FenvoVex.Asam.Xcp.ProtocolLayer
{
    public enum ProtocolState
    {
        Disconnected,
        Connected
    }
}
