/*
 * Physical memory kind a segment lives in, from RAM through FLASH.
 */
namespace FenvoVex.Asam.Asap2
{
    public enum MemoryTypeEnumeration
    {
        RAM,
        EEPROM,
        EPROM,
        ROM,
        REGISTER,
        FLASH
    }
}
