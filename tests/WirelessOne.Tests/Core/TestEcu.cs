using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenvoVex.Asam.Xcp.ProtocolLayer;
using FenvoVex.Asam.Xcp.TransportLayer.Ble;
using FenvoVex.BinaryData;
using FenvoVex.Checksums;
using FenvoVex.Data;
using FenvoVex.IO.BLE;

namespace WirelessOne.Tests.Core
{
    /// <summary>
    /// An ECU played by the tests: the BLE characteristic an XcpBleTransport talks through. Each
    /// written command is answered at once by a notification, over 64 KiB of flash at address 0.
    /// </summary>
    public class TestEcu : IBleCharacteristic
    {
        public const uint Seed = 0x12345678;
        public const byte FirstPid = 0x10;

        private readonly bool bigEndian;
        private readonly BinaryEncoding encoding;
        private uint mta;
        private int programRemaining;

        public TestEcu(bool bigEndian = false)
        {
            this.bigEndian = bigEndian;
            this.encoding = bigEndian ? BinaryEncoding.BigEndian : BinaryEncoding.LittleEndian;
        }

        public event Action<IBleCharacteristic, byte[]> ValueChanged;

        public byte[] Flash { get; } = new byte[0x10000];
        public List<byte> Commands { get; } = new List<byte>();
        public List<(uint Address, int Size)> DaqEntries { get; } = new List<(uint, int)>();
        public byte MaxBlockSize { get; set; } = 2;

        public CharacteristicProperties Properties => CharacteristicProperties.Write | CharacteristicProperties.Notify;
        public Guid Uuid => Guid.Empty;
        public byte[] Value { get; private set; }

        /// <summary>
        /// Connects a client to this ECU through a BLE transport.
        /// </summary>
        public async Task<XcpProtocolClient> Connect(IMemoryMap memoryMap = null)
        {
            var transport = new XcpBleTransport(this);
            await transport.Open();
            var client = new XcpProtocolClient(memoryMap ?? new MemoryMap()) { Transport = transport };
            await client.Connect();
            return client;
        }

        public void Notify(params byte[] packet)
        {
            Value = packet;
            ValueChanged?.Invoke(this, packet);
        }

        public byte[] Encode(uint value) => encoding.Encode(value);

        public Task SetConfiguration(CharacteristicConfiguration configuration) => Task.CompletedTask;

        public Task<byte[]> Read() => Task.FromResult(Value);

        public Task Write(byte[] value, bool response = true)
        {
            var reply = Answer(value);
            if (reply != null)
                Notify(reply);
            return Task.CompletedTask;
        }

        private byte[] Answer(byte[] c)
        {
            Commands.Add(c[0]);
            var ok = new byte[] { 0xFF };
            switch (c[0])
            {
                case 0xFF: // CONNECT
                    return new byte[] { 0xFF, 0x15, (byte)(bigEndian ? 1 : 0), 20 }.Concat(encoding.Encode((ushort)20)).Concat(new byte[] { 1, 1 }).ToArray();
                case 0xF8: // GET_SEED
                    return new byte[] { 0xFF, 4 }.Concat(Encode(Seed)).ToArray();
                case 0xF7: // UNLOCK
                    return encoding.DecodeUInt32(c, 2) == ~Seed ? ok : new byte[] { 0xFE, 0x25 };
                case 0xF6: // SET_MTA
                    mta = encoding.DecodeUInt32(c, 4);
                    return ok;
                case 0xF4: // SHORT_UPLOAD
                    mta = encoding.DecodeUInt32(c, 4);
                    goto case 0xF5;
                case 0xF5: // UPLOAD
                    var data = ok.Concat(Flash.Skip((int)mta).Take(c[1])).ToArray();
                    mta += c[1];
                    return data;
                case 0xED: // SHORT_DOWNLOAD
                    mta = encoding.DecodeUInt32(c, 4);
                    Store(c, 8);
                    return ok;
                case 0xF0: // DOWNLOAD
                    Store(c, 2);
                    return ok;
                case 0xD2: // PROGRAM_START
                    return new byte[] { 0xFF, 0, 0, 20, MaxBlockSize, 0, 0 };
                case 0xD1: // PROGRAM_CLEAR
                    Array.Fill(Flash, (byte)0xFF, (int)mta, (int)encoding.DecodeUInt32(c, 4));
                    return ok;
                case 0xD0: // PROGRAM: byte 1 is the whole block; the reply follows its last byte
                    programRemaining = c[1];
                    goto case 0xCA;
                case 0xCA: // PROGRAM_NEXT
                    Store(c, 2);
                    programRemaining -= c.Length - 2;
                    return programRemaining <= 0 ? ok : null;
                case 0xF3: // BUILD_CHECKSUM, as type XCP_CRC_32 holding SumChecksum's value
                    var sum = new SumChecksum().Calculate(Flash, (int)mta, (int)encoding.DecodeUInt32(c, 4));
                    return new byte[] { 0xFF, 0x09, 0, 0 }.Concat(Encode(sum)).ToArray();
                case 0xE1: // WRITE_DAQ
                    DaqEntries.Add((encoding.DecodeUInt32(c, 4), c[2]));
                    return ok;
                case 0xDE: // START_STOP_DAQ_LIST
                    return new byte[] { 0xFF, FirstPid };
                default: // DISCONNECT, GET_STATUS, PROGRAM_PREPARE, PROGRAM_RESET and the other DAQ commands
                    return ok;
            }
        }

        private void Store(byte[] command, int offset)
        {
            Array.Copy(command, offset, Flash, mta, command.Length - offset);
            mta += (uint)(command.Length - offset);
        }
    }

    /// <summary>
    /// The byte sum, as the checksum the test packages and the test ECU agree on.
    /// </summary>
    public class SumChecksum : IChecksum
    {
        public uint Calculate(byte[] buffer, int offset, int count) => Calculate(buffer.Skip(offset).Take(count));

        public uint Calculate(IEnumerable<byte> data) => (uint)data.Sum(b => b);
    }
}
