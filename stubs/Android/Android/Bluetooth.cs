// Stand-in for Android.Bluetooth: an adapter that sees the simulated peripherals a host plugs in
// (see SimulatedPeripheral.cs); GATT requests reach them on one Bluetooth thread, and the app's callbacks
// arrive on that thread, as on Android.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Java.Util;

namespace Android.Bluetooth
{
    public enum Bond
    {
        None = 10,
        Bonding = 11,
        Bonded = 12,
    }

    public enum GattStatus
    {
        Success = 0,
        ReadNotPermitted = 2,
        WriteNotPermitted = 3,
        RequestNotSupported = 6,
        Failure = 257,
    }

    public enum ProfileState
    {
        Disconnected = 0,
        Connecting = 1,
        Connected = 2,
        Disconnecting = 3,
    }

    [Flags]
    public enum GattProperty
    {
        Broadcast = 1,
        Read = 2,
        WriteNoResponse = 4,
        Write = 8,
        Notify = 16,
        Indicate = 32,
        SignedWrite = 64,
        ExtendedProps = 128,
    }

    [Flags]
    public enum GattPermission
    {
        Read = 1,
        ReadEncrypted = 2,
        Write = 16,
        WriteEncrypted = 32,
    }

    [Flags]
    public enum GattDescriptorPermission
    {
        Read = 1,
        ReadEncrypted = 2,
        Write = 16,
        WriteEncrypted = 32,
    }

    public enum GattServiceType
    {
        Primary = 0,
        Secondary = 1,
    }

    /// <summary>Stand-in: the Bluetooth system service.</summary>
    public class BluetoothManager : Java.Lang.Object
    {
        internal static readonly BluetoothManager Instance = new BluetoothManager();

        public BluetoothAdapter Adapter => BluetoothAdapter.DefaultAdapter;
    }

    /// <summary>Stand-in: the phone's adapter; it reports the plugged peripherals.</summary>
    public class BluetoothAdapter : Java.Lang.Object
    {
        public const string ActionRequestEnable = "android.bluetooth.adapter.action.REQUEST_ENABLE";

        private readonly List<ILeScanCallback> scanCallbacks = new List<ILeScanCallback>();

        public interface ILeScanCallback
        {
            void OnLeScan(BluetoothDevice device, int rssi, byte[] scanRecord);
        }

        public static BluetoothAdapter DefaultAdapter { get; } = new BluetoothAdapter();

        public bool IsEnabled => BluetoothSimulation.Enabled;

        public bool IsDiscovering { get; private set; }

        /// <summary>
        /// Ignores IsEnabled: bonded peripherals are listed even with Bluetooth off, where Android
        /// returns an empty set.
        /// </summary>
        public ICollection<BluetoothDevice> BondedDevices =>
            BluetoothSimulation.Peripherals.Where(p => BluetoothSimulation.IsBonded(p.Address)).Select(p => new BluetoothDevice(p)).ToList();

        /// <summary>
        /// Only sets the flag; no device-found broadcasts follow, unlike Android, and the flag
        /// stays true until CancelDiscovery.
        /// </summary>
        public bool StartDiscovery()
        {
            this.IsDiscovering = this.IsEnabled;
            return this.IsDiscovering;
        }

        /// <summary>
        /// Always true here; Android returns false when the adapter is off.
        /// </summary>
        public bool CancelDiscovery()
        {
            this.IsDiscovering = false;
            return true;
        }

        /// <summary>
        /// Reports the plugged peripherals once here and then only when Advertise runs again, not
        /// continually as an Android scan does; a callback added twice is stored and called twice,
        /// where Android refuses the second registration with false.
        /// </summary>
        public bool StartLeScan(ILeScanCallback callback)
        {
            if (!this.IsEnabled)
            {
                return false;
            }

            lock (this.scanCallbacks)
            {
                this.scanCallbacks.Add(callback);
            }

            foreach (var peripheral in BluetoothSimulation.Peripherals)
            {
                this.Advertise(peripheral);
            }

            return true;
        }

        public void StopLeScan(ILeScanCallback callback)
        {
            lock (this.scanCallbacks)
            {
                this.scanCallbacks.Remove(callback);
            }
        }

