/*
 * Pairs an x-axis array and a y-axis array with a scalar signal that holds the axes' length, and
 * combines their status flags. The table is writable or volatile if either axis is, but synced
 * only when both axes and the length signal are.
 */
using System;

namespace FenvoVex.IO.Signals
{
	public class Table<Tx, Ty> : ITable<Tx, Ty>
	{
		private readonly IArray<Tx> xAxis;
		private readonly IArray<Ty> yAxis;
		private readonly IScalar<Int64> axesLength;
		private readonly String name, description;

		/// <summary>
		/// Asap2Importer creates tables by reflection with exactly these parameters.
		/// </summary>
		public Table(IArray<Tx> xAxis, IArray<Ty> yAxis, IScalar<Int64> axesLength, String name, String description)
		{
			this.xAxis = xAxis;
			this.yAxis = yAxis;
			this.axesLength = axesLength;
			this.name = name;
			this.description = description;
		}

		public bool IsWritable
		{
			get
			{
				return xAxis.IsWritable || yAxis.IsWritable;
			}
		}

		public bool IsSynced
		{
			get
			{
				// The length signal counts toward IsSynced but not toward IsWritable or
				// IsVolatile.
				return xAxis.IsSynced && yAxis.IsSynced && AxesLength.IsSynced;
			}
		}

		public bool IsVolatile
		{
			get
			{
				return xAxis.IsVolatile || yAxis.IsVolatile;
			}
		}

		public IScalar<Int64> AxesLength
		{
			get
			{
				return axesLength;
			}
		}
	}
}
