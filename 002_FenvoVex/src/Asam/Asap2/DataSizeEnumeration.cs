/*
 * Access width of stored data: BYTE, WORD or LONG, numbered 0 to 2.
 */
namespace FenvoVex.Asam.Asap2
{
    public enum DataSizeEnumeration
    {
        BYTE,

        WORD,

        LONG
    }
}
