/*
 * Byte order of stored values; MSB_LAST (value 0, the default) is little-endian.
 */
namespace FenvoVex.Asam.Asap2
{
    public enum ByteOrderEnumeration
    {
        MSB_LAST,

        MSB_FIRST
    }
}
