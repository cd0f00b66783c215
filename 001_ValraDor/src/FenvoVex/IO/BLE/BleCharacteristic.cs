/*
 * Wraps one Android GATT characteristic and passes reads, writes and notification setup on to the
 * owning BleDevice. The read helpers first await the device read, then decode the value cached on
 * the Android characteristic, either as UTF-8 text or as up to four bytes turned into an Int32 by
 * BitConverter. OnValueChanged hands the current cached value to ValueChanged subscribers.
 */
using Android.Bluetooth;
using System;
using System.Text;
using System.Threading.Tasks;
using ValraDor.IO.BLE;

namespace FenvoVex.IO.BLE
{
    public class BleCharacteristic : IBleCharacteristic
    {
        internal BluetoothGattCharacteristic BaseCharacteristic { get; set; }
        private readonly BleService baseService;
        private readonly BleDevice baseDevice;

        public BleCharacteristic(BleDevice baseDevice, BleService baseService, BluetoothGattCharacteristic characteristic)
        {
            this.baseDevice = baseDevice;
            this.baseService = baseService;
            BaseCharacteristic = characteristic;
            // The Android UUID is turned into text and parsed again, so a value that fails to
            // parse as a Guid throws here and no wrapper is built.
            Uuid = new Guid(characteristic.Uuid.ToString());
        }

        public IBleService Service => baseService;

        public IBleDevice Device => baseDevice;

        public Guid Uuid { get; }

        /// <summary>
        /// Each access reads the Android characteristic again rather than keeping a copy, so the
        /// result changes after every device read.
        /// </summary>
        public byte[] Value => BaseCharacteristic.GetValue();

        public Task Write(byte[] value, bool response = true)
        {
            // A write with response always goes to the device, while a write without response goes
            // only when the CanWriteWithoutResponse bit is set.
            if (response || Properties.HasFlag(CharacteristicProperties.CanWriteWithoutResponse))
                return baseDevice.WriteCharacteristic(this, value);
            else
                throw new InvalidOperationException("Cannot write this characteristic without response.");
        }

        public async Task<byte[]> Read()
        {
            await baseDevice.ReadCharacteristic(this);
            return Value;
        }

        public Task SetConfiguration(CharacteristicConfiguration configuration)
        {
            // Indicating is refused when the characteristic lacks the Indicate property, and the
            // call then completes without writing anything.
            if (configuration.HasFlag(CharacteristicConfiguration.Indicating) &&
                !BaseCharacteristic.Properties.HasFlag(GattProperty.Indicate))
            {
                return Task.CompletedTask;
            }

            return baseDevice.WriteConfiguration(this, configuration);
        }

        public async Task<String> ReadCharacteristicString(int offset)
        {
            await baseDevice.ReadCharacteristic(this);
            // The decode starts at offset and runs to the end, and embedded NUL characters are
            // removed. For example, six bytes with offset 2 decode the last four. An offset larger
            // than the value length gives a negative count.
            return Encoding.UTF8.GetString(Value, offset, Value.Length - offset).Replace("\0", string.Empty);
        }

        public int GetIntValue(int offset, int length)
        {
            byte[] tempHr = new byte[4];

            if (Value == null)
                throw new NullReferenceException("No value was found");

            // Example: Value {0x10,0x20,0x30}, offset 1 and length 2 copy 0x20 and 0x30 into slots
            // 0 and 1. Slots that are not filled stay zero.
            for (int i = 0; i + offset < Value.Length && i < length; i++)
            {
                tempHr[i] = Value[i + offset];
            }

            return BitConverter.ToInt32(tempHr, 0);
        }

        public async Task<int> ReadCharacteristicInt(int offset, int length)
        {
            await baseDevice.ReadCharacteristic(this);

            byte[] tempHr = new byte[4];
            byte[] charValue = Value;

            // Unlike GetIntValue, a missing value gives 0 here instead of throwing.
            if (charValue == null)
                return BitConverter.ToInt32(tempHr, 0);

            for (int i = 0; i + offset < charValue.Length && i < length; i++)
            {
                tempHr[i] = charValue[i + offset];
            }

            return BitConverter.ToInt32(tempHr, 0);
        }

        public event Action<IBleCharacteristic, byte[]> ValueChanged;

        internal void OnValueChanged()
        {
            ValueChanged?.Invoke(this, Value);
        }

        /// <summary>
        /// This is a plain numeric cast, so it is correct only where both enums use the same bit
        /// values.
        /// </summary>
        public CharacteristicProperties Properties => (CharacteristicProperties)BaseCharacteristic.Properties;

        public int Handle => BaseCharacteristic.InstanceId;
    }
}
