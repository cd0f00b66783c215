/*
 * Converts numbers to and from bytes in a fixed byte order. BitConverter produces or reads bytes
 * in the host's order, and Arrange reverses them when that order differs from the chosen one. The
 * constructor is private, so LittleEndian and BigEndian are the only instances.
 */
namespace FenvoVex.BinaryData
{
	using System;

	/// <summary>
	/// Encodes and decodes numbers in one byte order, whatever the byte order of the host.
	/// </summary>
	public class BinaryEncoding
	{
		public static readonly BinaryEncoding LittleEndian = new BinaryEncoding(ByteOrder.LittleEndian);

		public static readonly BinaryEncoding BigEndian = new BinaryEncoding(ByteOrder.BigEndian);

		private readonly ByteOrder order;

		private BinaryEncoding(ByteOrder order)
		{
			this.order = order;
		}

		public byte[] Encode(short value) { return this.Arrange(BitConverter.GetBytes(value)); }

		public byte[] Encode(ushort value) { return this.Arrange(BitConverter.GetBytes(value)); }

		public byte[] Encode(int value) { return this.Arrange(BitConverter.GetBytes(value)); }

		public byte[] Encode(uint value) { return this.Arrange(BitConverter.GetBytes(value)); }

		public byte[] Encode(long value) { return this.Arrange(BitConverter.GetBytes(value)); }

		public byte[] Encode(float value) { return this.Arrange(BitConverter.GetBytes(value)); }

		/// <summary>
		/// Each Encode returns a new array as long as the value's type: 2, 4 or 8 bytes.
		/// </summary>
		public byte[] Encode(double value) { return this.Arrange(BitConverter.GetBytes(value)); }

		/// <summary>
		/// Writes the 4 bytes of value into buffer at offset.
		/// </summary>
		public void Encode(int value, byte[] buffer, int offset) { this.Encode(value).CopyTo(buffer, offset); }

		public void Encode(uint value, byte[] buffer, int offset) { this.Encode(value).CopyTo(buffer, offset); }

		public short DecodeInt16(byte[] buffer, int offset) { return BitConverter.ToInt16(this.Take(buffer, offset, 2), 0); }

		/// <summary>
		/// Each Decode copies size bytes from offset, so buffer must hold offset + size bytes or
		/// Array.Copy throws.
		/// </summary>
		public ushort DecodeUInt16(byte[] buffer, int offset) { return BitConverter.ToUInt16(this.Take(buffer, offset, 2), 0); }

		public int DecodeInt32(byte[] buffer, int offset) { return BitConverter.ToInt32(this.Take(buffer, offset, 4), 0); }

		public uint DecodeUInt32(byte[] buffer, int offset) { return BitConverter.ToUInt32(this.Take(buffer, offset, 4), 0); }

		public long DecodeInt64(byte[] buffer, int offset) { return BitConverter.ToInt64(this.Take(buffer, offset, 8), 0); }

		public float DecodeSingle(byte[] buffer, int offset) { return BitConverter.ToSingle(this.Take(buffer, offset, 4), 0); }

		public double DecodeDouble(byte[] buffer, int offset) { return BitConverter.ToDouble(this.Take(buffer, offset, 8), 0); }

		/// <summary>
		/// Turns bytes in the host's order into this order, or back; the same swap serves both ways.
		/// </summary>
		private byte[] Arrange(byte[] bytes)
		{
			// On a little-endian host, BigEndian turns BitConverter's 04 03 02 01 for 0x01020304
			// into 01 02 03 04. LittleEndian leaves the bytes as they are.
			if (BitConverter.IsLittleEndian != (this.order == ByteOrder.LittleEndian))
				Array.Reverse(bytes);
			return bytes;
		}

		/// <summary>
		/// Copies the bytes out before arranging them, so a reversal never changes the caller's
		/// buffer.
		/// </summary>
		private byte[] Take(byte[] buffer, int offset, int size)
		{
			var bytes = new byte[size];
			Array.Copy(buffer, offset, bytes, 0, size);
			return this.Arrange(bytes);
		}
	}
}
