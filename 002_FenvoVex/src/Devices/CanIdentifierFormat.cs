/*
 * CAN identifier format, either standard or extended; Standard is the default value.
 */
namespace FenvoVex.Devices
{
	public enum CanIdentifierFormat
	{
		Standard,
		Extended
	}
}
