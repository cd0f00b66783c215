namespace FenvoVex.Data
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using FenvoVex.BinaryData;

	/// <summary>
	/// Memory made of the ranges that were added, merged into contiguous blocks. A range added twice
	/// stays until it is removed twice; the bytes of ranges that stay are kept when blocks change.
	/// </summary>
	public class SparseMemory : IMemory
	{
		private readonly List<Tuple<uint, int>> ranges = new List<Tuple<uint, int>>();

		private List<Memory> memories = new List<Memory>();

		private BinaryEncoding encoding;

		public IEnumerable<Memory> Memories
		{
			get { return this.memories; }
		}

		public uint Address
		{
			get { return this.memories.Count == 0 ? 0 : this.memories[0].Address; }
		}

		/// <summary>
		/// The span from the first block's start to the last block's end, gaps included.
		/// </summary>
		public int Length
		{
			get { return this.memories.Count == 0 ? 0 : (int)(this.memories[this.memories.Count - 1].EndAddress - this.Address + 1); }
		}

		public BinaryEncoding Encoding
		{
			get { return this.encoding; }
			set
			{
				this.encoding = value;
				foreach (var memory in this.memories)
					memory.Encoding = value;
			}
		}

		public void AddRange(uint address, int size)
		{
			this.ranges.Add(Tuple.Create(address, size));
			this.Rebuild();
		}

		public void RemoveRange(uint address, int size)
		{
			if (this.ranges.Remove(Tuple.Create(address, size)))
				this.Rebuild();
		}

		public bool Contains(uint address, int size)
		{
			return this.Find(address, size) != null;
		}

		public IEnumerable<byte> Range(uint address, int size)
		{
			return this.Get(address, size).Range(address, size);
		}

		public void Read(uint address, byte[] data, int offset, int size)
		{
			this.Get(address, size).Read(address, data, offset, size);
		}

		public void Write(uint address, byte[] data, int offset, int size)
		{
			this.Get(address, size).Write(address, data, offset, size);
		}

		private Memory Find(uint address, int size)
		{
			return this.memories.FirstOrDefault(o => o.Contains(address, size));
		}

		private Memory Get(uint address, int size)
		{
			var memory = this.Find(address, size);
			if (memory == null)
				throw new ArgumentOutOfRangeException(nameof(address), $"0x{address:X} + {size} lies outside the added ranges.");
			return memory;
		}

		/// <summary>
		/// Merges overlapping and touching ranges into blocks and copies over the bytes the old
		/// blocks held.
		/// </summary>
		private void Rebuild()
		{
			var blocks = new List<Memory>();
			ulong start = 0, end = 0;
			foreach (var range in this.ranges.Where(o => o.Item2 > 0).OrderBy(o => o.Item1))
			{
				if (end > start && range.Item1 <= end)
				{
					end = Math.Max(end, (ulong)range.Item1 + (ulong)range.Item2);
					continue;
				}

				if (end > start) blocks.Add(new Memory((uint)start, new byte[end - start]));
				start = range.Item1;
				end = start + (ulong)range.Item2;
			}

			if (end > start) blocks.Add(new Memory((uint)start, new byte[end - start]));

			foreach (var block in blocks)
			{
				block.Encoding = this.encoding;
				foreach (var old in this.memories)
				{
					var from = Math.Max(block.Address, old.Address);
					var to = Math.Min((ulong)block.EndAddress, old.EndAddress);
					if (from <= to)
						Array.Copy(old.Data, from - old.Address, block.Data, from - block.Address, (long)(to - from + 1));
				}
			}

			this.memories = blocks;
		}
	}
}
