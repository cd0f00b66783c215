/*
 * Applies the same linear conversion over an Int64 signal, exposing a double physical value while
 * the base signal stores whole counts. Reads give the count times Scale plus Offset, and writes
 * are rounded to the nearest count.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using FenvoVex.Annotations;

namespace FenvoVex.IO.Signals
{
	public class ScaledIntegerSignal : IScalar<double>
	{
		#region Private Fields

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private double offset, scale;

		private double? minValue, maxValue;

		#endregion

		#region Constructors

		public ScaledIntegerSignal(IScalar<long> signal)
		{
			this.BaseSignal = signal;
			this.Offset = 0;
			// With Offset 0 and Scale 1, the value reads as the raw count until both are set.
			this.Scale = 1;
		}

		#endregion

		#region Public Properties

		[UsedImplicitly]
		private IScalar<long> BaseSignal { get; set; }

		public bool IsWritable => this.BaseSignal.IsWritable;

		public bool IsSynced => this.BaseSignal.IsSynced;

		public bool IsVolatile => this.BaseSignal.IsVolatile;

		public string Name => this.BaseSignal.Name;

		/// <summary>
		/// The physical value: the base signal's value times Scale plus Offset.
		/// </summary>
		public double Value
		{
			// The long is promoted to double, so a raw 7 with Scale 0.5 and Offset 1 reads as 4.5.
			get { return this.BaseSignal.Value * this.scale + this.offset; }
			// Math.Round rounds midpoints to even by default, so a result of 2.5 counts stores 2
			// and 3.5 stores 4.
			set { this.BaseSignal.Value = (long)System.Math.Round((value - this.offset) / this.scale); }
		}

		public double MinimumValue { set { this.minValue = value; } }

		public double MaximumValue { set { this.maxValue = value; } }

		public double Offset { set { this.offset = value; } }

		public double Scale { set { this.scale = value; } }

		#endregion
	}
}
