/*
 * Opens a file asynchronously as a stream, either read-only or read-write according to AccessMode.
 */
namespace FenvoVex.IO.Files
{
	using System.Threading.Tasks;
	using System.IO;

	public enum AccessMode
	{
		Read,
		ReadWrite
	}

	public interface IFileManager
	{
		Task<Stream> LoadFile(string path, AccessMode access);
	}
}
