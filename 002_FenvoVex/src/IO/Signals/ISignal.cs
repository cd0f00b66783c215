/*
 * Common signal capability flags covering writability, sync status and volatility.
 */
namespace FenvoVex.IO.Signals
{
	public interface ISignal
	{
		bool IsWritable { get; }

		bool IsSynced { get; }

		bool IsVolatile { get; }
	}
}
