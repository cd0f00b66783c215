namespace FenvoVex.Annotations
{
	using System;

	/// <summary>
	/// Marks a symbol that is used without a visible reference (by reflection or binding), so code
	/// analysis does not report it as unused. It has no behaviour.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	public sealed class UsedImplicitlyAttribute : Attribute
	{
	}
}
