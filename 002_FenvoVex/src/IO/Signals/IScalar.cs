namespace FenvoVex.IO.Signals
{
	/// <summary>
	/// A signal holding a single value.
	/// </summary>
	public interface IScalar : ISignal
	{
	}

	/// <summary>
	/// A single-valued signal whose value is of type T.
	/// </summary>
	public interface IScalar<T> : IScalar
	{
	}
}
