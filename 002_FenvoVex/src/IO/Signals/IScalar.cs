namespace FenvoVex.IO.Signals
{
	/// <summary>
	/// A signal holding a single value.
	/// </summary>
	public interface IScalar : ISignal
	{
		string Name { get; }
	}

	/// <summary>
	/// A single-valued signal whose value is of type T.
	/// </summary>
	public interface IScalar<T> : IScalar
	{
		/// <summary>
		/// Setting a new value marks the signal as not synced, so its owner writes it to the ECU.
		/// </summary>
		T Value { get; set; }
	}
}
