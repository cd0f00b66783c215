/*
 * Checksum computed over either an array slice or any byte sequence, returned as a uint.
 */
namespace FenvoVex.Checksums
{
	using System.Collections.Generic;

	public interface IChecksum
	{
		uint Calculate(byte[] buffer, int offset, int count);
		uint Calculate(IEnumerable<byte> data);
	}
}
