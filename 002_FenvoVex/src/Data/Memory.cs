namespace FenvoVex.Data
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using FenvoVex.BinaryData;

	/// <summary>
	/// One contiguous block of bytes starting at Address. Setting Length grows the block with zero
	/// bytes or cuts it short.
	/// </summary>
	public class Memory : IMemory
	{
		public Memory(uint address, byte[] data)
		{
			this.Address = address;
			this.Data = data;
		}

		public uint Address { get; }

		public byte[] Data { get; private set; }

		public BinaryEncoding Encoding { get; set; }

		public int Length
		{
			get { return this.Data.Length; }
			set
			{
				var data = this.Data;
				Array.Resize(ref data, value);
				this.Data = data;
			}
		}

		/// <summary>
		/// The address of the last byte.
		/// </summary>
		public uint EndAddress
		{
			get { return this.Address + (uint)this.Length - 1; }
		}

		public bool Contains(uint address, int size)
		{
			return address >= this.Address && size >= 0 && address - this.Address + (ulong)size <= (ulong)this.Length;
		}

		public IEnumerable<byte> Range(uint address, int size)
		{
			this.Check(address, size);
			return this.Data.Skip((int)(address - this.Address)).Take(size);
		}

		public void Read(uint address, byte[] data, int offset, int size)
		{
			this.Check(address, size);
			Array.Copy(this.Data, address - this.Address, data, offset, size);
		}

		public void Write(uint address, byte[] data, int offset, int size)
		{
			this.Check(address, size);
			Array.Copy(data, offset, this.Data, address - this.Address, size);
		}

		/// <summary>
		/// Cuts the block at every multiple of alignment, into pieces of at most maximumSize bytes.
		/// </summary>
		public IEnumerable<Memory> Split(uint alignment, uint maximumSize)
		{
			var end = (ulong)this.Address + (ulong)this.Length;
			for (ulong start = this.Address; start < end;)
			{
				var pieceEnd = Math.Min(Math.Min(end, (start / alignment + 1) * alignment), start + maximumSize);
				var piece = new byte[pieceEnd - start];
				this.Read((uint)start, piece, 0, piece.Length);
				yield return new Memory((uint)start, piece) { Encoding = this.Encoding };
				start = pieceEnd;
			}
		}

		private void Check(uint address, int size)
		{
			if (!this.Contains(address, size))
				throw new ArgumentOutOfRangeException(nameof(address), $"0x{address:X} + {size} lies outside the memory block.");
		}
	}
}
