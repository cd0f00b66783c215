using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Bluetooth;
using FenvoVex.IO.BLE;
using Java.Util;
using FenvoVex.Logging;
using System.Threading;
using System.Diagnostics;

namespace ValraDor.IO.BLE
{
    /// <summary>
    /// Represents a Bluetooth Low Energy peripheral device.
    /// </summary>
    public class BleDevice : IBleDevice
    {
        /// <summary>
        /// Timeout in milliseconds for manually bonding two devices.
        /// </summary>
        private const int BondTimeout = 10000;

        /// <summary>
        /// Connection timeout in milliseconds.
        /// </summary>
        private const int ConnectionTimeout = 20000;

        /// <summary>
        /// Characteristic communcation timeout in milliseconds.
        /// </summary>
        private const int CommunicationTimeout = 6000;

        /// <summary>
        /// Characteristic descriptor write timeout in milliseconds.
        /// </summary>
        private const int DescriptorWriteTimeout = 1000;

        /// <summary>
        /// Service discovery timeout in milliseconds.
        /// </summary>
        private const int ServiceDiscoveryTimeout = 10000;

        /// <summary>
        /// The base <see cref="BluetoothDevice"/> used for most operations.
        /// </summary>
        private BluetoothDevice BaseDevice { get; }

        /// <summary>
        /// The device's connection if connected; otherwise null.
        /// </summary>
        private BluetoothGatt GattConnection { get; set; }

        /// <summary>
        /// Mutex protecting the <see cref="GattConnection"/>.
        /// </summary>
        private SemaphoreSlim AccessMutex { get; } = new SemaphoreSlim(1, 1);

        /// <summary>
        /// The Bluetooth manager associated with this object.
        /// </summary>
        protected BluetoothManager Manager;

        /// <summary>
        /// Callback events for the base <see cref="BluetoothDevice"/>.
        /// </summary>
        private GattCallbackEvents Callbacks { get; } = new GattCallbackEvents();

        #region BleCharacteristic Fields
        /// <summary>
        /// Maps BluetoothGattCharacteristics to BleCharacteristics for lookup during callbacks.
        /// </summary>
        private Dictionary<BluetoothGattCharacteristic, BleCharacteristic> Characteristics { get; } = new Dictionary<BluetoothGattCharacteristic, BleCharacteristic>();
        #endregion BleCharacteristic Fields

        /// <summary>
        /// Initializes a new instance of the <see cref="BleDevice"/> class.
        /// </summary>
        /// <param name="bluetoothDevice">The <see cref="BluetoothDevice"/> to use as the base for this peripheral device.</param>
        /// <param name="rssi">The advertisement signal strength of the peripheral.</param>
        /// <param name="advertisementBytes">The raw advertisement bytes broadcast by the peripheral.</param>
        public BleDevice(BluetoothDevice bluetoothDevice, int? rssi = null, byte[] advertisementBytes = null)
        {
            BaseDevice = bluetoothDevice;
            // The manager is resolved once here and kept for the life of the instance.
            Manager = (BluetoothManager)Application.Context.GetSystemService(Application.BluetoothService);
            AdvertisementRssi = rssi;
            AdvertisementBytes = advertisementBytes;

            // These three handlers stay subscribed for the object's lifetime, and each operation
            // adds its own temporary handler next to them. A device that is never used still
            // receives every callback routed through Callbacks.
            Callbacks.ConnectionStateChanged += Callbacks_ConnectionStateChanged;
            Callbacks.CharacteristicChanged += Callbacks_CharacteristicChanged;
            Callbacks.ServicesDiscovered += Callbacks_ServicesDiscovered;
        }

        /// <summary>
        /// Gets the device name.
        /// </summary>
        /// <value>
        /// The device name or null if not defined.
        /// </value>
        public string Name => BaseDevice.Name;

        /// <summary>
        /// Gets the device identifier.
        /// </summary>
        /// <value>
        /// The device identifier.
        /// </value>
        public string Identifier => BaseDevice.Address;

        /// <summary>
        /// Gets the the received signal strength indication of the peripheral advertisement.
        /// </summary>
        /// <value>
        /// The signal strength qualified in dBm.
        /// </value>
        public int? AdvertisementRssi { get; set; }

