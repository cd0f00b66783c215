/*
 * Moves 32-bit values into and out of an IMemory as 4 bytes in the memory's own Encoding, which
 * must be set before these are called.
 */
namespace FenvoVex.Data
{
	/// <summary>
	/// Reads and writes 32-bit values in the memory's own Encoding.
	/// </summary>
	public static class MemoryExtensions
	{
		public static uint ReadUInt32(this IMemory memory, uint address)
		{
			var bytes = new byte[4];
			memory.Read(address, bytes, 0, bytes.Length);
			return memory.Encoding.DecodeUInt32(bytes, 0);
		}

		public static void Write(this IMemory memory, uint address, uint value)
		{
			var bytes = memory.Encoding.Encode(value);
			memory.Write(address, bytes, 0, bytes.Length);
		}

		public static void Write(this IMemory memory, uint address, int value)
		{
			// The unchecked cast keeps the bit pattern, so -1 is written as 0xFFFFFFFF.
			memory.Write(address, unchecked((uint)value));
		}
	}
}
