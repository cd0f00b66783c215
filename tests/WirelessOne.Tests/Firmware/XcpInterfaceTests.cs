/*
 * Builds simulated flash memory with a version region and an interlock region. Over it sits an XCP
 * slave whose key is computed from the seed with the same constants passed to Flash, reached
 * through a link that drops the first command starting with 0xCA. After opening and flashing, the
 * test reads the memory back and expects the image segment, the version text and the interlock
 * bytes in place, so one lost reply must be retried rather than end the flash.
 */
using System.Threading.Tasks;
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
        [Fact]
        public async Task A_lost_reply_in_program_block_mode_is_retried_and_the_image_is_flashed()
        {
            // The key is seed * Slope + Offset with unchecked wrap-around modulo 2^32, so seed 0
            // gives Offset. Flash gets the same pair, so both sides compute the same key.
            const uint Slope = 3666479889, Offset = 802743789;
            var flash = new SimulatedMemory().Add(SimulatedController.McpVersionAddress, 0x1000).Add(SimulatedController.McpInterlockAddress, 0x400, 0);
            var link = new XcpSlaveLink(new XcpSlave(flash, seed => unchecked(seed * Slope + Offset)));
            var mcp = FirmwareUpdateAssetManager.GetAssetPackage("WirelessONE Package.pkg", new FirmwareUpdateService()).Controllers[1u];
            var interlock = FirmwareUpdateAssetManager.ReadAssetInterlockFile("KEA128 Interlock.hex", new FirmwareUpdateService());
            var lost = 0;
            // lost++ == 0 compares before incrementing, so only the first 0xCA command is lost and
            // every later one goes through.
            link.Lose = command => command[0] == 0xCA && lost++ == 0;

            var xcp = new XcpInterface();
            await xcp.Open(link);
            await xcp.Flash(mcp, interlock, Slope, Offset, p => { }, s => { });

            // Segment 1 of the first image must appear byte for byte at its own address.
            var segment = mcp.Images[0].Segments[1];
            Assert.Equal(segment.Data, flash.Read(segment.Address, segment.Length));
            Assert.Equal("1.4.0", System.Text.Encoding.ASCII.GetString(flash.Read(SimulatedController.McpVersionAddress, 5)));
            Assert.Equal(interlock.Data, flash.Read(SimulatedController.McpInterlockAddress, interlock.Length));
        }
    }
}