        /// <summary>Reports a peripheral to the running scans, on the Bluetooth thread.</summary>
        internal void Advertise(SimulatedPeripheral peripheral)
        {
            BluetoothSimulation.Run(() =>
            {
                ILeScanCallback[] callbacks;
                lock (this.scanCallbacks)
                {
                    callbacks = this.scanCallbacks.ToArray();
                }

                if (peripheral.Advertising && BluetoothSimulation.Peripherals.Contains(peripheral))
                {
                    foreach (var callback in callbacks)
                    {
                        callback.OnLeScan(new BluetoothDevice(peripheral), peripheral.Rssi, peripheral.ScanRecord);
                    }
                }
            });
        }
    }

    /// <summary>Stand-in: a remote device, seen by its peripheral.</summary>
    public class BluetoothDevice : Java.Lang.Object
    {
        private readonly SimulatedPeripheral peripheral;

        internal BluetoothDevice(SimulatedPeripheral peripheral)
        {
            this.peripheral = peripheral;
        }

        public string Name => this.peripheral.Name;

        public string Address => this.peripheral.Address;

        public Bond BondState => BluetoothSimulation.IsBonded(this.Address) ? Bond.Bonded : Bond.None;

        /// <summary>Starts bonding; the peripheral accepts or refuses it on the Bluetooth thread.</summary>
        public bool CreateBond()
        {
            // No bond-state broadcast is sent, unlike Android; whether the peripheral accepted or
            // refused shows only in BondState.
            if (!BluetoothAdapter.DefaultAdapter.IsEnabled || this.BondState == Bond.Bonded)
            {
                return false;
            }

            BluetoothSimulation.Run(() =>
            {
                if (this.peripheral.Advertising && BluetoothSimulation.Peripherals.Contains(this.peripheral) && this.peripheral.AcceptBond())
                {
                    BluetoothSimulation.SetBonded(this.Address, true);
                }
            });
            return true;
        }

        /// <summary>
        /// Context and autoConnect are ignored and one attempt is made, where Android with
        /// autoConnect true waits for the device to become available.
        /// </summary>
        public BluetoothGatt ConnectGatt(Android.Content.Context context, bool autoConnect, BluetoothGattCallback callback)
        {
            var gatt = new BluetoothGatt(this.peripheral, callback);
            BluetoothSimulation.Run(gatt.Connect);
            return gatt;
        }
    }

    /// <summary>Stand-in: a client link to a peripheral's GATT server.</summary>
    public class BluetoothGatt : Java.Lang.Object
    {
        internal const string ClientConfiguration = "00002902-0000-1000-8000-00805f9b34fb";

        private readonly SimulatedPeripheral peripheral;
        private readonly BluetoothGattCallback callback;
        private readonly HashSet<BluetoothGattCharacteristic> notifying = new HashSet<BluetoothGattCharacteristic>();
        private volatile bool connected;
        private volatile bool closed;

        internal BluetoothGatt(SimulatedPeripheral peripheral, BluetoothGattCallback callback)
        {
            this.peripheral = peripheral;
            this.callback = callback;
        }

        public IList<BluetoothGattService> Services { get; private set; } = new List<BluetoothGattService>();

        public bool DiscoverServices() => this.Request(() =>
        {
            this.Services = (this.peripheral.CreateServices() ?? new List<BluetoothGattService>()).Select(s => s.Copy()).ToList();
            this.callback.OnServicesDiscovered(this, GattStatus.Success);
        });

        /// <summary>
        /// Does not check the Read property, as Android does before returning false; here the
        /// peripheral decides, and a null value reports Failure.
        /// </summary>
        public bool ReadCharacteristic(BluetoothGattCharacteristic characteristic) => this.Request(() =>
        {
            var value = this.peripheral.OnRead(characteristic.Service?.Uuid, characteristic.Uuid);
            if (value != null)
            {
                characteristic.SetValue(value);
            }

            this.callback.OnCharacteristicRead(this, characteristic, value != null ? GattStatus.Success : GattStatus.Failure);
        });

