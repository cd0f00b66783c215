/*
 * Base class for a BLE controller with two processors, BCP and MCP. The constructor hands a device
 * state manager a set of callbacks that bind, clear and read GATT characteristics and that toggle
 * DeviceReady. On synchronization it reads both bootloader versions and the application mode. Only
 * in application mode does it go on to read subclass state, metadata and trouble codes.
 * PerformUpdate runs a fixed sequence of mode switches, XCP flashes and reconnects. Each reconnect
 * goes through ResetConnection, which drops and re-requests the device by identifier and then
 * waits for DeviceReady. PerformingUpdate is shared state: it makes SetDeviceIdentifier wait and
 * TrySetDeviceIdentifier refuse while a flash runs.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using FenvoVex.Data;
using FenvoVex.Extensions;
using FenvoVex.IO.BLE;
using FenvoVex.Logging;
using FenvoVex.Packages;
// ReSharper disable InconsistentNaming

namespace iAirPortable
{
    public abstract class AirDevice
    {
        /// <summary>
        /// Raised with the new value when ReadyDevice or DisableDevice runs; setting DeviceReady
        /// directly elsewhere does not raise it.
        /// </summary>
        public event Action<bool> ReadyStateChanged;


        //Variables
        public UpdatePriority? McpUpdatePriority => McpPackageFirmwareVersion?.GetUpdatePriority(Metadata?.McpVersion);
        public UpdatePriority? BcpUpdatePriority => BcpPackageFirmwareVersion?.GetUpdatePriority(Metadata?.BcpVersion);

        /// <summary>
        /// Set by the caller; PerformUpdate does not read these and flashes from the package passed
        /// to it instead.
        /// </summary>
        public PackageFirmwareVersion McpPackageFirmwareVersion { get; set; }
        public PackageFirmwareVersion BcpPackageFirmwareVersion { get; set; }

        public bool PerformingUpdate { get; set; }

        public string DeviceName => Controller?.Device?.Name ?? "";
        /// <summary>
        /// Backed by Controller.RequestedIdentifier, so setting it changes which device the
        /// controller asks for; ResetConnection clears and restores it to force a reconnect.
        /// </summary>
        public string DeviceIdentifier
        {
            get { return Controller.RequestedIdentifier; }
            private set { Controller.RequestedIdentifier = value; }
        }

        public bool DeviceReady { get; set; }
        public bool OfflineMode { get; set; }

        protected AirDevice()
        {
            Controller = new DeviceController();
            QueryInterface = new QueryInterface();

            // Metadata and Diagnostics share one QueryInterface, so the query characteristic bound
            // once in setup serves both.
            Metadata = new AirMetadata(QueryInterface);
            Diagnostics = new AirDiagnostics(QueryInterface);

            XcpInterface = new XcpInterface();

            Manager = new BleDeviceStateManager(Controller)
            {
                NullifyCharacteristics = NullifyBaseCharacteristics,
                SetupCharacteristics = SetupBaseCharacteristics,
                SynchronizeFromDevice = SynchronizeFromBaseDevice,
                DisableGui = DisableDevice,
                EnableGui = ReadyDevice,
            };

            // Initialize runs last, so the callbacks handed to the manager find Metadata,
            // Diagnostics and QueryInterface already built.
            Manager.Initialize();
        }

        /// <summary>
        /// Used as the manager's enable callback; ResetConnection polls the flag set here to know
        /// that a reconnect has finished.
        /// </summary>
        protected Task ReadyDevice()
        {
            DeviceReady = true;
            ReadyStateChanged?.Invoke(DeviceReady);
            return Task.FromResult(false);
        }
        protected Task DisableDevice()
        {
            DeviceReady = false;
            ReadyStateChanged?.Invoke(DeviceReady);
            return Task.FromResult(false);
        }
        
        private async Task SynchronizeFromBaseDevice()
        {

            var bytes = await BcpBootloaderVersionCharacteristic.Read();

            // The BCP version is decoded from every byte read, e.g. "1.2.3" gives {1, 2, 3};
            // int.Parse throws on any non-numeric part.
            BcpBootloaderVersion = Encoding.UTF8.GetString(bytes, 0, bytes.Length)
                .Split('.')
                .Select(int.Parse)
                .ToArray();

            var bytes2 = await McpBootloaderVersionCharacteristic.Read();

            // The MCP version decodes exactly the first 10 bytes and trims NUL padding, e.g.
            // "1.1.0" followed by five zero bytes gives {1, 1, 0}.
            McpBootloaderVersion = Encoding.UTF8
                .GetString(bytes2, 0, 10)
                .Trim('\0')
                .Split('.')
                .Select(int.Parse)
                .ToArray();

            var status = await BootloaderStatusCharacteristic.Read();

            // Only byte 0 of the status reply is used, cast to ApplicationMode; this is the value
            // PerformUpdate checks later.
            CurrentApplicationMode = (ApplicationMode)status[0];

            // Outside application mode only the versions and mode are refreshed; subclass sync,
            // metadata and trouble codes are skipped.
            if (CurrentApplicationMode != ApplicationMode.Application) return;

            await SynchronizeFromDevice();

            // A metadata failure is logged and not rethrown, so the trouble codes are still read.
            try
            {
                await Metadata.ReadMetaData();
            }
            catch (Exception exception)
            {
                Output.WriteException(exception, OutputChannel.Error);
            }

            await Diagnostics.ReadTroubleCodes();
        }

        private void SetupBaseCharacteristics(IBleDevice bleDevice)
        {
            // The device information and control lookups use FirstOrDefault with ?., so a missing
            // service or characteristic just leaves that property null.
            var deviceService = bleDevice.Services.FirstOrDefault(p => p.Uuid == AirUuids.DeviceInfoServiceUuid);

            Metadata.ManufacturerNameCharacteristic = deviceService?.Characteristics.FirstOrDefault(
                p => p.Uuid == AirUuids.ManufacturerNameUuid);
            Metadata.ModelNumberCharacteristic = deviceService?.Characteristics.FirstOrDefault(
                p => p.Uuid == AirUuids.ModelNumberUuid);
            Metadata.SerialNumberCharacteristic = deviceService?.Characteristics.FirstOrDefault(
                p => p.Uuid == AirUuids.SerialNumberUuid);
            Metadata.HardwareRevisionCharacteristic = deviceService?.Characteristics.FirstOrDefault(
                p => p.Uuid == AirUuids.HarwareRevisionUuid);
            Metadata.FirmwareRevisionCharacteristic = deviceService?.Characteristics.FirstOrDefault(
                p => p.Uuid == AirUuids.FirmwareRevisionUuid);
            Metadata.SoftwareRevisionCharacteristic = deviceService?.Characteristics.FirstOrDefault(
                p => p.Uuid == AirUuids.SoftwareRevisionUuid);

            var controlService = bleDevice.Services.FirstOrDefault(p => p.Uuid == AirUuids.ControlServiceUuid);

            Diagnostics.DiagnosticCharacteristic = controlService?.Characteristics
                .FirstOrDefault(p => p.Uuid == AirUuids.DiagnosticStatusUuid);

            Diagnostics.DiagnosticClearCharacteristic = controlService?.Characteristics
                .FirstOrDefault(p => p.Uuid == AirUuids.DiagnosticClearUuid);

            QueryInterface.QueryCharacteristic = controlService?.Characteristics
                .FirstOrDefault(p => p.Uuid == AirUuids.QueryInterfaceUuid);


            // The bootloader service and both of its characteristics use First, so a device
            // without them makes setup throw InvalidOperationException.
            var bootloaderService = bleDevice.Services.First(p => p.Uuid == AirUuids.BootloaderServiceUuid);

            BootloaderStatusCharacteristic = bootloaderService.Characteristics.First(
                p => p.Uuid == AirUuids.BootloaderStatusUuid);
            BootloaderDataCharacteristic = bootloaderService.Characteristics.First(
                p => p.Uuid == AirUuids.BootloaderDataUuid);

            // The control service is looked up again here with First, so its absence throws at
            // this point even though the lookups above tolerated it.
            var deviceController = bleDevice.Services.First(p => p.Uuid == AirUuids.ControlServiceUuid);

            // The BCP bootloader version comes from the device information firmware revision UUID,
            // the same one bound to Metadata.FirmwareRevisionCharacteristic.
            BcpBootloaderVersionCharacteristic = deviceService?.Characteristics
                .FirstOrDefault(p => p.Uuid == AirUuids.FirmwareRevisionUuid);
            McpBootloaderVersionCharacteristic = deviceController?.Characteristics
                .FirstOrDefault(p => p.Uuid == AirUuids.McpVersionUuid);


            // The subclass runs its setup after the base bindings are in place.
            SetupCharacteristics(bleDevice);
        }

        private void NullifyBaseCharacteristics()
        {
            Metadata.ManufacturerNameCharacteristic = null;
            Metadata.ModelNumberCharacteristic = null;
            Metadata.SerialNumberCharacteristic = null;
            Metadata.HardwareRevisionCharacteristic = null;
            Metadata.FirmwareRevisionCharacteristic = null;
            Metadata.SoftwareRevisionCharacteristic = null;

            QueryInterface.QueryCharacteristic = null;

            BootloaderStatusCharacteristic = null;

            // Base references are cleared before the subclass clears its own.
            NullifyCharacteristics();
        }

        protected abstract void NullifyCharacteristics();
        protected abstract void SetupCharacteristics(IBleDevice bleDevice);
        protected abstract Task SynchronizeFromDevice();


        //Characteristics
        protected DeviceController Controller { get; }
        protected BleDeviceStateManager Manager { get; }

        protected IBleCharacteristic BcpBootloaderVersionCharacteristic { get; set; }
        protected IBleCharacteristic McpBootloaderVersionCharacteristic { get; set; }
        protected IBleCharacteristic BootloaderStatusCharacteristic { get; set; }
        protected IBleCharacteristic BootloaderDataCharacteristic { get; set; }


        //Firmware Versions
        protected int[] BcpBootloaderVersion { get; set; }
        protected int[] McpBootloaderVersion { get; set; }


        //Device Functionality

        protected QueryInterface QueryInterface { get; set; }

        public ApplicationMode CurrentApplicationMode { get; set; }

        public AirMetadata Metadata { get; }
        
        public AirDiagnostics Diagnostics { get; }

        public XcpInterface XcpInterface { get; }

        /// <summary>
        /// Polls once a second until no flash is running, then switches the identifier; DeviceReady
        /// is cleared without raising ReadyStateChanged.
        /// </summary>
        public async Task SetDeviceIdentifier(string deviceIdentifier)
        {
            if (deviceIdentifier == DeviceIdentifier) return;

            while (PerformingUpdate)
            {
                await Task.Delay(1000);
            }

            DeviceIdentifier = deviceIdentifier;
            Output.WriteLine(DeviceIdentifier == null
                ? "DeviceIdentifier set to null"
                : $"Device Identifier set to {DeviceIdentifier}");

            DeviceReady = false;
        }

        /// <summary>
        /// Non-waiting form: returns true if the identifier already matched or was changed, and
        /// returns false with no change while a flash runs.
        /// </summary>
        public bool TrySetDeviceIdentifier(string deviceIdentifier)
        {
            if (deviceIdentifier == DeviceIdentifier) return true;

            if (PerformingUpdate) return false;

            DeviceIdentifier = deviceIdentifier;

            if (DeviceIdentifier == null)
            {
                Output.WriteLine("DeviceIdentifier set to null");
            }

            DeviceReady = false;

            return true;
        }


        //Flashing
        public async Task PerformUpdate(Package package, Memory interlock, Action<int> progressChanged = null, Action<string> statusChanged = null)
        {
            // Offline mode returns silently, with no progress or status reported.
            if (OfflineMode)
            {
                return;
            }

            // Checked before PerformingUpdate is set, so a device that is not ready throws without
            // touching the flag.
            if (!DeviceReady)
            {
                throw new InvalidOperationException("Device not ready.");
            }

            PerformingUpdate = true;

            try
            {
                progressChanged?.Invoke(3);

                statusChanged?.Invoke("Preparing Update");

                // Each processor gets a slope and offset pair that is passed to
                // XcpInterface.Flash; bootloaders older than 1.2 get the other pairs below.
                uint bcpLcgSlope = 3850742645;
                uint bcpLcgOffset = 2573361785;


                uint mcpLcgSlope = 3666479889;
                uint mcpLcgOffset = 802743789;

                //Check if revision is before the proper LCG update
                if (BcpBootloaderVersion.Length >= 3 && (BcpBootloaderVersion[0] < 1 || BcpBootloaderVersion[0] == 1 && BcpBootloaderVersion[1] < 2))
                {
                    // Version arrays with fewer than three parts keep the default pair. For
                    // example, {1, 1, 5} or {0, 9, 0} select the older pair, while {1, 2, 0} keeps
                    // the default.
                    bcpLcgSlope = 1;
                    bcpLcgOffset = 0;
                }

                if (McpBootloaderVersion.Length >= 3 && (McpBootloaderVersion[0] < 1 || McpBootloaderVersion[0] == 1 && McpBootloaderVersion[1] < 2))
                {
                    mcpLcgSlope = 1103515245;
                    mcpLcgOffset = 2217337987;
                }





                //BCP Flash
                try
                {
                    // Writing 1 to the status characteristic starts the BCP bootloader switch; a
                    // timeout is logged and ignored, while other exceptions end the update.
                    await BootloaderStatusCharacteristic.Write(new[] {(byte)1});
                }
                catch (TimeoutException timeout)
                {
                    Output.WriteException(timeout, OutputChannel.Console, "Excepted timeout on BCP bootloader switch");
                }
                



                progressChanged?.Invoke(6);
                Output.WriteLine("Flashing: Step 1");


                // Reconnects before the XCP channel is opened on the bootloader data
                // characteristic.
                await ResetConnection();

                progressChanged?.Invoke(10);
                Output.WriteLine("Flashing: Step 2");


                await XcpInterface.Open(BootloaderDataCharacteristic);


                Output.WriteLine("Flashing: Step 3");

                // Package controller key 2 is flashed as BCP with no interlock; progress 0–100
                // maps onto 10–50, e.g. i = 50 reports 30.
                await XcpInterface.Flash(
                    package.Controllers[2u], null,
                    bcpLcgSlope, bcpLcgOffset,
                    i => { progressChanged?.Invoke((int) ((i/100f)*40) + 10); }, statusChanged);


                Output.WriteLine("Flashing: Step 4");

                await XcpInterface.Close(false);


                // Fixed 5-second pause between closing the channel and reconnecting.
                await Task.Delay(5000);

                Output.WriteLine("Flashing: Step 5");

                await ResetConnection();


                progressChanged?.Invoke(50);


                //MCP Flash
                Output.WriteLine("Flashing: Step 6");


                // Writing 2 starts the MCP switch; unlike the BCP switch, a timeout here is not
                // caught and ends the update.
                await BootloaderStatusCharacteristic.Write(new[] {(byte)2});


                await Task.Delay(2000);

                progressChanged?.Invoke(53);



                Output.WriteLine("Flashing: Step 7");



                progressChanged?.Invoke(55);
                // CurrentApplicationMode changes only in SynchronizeFromBaseDevice, so this logs
                // the mode from the last synchronization.
                Output.WriteLine(CurrentApplicationMode.ToString());


                await XcpInterface.Open(BootloaderDataCharacteristic);


                Output.WriteLine("Flashing: Step 9");

                // Maps flash progress 0–100 onto 55–95, e.g. i = 100 gives 95; 100 is reported
                // only after the final reconnect.
                await XcpInterface.Flash(
                    package.Controllers[1u], interlock,
                    mcpLcgSlope, mcpLcgOffset,
                    i => { progressChanged?.Invoke((int) ((i/100f)*40) + 55); }, statusChanged);



                Output.WriteLine("Flashing: Step 10");

                Output.WriteLine(CurrentApplicationMode.ToString());

                await XcpInterface.Close(false);

                Output.WriteLine("Flashing: Step 11");

                await ResetConnection();



                //Switch if running in bootloader mode
                if (CurrentApplicationMode != ApplicationMode.Application)
                {

                    // This branch runs only when the last synchronized mode is not Application; a
                    // single zero byte then requests normal mode, with a timeout tolerated as in
                    // the first switch.
                    Output.WriteLine("Flashing: Step 12");
                    //Switch To Normal
                    try
                    {
                        await BootloaderStatusCharacteristic.Write(new byte[1]);
                    }
                    catch (TimeoutException timeout)
                    {
                        Output.WriteException(timeout, OutputChannel.Console, "Excepted timeout on BCP normal switch");
                    }
                    Output.WriteLine("Flashing: Step 13");

                    await ResetConnection();
                }

                // 100 is reported only after the final reconnect has succeeded.
                progressChanged?.Invoke(100);

            }
            catch (Exception e)
            {
                // Any failure is logged and rethrown; the finally block then clears
                // PerformingUpdate, so identifier changes stop waiting.
                this.LogUnexpectedException(e, $"~~~~~~~~~~~~~~~~~~~~~~~Flashing Terminated~~~~~~~~~~~~~~~~~~~~~~~~~~~~~");
                throw;
            }
            finally
            {
                PerformingUpdate = false;
            }
        }



        //ConnectionManagement
        public async Task ResetConnection()
        {
            if (OfflineMode)
            {
                return;
            }

            // The stopwatch starts before the 5-second delay, so the 30-second limit leaves about
            // 25 seconds of polling for the disconnect.
            Stopwatch timeoutWatch = new Stopwatch();
            timeoutWatch.Start();

            var deviceIdentifier = DeviceIdentifier;
            // The identifier is saved before it is cleared, so the same device can be requested
            // again once the controller has let go of it.
            Controller.RequestedIdentifier = null;

            await Task.Delay(5000);

            while (Controller.Device != null)
            {
                if (timeoutWatch.Elapsed < TimeSpan.FromSeconds(30))
                {
                    await Task.Delay(100);
                    continue;
                }

                // After 30 seconds the loop stops waiting for the disconnect and carries on
                // without throwing.
                break;
            }


            DeviceIdentifier = deviceIdentifier;

            timeoutWatch.Restart();

            // DeviceReady turns true through ReadyDevice. It is checked once a second, and the
            // method throws once 60 seconds have passed since the identifier was restored.
            while (DeviceReady != true)
            {
                if (timeoutWatch.Elapsed > TimeSpan.FromSeconds(60))
                {
                    throw new InvalidOperationException("Could not reconnect to controller.");
                }
                await Task.Delay(1000);
            }

            //Wait for device to properly initialize
            await Task.Delay(5000);
        }
    }
}
