namespace FenvoVex.Asam.Asap2
{
    /// <summary>
    /// Where the data for a memory segment lives: inside the description file or in a separate hex
    /// file.
    /// </summary>
    public enum MemoryAttributeEnumeration
    {
        /// <summary>
        /// intern option: data is included in the A2L file
        /// </summary>
        INTERN,

        /// <summary>
        /// extern option: the A2L tool should look for the file in the same directory (memory_segment_name.hex)
        /// </summary>
        EXTERN
    }
}
