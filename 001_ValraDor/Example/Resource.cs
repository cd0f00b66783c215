#pragma warning disable 1591

namespace ValraDor.Example
{
	/// <summary>
	/// The example's generated resource ids, numbered on after the library's.
	/// </summary>
	public partial class Resource
	{
		public partial class Id
		{
			public const int selectButton = 2131165422;
			public const int selectedTextView = 2131165423;
			public const int signalList = 2131165424;
			public const int stateTextView = 2131165425;
			public const int valueEditText = 2131165426;
		}

		public partial class Layout
		{
			public const int example_main = 2130903126;
			public const int example_signals = 2130903127;
		}
	}
}
