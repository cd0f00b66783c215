/*
 * Asynchronous callback that takes no arguments and returns a Task to await.
 */
namespace FenvoVex.Threading
{
	using System.Threading.Tasks;

	public delegate Task UpdateFunction();
}
