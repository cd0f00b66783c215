/*
 * Byte order choice whose default value is None rather than either endianness.
 */
namespace FenvoVex.BinaryData
{
	public enum ByteOrder
	{
		None,
		LittleEndian,
		BigEndian,
	}
}
