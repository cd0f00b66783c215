/*
 * Element types: signed and unsigned integers of three widths, plus IEEE floats.
 */
namespace FenvoVex.Asam.Asap2
{
    public enum DataTypeEnumeration
    {
        UBYTE,

        SBYTE,

        UWORD,

        SWORD,
        ULONG,
        SLONG,
        FLOAT32_IEEE,
        FLOAT64_IEEE
    }
}
