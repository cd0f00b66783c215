namespace FenvoVex.Data
{
	using System.Collections.Generic;

	/// <summary>
	/// The memories of an ECU, one for each address extension (space).
	/// </summary>
	public class MemoryMap : IMemoryMap
	{
		private readonly Dictionary<int, IMemory> spaces = new Dictionary<int, IMemory>();

		public IMemory this[int space]
		{
			get { return this.spaces[space]; }
			set { this.spaces[space] = value; }
		}

		public IEnumerable<IMemory> MemoryObjects
		{
			get { return this.spaces.Values; }
		}

		public bool ContainsSpace(int space)
		{
			return this.spaces.ContainsKey(space);
		}
	}
}
