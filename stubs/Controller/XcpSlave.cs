// Stand-in for the device: the XCP slave of a simulated processor (its bootloader, or its application's
// calibration and measurement access), answering XCP commands over the memory it is given; not real firmware.
namespace SimulatedDevices
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Answers XCP command packets over a <see cref="SimulatedMemory"/>: connect (with its byte order and CTO/DTO sizes),
    /// status, seed and key, memory transfer (set MTA, upload, short upload, download, short download), programming
    /// (prepare, start, clear, program and program next in block mode, reset), build checksum (CRC-32) and DAQ lists.
    /// When it is given a key function, programming stays locked until UNLOCK sends the key it makes from the seed.
    /// </summary>
    public class XcpSlave
    {
        public const byte ErrorCommandUnknown = 0x20;
        public const byte ErrorOutOfRange = 0x22;
        public const byte ErrorAccessLocked = 0x25;
        public const byte ErrorSequence = 0x29;

        private const byte ResourcePgm = 0x10;

        private readonly Func<uint, uint> key;
        private readonly Random random = new Random();
        private readonly Dictionary<int, List<List<KeyValuePair<uint, int>>>> daqLists = new Dictionary<int, List<List<KeyValuePair<uint, int>>>>();
        private readonly Dictionary<int, int> runningDaqLists = new Dictionary<int, int>();
        private uint mta;
        private uint seed;
        private bool unlocked;
        private int blockRemaining;
        private List<KeyValuePair<uint, int>> daqOdt;

        /// <param name="memory">what the commands read, write, erase and checksum</param>
        /// <param name="key">the key that UNLOCK must send for a seed; null leaves programming unprotected</param>
        public XcpSlave(SimulatedMemory memory, Func<uint, uint> key = null)
        {
            this.Memory = memory;
            this.key = key;
        }

        /// <summary>Raised after PROGRAM_RESET has been answered: the processor restarts.</summary>
        public event Action ProgramReset;

        public SimulatedMemory Memory { get; }

        /// <summary>The byte order reported at CONNECT and used for every multi-byte field.</summary>
        public bool BigEndian { get; set; }

        public byte MaximumCto { get; set; } = 20;

        public ushort MaximumDto { get; set; } = 20;

        /// <summary>PROGRAM_START's MAX_BS_PGM: how many PROGRAM/PROGRAM_NEXT packets make one block (one reply).</summary>
        public byte MaximumBlockSizeProgram { get; set; } = 4;

        public bool Connected { get; private set; }

        /// <summary>The reply to one command packet; null when none is due (not connected, or a block still open).</summary>
        public byte[] Answer(byte[] command)
        {
            lock (this.daqLists)
            {
                if (command.Length == 0 || (!this.Connected && command[0] != 0xFF))
                {
                    return null;
                }

                try
                {
                    return this.Reply(command);
                }
                catch (ArgumentOutOfRangeException)
                {
                    return Error(ErrorOutOfRange);
                }
            }
        }

        /// <summary>One DAQ packet per ODT of every started DAQ list ([PID][the entries' bytes]), to be sent on an event.</summary>
        public IList<byte[]> DaqPackets()
        {
            lock (this.daqLists)
            {
                return this.runningDaqLists.SelectMany(list => this.daqLists[list.Key].Select((odt, i) =>
                    new[] { (byte)(list.Value + i) }.Concat(odt.SelectMany(entry => this.Memory.Read(entry.Key, entry.Value))).ToArray())).ToList();
            }
        }

        /// <summary>The CRC-32 (XCP_CRC_32: reflected 0x04C11DB7, start and final XOR 0xFFFFFFFF) of the bytes.</summary>
        public static uint Crc32(IEnumerable<byte> bytes)
        {
            var crc = 0xFFFFFFFFu;
            foreach (var b in bytes)
            {
                crc ^= b;
                for (var bit = 0; bit < 8; bit++)
                {
                    crc = (crc >> 1) ^ (0xEDB88320u & (uint)-(int)(crc & 1));
                }
            }

            return ~crc;
        }

        private static byte[] Ok(params byte[] data) => new byte[] { 0xFF }.Concat(data).ToArray();

        private static byte[] Error(byte code) => new byte[] { 0xFE, code };

        private byte[] Reply(byte[] c)
        {
            switch (c[0])
            {
                case 0xFF: // CONNECT
                    this.Connected = true;
                    this.unlocked = this.key == null;
                    return Ok(0x15, (byte)(this.BigEndian ? 1 : 0), this.MaximumCto).Concat(this.U16(this.MaximumDto)).Concat(new byte[] { 1, 1 }).ToArray();
                case 0xFE: // DISCONNECT
                    this.Connected = false;
                    return Ok();
                case 0xFD: // GET_STATUS: session status, protection status, state number, session configuration id
                    return Ok(0, (byte)(this.unlocked ? 0 : ResourcePgm), 0, 0, 0);
                case 0xF8: // GET_SEED
                    if (this.unlocked || c[2] != ResourcePgm)
                    {
                        return Ok(0);
                    }

                    this.seed = (uint)this.random.Next();
                    return Ok(4).Concat(this.U32(this.seed)).ToArray();
                case 0xF7: // UNLOCK: a wrong key ends the session
                    if (this.unlocked || this.U32(c, 2) == this.key(this.seed))
                    {
                        this.unlocked = true;
                        return Ok(0);
                    }

                    this.Connected = false;
                    return Error(ErrorAccessLocked);
                case 0xF6: // SET_MTA
                    this.mta = this.U32(c, 4);
                    return Ok();
                case 0xF4: // SHORT_UPLOAD
                    this.mta = this.U32(c, 4);
                    goto case 0xF5;
                case 0xF5: // UPLOAD
                    var data = this.Memory.Read(this.mta, c[1]);
                    this.mta += c[1];
                    return Ok(data);
                case 0xED: // SHORT_DOWNLOAD
                    this.mta = this.U32(c, 4);
                    this.Store(c, 8, c[1]);
                    return Ok();
                case 0xF0: // DOWNLOAD
                    this.Store(c, 2, c[1]);
                    return Ok();
                case 0xF3: // BUILD_CHECKSUM
                    var size = (int)this.U32(c, 4);
                    var crc = Crc32(this.Memory.Read(this.mta, size));
                    this.mta += (uint)size;
                    return Ok(0x09, 0, 0).Concat(this.U32(crc)).ToArray();
                case 0xE3: // CLEAR_DAQ_LIST
                    this.runningDaqLists.Remove(this.U16(c, 2));
                    this.daqLists[this.U16(c, 2)] = new List<List<KeyValuePair<uint, int>>>();
                    return Ok();
                case 0xE2: // SET_DAQ_PTR: list, ODT (entries are written in order)
                    var odts = this.daqLists[this.U16(c, 2)];
                    while (odts.Count <= c[4])
                    {
                        odts.Add(new List<KeyValuePair<uint, int>>());
                    }

                    this.daqOdt = odts[c[4]];
                    return Ok();
                case 0xE1: // WRITE_DAQ
                    this.daqOdt.Add(new KeyValuePair<uint, int>(this.U32(c, 4), c[2]));
                    return Ok();
                case 0xE0: // SET_DAQ_LIST_MODE
                    return Ok();
                case 0xDE: // START_STOP_DAQ_LIST: the first PID follows the ODTs of the lists numbered before it
                    var list = this.U16(c, 2);
                    var firstPid = this.daqLists.Where(l => l.Key < list).Sum(l => l.Value.Count);
                    this.runningDaqLists.Remove(list);
                    if (c[1] == 1)
                    {
                        this.runningDaqLists[list] = firstPid;
                    }

                    return Ok((byte)firstPid);
            }

            return this.unlocked ? this.Program(c) : Error(c[0] >= 0xC8 && c[0] <= 0xD2 ? ErrorAccessLocked : ErrorCommandUnknown);
        }

        private byte[] Program(byte[] c)
        {
            switch (c[0])
            {
                case 0xCC: // PROGRAM_PREPARE
                    return Ok();
                case 0xD2: // PROGRAM_START: comm mode (master block mode), MAX_CTO_PGM, MAX_BS_PGM, MIN_ST_PGM, QUEUE_SIZE_PGM
                    return Ok(0, (byte)(this.MaximumBlockSizeProgram > 1 ? 1 : 0), this.MaximumCto, this.MaximumBlockSizeProgram, 0, 0);
                case 0xD1: // PROGRAM_CLEAR
                    this.Memory.Fill(this.mta, (int)this.U32(c, 4), 0xFF);
                    return Ok();
                case 0xD0: // PROGRAM: byte 1 counts the whole block; the reply follows its last byte
                    this.blockRemaining = c[1];
                    goto case 0xCA;
                case 0xCA: // PROGRAM_NEXT: byte 1 counts what remains of the block
                    if (c[1] != this.blockRemaining)
                    {
                        return Error(ErrorSequence);
                    }

                    this.Store(c, 2, c.Length - 2);
                    this.blockRemaining -= c.Length - 2;
                    return this.blockRemaining <= 0 ? Ok() : null;
                case 0xCF: // PROGRAM_RESET
                    this.Connected = false;
                    System.Threading.Tasks.Task.Run(() => this.ProgramReset?.Invoke());
                    return Ok();
            }

            return Error(ErrorCommandUnknown);
        }

        private void Store(byte[] command, int offset, int count)
        {
            this.Memory.Write(this.mta, command, offset, count);
            this.mta += (uint)count;
        }

        private byte[] U16(int value) => this.BigEndian ? new[] { (byte)(value >> 8), (byte)value } : new[] { (byte)value, (byte)(value >> 8) };

        private byte[] U32(uint value)
        {
            var bytes = BitConverter.GetBytes(value);
            return this.BigEndian == BitConverter.IsLittleEndian ? bytes.Reverse().ToArray() : bytes;
        }

        private int U16(byte[] packet, int offset) => this.BigEndian ? packet[offset] << 8 | packet[offset + 1] : packet[offset] | packet[offset + 1] << 8;

        private uint U32(byte[] packet, int offset) => BitConverter.ToUInt32(this.U32(BitConverter.ToUInt32(packet, offset)), 0);
    }
}
