using System.Threading.Tasks;
using FenvoVex.IO.BLE;

namespace WirelessOnePortable
{
    /// <summary>
    /// The unit the controller shows pressure in, a device setting of one byte (0 PSI, 1 bar).
    /// </summary>
    public class WirelessOneUnitConfig
    {
        public WirelessOneEnums.PressureUnits UnitsConfiguration { get; set; }

        internal IBleCharacteristic Characteristic { get; set; }

        public Task Write()
        {
            return Characteristic.Write(new[] { (byte)UnitsConfiguration });
        }

        internal void Update(IBleCharacteristic characteristic, byte[] value)
        {
            UnitsConfiguration = (WirelessOneEnums.PressureUnits)value[0];
        }
    }
}
