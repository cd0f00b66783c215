using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenvoVex.Asam.Xcp.ProtocolLayer.Commands;
using FenvoVex.Data;
using FenvoVex.Packages;
using iAirPortable;
using SimulatedDevices;
using WirelessOneDroid.FirmwareUpdates;
using Xunit;

namespace WirelessOne.Tests.Firmware
{
    /// <summary>
    /// The app's XcpInterface flashing the package's MCP image into the simulated MCP bootloader, over a bootloader
    /// data characteristic wired straight to it.
    /// </summary>
    public class XcpInterfaceTests
    {
        private const uint Slope = 3666479889, Offset = 802743789;

        private readonly SimulatedMemory flash = new SimulatedMemory().Add(SimulatedController.McpVersionAddress, 0x1000).Add(SimulatedController.McpInterlockAddress, 0x400, 0);
        private readonly XcpSlaveLink link;
        private readonly List<string> status = new List<string>();
        private readonly Controller mcp = FirmwareUpdateAssetManager.GetAssetPackage("WirelessONE Package.pkg", new FirmwareUpdateService()).Controllers[1u];
        private readonly Memory interlock = FirmwareUpdateAssetManager.ReadAssetInterlockFile("KEA128 Interlock.hex", new FirmwareUpdateService());

        public XcpInterfaceTests()
        {
            this.link = new XcpSlaveLink(new XcpSlave(this.flash, seed => unchecked(seed * Slope + Offset)));
        }

        private async Task Flash(uint slope)
        {
            var xcp = new XcpInterface();
            await xcp.Open(this.link);
            await xcp.Flash(this.mcp, this.interlock, slope, Offset, p => { }, this.status.Add);
        }

        [Fact]
        public async Task A_lost_reply_in_program_block_mode_is_retried_and_the_image_is_flashed()
        {
            var lost = 0;
            this.link.Lose = command => command[0] == 0xCA && lost++ == 0;

            await this.Flash(Slope);

            var segment = this.mcp.Images[0].Segments[1];
            Assert.Equal(segment.Data, this.flash.Read(segment.Address, segment.Length));
            Assert.Equal("1.4.0", System.Text.Encoding.ASCII.GetString(this.flash.Read(SimulatedController.McpVersionAddress, 5)));
            Assert.Equal(this.interlock.Data, this.flash.Read(SimulatedController.McpInterlockAddress, this.interlock.Length));
        }

        [Fact]
        public async Task A_wrong_key_is_refused_and_nothing_is_flashed()
        {
            var error = await Assert.ThrowsAsync<ErrorResponseException>(() => this.Flash(Slope + 1));

            Assert.Equal(XcpSlave.ErrorAccessLocked, error.ErrorCode);
            Assert.All(this.flash.Read(SimulatedController.McpVersionAddress, 0x1000), b => Assert.Equal(0xFF, b));
        }

        [Fact]
        public async Task A_checksum_mismatch_stops_the_flash_with_its_message()
        {
            this.mcp.Images[0].Segments[0].Checksum ^= 1;

            await Assert.ThrowsAsync<Exception>(() => this.Flash(Slope));

            Assert.Contains("Programming failed. Checksum Invalid.", this.status);
            Assert.Equal("Disconnected", this.status.Last());
            Assert.DoesNotContain(this.status, s => s.StartsWith("Segment successfully"));
        }
    }
}
