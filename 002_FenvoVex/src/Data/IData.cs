/*
 * Byte storage with a settable Length, indexed access, and bulk copies to and from caller buffers
 * at given offsets.
 */
namespace FenvoVex.Data
{
	public interface IData
	{
		byte this[int index] { get; set; }

		int Length { get; set; }

		void Read(int offset, byte[] buffer, int bufferOffset, int size);

		void Write(int offset, byte[] buffer, int bufferOffset, int size);
	}
}
