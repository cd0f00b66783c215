namespace FenvoVex.Asam.Asap2
{
    /// <summary>
    /// Conversion method from raw to physical values; the table kinds differ only in how X maps to
    /// an entry.
    /// </summary>
    public enum ConversionTypeEnumeration
    {
        /// <summary>
        /// tab_intp: X is interpolated
        /// </summary>
        TAB_INTP,

        /// <summary>
        /// tab_nointp: no interpolation, X is rounded to next index
        /// </summary>
        TAB_NOINTP,

        /// <summary>
        /// tab_verb: verbal conversion table (X is an integer value)
        /// </summary>
        TAB_VERB,

        /// <summary>
        /// rational function with coefficients
        /// </summary>
        RAT_FUNC,

        /// <summary>
        /// formula
        /// </summary>
        FORM,

        /// <summary>
        /// identical: the physical value is the internal value
        /// </summary>
        IDENTICAL,

        /// <summary>
        /// linear function with coefficients
        /// </summary>
        LINEAR,
    }
}
