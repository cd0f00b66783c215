/*
 * Memory blocks keyed by an integer space number, with ContainsSpace available to check a key
 * before indexing.
 */
namespace FenvoVex.Data
{
	using System.Collections.Generic;

	public interface IMemoryMap
	{
		IMemory this[int space]
		{
			get;
			set;
		}

		IEnumerable<IMemory> MemoryObjects
		{
			get;
		}

		bool ContainsSpace(int space);
	}
}
