namespace FenvoVex.Asam.Asap2
{
    /// <summary>
    /// Whether and how the tool may calibrate an object; CALIBRATION selects the offline default
    /// data base.
    /// </summary>
    public enum CalibrationAccessTypeEnumeration
    {
        /// <summary>
        /// the default MCD parameters should be visible to the users just with the 
        /// off-line-database and without an ECU connected. In that case the default MCD data base will be used. 
        /// In all other cases, the on-line ECU data base will be used. 
        /// The MCD tool uses the off-line data base if the keyword "
        /// CALIBRATION" is set.
        /// </summary>
        CALIBRATION,

        NO_CALIBRATION,

        /// <summary>
        /// not in MCD system, ignored by the MCD
        /// </summary>
        NOT_IN_MCD_SYSTEM,
        /// <summary>
        /// The trailing comma is legal in C# and adds no member.
        /// </summary>
        OFFLINE_CALIBRATION,
    }

}
