/*
 * Memory-mapped unsigned integer signal of 1, 2 or 4 bytes. It stores a UInt32 but exposes it as
 * Int64, which satisfies the same IScalar<Int64> contract as the signed signals. Writes truncate
 * to the slot width and reads zero-extend.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using FenvoVex.Annotations;
using FenvoVex.BinaryData;
using FenvoVex.Data;

namespace FenvoVex.IO.Signals.Memory
{
	public class MemoryMappedUInteger : MemoryMapped, IScalar<Int64>
	{
		#region Private Properties
		private UInt32 value;
		#endregion

		#region Public Properties

		public override byte[] GetBytes(BinaryEncoding encoding)
		{
			switch (this.Size)
			{
				case 1:
					// Only the low byte is kept, so 300 is written as 44.
					return new byte[1] { (byte)this.Value };

				case 2:
					return encoding.Encode((UInt16)this.Value);

				case 4:
					return encoding.Encode((UInt32)this.Value);

				default:
					throw new InvalidOperationException("Unacceptable value for Size.");
			}
		}

		public override void Update(IMemory memory)
		{
			var bytes = memory.Range(this.Address, this.Size).ToArray();
			var oldValue = value;
			switch (this.Size)
			{
				case 1:
					// A byte widens to UInt32 without sign extension, so 0xFF reads as 255.
					this.value = bytes[0];
					break;

				case 2:
					this.value = memory.Encoding.DecodeUInt16(bytes, 0);
					break;

				case 4:
					this.value = memory.Encoding.DecodeUInt32(bytes, 0);
					break;

				default:
					throw new InvalidOperationException("Unacceptable value for Size.");
			}

			if (oldValue != this.value)
				OnPropertyChanged(nameof(this.Value));
			this.LastUpdate = DateTime.Now;
			this.IsSynced = true;
		}

		/// <summary>
		/// An assigned long is cast to UInt32, keeping its low 32 bits; for example, setting -1
		/// stores 4294967295.
		/// </summary>
		public Int64 Value { get { return this.value; } set { if (this.value != value) { this.value = (UInt32)value; OnPropertyChanged(); this.IsSynced = false; } } }

		#endregion
	}
}
