using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FenvoVex.IO.BLE;
using iAirPortable;

namespace WirelessOnePortable
{
    /// <summary>
    /// The WirelessONE controller: the air device with its setpoint, status, three presets, units
    /// and usage data, whose characteristics sit in the control service. Created once, on the UI
    /// thread, after the platform manager is set.
    /// </summary>
    public class WirelessOneDevice : AirDevice
    {
        private static readonly Guid SetpointUuid = new Guid("6e4a1010-3c1f-4b8e-9a57-0f2a1d5c7b10");
        private static readonly Guid StatusUuid = new Guid("6e4a1011-3c1f-4b8e-9a57-0f2a1d5c7b10");
        private static readonly Guid UnitsUuid = new Guid("6e4a1012-3c1f-4b8e-9a57-0f2a1d5c7b10");
        private static readonly Guid[] PresetValueUuids =
        {
            new Guid("6e4a1013-3c1f-4b8e-9a57-0f2a1d5c7b10"),
            new Guid("6e4a1014-3c1f-4b8e-9a57-0f2a1d5c7b10"),
            new Guid("6e4a1015-3c1f-4b8e-9a57-0f2a1d5c7b10"),
        };
        private static readonly Guid[] PresetNameUuids =
        {
            new Guid("6e4a1016-3c1f-4b8e-9a57-0f2a1d5c7b10"),
            new Guid("6e4a1017-3c1f-4b8e-9a57-0f2a1d5c7b10"),
            new Guid("6e4a1018-3c1f-4b8e-9a57-0f2a1d5c7b10"),
        };

        private static WirelessOneDevice instance;

        /// <summary>
        /// Each characteristic found at setup with the handler that takes its value, read at sync
        /// and notified afterwards.
        /// </summary>
        private readonly List<KeyValuePair<IBleCharacteristic, Action<IBleCharacteristic, byte[]>>> characteristics =
            new List<KeyValuePair<IBleCharacteristic, Action<IBleCharacteristic, byte[]>>>();

        private WirelessOneDevice()
        {
            UsageData = new WirelessOneUsageData(QueryInterface);
            Diagnostics.TroubleCodes.AddRange(CreateTroubleCodes());
        }

        public static WirelessOneDevice Instance => instance ?? (instance = new WirelessOneDevice());

        /// <summary>
        /// Names that a controller's advertised name contains.
        /// </summary>
        public static string[] DeviceNames { get; } = { "WirelessONE" };

        public DeviceController DeviceController => Controller;

        public WirelessOneUsageData UsageData { get; }

        public WirelessOneSetpoint Setpoint { get; } = new WirelessOneSetpoint();
        public WirelessOneStatus Status { get; } = new WirelessOneStatus();
        public WirelessOnePreset Preset1 { get; } = new WirelessOnePreset();
        public WirelessOnePreset Preset2 { get; } = new WirelessOnePreset();
        public WirelessOnePreset Preset3 { get; } = new WirelessOnePreset();
        public WirelessOneUnitConfig UnitConfig { get; } = new WirelessOneUnitConfig();

        private WirelessOnePreset[] Presets => new[] { Preset1, Preset2, Preset3 };

        /// <summary>
        /// Looked up with FirstOrDefault: in bootloader mode they may be missing, and then stay
        /// null.
        /// </summary>
        protected override void SetupCharacteristics(IBleDevice bleDevice)
        {
            var service = bleDevice.Services.FirstOrDefault(p => p.Uuid == AirUuids.ControlServiceUuid);

            IBleCharacteristic Subscribe(Guid uuid, Action<IBleCharacteristic, byte[]> update)
            {
                var characteristic = service?.Characteristics.FirstOrDefault(p => p.Uuid == uuid);
                if (characteristic != null)
                {
                    characteristic.ValueChanged += update;
                    characteristics.Add(new KeyValuePair<IBleCharacteristic, Action<IBleCharacteristic, byte[]>>(characteristic, update));
                }

                return characteristic;
            }

            Setpoint.Characteristic = Subscribe(SetpointUuid, Setpoint.Update);
            Subscribe(StatusUuid, Status.Update);
            UnitConfig.Characteristic = Subscribe(UnitsUuid, UnitConfig.Update);
            for (var i = 0; i < Presets.Length; i++)
            {
                Presets[i].ValueCharacteristic = Subscribe(PresetValueUuids[i], Presets[i].UpdateValue);
                Presets[i].NameCharacteristic = Subscribe(PresetNameUuids[i], Presets[i].UpdateName);
            }
        }

        protected override void NullifyCharacteristics()
        {
            foreach (var pair in characteristics)
            {
                pair.Key.ValueChanged -= pair.Value;
            }

            characteristics.Clear();
            Setpoint.Characteristic = null;
            UnitConfig.Characteristic = null;
            foreach (var preset in Presets)
            {
                preset.ValueCharacteristic = null;
                preset.NameCharacteristic = null;
            }
        }

        /// <summary>
        /// Turns on the notifications the device sends (query replies, trouble codes and its own
        /// values), then reads its values.
        /// </summary>
        protected override async Task SynchronizeFromDevice()
        {
            var notifying = new[] { QueryInterface.QueryCharacteristic, Diagnostics.DiagnosticCharacteristic }
                .Concat(characteristics.Select(p => p.Key))
                .Where(p => p.Properties.HasFlag(CharacteristicProperties.Notify));
            foreach (var characteristic in notifying)
            {
                await characteristic.SetConfiguration(CharacteristicConfiguration.Notifications);
            }

            foreach (var pair in characteristics)
            {
                pair.Value(pair.Key, await pair.Key.Read());
            }
        }

        /// <summary>
        /// Runs a change notification on the given context (the UI thread), or at once without one.
        /// </summary>
        internal static void Raise(SynchronizationContext context, Action raise)
        {
            if (context == null)
            {
                raise();
            }
            else
            {
                context.Post(state => raise(), null);
            }
        }

        /// <summary>
        /// The controller's trouble codes. Code n (from 0) has query index n + 1, its test-failed
        /// flag at bit 2n and its pending flag at bit 2n + 1 of the diagnostic status.
        /// </summary>
        private static IEnumerable<DiagnosticTroubleCode> CreateTroubleCodes()
        {
            var codes = new[]
            {
                new[] { "C0101", "Compressor over temperature", "The compressor got too hot and was switched off to cool down. Let it cool and check the air flow around it." },
                new[] { "C0102", "Compressor run time exceeded", "The compressor ran longer than allowed without reaching the setpoint. Check the system for air leaks." },
                new[] { "V0201", "Exhaust valve fault", "The exhaust valve did not respond as commanded. Check its wiring and connector." },
                new[] { "S0301", "Pressure sensor fault", "The pressure sensor reads out of range. Check the sensor and its wiring." },
                new[] { "E0401", "Low supply voltage", "The supply voltage dropped below the working range. Check the battery and the power connections." },
                new[] { "N0501", "Module communication lost", "The main control processor stopped answering. Switch the system off and on again." },
            };

            return codes.Select((code, n) => new DiagnosticTroubleCode
            {
                Index = (byte)(n + 1),
                TestFailedBitLocation = 2 * n,
                PendingBitLocation = 2 * n + 1,
                Identifier = code[0],
                ShortDescription = code[1],
                LongDescription = code[2],
            });
        }
    }
}
