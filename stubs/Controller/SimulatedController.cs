// Stand-in for the device: a simulated WirelessONE controller that the Bluetooth stand-in talks to.
// It keeps its state in memory and is not the controller's firmware.
namespace SimulatedDevices
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using Android.Bluetooth;
    using Java.Util;

    /// <summary>
    /// A simulated WirelessONE controller. Plug it in with <c>BluetoothSimulation.Plug</c>. It holds
    /// a setpoint that the pressure follows (compressor on while below it, exhaust open while above
    /// it), three named presets, the unit, trouble-code bits with their details, usage counters and
    /// version strings, answers the query interface and notifies its changes.
    /// </summary>
    public partial class SimulatedController : SimulatedPeripheral, IDisposable
    {
        /// <summary>Number of trouble codes; code n (1..6) has its test-failed flag at bit 2(n-1) and its pending flag at the next bit.</summary>
        public const int TroubleCodeCount = 6;

        private const int TickMilliseconds = 100;

        private static readonly UUID DeviceInfoServiceUuid = Sig("180a");
        private static readonly UUID ControlServiceUuid = Own("6e4a1000");
        private static readonly UUID BootloaderServiceUuid = Own("6e4a2000");
        private static readonly UUID DiagnosticStatusUuid = Own("6e4a1001");
        private static readonly UUID DiagnosticClearUuid = Own("6e4a1002");
        private static readonly UUID QueryInterfaceUuid = Own("6e4a1003");
        private static readonly UUID McpVersionUuid = Own("6e4a1004");
        private static readonly UUID SetpointUuid = Own("6e4a1010");
        private static readonly UUID StatusUuid = Own("6e4a1011");
        private static readonly UUID UnitsUuid = Own("6e4a1012");
        private static readonly UUID[] PresetValueUuids = { Own("6e4a1013"), Own("6e4a1014"), Own("6e4a1015") };
        private static readonly UUID[] PresetNameUuids = { Own("6e4a1016"), Own("6e4a1017"), Own("6e4a1018") };
        private static readonly UUID BootloaderStatusUuid = Own("6e4a2001");
        private static readonly UUID BootloaderDataUuid = Own("6e4a2002");
        private static readonly UUID ClientConfigurationUuid = Sig("2902");

        private readonly object sync = new object();
        private readonly Timer timer;
        private readonly Stopwatch poweredOn = Stopwatch.StartNew();
        private readonly int[] presetKpa = { 345, 552, 690 };
        private readonly string[] presetNames = { "Preset 1", "Preset 2", "Preset 3" };
        private readonly byte[] troubleBits = new byte[(2 * TroubleCodeCount + 7) / 8];
        private readonly byte[][] troubleDetails = Enumerable.Range(0, TroubleCodeCount).Select(n => new byte[10]).ToArray();
        private long compressorRunMilliseconds;
        private byte[] queryReply = new byte[0];

        public SimulatedController(string address, string name = "WirelessONE")
            : base(address, name)
        {
            this.timer = new Timer(this.Tick, null, TickMilliseconds, TickMilliseconds);
        }

        /// <summary>Device information strings; FirmwareRevision is the BCP bootloader version, SoftwareRevision the BCP application version.</summary>
        public string ManufacturerName { get; set; } = "Simulated Devices";
        public string ModelNumber { get; set; } = "WirelessONE";
        public string SerialNumber { get; set; } = "SIM-000001";
        public string HardwareRevision { get; set; } = "A";
        public string FirmwareRevision { get; set; } = "1.2.0";
        public string SoftwareRevision { get; set; } = "1.4.0";

        /// <summary>
        /// Strings the query interface answers: 0x90-0x92 MCP bootloader part number, version (also
        /// the McpVersion characteristic) and build; 0xA0-0xA2 the same for the MCP application;
        /// 0xB0-0xB2 device part number, version and serial number. At most 19 characters each, NUL-padded to 19.
        /// </summary>
        public IDictionary<byte, string> QueryStrings { get; } = new Dictionary<byte, string>
        {
            [0x90] = "MCP-BL-100", [0x91] = "1.2.0", [0x92] = "1",
            [0xA0] = "MCP-APP-100", [0xA1] = "1.4.0", [0xA2] = "1",
            [0xB0] = "WO-100", [0xB1] = "1", [0xB2] = "SIM-000001",
        };

        /// <summary>Whether a bond request is accepted (pairing mode).</summary>
        public bool Pairable { get; set; } = true;

        /// <summary>How fast the pressure moves towards the setpoint.</summary>
        public int RateKpaPerSecond { get; set; } = 70;

        public int SetpointKpa { get; private set; }
        public byte ActivePreset { get; private set; }
        public int CurrentPressureKpa { get; private set; }
        public bool CompressorOn { get; private set; }
        public bool ExhaustOpen { get; private set; }

        /// <summary>0 PSI, 1 bar.</summary>
        public byte Units { get; private set; }

        public uint IgnitionCount { get; private set; } = 1;
        public uint BatteryCount { get; private set; } = 1;
        public uint ValveCycleCount { get; private set; }
        public uint CompressorCycleCount { get; private set; }

        public int GetPresetKpa(int preset) => this.presetKpa[preset - 1];

        public string GetPresetName(int preset) => this.presetNames[preset - 1];

        public bool IsTroubleCodeSet(int code, bool pending) => this.Bit(2 * (code - 1) + (pending ? 1 : 0));

        public override bool AcceptBond() => this.Pairable;

        public override IList<BluetoothGattService> CreateServices()
        {
            var deviceInfo = Service(DeviceInfoServiceUuid, new[] { "2a29", "2a24", "2a25", "2a27", "2a26", "2a28" }.Select(Sig).ToArray(), GattProperty.Read);
            var control = Service(ControlServiceUuid, new[] { McpVersionUuid }, GattProperty.Read);
            Add(control, new[] { DiagnosticStatusUuid, StatusUuid }, GattProperty.Read | GattProperty.Notify);
            Add(control, new[] { DiagnosticClearUuid }, GattProperty.Write);
            Add(control, new[] { QueryInterfaceUuid }, GattProperty.Read | GattProperty.Write | GattProperty.Notify);
            Add(control, new[] { UnitsUuid }, GattProperty.Read | GattProperty.Write | GattProperty.WriteNoResponse);
            Add(control, new[] { SetpointUuid }.Concat(PresetValueUuids).Concat(PresetNameUuids).ToArray(), GattProperty.Read | GattProperty.Write | GattProperty.WriteNoResponse | GattProperty.Notify);
            var bootloader = Service(BootloaderServiceUuid, new[] { BootloaderStatusUuid }, GattProperty.Read | GattProperty.Write);
            Add(bootloader, new[] { BootloaderDataUuid }, GattProperty.Write | GattProperty.WriteNoResponse | GattProperty.Notify);
            return new List<BluetoothGattService> { deviceInfo, control, bootloader };
        }

        public override byte[] OnRead(UUID service, UUID characteristic)
        {
            lock (this.sync)
            {
                switch (characteristic.ToString())
                {
                    case "00002a29-0000-1000-8000-00805f9b34fb": return Encoding.UTF8.GetBytes(this.ManufacturerName);
                    case "00002a24-0000-1000-8000-00805f9b34fb": return Encoding.UTF8.GetBytes(this.ModelNumber);
                    case "00002a25-0000-1000-8000-00805f9b34fb": return Encoding.UTF8.GetBytes(this.SerialNumber);
                    case "00002a27-0000-1000-8000-00805f9b34fb": return Encoding.UTF8.GetBytes(this.HardwareRevision);
                    case "00002a26-0000-1000-8000-00805f9b34fb": return Encoding.UTF8.GetBytes(this.FirmwareRevision);
                    case "00002a28-0000-1000-8000-00805f9b34fb": return Encoding.UTF8.GetBytes(this.SoftwareRevision);
                }

                if (characteristic.Equals(McpVersionUuid)) return Padded(this.QueryStrings[0x91], 10);
                if (characteristic.Equals(DiagnosticStatusUuid)) return (byte[])this.troubleBits.Clone();
                if (characteristic.Equals(QueryInterfaceUuid)) return this.queryReply;
                if (characteristic.Equals(SetpointUuid)) return this.SetpointValue();
                if (characteristic.Equals(StatusUuid)) return this.StatusValue();
                if (characteristic.Equals(UnitsUuid)) return new[] { this.Units };
                if (characteristic.Equals(BootloaderStatusUuid)) return new[] { this.Mode };

                var preset = Array.IndexOf(PresetValueUuids, characteristic);
                if (preset >= 0) return U16(this.presetKpa[preset]);
                preset = Array.IndexOf(PresetNameUuids, characteristic);
                if (preset >= 0) return Padded(this.presetNames[preset], 20);
                return null;
            }
        }

        public override bool OnWrite(UUID service, UUID characteristic, byte[] value)
        {
            if (characteristic.Equals(QueryInterfaceUuid) && value.Length == 1)
            {
                var reply = this.QueryReply(value[0]);
                if (reply != null)
                {
                    lock (this.sync) this.queryReply = reply;
                    this.Notify(ControlServiceUuid, QueryInterfaceUuid, reply);
                }

                return true;
            }

            if (characteristic.Equals(DiagnosticClearUuid) && value.Length == 1 && value[0] == 0xFF)
            {
                this.ClearTroubleCodes();
                return true;
            }

            if (characteristic.Equals(SetpointUuid) && value.Length == 3)
            {
                return this.Change(characteristic, () => { this.SetpointKpa = value[0] | value[1] << 8; this.ActivePreset = value[2]; }, this.SetpointValue);
            }

            if (characteristic.Equals(UnitsUuid) && value.Length == 1 && value[0] <= 1)
            {
                lock (this.sync) this.Units = value[0];
                return true;
            }

            var preset = Array.IndexOf(PresetValueUuids, characteristic);
            if (preset >= 0 && value.Length == 2)
            {
                return this.Change(characteristic, () => this.presetKpa[preset] = value[0] | value[1] << 8, () => U16(this.presetKpa[preset]));
            }

            preset = Array.IndexOf(PresetNameUuids, characteristic);
            if (preset >= 0 && value.Length <= 20)
            {
                return this.Change(characteristic, () => this.presetNames[preset] = Encoding.ASCII.GetString(value).TrimEnd('\0'), () => Padded(this.presetNames[preset], 20));
            }

            return this.OnBootloaderWrite(characteristic, value);
        }

        /// <summary>Sets or clears a trouble code's flags, records its details and notifies the diagnostic status.</summary>
        public void SetTroubleCode(int code, bool testFailed, bool pending)
        {
            byte[] bits;
            lock (this.sync)
            {
                this.SetBit(2 * (code - 1), testFailed);
                this.SetBit(2 * (code - 1) + 1, pending);

                // Details: status mask (test failed 0x01, pending 0x04, confirmed 0x08), aging
                // counter, the first snapshot and the latest one (current and set pressure, kPa).
                var details = this.troubleDetails[code - 1];
                var snapshot = U16(this.CurrentPressureKpa).Concat(U16(this.SetpointKpa)).ToArray();
                if (details[0] == 0)
                {
                    snapshot.CopyTo(details, 2);
                }

                details[0] = (byte)((testFailed ? 0x01 : 0) | (pending ? 0x04 : 0) | 0x08);
                details[1] = 0;
                snapshot.CopyTo(details, 6);
                bits = (byte[])this.troubleBits.Clone();
            }

            this.Notify(ControlServiceUuid, DiagnosticStatusUuid, bits);
        }

        public void Dispose()
        {
            this.timer.Dispose();
            this.daqTimer?.Dispose();
        }

        private static UUID Sig(string id) => UUID.FromString($"0000{id}-0000-1000-8000-00805f9b34fb");

        private static UUID Own(string id) => UUID.FromString($"{id}-3c1f-4b8e-9a57-0f2a1d5c7b10");

        private static byte[] U16(int value) => new[] { (byte)value, (byte)(value >> 8) };

        private static byte[] U32(uint value) => BitConverter.GetBytes(value);

        private static byte[] Padded(string text, int length)
        {
            var bytes = new byte[Math.Max(length, text.Length)];
            Encoding.ASCII.GetBytes(text, 0, text.Length, bytes, 0);
            return bytes;
        }

        private static BluetoothGattService Service(UUID uuid, UUID[] characteristics, GattProperty properties)
        {
            var service = new BluetoothGattService(uuid, GattServiceType.Primary);
            Add(service, characteristics, properties);
            return service;
        }

        private static void Add(BluetoothGattService service, UUID[] characteristics, GattProperty properties)
        {
            foreach (var uuid in characteristics)
            {
                var characteristic = new BluetoothGattCharacteristic(uuid, properties, GattPermission.Read | GattPermission.Write);
                if (properties.HasFlag(GattProperty.Notify))
                {
                    characteristic.AddDescriptor(new BluetoothGattDescriptor(ClientConfigurationUuid, GattDescriptorPermission.Read | GattDescriptorPermission.Write));
                }

                service.AddCharacteristic(characteristic);
            }
        }

        private byte[] SetpointValue() => new[] { (byte)this.SetpointKpa, (byte)(this.SetpointKpa >> 8), this.ActivePreset };

        private byte[] StatusValue()
        {
            var flags = (this.CompressorOn ? 1 : 0) | (this.ExhaustOpen ? 2 : 0) | (this.CompressorOn || this.ExhaustOpen ? 4 : 0);
            return new[] { (byte)flags, (byte)this.CurrentPressureKpa, (byte)(this.CurrentPressureKpa >> 8) };
        }

        /// <summary>Applies a write and notifies the characteristic's new value if it changed.</summary>
        private bool Change(UUID characteristic, Action apply, Func<byte[]> read)
        {
            byte[] before, after;
            lock (this.sync)
            {
                before = read();
                apply();
                after = read();
            }

            if (!before.SequenceEqual(after))
            {
                this.Notify(ControlServiceUuid, characteristic, after);
            }

            return true;
        }

        /// <summary>A query's reply, [id] then its data; null (no answer) for an id the controller does not know.</summary>
        private byte[] QueryReply(byte id)
        {
            lock (this.sync)
            {
                var head = new[] { id };
                if (id == 0xD0)
                {
                    return head.Concat(U32(this.IgnitionCount)).Concat(U32(this.BatteryCount)).Concat(U32(this.ValveCycleCount)).Concat(U32(this.CompressorCycleCount)).ToArray();
                }

                if (id == 0xD1)
                {
                    return head.Concat(U32((uint)this.poweredOn.Elapsed.TotalSeconds)).Concat(U32((uint)(this.compressorRunMilliseconds / 1000))).ToArray();
                }

                if (this.QueryStrings.TryGetValue(id, out var text))
                {
                    return head.Concat(Padded(text, 19)).ToArray();
                }

                return id >= 1 && id <= TroubleCodeCount ? head.Concat(this.troubleDetails[id - 1]).ToArray() : null;
            }
        }

        private void ClearTroubleCodes()
        {
            byte[] bits;
            lock (this.sync)
            {
                Array.Clear(this.troubleBits, 0, this.troubleBits.Length);
                foreach (var details in this.troubleDetails)
                {
                    Array.Clear(details, 0, details.Length);
                }

                bits = (byte[])this.troubleBits.Clone();
            }

            this.Notify(ControlServiceUuid, DiagnosticStatusUuid, bits);
        }

        private bool Bit(int bit) => (this.troubleBits[bit / 8] & (1 << (bit % 8))) != 0;

        private void SetBit(int bit, bool value)
        {
            this.troubleBits[bit / 8] = (byte)(value ? this.troubleBits[bit / 8] | (1 << (bit % 8)) : this.troubleBits[bit / 8] & ~(1 << (bit % 8)));
        }

        /// <summary>
        /// Moves the pressure one step towards the setpoint, with the compressor on below it and the
        /// exhaust open above it, counting their cycles and run time, and notifies the status.
        /// </summary>
        private void Tick(object state)
        {
            byte[] status;
            lock (this.sync)
            {
                var difference = this.SetpointKpa - this.CurrentPressureKpa;
                if (difference == 0 && !this.CompressorOn && !this.ExhaustOpen)
                {
                    return;
                }

                this.CompressorCycleCount += difference > 0 && !this.CompressorOn ? 1u : 0;
                this.ValveCycleCount += difference < 0 && !this.ExhaustOpen ? 1u : 0;
                this.CompressorOn = difference > 0;
                this.ExhaustOpen = difference < 0;
                this.compressorRunMilliseconds += this.CompressorOn ? TickMilliseconds : 0;

                var step = Math.Max(1, this.RateKpaPerSecond * TickMilliseconds / 1000);
                this.CurrentPressureKpa += Math.Max(-step, Math.Min(step, difference));
                status = this.StatusValue();
            }

            this.Notify(ControlServiceUuid, StatusUuid, status);
        }
    }
}
