namespace FenvoVex.Asam.Asap2
{
    /// <summary>
    /// Kind of calibration object; VAL_BLK and ASCII carry no axes, CUBOID has three.
    /// </summary>
    public enum CharacteristicTypeEnumeration
    {
        VALUE,

        CURVE,

        MAP,

        /// <summary>
        /// CUBOID with 3 axes
        /// </summary>
        CUBOID,

        /// <summary>
        /// array of values without axis and conversion
        /// </summary>
        VAL_BLK,

        ASCII
    }
}
