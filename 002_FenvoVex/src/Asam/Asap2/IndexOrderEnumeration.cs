namespace FenvoVex.Asam.Asap2
{
    /// <summary>
    /// Direction in which stored index values run.
    /// </summary>
    public enum IndexOrderEnumeration
    {
        /// <summary>
        /// increasing index values
        /// </summary>
        INDEX_INCR,
        /// <summary>
        /// decreasing index values
        /// </summary>
        INDEX_DECR
    }
}
