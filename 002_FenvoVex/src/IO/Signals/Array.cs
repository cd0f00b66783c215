/*
 * Wraps a fixed set of scalar points as one array signal, taking a copy of the given sequence once
 * at construction. Writability and volatility are computed once from the points at that moment,
 * while IsSynced is checked again on every read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using FenvoVex.Annotations;

namespace FenvoVex.IO.Signals
{
	[DefaultMember("Item")]
	public class Array<T> : IArray<T>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private String name, description;

		public Type DataType { get { return typeof(T); } }

		public Array(IEnumerable<IScalar<T>> points, String name, String description)
		{
			if (points == null) throw new ArgumentNullException("points");

			// ToArray builds a new array, so later changes to the source collection do not change
			// Points.
			this.Points = points.ToArray();
			// True if at least one point is writable; an empty input leaves both this and
			// IsVolatile false.
			this.IsWritable = this.Points.Any(o => o.IsWritable);
			this.IsVolatile = this.Points.Any(o => o.IsVolatile);
			this.Name = name;
			this.Description = description;
	    }

		public IScalar<T>[] Points
		{
			get;
			private set;
		}

		private String Name { set { name = value; } }

		private String Description { set { description = value; } }

		public bool IsWritable
		{
			get;
			private set;
	    }

		/// <summary>
		/// All returns true for an empty array, so an array with no points counts as synced.
		/// </summary>
		public bool IsSynced { get { return Points.All(o => o.IsSynced); } }

		public bool IsVolatile
		{
			get;
			private set;
		}
	}
}
