using System.Linq;

namespace FenvoVex.Asam.Asap2
{
    /// <summary>
    /// Purpose of a memory segment; the names match file keywords, so renaming one changes what
    /// parsing code must match.
    /// </summary>
    public enum MemorySegmentProgramTypeEnumeration
    {
        CODE,

        /// <summary>
        /// intialized data in RAM
        /// </summary>
        DATA,

        /// <summary>
        /// offline data
        /// </summary>
        OFFLINE_DATA,

        /// <summary>
        /// RAM data
        /// </summary>
        VARIABLES,

        SERAM,

        RESERVED,

        /// <summary>
        /// eeprom calibration constants
        /// </summary>
        CALIBRATION_VARIABLES,

        /// <summary>
        /// excluded from FLASH
        /// </summary>
        EXCLUDE_FROM_FLASH
    }
}
