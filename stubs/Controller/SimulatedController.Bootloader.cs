// Stand-in for the device: the simulated controller's two bootloaders (BCP, the Bluetooth processor, and MCP, the
// main processor) with their flash memories; not the controller's firmware.
namespace SimulatedDevices
{
    using System;
    using System.Text;
    using System.Threading.Tasks;
    using Java.Util;

    /// <summary>
    /// Bootloader modes: writing 1 to the bootloader status restarts the BCP into its bootloader (the link drops and
    /// comes back), 2 hands the bootloader data to the MCP's bootloader (the link stays), 0 restarts into the
    /// application. In a bootloader, XCP on the bootloader data reaches that processor's <see cref="XcpSlave"/> over its
    /// flash; after PROGRAM_RESET the processor runs the flashed application and reports the version its image holds
    /// at the version address (32 bytes, NUL-padded).
    /// </summary>
    public partial class SimulatedController
    {
        public const uint BcpVersionAddress = 0x10000;
        public const uint McpVersionAddress = 0x4000;
        public const uint McpInterlockAddress = 0x20000000;

        private XcpSlave bootloader;

        /// <summary>0 application, 1 BCP bootloader, 2 MCP bootloader (byte 0 of the bootloader status).</summary>
        public byte Mode { get; private set; }

        public SimulatedMemory BcpFlash { get; } = new SimulatedMemory().Add(BcpVersionAddress, 0x1000);

        /// <summary>The MCP's flash and the RAM that the interlock is downloaded to.</summary>
        public SimulatedMemory McpFlash { get; } = new SimulatedMemory().Add(McpVersionAddress, 0x1000).Add(McpInterlockAddress, 0x400, 0);

        /// <summary>The key for a seed: bootloaders before 1.2 take the seed (BCP) or another pair (MCP).</summary>
        private static Func<uint, uint> Key(string bootloaderVersion, uint slope, uint offset, uint oldSlope, uint oldOffset)
        {
            var old = Version.Parse(bootloaderVersion) < new Version(1, 2);
            return seed => unchecked(seed * (old ? oldSlope : slope) + (old ? oldOffset : offset));
        }

        private static string ImageVersion(SimulatedMemory flash, uint address) => Encoding.ASCII.GetString(flash.Read(address, 32)).Split('\0')[0];

        private bool OnBootloaderWrite(UUID characteristic, byte[] value)
        {
            if (characteristic.Equals(BootloaderStatusUuid) && value.Length == 1 && value[0] <= 2)
            {
                if (value[0] == 2)
                {
                    this.Boot(this.McpFlash, Key(this.QueryStrings[0x91], 3666479889, 802743789, 1103515245, 2217337987), () =>
                    {
                        this.QueryStrings[0xA1] = ImageVersion(this.McpFlash, McpVersionAddress);
                        this.Mode = 0;
                    });
                    this.Mode = 2;
                }
                else
                {
                    this.Restart(value[0]);
                }

                return true;
            }

            if (!characteristic.Equals(BootloaderDataUuid))
            {
                return false;
            }

            var reply = this.Mode != 0 ? this.bootloader.Answer(value) : this.ApplicationAnswer(value);
            if (reply != null)
            {
                this.Notify(BootloaderServiceUuid, BootloaderDataUuid, reply);
            }

            return true;
        }

        private void Boot(SimulatedMemory flash, Func<uint, uint> key, Action reset)
        {
            this.bootloader = new XcpSlave(flash, key);
            this.bootloader.ProgramReset += reset;
        }

        /// <summary>The BCP restarts, into its bootloader (1) or the application (0): the link drops just after the write is answered.</summary>
        private void Restart(byte mode)
        {
            if (mode == 1)
            {
                this.Boot(this.BcpFlash, Key(this.FirmwareRevision, 3850742645, 2573361785, 1, 0), () =>
                {
                    this.SoftwareRevision = ImageVersion(this.BcpFlash, BcpVersionAddress);
                    this.Restart(0);
                });
            }

            Task.Delay(100).ContinueWith(t =>
            {
                this.Mode = mode;
                this.DropConnections();
            });
        }
    }
}