        /// <summary>
        /// Gets the bytes broadcast by the peripehral with its advertisement.
        /// </summary>
        /// <value>
        /// The bytes.
        /// </value>
        public byte[] AdvertisementBytes { get; set; }

        /// <summary>
        /// Gets the <see cref="BleService"/>s provided by the device.
        /// </summary>
        /// <value>
        /// The services or null if services have not been discovered.
        /// </value>
        public IEnumerable<IBleService> Services => services.Values;

        /// <summary>
        /// Gets or sets a value indicating whether the peripheral is connected.
        /// </summary>
        /// <value>
        ///   <c>true</c> if connected; otherwise, <c>false</c>.
        /// </value>
        public bool IsConnected
        {
            get => isConnected;
            private set
            {
                // StateChanged fires only on an actual transition, so repeated callbacks reporting
                // the same state raise no duplicate events.
                if (isConnected != value)
                {
                    isConnected = value;
                    StateChanged?.Invoke(this);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether services have been discovered.
        /// </summary>
        /// <value>
        ///   <c>true</c> if services discovered; otherwise, <c>false</c>.
        /// </value>
        public bool ServicesDiscovered
        {
            get => servicesDiscovered;
            private set
            {
                // This has the same transition-only rule as IsConnected. Connect resets the flag
                // to false, and the discovery callback sets it to true.
                if (servicesDiscovered != value)
                {
                    servicesDiscovered = value;
                    StateChanged?.Invoke(this);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether bonding with the device has been established.
        /// </summary>
        /// <value>
        /// <c>true</c> if bonded; otherwise, <c>false</c>.
        /// </value>
        public bool IsBonded => BaseDevice.BondState == Bond.Bonded;

        /// <summary>
        /// Occrurs when the device state changes, for example when connections state updates.
        /// </summary>
        public event Action<IBleDevice> StateChanged;

        /// <summary>
        /// Connects to this peripheral device.
        /// </summary>
        /// <returns>An awaitable <see cref="Task"/> to monitor the operation.</returns>
        public async Task Connect()
        {
            // The mutex serialises connecting with the read, write and discovery operations, so
            // only one GATT request is outstanding at a time.
            await AccessMutex.WaitAsync();
            try
            {
                // Bonding must be enabled before connecting to GATT for HID devices.
                if (BaseDevice.BondState != Bond.Bonded)
                {
                    await BondDevice();
                }

                // Any earlier connection is closed first, so a repeated Connect never leaves two
                // GATT clients open for one device.
                ReleaseConnection();

                var taskSource = new TaskCompletionSource<bool>();

                void handler(GattStatus status, ProfileState state)
                {
                    // A non-success status fails the wait, even if the state reports connected. A
                    // success status with any other state is ignored, so the wait continues until
                    // Connected arrives or the timeout fires.
                    if (status != GattStatus.Success)
                    {
                        taskSource.TrySetException(new InvalidOperationException(
                            $"Unable to connect with error: { status }."));
                    }
                    else if (state == ProfileState.Connected)
                    {
                        taskSource.TrySetResult(true);
                    }
                }

                Callbacks.ConnectionStateChanged += handler;
                try
                {
                    // The flag is cleared before connecting, so the discovery callback rebuilds
                    // the characteristic map for the new connection instead of returning early.
                    ServicesDiscovered = false;
                    GattConnection = BaseDevice.ConnectGatt(
                        Application.Context, false, Callbacks);

                    // The timer completes the source with false rather than an exception, and
                    // false is turned into a TimeoutException below. The timer is never cancelled,
                    // so it fires after 20000 ms anyway, and by then TrySetResult has no effect.
                    Task.Delay(ConnectionTimeout).ContinueWith(e => taskSource.TrySetResult(false));

                    if (await taskSource.Task)
                    {
                        IsConnected = true;
                    }
                    else
                    {
                        throw new TimeoutException("Connect timed out.");
                    }
                }
                catch (Exception)
                {
                    // Any failure, including the timeout, closes the half-open connection, so
                    // GattConnection is null again when the exception reaches the caller.
                    ReleaseConnection();

                    throw;
                }
                finally
                {
                    // The temporary handler is removed on every path, so a later Connect cannot
                    // complete a source from an earlier attempt.
                    Callbacks.ConnectionStateChanged -= handler;
                }
            }
            finally
            {
                AccessMutex.Release();
            }
        }

        /// <summary>
        /// Bonds the device.
        /// </summary>
        /// <returns>The awaitable <see cref="Task"/>.</returns>
        private async Task BondDevice()
        {
            // CreateBond returning false means bonding could not even start, so there is nothing
            // to wait for.
            if (!BaseDevice.CreateBond())
            {
                throw new InvalidOperationException("Unable to start bonding proccess.");
            }

            var bondTimer = new Stopwatch();
            bondTimer.Start();
            // The bond state is polled every 50 ms for up to BondTimeout. For example, 10000 ms at
            // 50 ms per step gives about 200 checks.
            while (BaseDevice.BondState != Bond.Bonded && bondTimer.ElapsedMilliseconds < BondTimeout)
            {
                await Task.Delay(50);
            }

            // The state is checked again rather than trusting the loop exit, because the loop also
            // ends when time runs out.
            if (BaseDevice.BondState != Bond.Bonded)
            {
                throw new InvalidOperationException("Unable to establish bond with device.");
            }
        }

        /// <summary>
        /// Disconnects from the peripheral.
        /// </summary>
        public Task Disconnect()
        {
            // This runs without taking AccessMutex, so it can close the connection while another
            // operation is still awaiting its callback.
            ReleaseConnection();

            return Task.CompletedTask;
        }

        /// <summary>
        /// Discovers the services for the device.
        /// </summary>
        /// <returns>An awaitable <see cref="Task"/>.</returns>
        /// <exception cref="InvalidOperationException">Illformed response from device.</exception>
        public async Task DiscoverServices()
        {
            // This check runs before the mutex is taken, so the connection can still change before
            // the lock is acquired.
            if (GattConnection == null)
            {
                throw new InvalidOperationException("Unable to discover services. Not connected.");
            }

            await AccessMutex.WaitAsync();
            try
            {
                var taskSource = new TaskCompletionSource<GattStatus>();

                void handler(GattStatus status) => taskSource.TrySetResult(status);

                Callbacks.ServicesDiscovered += handler;
                try
                {
                    // When the request is rejected, the source is failed right away, and the await
                    // below rethrows that exception.
                    if (!GattConnection.DiscoverServices())
                    {
                        taskSource.TrySetException(new InvalidOperationException("Unable to start service discovery."));
                    }
                    else
                    {
                        // The timer is not cancelled on success. A later TrySetException on a
                        // source that is already completed does nothing.
                        Task.Delay(ServiceDiscoveryTimeout).ContinueWith(task => taskSource.TrySetException(new TimeoutException("Service discovery timed out.")));
                    }

                    // A Success status alone is not enough: Callbacks_ServicesDiscovered must also
                    // have built the map and set ServicesDiscovered.
                    GattStatus status = await taskSource.Task;
                    // Callbacks_ServicesDiscovered runs on the same event. It ignores failed
                    // statuses, and it swallows its own exceptions, which leaves the flag false.
                    if (status != GattStatus.Success)
                    {
                        throw new InvalidOperationException($"Unable to discover services, with error: {status}.");
                    }
                    else if (!ServicesDiscovered)
                    {
                        throw new InvalidOperationException("Unable to complete service discovery. Error in callback.");
                    }
                }
                finally
                {
                    Callbacks.ServicesDiscovered -= handler;
                }
            }
            finally
            {
                AccessMutex.Release();
            }
        }

        /// <summary>
        /// Writes the specified BLE characteristic of the peripheral.
        /// </summary>
        /// <param name="characteristic">The base <see cref="BluetoothGattCharacteristic"/> for this device.</param>
        /// <param name="value">The value to write to the characteristic.</param>
        /// <returns>An awaitable <see cref="Task" /> to monitor the operation.</returns>
        internal async Task WriteCharacteristic(BleCharacteristic characteristic, byte[] value)
        {
            if (GattConnection == null)
            {
                throw new InvalidOperationException("Cannot write while not connected.");
            }
            else if (!ServicesDiscovered)
            {
                throw new InvalidOperationException("Cannot write until services are discovered.");
            }

            await AccessMutex.WaitAsync();
            try
            {
                // The value is staged on the characteristic object before the write request, and
                // the write sends whatever value is staged there.
                if (!characteristic.BaseCharacteristic.SetValue(value))
                {
                    throw new InvalidOperationException("Unable to set value.");
                }

                var taskSource = new TaskCompletionSource<GattStatus>();

                void handler(BluetoothGattCharacteristic baseChar, GattStatus status)
                {
                    // Write callbacks for other characteristics are ignored, so only the matching
                    // completion ends this wait.
                    if (baseChar.Equals(characteristic.BaseCharacteristic))
                    {
                        taskSource.TrySetResult(status);
                    }
                }

                Callbacks.CharacteristicWritten += handler;
                try
                {
                    // A false return means the request was never queued, so no callback will
                    // follow.
                    if (!GattConnection.WriteCharacteristic(characteristic.BaseCharacteristic))
                    {
                        taskSource.TrySetException(new InvalidOperationException("Unable to write characteristic."));
                    }
                    else
                    {
                        Task.Delay(CommunicationTimeout).ContinueWith(task => taskSource.TrySetException(new TimeoutException("Characteristic write timed out.")));
                    }

                    GattStatus status = await taskSource.Task;
                    if (status != GattStatus.Success)
                    {
                        throw new InvalidOperationException($"Failed to write characteristic, with error: { status }.");
                    }
                }
                finally
                {
                    Callbacks.CharacteristicWritten -= handler;
                }
            }
            finally
            {
                AccessMutex.Release();
            }
        }

        /// <summary>
        /// Asynchronous request to send a read command to the remote device.
        /// </summary>
        /// <param name="characteristic">The
        /// <see cref="BluetoothGattCharacteristic" /> to read from the
        /// remote device.</param>
        /// <returns>An awaitable <see cref="Task" /> to monitor the operation.</returns>
        /// <exception cref="InvalidOperationException">Characteristic read timed out.</exception>
        internal async Task ReadCharacteristic(BleCharacteristic characteristic)
        {
            if (GattConnection == null)
            {
                throw new InvalidOperationException("Cannot read write while not connected.");
            }
            else if (!ServicesDiscovered)
            {
                throw new InvalidOperationException("Cannot read until services are discovered.");
            }

            await AccessMutex.WaitAsync();
            try
            {
                var taskSource = new TaskCompletionSource<GattStatus>();

                void handler(BluetoothGattCharacteristic baseChar, GattStatus status)
                {
                    // The new value is not returned here. On success it is left on the base
                    // characteristic for the caller to read.
                    if (baseChar.Equals(characteristic.BaseCharacteristic))
                    {
                        taskSource.TrySetResult(status);
                    }
                }

                Callbacks.CharacteristicRead += handler;
                try
                {
                    if (!GattConnection.ReadCharacteristic(characteristic.BaseCharacteristic))
                    {
                        taskSource.TrySetException(new InvalidOperationException("Unable to read characteristic."));
                    }
                    else
                    {
                        Task
                            .Delay(CommunicationTimeout)
                            .ContinueWith(task => taskSource.TrySetException(new TimeoutException("Characteristic read timed out.")));
                    }

                    GattStatus status = await taskSource.Task;
                    if (status != GattStatus.Success)
                    {
                        throw new InvalidOperationException($"Failed to read characteristic, with error: { status }.");
                    }
                }
                finally
                {
                    Callbacks.CharacteristicRead -= handler;
                }
            }
            finally
            {
                AccessMutex.Release();
            }
        }

        /// <summary>
        /// Writes the configuration value of the specified BLE characteristic of the peripheral.
        /// </summary>
        /// <param name="characteristic">The base <see cref="BluetoothGattCharacteristic"/> for this device.</param>
        /// <param name="value">The value to write to the characteristic.</param>
        /// <returns>An awaitable <see cref="Task" /> to monitor the operation.</returns>
        /// <exception cref="InvalidOperationException">
        /// Not connected.
        /// or
        /// Services not discovered.
        /// or
        /// No client configuration descriptor found for the specified characteristic.
        /// or
        /// Unable to set the descriptor value.
        /// or
        /// Unable to set characteristic notification.
        /// </exception>
        internal async Task WriteConfiguration(BleCharacteristic characteristic, CharacteristicConfiguration value)
        {
            if (GattConnection == null)
            {
                throw new InvalidOperationException("Cannot write while not connected.");
            }
            else if (!ServicesDiscovered)
            {
                throw new InvalidOperationException("Cannot write until services are discovered.");
            }

            await AccessMutex.WaitAsync();
            try
            {
                // This is the standard Client Characteristic Configuration descriptor UUID.
                // Characteristics without it cannot be subscribed.
                var descriptor = characteristic.BaseCharacteristic.GetDescriptor(
                    UUID.FromString("00002902-0000-1000-8000-00805f9b34fb"));
                if (descriptor == null)
                {
                    throw new InvalidOperationException(
                        "No client configuration descriptor found for the specified characteristic.");
                }

                // The configuration value becomes the low byte and the high byte is always zero.
                // For example, a value of 1 gives the bytes { 1, 0 }.
                if (!descriptor.SetValue(new byte[] { (byte)value, 0 }))
                {
                    throw new InvalidOperationException("Unable to set the descriptor value.");
                }

                // Local notification delivery is switched on for any non-zero value and off for
                // zero. This is set before the descriptor write, so it does not depend on whether
                // the write succeeds.
                if (!GattConnection.SetCharacteristicNotification(characteristic.BaseCharacteristic, value != 0))
                {
                    throw new InvalidOperationException("Unable to set characteristic notification.");
                }

                var taskSource = new TaskCompletionSource<GattStatus>();

                void handler(BluetoothGattDescriptor writtenDescriptor, GattStatus status)
                {
                    if (descriptor.Equals(writtenDescriptor))
                    {
                        taskSource.TrySetResult(status);
                    }
                }

                Callbacks.DescriptorWritten += handler;
                try
                {
                    if (!GattConnection.WriteDescriptor(descriptor))
                    {
                        taskSource.TrySetException(new InvalidOperationException("Unable to write characteristic descriptor."));
                    }
                    else
                    {
                        // The descriptor write has the shortest timeout, 1000 ms, compared with
                        // 6000 ms for characteristic reads and writes.
                        Task.Delay(DescriptorWriteTimeout).ContinueWith(task => taskSource.TrySetException(new TimeoutException("Descriptor write timed out.")));
                    }

                    GattStatus status = await taskSource.Task;
                    if (status != GattStatus.Success)
                    {
                        throw new InvalidOperationException($"Failed to write characteristic descriptor, with error: { status }.");
                    }
                }
                finally
                {
                    Callbacks.DescriptorWritten -= handler;
                }
            }
            finally
            {
                AccessMutex.Release();
            }
        }

        /// <summary>
        /// Releases the connection.
        /// </summary>
        private void ReleaseConnection()
        {
            try
            {
                // After Close, the reference is dropped, so later operations see "not connected"
                // instead of reusing a closed connection.
                if (GattConnection != null)
                {
                    GattConnection.Close();
                    GattConnection = null;
                }
            }
            finally
            {
                // IsConnected is cleared in the finally block, so it becomes false even if Close
                // throws.
                IsConnected = false;
            }
        }

        /// <summary>
        /// Handles the <see cref="GattCallbackEvents.CharacteristicChanged"/> event.
        /// </summary>
        /// <param name="androidChar">The characteristic.</param>
        private void Callbacks_CharacteristicChanged(BluetoothGattCharacteristic androidChar)
        {
            // Exceptions from subscriber code are logged here rather than allowed to escape into
            // the GATT callback.
            try
            {
                // Changes for characteristics that are not in the map, for example before
                // discovery, are silently dropped.
                if (Characteristics.TryGetValue(androidChar, out BleCharacteristic bleCharacteristic))
                {
                    bleCharacteristic.OnValueChanged();
                }
            }
            catch (Exception e)
            {
                Output.WriteException(e, OutputChannel.Error, "Unexpected exception from event handler.");
            }
        }

        /// <summary>
        /// Handles the <see cref="GattCallbackEvents.ServicesDiscovered"/> event.
        /// </summary>
        /// <param name="result">The status.</param>
        private void Callbacks_ServicesDiscovered(GattStatus result)
        {
            // When services are already marked discovered, repeated callbacks are ignored. Connect
            // clears the flag so the next discovery rebuilds the map.
            if (result != GattStatus.Success || ServicesDiscovered)
            {
                return;
            }

            try
            {
                // On a rediscovery, the cached BleService objects are kept and only rebound to the
                // new connection's services. Callers' references therefore stay valid. A service
                // that is now absent gets a null BaseService.
                if (services.Count > 0)
                {
                    foreach (var service in services)
                    {
                        service.Value.BaseService = GattConnection.Services.FirstOrDefault(o => o.Uuid.Equals(service.Key));
                    }
                }
                else
                {
                    foreach (var s in GattConnection.Services)
                    {
                        this.services.Add(s.Uuid, new BleService(this, s));
                    }
                }

                // The map is keyed by the base objects of the current connection, so it is rebuilt
                // from scratch each time.
                Characteristics.Clear();
                foreach (var kvp in services)
                {
                    Output.WriteLine($"{kvp.Key} {kvp.Value.Uuid} {kvp.Value.Characteristics.Count()}");
                    foreach (var c in kvp.Value.Characteristics)
                    {
                        Output.WriteLine($"{c.Uuid} {kvp.Value.Uuid}");
                        BleCharacteristic bleCharacteristic = (BleCharacteristic)c;
                        Output.WriteLine($"Base service null? {kvp.Value.BaseService == null}");
                        // The characteristic is matched by its UUID, which moves the wrapper onto
                        // the new connection's object.
                        bleCharacteristic.BaseCharacteristic = kvp.Value.BaseService?.Characteristics.FirstOrDefault(o => new Guid(o.Uuid.ToString()) == bleCharacteristic.Uuid);
                        // Characteristics with no match, or of an absent service, are left out of
                        // the map, so change notifications for them are not routed.
                        if (bleCharacteristic.BaseCharacteristic == null)
                        {
                            Output.WriteLine($"BleDevice failed to find a matching base characteristic for BleCharacteristic { bleCharacteristic.Uuid }");
                            continue;
                        }
                        Output.WriteLine($"{bleCharacteristic?.BaseCharacteristic?.Uuid}");
                        Characteristics.Add(bleCharacteristic.BaseCharacteristic, bleCharacteristic);
                        Output.WriteLine($"Added {bleCharacteristic.BaseCharacteristic.Uuid} and {bleCharacteristic.Uuid}");
                    }
                }

                ServicesDiscovered = true;
            }
            catch (Exception e)
            {
                // A failure here is only logged, and ServicesDiscovered stays false.
                // DiscoverServices then reports the callback error.
                Output.WriteException(e, OutputChannel.Debug, "Unexpected exception from event handler.");
            }
        }

        /// <summary>
        /// Handles the <see cref="GattCallbackEvents.ConnectionStateChanged"/> event.
        /// </summary>
        /// <param name="status">The status.</param>
        /// <param name="newState">The new state.</param>
        private void Callbacks_ConnectionStateChanged(GattStatus status, ProfileState newState)
        {
            // Every state other than Connected, including connecting states, counts as
            // disconnected. GattConnection is not closed here.
            IsConnected = (newState == ProfileState.Connected);
            Output.WriteLine($"Connection state changed for device {Name}, {newState}.");
        }

        #region BleService Fields
        /// <summary>
        /// The services for the device cached after the first discovery.
        /// </summary>
        private readonly Dictionary<UUID, BleService> services = new Dictionary<UUID, BleService>();
        #endregion BleService Fields

        #region Device States
        /// <summary>
        /// Field storage for the <see cref="IsConnected" /> property.
        /// </summary>
        private bool isConnected;

        /// <summary>
        /// Field storage for the <see cref="ServicesDiscovered" /> property.
        /// </summary>
        private bool servicesDiscovered;
        #endregion Device States
    }
}
