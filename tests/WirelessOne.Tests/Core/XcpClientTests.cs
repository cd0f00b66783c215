using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FenvoVex.Asam.Xcp.ProtocolLayer;
using FenvoVex.Asam.Xcp.ProtocolLayer.Commands;
using FenvoVex.Data;
using FenvoVex.IO.Signals.Memory;
using Xunit;
using ByteOrder = FenvoVex.BinaryData.ByteOrder;

namespace WirelessOne.Tests.Core
{
    public class XcpClientTests
    {
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public async Task Client_downloads_and_uploads_in_the_byte_order_the_ecu_reports(bool bigEndian)
        {
            var ecu = new TestEcu(bigEndian);
            var client = await ecu.Connect();
            Assert.Equal(ProtocolState.Connected, client.State);
            Assert.Equal(bigEndian ? ByteOrder.BigEndian : ByteOrder.LittleEndian, client.ByteOrder.Order);

            var data = Enumerable.Range(1, 30).Select(i => (byte)i).ToArray();
            await client.Download(0, 0x100, data, 0, 30);
            await client.Download(0, 0x200, data, 0, 10);
            Assert.Equal(data, ecu.Flash.Skip(0x100).Take(30));
            Assert.Equal(data.Take(10), ecu.Flash.Skip(0x200).Take(10));
            Assert.Contains((byte)0xED, ecu.Commands);
            Assert.Contains((byte)0xF0, ecu.Commands);

            var back = new byte[30];
            await client.Upload(0, 0x100, back, 0, 30);
            await client.Upload(0, 0x102, back, 0, 4);
            Assert.Equal(data.Skip(2).Take(4).Concat(data.Skip(4)), back);
            Assert.Contains((byte)0xF4, ecu.Commands);
            Assert.Contains((byte)0xF5, ecu.Commands);
        }

        [Fact]
        public async Task A_signal_downloads_in_the_byte_order_the_ecu_reports()
        {
            var ecu = new TestEcu(bigEndian: true);
            var memory = new Memory(0x40, new byte[] { 0x12, 0x34, 0x56, 0x78 });
            var client = await ecu.Connect(new MemoryMap { [0] = memory });
            var signal = new MemoryMappedUInteger { Address = 0x40, Size = 4 };
            signal.Update(memory);

            await client.Download(signal);

            Assert.Equal(0x12345678, signal.Value);
            Assert.Equal(new byte[] { 0x12, 0x34, 0x56, 0x78 }, ecu.Flash.Skip(0x40).Take(4));
        }

        [Fact]
        public async Task Client_programs_flash_in_blocks_and_builds_its_checksum()
        {
            var ecu = new TestEcu();
            var client = await ecu.Connect();
            var data = Enumerable.Range(0, 100).Select(i => (byte)(i * 7)).ToArray();
            var progress = new List<int>();

            await client.ProgramStart();
            await client.ProgramClear(0, 0x1000, 0x400);
            await client.Program(0, 0x1000, data, 0, data.Length, progress.Add, CancellationToken.None);

            Assert.Equal(data, ecu.Flash.Skip(0x1000).Take(100));
            Assert.Equal(0xFF, ecu.Flash[0x1000 + 100]);
            Assert.Equal(new[] { 36, 72, 100 }, progress);
            Assert.Equal(new SumChecksum().Calculate(data), await client.BuildChecksum(0, 0x1000, 100));
        }

        [Fact]
        public async Task An_error_response_ends_the_session_and_carries_its_code()
        {
            var ecu = new TestEcu();
            var client = await ecu.Connect();
            var seed = await client.GetSeed(Resource.PGM);
            await client.Unlock(~seed);

            var error = await Assert.ThrowsAsync<ErrorResponseException>(() => client.Unlock(seed));
            Assert.Equal(0x25, error.ErrorCode);
            Assert.Equal(ProtocolState.Disconnected, client.State);
        }

        [Fact]
        public async Task Daq_list_is_set_up_in_the_ecu_and_its_packets_update_the_signals()
        {
            var ecu = new TestEcu();
            var memory = new SparseMemory();
            var map = new MemoryMap { [0] = memory };
            var signals = new MemoryMapped[]
            {
                new MemoryMappedInteger { Address = 0x10, Size = 2 },
                new MemoryMappedUInteger { Address = 0x20, Size = 4 },
                new MemoryMappedFloat { Address = 0x30, Size = 4 },
            };
            foreach (var signal in signals)
                memory.AddRange(signal.Address, signal.Size);
            var list = DataAcquisitionList.FromSignals(signals, 7, 6);
            var client = await ecu.Connect(map);
            client.DaqPacketReceived += (sender, e) => list.ProcessDaqPacket(e.Packet, client.MemoryMap);

            await list.Start(client, 0);
            ecu.Notify(new byte[] { TestEcu.FirstPid + 1 }.Concat(ecu.Encode(0x3FC00000)).ToArray());
            ecu.Notify(new byte[] { TestEcu.FirstPid, 0xFE, 0xFF }.Concat(ecu.Encode(70000)).ToArray());

            Assert.Equal(new[] { (0x10u, 2), (0x20u, 4), (0x30u, 4) }, ecu.DaqEntries);
            Assert.Equal(-2, ((MemoryMappedInteger)signals[0]).Value);
            Assert.Equal(70000, ((MemoryMappedUInteger)signals[1]).Value);
            Assert.Equal(1.5, ((MemoryMappedFloat)signals[2]).Value);
        }
    }
}
