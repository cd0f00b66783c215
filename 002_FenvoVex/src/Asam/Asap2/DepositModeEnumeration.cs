/*
 * Whether stored points are absolute values or differences from their predecessors.
 */
namespace FenvoVex.Asam.Asap2
{
    public enum DepositModeEnumeration
    {
        ABSOLUTE,

        DIFFERENCE
    }
}
