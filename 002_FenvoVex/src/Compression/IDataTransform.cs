/*
 * Single-step transformation that maps an input byte array to an output byte array.
 */
namespace FenvoVex.Compression
{
	public interface IDataTransform
	{
		byte[] Transform(byte[] data);
	}
}
