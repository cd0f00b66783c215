/*
 * Contract for objects that expose the WirelessOne device they act on.
 */
namespace WirelessOnePortable
{
    public interface IWirelessOneDeviceActivity
    {
        WirelessOneDevice Device { get; }
    }
}
