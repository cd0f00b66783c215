/*
 * Update priority codes run from UpToDate at 0 through Unknown at 5, with None, Regular and Error
 * as aliases.
 */
namespace FenvoVex.Packages
{
	using System;

	[Flags]
	public enum UpdatePriority
	{
		UpToDate = 0x00,

		Optional = 0x01,
		Normal = 0x02,
		Important = 0x03,
		Critical = 0x04,

		Unknown = 0x05,

		None = UpToDate,
		Regular = Normal,
		Error = Unknown
	}
}
