/*
 * Entry point that exposes the platform's file manager and BLE manager.
 */
namespace FenvoVex.Platforms
{
	using FenvoVex.IO.Files;
	using FenvoVex.IO.BLE;

	public interface IPlatformManager
	{
		IFileManager Files { get; }

		IBleManager Ble { get; }
	}
}
