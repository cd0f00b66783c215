/*
 * Memory-mapped floating-point signal that holds its value as a double and stores it as a 4-byte
 * single or an 8-byte double, depending on Size. Setting Value marks the signal unsynced until the
 * next Update reads memory back.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using FenvoVex.Annotations;
using FenvoVex.BinaryData;
using FenvoVex.Data;

namespace FenvoVex.IO.Signals.Memory
{
	public class MemoryMappedFloat : MemoryMapped, IScalar<double>
	{
		#region Private Properties
		private double value;
		#endregion

		#region Public Properties

		public override byte[] GetBytes(BinaryEncoding encoding)
		{
			switch (this.Size)
			{
				case 4:
					// A 4-byte slot narrows the double to float, so any precision beyond single
					// precision is lost on write.
					return encoding.Encode((float)this.Value);

				case 8:
					return encoding.Encode(this.Value);

				default:
					throw new InvalidOperationException("Unacceptable value for Size.");
			}
		}

		public override void Update(IMemory memory)
		{
			// The range is materialized so the decoders can index it from offset 0.
			var bytes = memory.Range(this.Address, this.Size).ToArray();
			var oldValue = value;
			switch (this.Size)
			{
				case 4:
					this.value = memory.Encoding.DecodeSingle(bytes, 0);
					break;

				case 8:
					this.value = memory.Encoding.DecodeDouble(bytes, 0);
					break;

				default:
					throw new InvalidOperationException("Unacceptable value for Size.");
			}

			// Equals is used rather than ==, so reading NaN over a stored NaN counts as unchanged
			// and raises no event.
			if (!this.value.Equals(oldValue)) OnPropertyChanged(nameof(this.Value));
			this.LastUpdate = DateTime.Now;
			this.IsSynced = true;
		}

		public double Value { get { return this.value; } set { if (!this.value.Equals(value)) { this.value = value; OnPropertyChanged(); this.IsSynced = false; } } }

		#endregion
	}
}
