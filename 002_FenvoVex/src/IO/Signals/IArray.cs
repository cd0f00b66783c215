namespace FenvoVex.IO.Signals
{
	using System;

	/// <summary>
	/// Adds the element type on top of the base signal flags.
	/// </summary>
	public interface IArray : ISignal
	{
		Type DataType { get; }
	}

	/// <summary>
	/// An array whose points are of type T.
	/// </summary>
	public interface IArray<T> : IArray
	{
	}
}