        /// <summary>
        /// Unlike Android, no check that the characteristic has the Write or WriteNoResponse
        /// property; the peripheral's answer alone picks Success or Failure.
        /// </summary>
        public bool WriteCharacteristic(BluetoothGattCharacteristic characteristic) => this.Request(() =>
        {
            bool written = this.peripheral.OnWrite(characteristic.Service?.Uuid, characteristic.Uuid, characteristic.GetValue());
            this.callback.OnCharacteristicWrite(this, characteristic, written ? GattStatus.Success : GattStatus.Failure);
        });

        /// <summary>Writes a descriptor; writing the CCCD turns the peripheral's notifications on or off.</summary>
        public bool WriteDescriptor(BluetoothGattDescriptor descriptor) => this.Request(() =>
        {
            var value = descriptor.GetValue();
            // Always reports Success, where Android's result comes from the peripheral; only the
            // CCCD write has an effect, and only its first byte counts, so 0x01 and 0x02 both turn
            // notifications on.
            if (descriptor.Uuid.ToString() == ClientConfiguration && descriptor.Characteristic != null)
            {
                descriptor.Characteristic.NotificationsRequested = value != null && value.Length > 0 && value[0] != 0;
            }

            this.callback.OnDescriptorWrite(this, descriptor, GattStatus.Success);
        });

        /// <summary>
        /// Returns true even after Close or when never connected; Android returns false once the
        /// client is closed.
        /// </summary>
        public bool SetCharacteristicNotification(BluetoothGattCharacteristic characteristic, bool enable)
        {
            lock (this.notifying)
            {
                if (enable)
                {
                    this.notifying.Add(characteristic);
                }
                else
                {
                    this.notifying.Remove(characteristic);
                }
            }

            return true;
        }

        public void Close()
        {
            this.closed = true;
            this.connected = false;
            this.peripheral.Unlink(this);
        }

        internal void Connect()
        {
            if (!this.closed && this.peripheral.Advertising && BluetoothSimulation.Peripherals.Contains(this.peripheral))
            {
                this.connected = true;
                this.peripheral.Link(this);
                this.callback.OnConnectionStateChange(this, GattStatus.Success, ProfileState.Connected);
            }
            else if (!this.closed)
            {
                this.callback.OnConnectionStateChange(this, GattStatus.Failure, ProfileState.Disconnected);
            }
        }

        /// <summary>The peripheral dropped the link (reboot, unplug).</summary>
        internal void Drop()
        {
            this.connected = false;
            if (!this.closed)
            {
                this.callback.OnConnectionStateChange(this, GattStatus.Success, ProfileState.Disconnected);
            }
        }

        internal void Notify(UUID service, UUID characteristicUuid, byte[] value)
        {
            var characteristic = this.Services.Where(s => s.Uuid.Equals(service))
                .SelectMany(s => s.Characteristics).FirstOrDefault(c => c.Uuid.Equals(characteristicUuid));
            bool enabled;
            lock (this.notifying)
            {
                enabled = characteristic != null && this.notifying.Contains(characteristic) && characteristic.NotificationsRequested;
            }

            if (enabled && this.connected && !this.closed)
            {
                characteristic.SetValue((byte[])value.Clone());
                this.callback.OnCharacteristicChanged(this, characteristic);
            }
        }

        /// <summary>
        /// Requests are queued with no busy check, so several can be outstanding at once; Android
        /// refuses a new GATT operation with false while one is pending.
        /// </summary>
        private bool Request(Action request)
        {
            if (!this.connected || this.closed)
            {
                return false;
            }

            BluetoothSimulation.Run(() =>
            {
                if (this.connected && !this.closed)
                {
                    request();
                }
            });
            return true;
        }
    }

    /// <summary>Stand-in: the app's GATT callbacks; called on the Bluetooth thread.</summary>
    public abstract class BluetoothGattCallback : Java.Lang.Object
    {
        public virtual void OnCharacteristicChanged(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic)
        {
        }

        public virtual void OnCharacteristicRead(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic, GattStatus status)
        {
        }

