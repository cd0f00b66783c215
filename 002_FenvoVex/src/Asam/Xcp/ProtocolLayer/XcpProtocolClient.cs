/*
 * Runs an XCP session over an ITransport, which must be assigned before any command because each
 * command's packet comes from Transport.CreatePacket. Each public operation builds one or more
 * commands and runs them. Connecting stores the device's byte order and packet sizes, and later
 * encoding and chunking depend on them. SendSemaphore lets one command exchange run at a time,
 * mtaContext keeps a memory transfer address with the transfers that use it, and daqContext does
 * the same for a DAQ pointer and its write. State changes raise StateChanged, and transport DAQ
 * packets are re-raised as DaqPacketReceived.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

using FenvoVex.Asam.Xcp.TransportLayer;
using FenvoVex.IO.Signals;
using FenvoVex.IO.Signals.Memory;
using FenvoVex.Data;
using System.Threading;
using System.Diagnostics;
using FenvoVex.Asam.Xcp.ProtocolLayer.Commands;
using FenvoVex.Asam.Xcp.ProtocolLayer.Commands.Standard;
using FenvoVex.Asam.Xcp.ProtocolLayer.Commands.Calibration;
using FenvoVex.Asam.Xcp.ProtocolLayer.Commands.Program;
using FenvoVex.Asam.Xcp.ProtocolLayer.Commands.DataAcquisition;
using FenvoVex.Asam.Xcp.TransportLayer.Ble;
using FenvoVex.Logging;


namespace FenvoVex.Asam.Xcp.ProtocolLayer
{
    public class XcpProtocolClient
    {
        /// <summary>
        /// Backing field for State; it is changed through the setter so that StateChanged fires.
        /// </summary>
        private ProtocolState state;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler Connecting;
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler Connected;
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler Disconnecting;
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler Disconnected;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int ik;

        private ITransport transport;

        /// <summary>
        /// Download, Upload and BuildChecksum hold this from SetAddress through the last dependent
        /// command, so another of these calls cannot move the address in between.
        /// </summary>
        private SemaphoreSlim mtaContext = new SemaphoreSlim(1, 1);
        /// <summary>
        /// WriteDaqList holds this across its pointer and write commands.
        /// </summary>
        private SemaphoreSlim daqContext = new SemaphoreSlim(1, 1);

        public XcpProtocolClient(IMemoryMap memoryMap)
        {
            MemoryMap = memoryMap;
            // Download and Upload look up 0xED and 0xF4 here to decide whether one short command
            // may carry the whole transfer. Removing a code forces the chunked path.
            OptionalCommands = new List<Byte>()
            {
                0xED,
                0xF4
            };

            Timeouts = new Timeouts();
            SendSemaphore = new SemaphoreSlim(1, 1);
        }

        public Timeouts Timeouts { get; private set; }
        public IMemoryMap MemoryMap { get; private set; }
        public List<Byte> OptionalCommands { get; private set; }

        protected virtual void OnConnecting(EventArgs e)
        {
            if (Connecting != null)
                Connecting(this, e);
        }

        protected virtual void OnConnected(EventArgs e)
        {
            if (Connected != null)
                Connected(this, e);
        }

        protected virtual void OnDisconnecting(EventArgs e)
        {
            if (Disconnecting != null)
                Disconnecting(this, e);
        }

        protected virtual void OnDisconnected(EventArgs e)
        {
            if (Disconnected != null)
                Disconnected(this, e);
        }

        public ProtocolState State
        {
            get { return state; }
            internal set
            {
                // StateChanged fires only on a real change, so assigning Connected after
                // ConnectCommand has already done so fires nothing.
                if (value != state)
                {
                    state = value;
                    OnStateChanged(EventArgs.Empty);
                }
            }
        }

        public event EventHandler StateChanged;
        protected virtual void OnStateChanged(EventArgs e)
        {
            if (StateChanged != null)
                StateChanged(this, e);
        }

        /// <summary>
        /// ConnectCommand.SendReceive already sets State and the connect parameters. If it throws,
        /// OnConnected is not raised and the exception reaches the caller.
        /// </summary>
        public async Task Connect()
        {
            OnConnecting(EventArgs.Empty);

            var command = new ConnectCommand(this);
            await command.SendReceive();

            State = ProtocolState.Connected;
            OnConnected(EventArgs.Empty);
        }

        public async Task<GetStatusResponse> GetStatus()
        {
            var command = new GetStatusCommand(this);
            await command.SendReceive();

            // After a successful exchange, GetStatusCommand has stored a GetStatusResponse; the
            // null return covers any other stored value.
            if (command.Response is GetStatusResponse)
                return command.Response as GetStatusResponse;

            return null;
        }

        /// <summary>
        /// One-slot semaphore that Command.SendReceive and ConnectCommand.SendReceive take for a
        /// whole exchange, including retries. DisconnectCommand and ProgramBlock send without it.
        /// </summary>
        public SemaphoreSlim SendSemaphore { get; set; }
        /// <summary>
        /// This can be called in the case that the transport detects a timeout event
        /// </summary>
        public void Terminate()
        {
            // Command calls this on timeout, on a negative reply and on InvalidOperationException.
            // Disconnected is raised on every call, even when State was already Disconnected.
            State = ProtocolState.Disconnected;
            OnDisconnected(EventArgs.Empty);
        }

        public async Task Disconnect(Boolean sendMessage)
        {
            // State becomes Disconnected in the finally block even when a Disconnecting handler
            // throws. The disconnect packet goes out only if sendMessage is set, and Disconnected
            // is raised last.
            try
            {
                OnDisconnecting(EventArgs.Empty);
            }
            finally
            {
                State = ProtocolState.Disconnected;
            }

            if (sendMessage)
            {
                var command = new DisconnectCommand(this);
                await command.SendReceive();
            }

            OnDisconnected(EventArgs.Empty);
        }


        /// <summary>
        /// The item is serialized with the encoding of its memory space, which connecting sets to
        /// the device byte order. Afterwards the local map copy is written only when the space's
        /// Contains check accepts the item's address and size.
        /// </summary>
        public async Task Download(MemoryMapped item)
        {
            if (!MemoryMap.ContainsSpace(item.AddressExtension))
                throw new InvalidOperationException("Item's memory space is not defined within the memory map.");

            var data = item.GetBytes(MemoryMap[item.AddressExtension].Encoding);
            await Download((byte)item.AddressExtension, item.Address, data, 0, item.Size);

            if (MemoryMap[item.AddressExtension].Contains(item.Address, item.Size))
                item.Write(MemoryMap[item.AddressExtension]);
        }

        public async Task Download(Byte extension, UInt32 address, Byte[] data, Int32 offset, Int32 size)
        {
            // The short path sends address and data in one command and skips SetAddress and
            // mtaContext. Size must be within MaximumCtoSize - 8, so a CTO of 16 allows up to 8
            // bytes.
            if (OptionalCommands.Contains(0xED) &&
                !(size > MaximumCtoSize - 8))
            {
                var command = new ShortDownloadCommand(this, extension, address, data, offset, size);
                await command.SendReceive();
                return;
            }

            try
            {
                await mtaContext.WaitAsync();

                await SetAddress(extension, address);

                int commandOffset = 0;
                // Each DownloadCommand carries at most MaximumCtoSize - 2 data bytes: with a CTO
                // of 8, 20 bytes go as 6, 6, 6 and 2.
                while (commandOffset < size)
                {
                    var commandSize = Math.Min(size - commandOffset, MaximumCtoSize - 2);
                    var command = new DownloadCommand(this, commandSize, data, offset + commandOffset, commandSize);
                    await command.SendReceive();

                    commandOffset += commandSize;
                }
            }
            finally
            {
                mtaContext.Release();
            }
        }

        /// <summary>
        /// Same as the previous overload except that cancellation is checked before each chunk. A
        /// cancel leaves earlier chunks written and still releases mtaContext in finally; the short
        /// path cannot be cancelled.
        /// </summary>
        public async Task Download(Byte extension, UInt32 address, Byte[] data, Int32 offset, Int32 size, CancellationToken cancel)
        {
            if (OptionalCommands.Contains(0xED) &&
                !(size > MaximumCtoSize - 8))
            {
                var command = new ShortDownloadCommand(this, extension, address, data, offset, size);
                await command.SendReceive();
                return;
            }

            try
            {
                await mtaContext.WaitAsync();

                await SetAddress(extension, address);

                int commandOffset = 0;
                while (commandOffset < size)
                {
                    cancel.ThrowIfCancellationRequested(); // CANCEL

                    var commandSize = Math.Min(size - commandOffset, MaximumCtoSize - 2);
                    var command = new DownloadCommand(this, commandSize, data, offset + commandOffset, commandSize);
                    await command.SendReceive();

                    commandOffset += commandSize;
                }
            }
            finally
            {
                mtaContext.Release();
            }
        }

        public async Task Upload(Byte extension, UInt32 address, Byte[] data, Int32 offset, Int32 size)
        {
            // A single short upload is used when 0xF4 is listed and size is at most MaximumCtoSize
            // - 1, and its reply is copied straight into data at offset.
            if (OptionalCommands.Contains(0xF4) &&
                !(size > MaximumCtoSize - 1))
            {
                var command = new ShortUploadCommand(this, extension, address, size);
                await command.SendReceive();
                command.Response.Read(data, offset);
                return;
            }

            await mtaContext.WaitAsync();

            try
            {
                await SetAddress(extension, address);
                await Upload(data, offset, size);
            }
            finally
            {
                mtaContext.Release();
            }
        }

        /// <summary>
        /// Reads consecutive chunks of at most MaximumCtoSize - 1 bytes from the address set
        /// beforehand. Each UploadCommand carries only a count, so the caller must hold mtaContext
        /// and have set the address. With a CTO of 8, 20 bytes come as 7, 7 and 6.
        /// </summary>
        protected async Task Upload(Byte[] data, Int32 offset, Int32 size)
        {
            int commandOffset = 0;
            while (commandOffset < size)
            {
                var commandSize = Math.Min(size - commandOffset, MaximumCtoSize - 1);
                var command = new UploadCommand(this, commandSize);
                await command.SendReceive();
                command.Response.Read(data, offset + commandOffset);

                commandOffset += commandSize;
            }
        }

        public async Task<UInt32> GetSeed(Commands.Resource resource)
        {
            var command = new GetSeedCommand(this, resource);
            await command.SendReceive();

            // SeedAsUInt32 throws InvalidOperationException unless the reply declares a four-byte
            // seed and holds at least six bytes.
            var getSeedResponse = (GetSeedResponse)command.Response;
            return getSeedResponse.SeedAsUInt32;
        }

        /// <summary>
        /// Returns the command task without awaiting it, so errors surface when the caller awaits.
        /// </summary>
        public Task Unlock(UInt32 key)
        {
            var command = new UnlockCommand(this, key);
            return command.SendReceive();
        }

        public async Task ProgramPrepare(Byte extension, Int32 codeSize, UInt32 address)
        {
            await SetAddress(extension, address);

            var prepareCommand = new ProgramPrepareCommand(this, codeSize);
            await prepareCommand.SendReceive();
        }

        /// <summary>
        /// Program sizes its blocks from the two values stored here, so this must run before
        /// Program.
        /// </summary>
        public async Task ProgramStart()
        {
            var startCommand = new ProgramStartCommand(this);
            await startCommand.SendReceive();
            MaximumCtoSizeProgram = startCommand.Response.MaximumCtoSize;
            MaximumBlockSizeProgram = startCommand.Response.MaximumBlockSize;
        }

        public async Task ProgramClear(Byte extension, UInt32 address, Int32 size)
        {
            await SetAddress(extension, address);

            // Clears size bytes in absolute mode, starting from the address just set.
            var clearCommand = new ProgramClearCommand(this, ProgramClearMode.Absolute, (UInt32)size);
            await clearCommand.SendReceive();
        }

        /// <summary>
        /// Takes no lock itself; callers that need the address to stay put hold mtaContext around
        /// it and the commands that follow.
        /// </summary>
        private async Task SetAddress(Byte extension, UInt32 address)
        {
            var addressCommand = new SetMemoryTransferAddressCommand(this, extension, address);
            await addressCommand.SendReceive();
        }

        /// <summary>
        /// Writes data block by block after one SetAddress. A failed block is retried, progress is
        /// reported as a percentage after each block, and cancellation is checked before each one.
        /// </summary>
        public async Task Program(Byte extension, UInt32 address, byte[] data, int offset, int size, Action<int> progressChanged, CancellationToken cancel)
        {
            await SetAddress(extension, address);

            int blockOffset = 0;
            while (blockOffset < size)
            {
                cancel.ThrowIfCancellationRequested();

                // A block is capped at MaximumBlockSizeProgram commands of MaximumCtoSizeProgram -
                // 2 bytes, and at 255: with a CTO of 8 and a block size of 10, that is 60 bytes.
                int blockSize = Math.Min(size - blockOffset, Math.Min(MaximumBlockSizeProgram * (MaximumCtoSizeProgram - 2), 255));

                int retry = 0;
                bool success;
                // A block gets up to three attempts. Before each resend the address is reset to
                // the block start, address + blockOffset. After the third failure the session is
                // disconnected without a packet and TimeoutException is thrown.
                do
                {
                    success = await ProgramBlock(data, offset + blockOffset, blockSize);
                    if (!success)
                    {
                        // Retry?
                        if (++retry < 3)
                            await SetAddress(extension, (uint)(address + blockOffset));
                        else
                        {
                            await Disconnect(false);
                            throw new TimeoutException();
                        }
                    }
                }
                while (!success);

                blockOffset += blockSize;
                // The percentage rounds to nearest: size 1000 and blockOffset 255 give (51000 +
                // 1000) / 2000 = 26.
                if (progressChanged != null)
                    progressChanged((int)((200L * blockOffset + size) / (2 * size)));
            }
        }

        /// <summary>
        /// All commands of the block are sent back to back, and only the last response is awaited.
        /// The first command carries the whole block size, and later ones use the "next" variant with
        /// the number of elements still to come in the block.
        /// </summary>
        private async Task<bool> ProgramBlock(Byte[] data, int offset, int size)
        {
            // Sends outside SendSemaphore and without the base retry loop, and returns the last
            // command's Receive result, which is false on timeout. With a block of 60 and a
            // program CTO of 8, ten commands carry 6 bytes each, with remaining counts 60, 54,
            // down to 6.
            int commandOffset = 0;
            Command command = null;
            while (commandOffset < size)
            {
                var commandSize = Math.Min(size - commandOffset, MaximumCtoSizeProgram - 2);

                if (commandOffset == 0)
                    command = new ProgramCommand(this, size, data, offset + commandOffset, commandSize);
                else
                    command = new ProgramNextCommand(this, size - commandOffset, data, offset + commandOffset, commandSize);

                await command.Send();

                commandOffset += commandSize;
            }

            return await command.Receive();
        }

        public async Task ProgramReset()
        {
            var resetCommand = new ProgramResetCommand(this);
            await resetCommand.SendReceive();
            State = ProtocolState.Disconnected;
        }

        /// <summary>
        /// Holds mtaContext so the checksum covers size bytes from exactly this address. Reading
        /// Checksum throws for an unlisted checksum type.
        /// </summary>
        public async Task<UInt32> BuildChecksum(Byte extension, UInt32 address, Int32 size)
        {
            await mtaContext.WaitAsync();

            try
            {
                await SetAddress(extension, address);

                var checksumCommand = new BuildChecksumCommand(this, (UInt32)size);
                await checksumCommand.SendReceive();

                var checksumResponse = checksumCommand.Response;
                return checksumResponse.Checksum;
            }
            finally
            {
                mtaContext.Release();
            }
        }

        public Task ClearDaqList(Int32 daqListNumber)
        {
            var command = new ClearDaqListCommand(this, daqListNumber);
            return command.SendReceive();
        }

        public async Task WriteDaqList(Int32 daqListNumber, Int32 odtNumber, Int32 odtEntryNumber, Byte extension, UInt32 address, Int32 size)
        {
            try
            {
                // The pointer and write commands run as a pair; holding daqContext keeps another
                // WriteDaqList from moving the pointer between them.
                await daqContext.WaitAsync();

                var setCommand = new SetDaqPointerCommand(this, daqListNumber, odtNumber, odtEntryNumber);
                await setCommand.SendReceive();

                var writeCommand = new WriteDaqCommand(this, extension, address, size);
                await writeCommand.SendReceive();
            }
            finally
            {
                daqContext.Release();
            }
        }

        public async Task<Int32> StartDaqList(Int32 daqListNumber)
        {
            var command = new StartStopDaqListCommand(this, StartStopMode.Start, daqListNumber);
            await command.SendReceive();

            return command.Response.FirstPid;
        }

        public Task SetDaqListMode(Int32 daqListNumber, DaqListMode mode, Int32 eventChannel, Int32 prescaler, Int32 priority)
        {
            var command = new SetDaqListModeCommand(this, mode, daqListNumber, eventChannel, prescaler, priority);
            return command.SendReceive();
        }
        /// <summary>
        /// Null until a connect succeeds; commands that encode multi-byte fields read it.
        /// </summary>
        public ByteOrder ByteOrder { get; set; }
        /// <summary>
        /// Sets the chunk sizes in Download and Upload; it is 0 after a null ConnectResponse.
        /// </summary>
        public Int32 MaximumCtoSize { get; set; }
        public Int32 MaximumDtoSize { set { ik = value; } }
        public Int32 MaximumCtoSizeProgram { get; set; }
        public Int32 MaximumBlockSizeProgram { get; set;}
        public ITransport Transport
        {
            get { return transport; }
            set
            {
                // The DaqPacketReceived subscription follows the current transport, so a replaced
                // transport stops forwarding; assigning the same instance changes nothing.
                if (transport != value)
                {
                    if (transport != null)
                        transport.DaqPacketReceived -= Transport_DaqPacketReceived;
                    transport = value;
                    if (transport != null)
                        transport.DaqPacketReceived += Transport_DaqPacketReceived;
                }
            }
        }

        internal ConnectResponse ConnectResponse
        {
            // Copies the device byte order into the client and into each memory object's encoding,
            // then stores the maximum CTO and DTO sizes; null resets them.
            set
            {
                if (value != null)
                {
                    ByteOrder = value.ByteOrder;
                    foreach (var memObj in MemoryMap.MemoryObjects)
                    {
                        // A byte order that is neither big- nor little-endian leaves the object's
                        // encoding unchanged.
                        if (ByteOrder.Order == BinaryData.ByteOrder.BigEndian)
                            memObj.Encoding = BinaryData.BinaryEncoding.BigEndian;
                        else if (ByteOrder.Order == BinaryData.ByteOrder.LittleEndian)
                            memObj.Encoding = BinaryData.BinaryEncoding.LittleEndian;
                    }

                    MaximumCtoSize = value.MaximumCtoSize;
                    MaximumDtoSize = value.MaximumDtoSize;
                }
                else
                {
                    ByteOrder = null;
                    MaximumCtoSize = 0;
                    MaximumDtoSize = 0;
                }
            }
        }

        public event EventHandler<PacketEventArgs> DaqPacketReceived;

        /// <summary>
        /// Re-raises each transport DAQ packet with this client as the sender.
        /// </summary>
        private void Transport_DaqPacketReceived(object sender, PacketEventArgs e)
        {
            if (DaqPacketReceived != null)
                DaqPacketReceived(this, e);
        }
    }
}
