using System.ComponentModel;
using System.Threading;
using FenvoVex.IO.BLE;

namespace WirelessOnePortable
{
    /// <summary>
    /// What the controller is doing, read-only. Value layout: flags (bit 0 compressor on, bit 1
    /// exhaust open, bit 2 in motion), then the current pressure in kPa as a little-endian u16.
    /// </summary>
    public class WirelessOneStatus : INotifyPropertyChanged
    {
        private readonly SynchronizationContext context = SynchronizationContext.Current;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsCompressorOn { get; private set; }
        public bool IsExhaustOpen { get; private set; }
        public bool IsInMotion { get; private set; }
        public int CurrentPressureKpa { get; private set; }

        internal void Update(IBleCharacteristic characteristic, byte[] value)
        {
            IsCompressorOn = (value[0] & 1) != 0;
            IsExhaustOpen = (value[0] & 2) != 0;
            IsInMotion = (value[0] & 4) != 0;
            CurrentPressureKpa = value[1] | value[2] << 8;
            WirelessOneDevice.Raise(context, () => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(null)));
        }
    }
}
