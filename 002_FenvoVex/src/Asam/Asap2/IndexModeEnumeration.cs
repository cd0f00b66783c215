/*
 * Layout order of map values in memory: by column, row, or interleaved.
 */
namespace FenvoVex.Asam.Asap2
{
    public enum IndexModeEnumeration
    {
        COLUMN_DIR,
        ROW_DIR,
        ALTERNATE_WITH_X,
        ALTERNATE_WITH_Y,
        ALTERNATE_CURVES
    }
}
