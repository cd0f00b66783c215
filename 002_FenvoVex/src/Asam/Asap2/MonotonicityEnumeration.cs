/*
 * Required ordering of points; the STRICT members forbid equal neighbouring values.
 */
namespace FenvoVex.Asam.Asap2
{
    public enum MonotonicityEnumeration
    {
        MON_INCREASE,
        MON_DECREASE,
        STRICT_INCREASE,
        STRICT_DECREASE
    }
}
