namespace FenvoVex.Extensions
{
	using System;

	public static class ArrayExtensions
	{
		/// <summary>
		/// The index of the first element equal to value, or -1 when there is none.
		/// </summary>
		public static int IndexOf<T>(this T[] array, T value)
		{
			return Array.IndexOf(array, value);
		}
	}
}
