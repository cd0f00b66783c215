/*
 * Compares two version strings and reports whether the first is greater.
 */
namespace FenvoVex.Protocols.FlashSequences
{
	public interface IVersionComparer
	{
		bool IsGreaterThan(string ver1, string ver2);
	}
}
