/*
 * Memory-mapped signed integer signal of 1, 2, 4 or 8 bytes that holds its value as Int64.
 * GetBytes truncates the value to the slot width and Update sign-extends it back, so a value
 * outside the slot's range comes back different after a write and a reread. The Value setter
 * clears IsSynced and Update sets it again.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using FenvoVex.Annotations;
using FenvoVex.BinaryData;
using FenvoVex.Data;

namespace FenvoVex.IO.Signals.Memory
{
	public class MemoryMappedInteger : MemoryMapped, IScalar<Int64>
	{
		#region Private Properties
		private Int64? minValue, maxValue;

		private Int64 value;
		#endregion

		#region Public Properties

		public override byte[] GetBytes(BinaryEncoding encoding)
		{
			switch (this.Size)
			{
				case 1:
					// The single byte skips the encoding because byte order does not apply; for
					// example, -1 becomes 0xFF.
					return new byte[1] { (byte)(sbyte)this.Value };

				case 2:
					// The cast keeps only the low 16 bits, so 70000 is written as 4464.
					return encoding.Encode((Int16)this.Value);

				case 4:
					return encoding.Encode((Int32)this.Value);

				case 8:
					return encoding.Encode(this.Value);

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
					// Casting to sbyte sign-extends the byte, so 0xFF reads back as -1, not 255.
					this.value = (sbyte)bytes[0];
					break;

				case 2:
					this.value = memory.Encoding.DecodeInt16(bytes, 0);
					break;

				case 4:
					this.value = memory.Encoding.DecodeInt32(bytes, 0);
					break;

				case 8:
					this.value = memory.Encoding.DecodeInt64(bytes, 0);
					break;

				default:
					throw new InvalidOperationException("Unacceptable value for Size.");
			}

			if (oldValue != this.value) OnPropertyChanged(nameof(this.Value));
			this.LastUpdate = DateTime.Now;
			this.IsSynced = true;
		}

		public Int64 Value { get { return this.value; } set { if (this.value != value) { this.value = value; OnPropertyChanged(); this.IsSynced = false; } } }

		/// <summary>
		/// The nullable field stays null until a bound is assigned, and only a different value
		/// raises PropertyChanged under this property's name.
		/// </summary>
		public Int64 MinimumValue { set { if (this.minValue != value) { this.minValue = value; OnPropertyChanged(); } } }

		public Int64 MaximumValue { set { if (this.maxValue != value) { this.maxValue = value; OnPropertyChanged(); } } }

		#endregion
	}
}
