namespace FenvoVex.Asam.Asap2
{
    /// <summary>
    /// Whether a unit is a basic SI unit or derived from other units.
    /// </summary>
    public enum UnitTypeEnumeration
    {
        /// <summary>
        /// seven basic units (length, speed, etc.)
        /// </summary>
        EXTENDED_SI,

        DERIVED
    }
}
