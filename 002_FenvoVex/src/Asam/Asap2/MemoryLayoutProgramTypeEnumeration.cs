namespace FenvoVex.Asam.Asap2
{
    /// <summary>
    /// Purpose of a memory layout section: code, data or reserved.
    /// </summary>
    public enum MemoryLayoutProgramTypeEnumeration
    {
        /// <summary>
        /// code used for sub routines
        /// </summary>
        PRG_CODE,

        /// <summary>
        /// data: this memory section consists of variables, initialized data or temporary data
        /// </summary>
        PRG_DATA,

        /// <summary>
        /// reserved
        /// </summary>
        PRG_RESERVED
    }
}
