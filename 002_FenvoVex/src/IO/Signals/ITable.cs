namespace FenvoVex.IO.Signals
{
	/// <summary>
	/// A signal made of an axis array and a value array.
	/// </summary>
	public interface ITable : ISignal
	{
	}

	public interface ITable<Tx, Ty> : ITable
	{
	}
}
