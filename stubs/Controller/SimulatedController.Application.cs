// Stand-in for the device: the simulated controller's application-mode XCP (calibration and measurement of its own
// values, with the A2L its firmware embeds); not the controller's firmware.
namespace SimulatedDevices
{
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Threading;

    /// <summary>
    /// In the application, XCP on the bootloader data reaches an <see cref="XcpSlave"/> over the application's memory:
    /// the setpoint (0x100), preset 1 (0x102) and the current pressure (0x110), in kPa (16 bits, little-endian), and the
    /// deflated A2L that names them (its length and the length's complement at 0x18000, the A2L at 0x18008). The values
    /// follow the controller's state; a download to the setpoint or the preset sets them as a Bluetooth write does.
    /// Started DAQ lists send their packets every 100 ms.
    /// </summary>
    public partial class SimulatedController
    {
        public const uint SetpointAddress = 0x100;
        public const uint Preset1Address = 0x102;
        public const uint PressureAddress = 0x110;
        public const uint A2lAddress = 0x18000;

        private static readonly string EmbeddedA2l = new StreamReader(typeof(SimulatedController).Assembly.GetManifestResourceStream("WirelessONE.a2l")).ReadToEnd();

        private XcpSlave application;
        private Timer daqTimer;

        /// <summary>The A2L the firmware embeds (the WirelessONE.a2l beside this file); null for a firmware without one.</summary>
        public string A2l { get; set; } = EmbeddedA2l;

        private XcpSlave Application
        {
            get
            {
                if (this.application == null)
                {
                    var memory = new SimulatedMemory().Add(SetpointAddress, 0x20, 0);
                    if (this.A2l == null)
                    {
                        memory.Add(A2lAddress, 8);
                    }
                    else
                    {
                        var deflated = new MemoryStream();
                        using (var deflater = new DeflateStream(deflated, CompressionMode.Compress))
                        {
                            var text = System.Text.Encoding.ASCII.GetBytes(this.A2l);
                            deflater.Write(text, 0, text.Length);
                        }

                        var a2l = deflated.ToArray();
                        var length = (uint)a2l.Length;
                        memory.Add(A2lAddress, 8 + a2l.Length);
                        memory.Write(A2lAddress, U32(length).Concat(U32(~length)).Concat(a2l).ToArray(), 0, 8 + a2l.Length);
                    }

                    this.application = new XcpSlave(memory);
                    this.daqTimer = new Timer(this.SendDaq, null, 100, 100);
                }

                return this.application;
            }
        }

        /// <summary>Answers one application XCP command over memory holding the current values, then applies a changed setpoint or preset.</summary>
        private byte[] ApplicationAnswer(byte[] command)
        {
            byte[] reply;
            int setpoint, preset;
            lock (this.sync)
            {
                var memory = this.Application.Memory;
                this.StoreValues();
                reply = this.application.Answer(command);
                setpoint = U16(memory.Read(SetpointAddress, 2));
                preset = U16(memory.Read(Preset1Address, 2));
            }

            this.Change(SetpointUuid, () => this.SetpointKpa = setpoint, this.SetpointValue);
            this.Change(PresetValueUuids[0], () => this.presetKpa[0] = preset, () => U16(this.presetKpa[0]));

            return reply;
        }

        private static int U16(byte[] value) => value[0] | value[1] << 8;

        private void StoreValues()
        {
            var memory = this.application.Memory;
            memory.Write(SetpointAddress, U16(this.SetpointKpa), 0, 2);
            memory.Write(Preset1Address, U16(this.presetKpa[0]), 0, 2);
            memory.Write(PressureAddress, U16(this.CurrentPressureKpa), 0, 2);
        }

        private void SendDaq(object state)
        {
            System.Collections.Generic.IList<byte[]> packets;
            lock (this.sync)
            {
                if (this.Mode != 0)
                {
                    return;
                }

                this.StoreValues();
                packets = this.application.DaqPackets();
            }

            foreach (var packet in packets)
            {
                this.Notify(BootloaderServiceUuid, BootloaderDataUuid, packet);
            }
        }
    }
}
