namespace FenvoVex.Common
{
	using System;
	using System.Threading.Tasks;

	/// <summary>
	/// A long-running operation that reports its status messages and its progress (0 to 100).
	/// </summary>
	public interface IObservableOperation<T>
	{
		event EventHandler<string> Output;

		event EventHandler<int> ProgressChanged;

		int Progress { get; }

		Task Run();
	}
}
