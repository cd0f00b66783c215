/*
 * Holds one settable device reference and nothing else.
 */
namespace ValraDor.IO.BLE.Controls
{
	public class DeviceConnectedEventArgs
	{
		public FenvoVex.IO.BLE.IBleDevice Device { get; set; }
    }
}
