/*
 * Presents a double signal in physical units through a linear conversion: the value read is raw ×
 * Scale + Offset, and a write applies the inverse. Name and status flags pass straight through
 * from the wrapped signal, so this wrapper has no synchronization state of its own.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using FenvoVex.Annotations;

namespace FenvoVex.IO.Signals
{
	public class ScaledFloatSignal : IScalar<double>
	{
		#region Private Fields

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private double offset, scale;

		private double? minValue, maxValue;

		#endregion

		#region Constructors

		public ScaledFloatSignal(IScalar<double> signal)
		{
			this.BaseSignal = signal;
			// With defaults of 0 and 1, the conversion is an identity until Offset and Scale are
			// set.
			this.Offset = 0;
			this.Scale = 1;
		}

		#endregion

		#region Public Properties

		[UsedImplicitly]
		private IScalar<double> BaseSignal { get; set; }

		public bool IsWritable => this.BaseSignal.IsWritable;

		public bool IsSynced => this.BaseSignal.IsSynced;

		public bool IsVolatile => this.BaseSignal.IsVolatile;

		public string Name => this.BaseSignal.Name;

		/// <summary>
		/// The physical value: the base signal's value times Scale plus Offset.
		/// </summary>
		public double Value
		{
			get { return this.BaseSignal.Value * this.scale + this.offset; }
			// Inverse of the getter: with Scale 0.5 and Offset 10, writing 20 stores a raw value
			// of 20. A Scale of 0 gives infinity or NaN instead of an exception, because this is
			// floating-point division.
			set { this.BaseSignal.Value = (value - this.offset) / this.scale; }
		}

		public double MinimumValue { set { this.minValue = value; } }

		public double MaximumValue { set { this.maxValue = value; } }

		public double Offset { set { this.offset = value; } }

		public double Scale { set { this.scale = value; } }

		#endregion
	}
}
