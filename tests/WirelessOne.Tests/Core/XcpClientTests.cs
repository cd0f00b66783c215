/*
 * Exercises XcpProtocolClient against a simulated XCP slave reached through XcpSlaveLink, which
 * records every command byte it receives. The tests cover transfers in the slave's byte order,
 * flash programming with checksums, decoding a checksum reply, the retry of a lost reply, error
 * responses and DAQ packets updating memory-mapped signals. PlainTransport and PlainPacket let one
 * test run the BLE transport with a packet type other than BlePacket.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FenvoVex.Asam.Xcp.ProtocolLayer;
using FenvoVex.Asam.Xcp.ProtocolLayer.Commands;
using FenvoVex.Asam.Xcp.ProtocolLayer.Commands.Standard;
using FenvoVex.Asam.Xcp.TransportLayer;
using FenvoVex.Asam.Xcp.TransportLayer.Ble;
using FenvoVex.Data;
using FenvoVex.IO.BLE;
using FenvoVex.IO.Signals.Memory;
using SimulatedDevices;
using Xunit;
using ByteOrder = FenvoVex.BinaryData.ByteOrder;
using XcpByteOrder = FenvoVex.Asam.Xcp.ByteOrder;

namespace WirelessOne.Tests.Core
{
    public class XcpClientTests
    {
        /// <summary>
        /// A fresh zero-filled flash for each test, because xUnit builds a new instance for each.
        /// </summary>
        private readonly SimulatedMemory flash = new SimulatedMemory().Add(0, 0x10000, 0);

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public async Task Client_downloads_and_uploads_in_the_byte_order_the_ecu_reports(bool bigEndian)
        {
            var ecu = new XcpSlaveLink(new XcpSlave(flash) { BigEndian = bigEndian });
            var client = await ecu.Connect();
            Assert.Equal(ProtocolState.Connected, client.State);
            // The client takes its byte order from the slave's connect reply.
            Assert.Equal(bigEndian ? ByteOrder.BigEndian : ByteOrder.LittleEndian, client.ByteOrder.Order);

            var data = Enumerable.Range(1, 30).Select(i => (byte)i).ToArray();
            // A 30-byte and a 10-byte download; the recorded commands show that both 0xED and 0xF0
            // were used for them.
            await client.Download(0, 0x100, data, 0, 30);
            await client.Download(0, 0x200, data, 0, 10);
            Assert.Equal(data, flash.Read(0x100, 30));
            Assert.Equal(data.Take(10), flash.Read(0x200, 10));
            Assert.Contains((byte)0xED, ecu.Commands);
            Assert.Contains((byte)0xF0, ecu.Commands);

            var back = new byte[30];
            await client.Upload(0, 0x100, back, 0, 30);
            // The second upload overwrites back[0..3] with the bytes at 0x102, data[2..5], and
            // leaves the rest from the first upload.
            await client.Upload(0, 0x102, back, 0, 4);
            Assert.Equal(data.Skip(2).Take(4).Concat(data.Skip(4)), back);
            Assert.Contains((byte)0xF4, ecu.Commands);
            Assert.Contains((byte)0xF5, ecu.Commands);
        }

        [Fact]
        public async Task A_signal_downloads_in_the_byte_order_the_ecu_reports()
        {
            var ecu = new XcpSlaveLink(new XcpSlave(flash) { BigEndian = true });
            var memory = new Memory(0x40, new byte[] { 0x12, 0x34, 0x56, 0x78 });
            var client = await ecu.Connect(new MemoryMap { [0] = memory });
            var signal = new MemoryMappedUInteger { Address = 0x40, Size = 4 };
            signal.Update(memory);

            // The value 0x12345678 reaches flash as 12 34 56 78, the big-endian order the slave
            // reports.
            await client.Download(signal);

            Assert.Equal(0x12345678, signal.Value);
            Assert.Equal(new byte[] { 0x12, 0x34, 0x56, 0x78 }, flash.Read(0x40, 4));
        }

        [Fact]
        public async Task Client_programs_flash_in_blocks_and_builds_its_checksum()
        {
            // The slave accepts program blocks of at most 2 bytes; even so, progress is reported
            // only three times, ending at 100.
            var ecu = new XcpSlaveLink(new XcpSlave(flash) { MaximumBlockSizeProgram = 2 });
            var client = await ecu.Connect();
            var data = Enumerable.Range(0, 100).Select(i => (byte)(i * 7)).ToArray();
            var progress = new List<int>();

            await client.ProgramStart();
            await client.ProgramClear(0, 0x1000, 0x400);
            await client.Program(0, 0x1000, data, 0, data.Length, progress.Add, CancellationToken.None);

            Assert.Equal(data, flash.Read(0x1000, 100));
            // The byte after the data reads 0xFF because ProgramClear cleared it and nothing wrote
            // it.
            Assert.Equal(0xFF, flash.Read(0x1000 + 100, 1)[0]);
            Assert.Equal(new[] { 36, 72, 100 }, progress);
            Assert.Equal(XcpSlave.Crc32(data), await client.BuildChecksum(0, 0x1000, 100));

            // An offset and count into the source array put data[30..69] at 0x1200; a null
            // progress callback is accepted.
            await client.Program(0, 0x1200, data, 30, 40, null, CancellationToken.None);
            Assert.Equal(data.Skip(30).Take(40), flash.Read(0x1200, 40));
        }

        [Theory]
        [InlineData(0x05, false, 0x12345u)]
        [InlineData(0x01, true, 0x45u)]
        [InlineData(0x07, true, 0x1234u)]
        public void Checksum_reply_carries_its_value_in_four_bytes_in_the_ecu_byte_order(byte type, bool bigEndian, uint checksum)
        {
            var client = new XcpProtocolClient(new MemoryMap()) { ByteOrder = bigEndian ? XcpByteOrder.BigEndian : XcpByteOrder.LittleEndian };
            var value = BitConverter.GetBytes(checksum);
            if (bigEndian)
                Array.Reverse(value);

            // Reply layout: 0xFF, the checksum type, two bytes, then the value in four bytes; even
            // a value that fits in one byte, such as 0x45, takes four.
            var reply = new BuildChecksumResponse(client, new BlePacket(new byte[] { 0xFF, type, 0, 0 }.Concat(value).ToArray()));

            Assert.Equal(checksum, reply.Checksum);
        }

        [Fact]
        public async Task A_lost_reply_is_retried_over_a_transport_of_another_packet_type()
        {
            var lost = 0;
            // Drops only the first 0xFD command; the recorded 0xFF, 0xFD, 0xFD shows the connect
            // and then GetStatus sent twice.
            var ecu = new XcpSlaveLink(new XcpSlave(flash)) { Lose = command => command[0] == 0xFD && lost++ == 0 };
            var transport = new PlainTransport(ecu);
            await transport.Open();
            var client = new XcpProtocolClient(new MemoryMap()) { Transport = transport };
            await client.Connect();

            Assert.NotNull(await client.GetStatus());
            Assert.Equal(new byte[] { 0xFF, 0xFD, 0xFD }, ecu.Commands);
        }

        /// <summary>The BLE transport, but with packets of its own type.</summary>
        private class PlainTransport : XcpBleTransport, ITransport
        {
            public PlainTransport(IBleCharacteristic characteristic) : base(characteristic) { }

            /// <summary>
            /// Re-implements ITransport.CreatePacket, so calls made through the interface get a
            /// PlainPacket.
            /// </summary>
            IPacket ITransport.CreatePacket() => new PlainPacket();
        }

        private class PlainPacket : IPacket
        {
            /// <summary>
            /// Starts empty; setting Length resizes the array and keeps its bytes, and it must come
            /// before any Read or Write past the current end.
            /// </summary>
            private byte[] data = new byte[0];

            public byte this[int index] { get => data[index]; set => data[index] = value; }

            public int Length { get => data.Length; set => Array.Resize(ref data, value); }

            public void Read(int offset, byte[] buffer, int bufferOffset, int size) => Array.Copy(data, offset, buffer, bufferOffset, size);

            public void Write(int offset, byte[] buffer, int bufferOffset, int size) => Array.Copy(buffer, bufferOffset, data, offset, size);
        }

        [Fact]
        public async Task An_error_response_ends_the_session_and_carries_its_code()
        {
            // The slave is given a key function, Unlock is refused, and the error code 0x25
            // arrives in an ErrorResponseException.
            var client = await new XcpSlaveLink(new XcpSlave(flash, key => ~key)).Connect();
            var seed = await client.GetSeed(Resource.PGM);

            var error = await Assert.ThrowsAsync<ErrorResponseException>(() => client.Unlock(seed));
            Assert.Equal(0x25, error.ErrorCode);
            Assert.Equal(ProtocolState.Disconnected, client.State);
        }

        [Fact]
        public async Task Daq_list_is_set_up_in_the_ecu_and_its_packets_update_the_signals()
        {
            var slave = new XcpSlave(flash);
            var ecu = new XcpSlaveLink(slave);
            var memory = new SparseMemory();
            var map = new MemoryMap { [0] = memory };
            var signals = new MemoryMapped[]
            {
                new MemoryMappedInteger { Address = 0x10, Size = 2 },
                new MemoryMappedUInteger { Address = 0x20, Size = 4 },
                new MemoryMappedFloat { Address = 0x30, Size = 4 },
            };
            // Each signal gets a range in the sparse memory that the map exposes as its first
            // entry.
            foreach (var signal in signals)
                memory.AddRange(signal.Address, signal.Size);
            var list = DataAcquisitionList.FromSignals(signals, 7, 6);
            var client = await ecu.Connect(map);
            // Each DAQ packet the client receives is handed to the list together with the client's
            // memory map.
            client.DaqPacketReceived += (sender, e) => list.ProcessDaqPacket(e.Packet, client.MemoryMap);

            // Values go straight into the slave's flash: FE FF is -2, and 70000 and 1.5 are in
            // BitConverter's host order.
            flash.Write(0x10, new byte[] { 0xFE, 0xFF }, 0, 2);
            flash.Write(0x20, BitConverter.GetBytes(70000), 0, 4);
            flash.Write(0x30, BitConverter.GetBytes(1.5f), 0, 4);

            await list.Start(client, 0);
            // The slave's DAQ packets are pushed through the link with Notify.
            foreach (var packet in slave.DaqPackets())
                ecu.Notify(packet);

            Assert.Equal(-2, ((MemoryMappedInteger)signals[0]).Value);
            Assert.Equal(70000, ((MemoryMappedUInteger)signals[1]).Value);
            Assert.Equal(1.5, ((MemoryMappedFloat)signals[2]).Value);
        }
    }
}