        public virtual void OnCharacteristicWrite(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic, GattStatus status)
        {
        }

        public virtual void OnConnectionStateChange(BluetoothGatt gatt, GattStatus status, ProfileState newState)
        {
        }

        public virtual void OnDescriptorRead(BluetoothGatt gatt, BluetoothGattDescriptor descriptor, GattStatus status)
        {
        }

        public virtual void OnDescriptorWrite(BluetoothGatt gatt, BluetoothGattDescriptor descriptor, GattStatus status)
        {
        }

        public virtual void OnServicesDiscovered(BluetoothGatt gatt, GattStatus status)
        {
        }
    }

    /// <summary>Stand-in: a GATT service and its characteristics.</summary>
    public class BluetoothGattService : Java.Lang.Object
    {
        private readonly List<BluetoothGattCharacteristic> characteristics = new List<BluetoothGattCharacteristic>();

        public BluetoothGattService(UUID uuid, GattServiceType serviceType)
        {
            this.Uuid = uuid;
            this.Type = serviceType;
        }

        public UUID Uuid { get; }

        public GattServiceType Type { get; }

        public IList<BluetoothGattCharacteristic> Characteristics => this.characteristics;

        public bool AddCharacteristic(BluetoothGattCharacteristic characteristic)
        {
            characteristic.Service = this;
            this.characteristics.Add(characteristic);
            return true;
        }

        /// <summary>The client's own copy of the table.</summary>
        internal BluetoothGattService Copy()
        {
            var copy = new BluetoothGattService(this.Uuid, this.Type);
            foreach (var characteristic in this.characteristics)
            {
                var c = new BluetoothGattCharacteristic(characteristic.Uuid, characteristic.Properties, characteristic.Permissions) { InstanceId = characteristic.InstanceId };
                foreach (var descriptor in characteristic.Descriptors)
                {
                    c.AddDescriptor(new BluetoothGattDescriptor(descriptor.Uuid, descriptor.Permissions));
                }

                copy.AddCharacteristic(c);
            }

            return copy;
        }
    }

    /// <summary>Stand-in: a characteristic; its value is the client's copy. Equality is by reference.</summary>
    public class BluetoothGattCharacteristic : Java.Lang.Object
    {
        private static int nextInstanceId;
        private readonly List<BluetoothGattDescriptor> descriptors = new List<BluetoothGattDescriptor>();
        private byte[] value;

        public BluetoothGattCharacteristic(UUID uuid, GattProperty properties, GattPermission permissions)
        {
            this.Uuid = uuid;
            this.Properties = properties;
            this.Permissions = permissions;
            this.InstanceId = Interlocked.Increment(ref nextInstanceId);
        }

        public UUID Uuid { get; }

        public GattProperty Properties { get; }

        public GattPermission Permissions { get; }

        public int InstanceId { get; internal set; }

        public BluetoothGattService Service { get; internal set; }

        public IList<BluetoothGattDescriptor> Descriptors => this.descriptors;

        internal bool NotificationsRequested { get; set; }

        public byte[] GetValue() => this.value;

        public bool SetValue(byte[] value)
        {
            this.value = value;
            return true;
        }

        public bool AddDescriptor(BluetoothGattDescriptor descriptor)
        {
            descriptor.Characteristic = this;
            this.descriptors.Add(descriptor);
            return true;
        }

        public BluetoothGattDescriptor GetDescriptor(UUID uuid) => this.descriptors.FirstOrDefault(d => d.Uuid.Equals(uuid));
    }

    /// <summary>Stand-in: a characteristic's descriptor.</summary>
    public class BluetoothGattDescriptor : Java.Lang.Object
    {
        private byte[] value;

        public BluetoothGattDescriptor(UUID uuid, GattDescriptorPermission permissions)
        {
            this.Uuid = uuid;
            this.Permissions = permissions;
        }

        public UUID Uuid { get; }

        public GattDescriptorPermission Permissions { get; }

        public BluetoothGattCharacteristic Characteristic { get; internal set; }

        public byte[] GetValue() => this.value;

        public bool SetValue(byte[] value)
        {
            this.value = value;
            return true;
        }
    }
}
