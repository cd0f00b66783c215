namespace FenvoVex.Asam.Asap2
{
    /// <summary>
    /// addressing type of symbol value
    /// </summary>
    public enum AddressTypeEnumeration
    {
        /// <summary>
        /// Ordinal values follow declaration order, so inserting a member here renumbers every
        /// later one.
        /// </summary>
        PBYTE,
        PWORD,
        PLONG,
        DIRECT
    }
}
