/*
 * Turns Android's BluetoothGattCallback overrides into C# events, so other classes can subscribe
 * instead of subclassing. Each override calls the base method and then raises its event with the
 * callback's arguments, minus the BluetoothGatt object. With no subscribers, nothing is raised.
 * Handlers run synchronously on whatever thread the platform uses to deliver the callback.
 */
using System;
using Android.Bluetooth;

namespace ValraDor.IO.BLE
{
    internal class GattCallbackEvents : BluetoothGattCallback
    {
        public event Action<BluetoothGattCharacteristic> CharacteristicChanged;
        public event Action<BluetoothGattCharacteristic, GattStatus> CharacteristicRead;
        public event Action<BluetoothGattCharacteristic, GattStatus> CharacteristicWritten;
        /// <summary>
        /// Passes both the status and the new profile state, and a subscriber needs both to
        /// interpret the change.
        /// </summary>
        public event Action<GattStatus, ProfileState> ConnectionStateChanged;
        public event Action<BluetoothGattDescriptor, GattStatus> DescriptorRead;
        public event Action<BluetoothGattDescriptor, GattStatus> DescriptorWritten;
        public event Action<GattStatus> ServicesDiscovered;

        public GattCallbackEvents()
            : base()
        {
        }

        /// <summary>
        /// Raised for a value change the device pushes, not for a read, so no status is passed
        /// along.
        /// </summary>
        public override void OnCharacteristicChanged(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic)
        {
            base.OnCharacteristicChanged(gatt, characteristic);
            this.CharacteristicChanged?.Invoke(characteristic);
        }

        public override void OnCharacteristicRead(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic, GattStatus status)
        {
            base.OnCharacteristicRead(gatt, characteristic, status);
            this.CharacteristicRead?.Invoke(characteristic, status);
        }

        public override void OnCharacteristicWrite(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic, GattStatus status)
        {
            base.OnCharacteristicWrite(gatt, characteristic, status);
            this.CharacteristicWritten?.Invoke(characteristic, status);
        }

        public override void OnConnectionStateChange(BluetoothGatt gatt, GattStatus status, ProfileState newState)
        {
            base.OnConnectionStateChange(gatt, status, newState);
            this.ConnectionStateChanged?.Invoke(status, newState);
        }

        public override void OnDescriptorRead(BluetoothGatt gatt, BluetoothGattDescriptor descriptor, GattStatus status)
        {
            base.OnDescriptorRead(gatt, descriptor, status);
            this.DescriptorRead?.Invoke(descriptor, status);
        }

        public override void OnDescriptorWrite(BluetoothGatt gatt, BluetoothGattDescriptor descriptor, GattStatus status)
        {
            base.OnDescriptorWrite(gatt, descriptor, status);
            this.DescriptorWritten?.Invoke(descriptor, status);
        }

        public override void OnServicesDiscovered(BluetoothGatt gatt, GattStatus status)
        {
            base.OnServicesDiscovered(gatt, status);
            this.ServicesDiscovered?.Invoke(status);
        }
    }
}
