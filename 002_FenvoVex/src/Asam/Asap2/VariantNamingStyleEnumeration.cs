/*
 * Variant naming style; NUMERIC is its sole member, so also the default.
 */
namespace FenvoVex.Asam.Asap2
{
    public enum VariantNamingStyleEnumeration
    {
        NUMERIC
    }
}
