namespace FenvoVex.Asam.Asap2
{
    /// <summary>
    /// Kind of axis described by an axis description; only RES_AXIS is restricted, to curves.
    /// </summary>
    public enum AxisAttributeEnumeration
    {
        /// <summary>
        /// std: standard axis will be measured/calibrated through an axis pts block with adjustable parameters
        /// </summary>
        STD_AXIS,

        /// <summary>
        /// fix: fix axis has no axis pts block, the axis points are fixed and specified here in the axis descr
        /// </summary>
        FIX_AXIS,

        /// <summary>
        /// com: common axis parameters (a common axis is an axis that is being used by different objects)
        /// </summary>
        COM_AXIS,

        /// <summary>
        /// res: resistance axis, only for curves
        /// </summary>
        RES_AXIS,

        /// <summary>
        /// curve: curves position axis
        /// </summary>
        CURVE_AXIS
    }
}
