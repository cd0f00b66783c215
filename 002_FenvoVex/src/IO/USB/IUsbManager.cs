namespace FenvoVex.IO.USB
{
	/// <summary>
	/// The platform's USB service. The platform managers expose one, but nothing uses it yet.
	/// </summary>
	public interface IUsbManager
	{
	}
}
