/*
 * Holds one controller preset, a setpoint and a name, and carries it both ways over BLE.
 * ApplyValue and ApplyName encode the current properties and write them to the two
 * characteristics, which must be set first. UpdateValue and UpdateName decode received bytes and
 * raise PropertyChanged through WirelessOneDevice.Raise with the context captured at construction.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using FenvoVex.IO.BLE;

namespace WirelessOnePortable
{
    /// <summary>
    /// One of the controller's three named presets. Its value is kPa as a little-endian u16; its
    /// name is up to 20 ASCII characters, padded with NULs to 20 bytes.
    /// </summary>
    public class WirelessOnePreset : INotifyPropertyChanged
    {
        private const int NameLength = 20;

        private readonly SynchronizationContext context = SynchronizationContext.Current;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Name { get; set; }
        public int SetpointKpa { get; set; }

        internal IBleCharacteristic ValueCharacteristic { get; set; }
        internal IBleCharacteristic NameCharacteristic { get; set; }

        public Task ApplyValue(bool response)
        {
            // Low byte first: 300 kPa becomes { 0x2C, 0x01 }; values above 65535 wrap.
            return ValueCharacteristic.Write(new[] { (byte)SetpointKpa, (byte)(SetpointKpa >> 8) }, response);
        }

        public Task ApplyName(bool response)
        {
            var bytes = new byte[NameLength];
            // Longer names are cut to 20 characters; shorter ones leave zero bytes that UpdateName
            // trims.
            Encoding.ASCII.GetBytes(Name, 0, Math.Min(Name.Length, NameLength), bytes, 0);
            return NameCharacteristic.Write(bytes, response);
        }

        internal void UpdateValue(IBleCharacteristic characteristic, byte[] value)
        {
            SetpointKpa = value[0] | value[1] << 8;
            WirelessOneDevice.Raise(context, () => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(SetpointKpa))));
        }

        internal void UpdateName(IBleCharacteristic characteristic, byte[] value)
        {
            Name = Encoding.ASCII.GetString(value).TrimEnd('\0');
            WirelessOneDevice.Raise(context, () => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Name))));
        }
    }
}
