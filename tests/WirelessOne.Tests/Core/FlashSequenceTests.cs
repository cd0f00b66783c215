/*
 * Runs XcpFlashSequence against a simulated XCP slave over an in-memory link, then inspects the
 * flash, the progress and status events, and the command bytes the link recorded. ControllerImage
 * builds a one-image controller whose segment checksums are set to the slave's CRC-32, so
 * verification passes unless a test alters one. Each test gets its own flash, because xUnit
 * creates a new class instance per test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FenvoVex.Asam.Xcp.ProtocolLayer;
using FenvoVex.Data;
using FenvoVex.Packages;
using FenvoVex.Protocols.FlashSequences;
using SimulatedDevices;
using Xunit;

namespace WirelessOne.Tests.Core
{
    public class FlashSequenceTests
    {
        /// <summary>
        /// 0x10000 bytes from address 0, filled with 0, so an erased byte reading 0xFF tells erased
        /// from untouched.
        /// </summary>
        private readonly SimulatedMemory flash = new SimulatedMemory().Add(0, 0x10000, 0);

        /// <summary>The image's segments carry the CRC-32 that the slave builds.</summary>
        private static Controller ControllerImage(byte[] data)
        {
            var controller = new Controller();
            // 0x300 bytes at 0x2300 with erase granularity 0x400 span the blocks starting at
            // 0x2000 and 0x2400, giving two segments.
            controller.Images.Add(new Image(new Memory(0x2300, data), 0x400, new SumChecksum(), null));
            controller.Images[0].Segments.ForEach(segment => segment.Checksum = XcpSlave.Crc32(segment.Data));
            return controller;
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public async Task Flash_sequence_programs_every_segment_then_resets(bool withInterlock)
        {
            var ecu = new XcpSlaveLink(new XcpSlave(flash));
            var client = await ecu.Connect();
            var data = Enumerable.Range(0, 0x300).Select(i => (byte)(i ^ 0x5A)).ToArray();
            var interlock = withInterlock ? new Memory(0x8000, new byte[] { 1, 2, 3, 4 }) : null;
            var sequence = new XcpFlashSequence(client, ControllerImage(data), CancellationToken.None, interlock);
            var progress = new List<int>();
            sequence.ProgressChanged += (sender, p) => progress.Add(p);

            await sequence.Run();

            Assert.Equal(data, flash.Read(0x2300, 0x300));
            // 0x2000 lies before the data but in the same erase block, so 0xFF there shows the
            // whole block was cleared.
            Assert.Equal(0xFF, flash.Read(0x2000, 1)[0]);
            Assert.Equal(100, progress.Last());
            // 0xCF is the last command sent, yet the client ends Disconnected, so no separate
            // disconnect command follows it.
            Assert.Equal(0xCF, ecu.Commands.Last());
            Assert.Equal(ProtocolState.Disconnected, client.State);
            // 0xCC is sent only when an interlock is given, and only then are its four bytes
            // written at 0x8000.
            Assert.Equal(withInterlock, ecu.Commands.Contains(0xCC));
            Assert.Equal(withInterlock ? new byte[] { 1, 2, 3, 4 } : new byte[4], flash.Read(0x8000, 4));
        }

        [Fact]
        public async Task Flash_sequence_erases_every_block_that_a_segment_spans()
        {
            var client = await new XcpSlaveLink(new XcpSlave(flash)).Connect();
            var data = Enumerable.Range(0, 0x300).Select(i => (byte)i).ToArray();
            var segment = new Segment(new Memory(0x2300, data), new SumChecksum(), null) { Checksum = XcpSlave.Crc32(data) };
            var controller = new Controller();
            controller.Images.Add(new Image { EraseGranularity = 0x400, Segments = { segment } });

            await new XcpFlashSequence(client, controller, CancellationToken.None).Run();

            Assert.Equal(data, flash.Read(0x2300, 0x300));
            // 0x2000 and 0x27FF are the first and last bytes of the two 0x400 blocks that the data
            // from 0x2300 to 0x25FF touches.
            Assert.Equal(new byte[] { 0xFF, 0xFF }, new[] { flash.Read(0x2000, 1)[0], flash.Read(0x27FF, 1)[0] });
        }

        [Fact]
        public async Task Flash_sequence_stops_and_disconnects_when_a_checksum_differs()
        {
            var ecu = new XcpSlaveLink(new XcpSlave(flash));
            var client = await ecu.Connect();
            var controller = ControllerImage(new byte[0x100]);
            // One more than the slave's CRC, so the checksum comparison fails.
            controller.Images[0].Segments[0].Checksum += 1;
            var sequence = new XcpFlashSequence(client, controller, CancellationToken.None);
            var status = new List<string>();
            sequence.Output += (sender, message) => status.Add(message);

            await Assert.ThrowsAsync<Exception>(sequence.Run);

            Assert.Contains("Programming failed. Checksum Invalid.", status);
            Assert.Equal("Disconnected", status.Last());
            // No segment is reported done, the last command is 0xFE rather than 0xCF, and the
            // client is left disconnected.
            Assert.DoesNotContain(status, s => s.StartsWith("Segment successfully"));
            Assert.Equal(0xFE, ecu.Commands.Last());
            Assert.DoesNotContain((byte)0xCF, ecu.Commands);
            Assert.Equal(ProtocolState.Disconnected, client.State);
        }

        [Fact]
        public async Task Canceled_flash_sequence_still_disconnects()
        {
            var ecu = new XcpSlaveLink(new XcpSlave(flash));
            var client = await ecu.Connect();
            // The token is canceled before Run starts; the expected status list shows that a
            // disconnect is still sent.
            var sequence = new XcpFlashSequence(client, ControllerImage(new byte[0x100]), new CancellationToken(true));
            var status = new List<string>();
            sequence.Output += (sender, message) => status.Add(message);

            await Assert.ThrowsAsync<OperationCanceledException>(sequence.Run);

            Assert.Equal(new[] { "Flash sequence canceled.", "Disconnecting... ", "Disconnected" }, status);
            Assert.Equal(0xFE, ecu.Commands.Last());
            Assert.Equal(ProtocolState.Disconnected, client.State);
        }
    }
}
