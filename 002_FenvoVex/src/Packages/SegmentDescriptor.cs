/*
 * Start address and byte length of one memory segment.
 */
namespace FenvoVex.Packages
{
	public struct SegmentDescriptor { public uint Address { get; set; }
		public uint Length { get; set; }  }
}
