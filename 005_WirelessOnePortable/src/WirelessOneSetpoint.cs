using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using FenvoVex.IO.BLE;

namespace WirelessOnePortable
{
    /// <summary>
    /// The pressure the controller holds and the preset it came from (0 for none). Value layout:
    /// kPa as a little-endian u16, then the preset number.
    /// </summary>
    public class WirelessOneSetpoint : INotifyPropertyChanged
    {
        public const int PressureMinKpa = 0;
        public const int PressureMaxKpa = 965;

        private readonly SynchronizationContext context = SynchronizationContext.Current;

        public event PropertyChangedEventHandler PropertyChanged;

        public int SetpointKpa { get; set; }
        public byte ActivePreset { get; set; }

        internal IBleCharacteristic Characteristic { get; set; }

        public Task Write(bool response)
        {
            return Characteristic.Write(new[] { (byte)SetpointKpa, (byte)(SetpointKpa >> 8), ActivePreset }, response);
        }

        /// <summary>
        /// Takes a value read or notified from the device; PropertyChanged follows on the thread
        /// that created this object, the UI thread in the app.
        /// </summary>
        internal void Update(IBleCharacteristic characteristic, byte[] value)
        {
            SetpointKpa = value[0] | value[1] << 8;
            ActivePreset = value[2];
            WirelessOneDevice.Raise(context, () => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(null)));
        }
    }
}
