/*
 * Maintains an XCP session with the connected BLE device. A repeating update loop connects the
 * protocol client over one BLE characteristic, reads a compressed A2L description out of device
 * memory and builds signals from it. It then copies the device's memory into a local sparse copy,
 * starts a DAQ list and writes back values marked unsynced. ControllerState records how far this
 * sequence has got, and each Update pass resumes from that stage. Events from the client, the
 * device controller and the memory-mapped values move it back or request another pass.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using FenvoVex.Asam.Asap2;
using FenvoVex.Asam.Xcp.ProtocolLayer;
using FenvoVex.Asam.Xcp.TransportLayer;
using FenvoVex.Asam.Xcp.TransportLayer.Ble;
using FenvoVex.BinaryData;
using FenvoVex.Data;
using FenvoVex.IO.BLE;
using FenvoVex.IO.Signals;
using FenvoVex.IO.Signals.Memory;
using FenvoVex.Logging;
using FenvoVex.Platforms;
using FenvoVex.Threading;
using FenvoVex.UserMessages;

namespace ValraDor.IO.BLE
{
    public class XcpController : IDisposable
    {
        /// <summary>
        /// Update moves through LoadingSignals, Synchronizing, ConfiguringDaq and Ready in that
        /// order, and event handlers reset the state to Disconnected or Synchronizing.
        /// </summary>
        public enum State
        {
            Disconnected,
            LoadingSignals,
            Synchronizing,
            ConfiguringDaq,
            Ready,
        }

        /// <summary>
        /// Backing field for the process-wide Instance.
        /// </summary>
        private static XcpController instance;
        private IBleDevice device;

        public XcpController(DeviceController controller, Guid xcpCharacteristicUuid)
        {
            this.XcpCharacteristicUuid = xcpCharacteristicUuid;
            this.Controller = controller;
            // Update is the work this loop runs; other members call RequestUpdate on it when
            // something changes.
            this.ConnectionLoop = new UpdateLoop(this.Update, 5000);

            Client = new XcpProtocolClient(new MemoryMap());
            // Registers the local sparse memory at index 0 of the client's memory map, which is
            // also the map DAQ packets are decoded against.
            Client.MemoryMap[0] = this.Memory;
            // Transport is still null at this point; a transport is attached only when the Device
            // setter runs.
            Client.Transport = Transport;

            ConnectionLoop.Start();

            Client.StateChanged += this.Client_StateChanged;
            Client.DaqPacketReceived += this.Client_DaqPacketReceived;

            controller.StateChanged += DeviceController_StateChanged;
        }

        /// <summary>
        /// Holds only the address ranges that loaded signals cover; the synchronizing stage fills
        /// it from the device.
        /// </summary>
        private SparseMemory Memory { get; } = new SparseMemory();

        private List<DataAcquisitionList> DaqLists { get; } = new List<DataAcquisitionList>();

        /// <summary>
        /// Not running until DAQ starts, so the status check in Update stays at 0 ms until the
        /// session first reaches Ready.
        /// </summary>
        private Stopwatch KeepAliveTimer { get; } = new Stopwatch();

        /// <summary>
        /// Each signal maps to one or more memory-mapped parts. Only single-part volatile signals
        /// go into the DAQ list, and multi-part signals are written back part by part.
        /// </summary>
        private ConcurrentDictionary<ISignal, MemoryMapped[]> MemorySignals { get; } = new ConcurrentDictionary<ISignal, MemoryMapped[]>();

        public void Dispose()
        {
            ConnectionLoop.Dispose();
            this.Controller.StateChanged -= DeviceController_StateChanged;
        }

        public static XcpController Instance
        {
            get
            {
                return instance;
            }

            set
            {
                // Once a non-null value is stored, any further assignment throws, including one
                // that sets null.
                if (instance != null)
                {
                    throw new InvalidOperationException("Instance property initialized twice.");
                }

                instance = value;
            }
        }

        public event Action SignalsChanged;

        public State ControllerState { get; private set; }

        private XcpProtocolClient Client { get; }

        private XcpBleTransport Transport { get; set; }

        private Guid XcpCharacteristicUuid { get; }

        private DeviceController Controller { get; }

        private IBleDevice Device
        {
            get
            {
                return this.device;
            }

            set
            {
                // A different device disposes the old transport and builds a new one on the first
                // characteristic, across all services, whose UUID equals XcpCharacteristicUuid.
                // First throws InvalidOperationException when none matches. Null leaves the client
                // with no transport, and assigning the same device does nothing.
                if (this.device != value)
                {
                    this.device = value;
                    this.Transport?.Dispose();
                    this.Transport = value == null ? null : new XcpBleTransport(value.Services.SelectMany(o => o.Characteristics).First(o => o.Uuid == this.XcpCharacteristicUuid));
                    this.Client.Transport = this.Transport;
                }
            }
        }

        public IEnumerable<ISignal> Signals
        {
            get
            {
                return this.MemorySignals.Keys;
            }
        }

        public async Task<List<string>> Load(Stream file)
        {
            // Tears down the previous load first: handlers are detached and each range is removed
            // from the sparse memory before the dictionary is cleared.
            foreach (var record in this.MemorySignals)
            {
                foreach (var memoryMapped in record.Value)
                {
                    memoryMapped.PropertyChanged -= this.Handler_PropertyChanged;
                    this.Memory.RemoveRange(memoryMapped.Address, memoryMapped.Size);
                }
            }

            this.MemorySignals.Clear();

            this.DaqLists.Clear();

            var errors = new List<string>();
            // Collects parser and linker warnings and errors as prefixed text in arrival order;
            // other message categories are dropped.
            UserMessageDelegate userMessageHandler = (sender, args) =>
            {
                if (args.Category == UserMessageCategory.Warning)
                {
                    errors.Add($"Warning: {args.Message}");
                }

                if (args.Category == UserMessageCategory.Error)
                {
                    errors.Add($"Error: {args.Message}");
                }
            };

            var reader = new Asap2Reader();
            reader.OnUserMessage += userMessageHandler;
            // Parsing and linking run on the thread pool, and ConfigureAwait(false) means the rest
            // of Load, including the SignalsChanged event, may continue on a thread-pool thread.
            var document = await Task.Run(() => reader.Parse(file, string.Empty)).ConfigureAwait(false);

            var linker = new Asap2Linker();
            linker.OnUserMessage += userMessageHandler;
            await Task.Run(() => linker.Link(document)).ConfigureAwait(false);

            var rawSignals = Asap2Importer.GetSignals(document);
            foreach (var rawSignal in rawSignals)
            {
                foreach (var memoryMapped in rawSignal.Item2)
                {
                    // New values start unsynced and their ranges join the sparse memory, so the
                    // next synchronizing stage reads them from the device.
                    memoryMapped.IsSynced = false;
                    this.Memory.AddRange(memoryMapped.Address, memoryMapped.Size);
                    memoryMapped.PropertyChanged += this.Handler_PropertyChanged;
                }

                // A signal key that is already present counts as a naming conflict: the newcomer's
                // ranges and handlers are removed again and the first signal is kept.
                if (!this.MemorySignals.TryAdd(rawSignal.Item1, rawSignal.Item2))
                {
                    foreach (var memoryMapped in rawSignal.Item2)
                    {
                        memoryMapped.PropertyChanged -= this.Handler_PropertyChanged;
                        this.Memory.RemoveRange(memoryMapped.Address, memoryMapped.Size);
                    }

                    Output.WriteLine(OutputChannel.Information, "Signal naming conflict - Signal ignored.");
                }
            }

            // Only signals with exactly one memory-mapped part that is volatile go into the single
            // DAQ list, which then gets a prescaler of 10.
            var daqList = DataAcquisitionList.FromSignals(this.MemorySignals.Values.Where(memoryMappeds => memoryMappeds.Length == 1).Where(memoryMappeds => memoryMappeds[0].IsVolatile).Select(memoryMappeds => memoryMappeds[0]), 7, 19);
            daqList.Prescaler = 10;
            this.DaqLists.Add(daqList);

            // Requests a loop pass so the new signals are synchronized soon.
            this.ConnectionLoop.RequestUpdate();
            this.SignalsChanged?.Invoke();

            return errors;
        }

        private UpdateLoop ConnectionLoop { get; set; }

        /// <summary>
        /// Runs one pass of the connection sequence, where each stage runs only after the one
        /// before it has finished, in this pass or an earlier one. A TimeoutException while
        /// connecting simply ends the pass so the next one retries. A timeout in a later stage
        /// terminates the client, so the next pass reconnects.
        /// </summary>
        public async Task Update()
        {
            if (DeviceController.Instance.ControllerState != DeviceController.State.Connected)
            {
                // Setting Device to null also disposes the transport.
                this.Device = null;
                return;
            }

            if (DeviceController.Instance.Device != this.Device)
            {
                // A changed device ends the old session before the transport is swapped.
                this.Client.Terminate();
                this.Device = DeviceController.Instance.Device;
            }

            try
            {
                if (this.Client.State != ProtocolState.Connected)
                {
                    try
                    {
                        if (!this.Transport.IsOpen)
                        {
                            await this.Transport.Open();
                        }

                        await this.Client.Connect();

                        // After a fresh connection the sequence starts again from reading the A2L.
                        this.ControllerState = State.LoadingSignals;
                    }
                    catch (TimeoutException)
                    {
                        return;
                    }
                }

                if (this.ControllerState == State.LoadingSignals)
                {
                    // The 8 bytes at 0x18000 hold a little-endian length followed by its bitwise
                    // complement, and the two must agree. Example: a length of 0x00000100 needs
                    // 0xFFFFFEFF. The compressed data follows directly at 0x18008.
                    var sizeBuffer = new byte[8];
                    await this.Client.Upload(0, 0x18000, sizeBuffer, 0, 8);
                    var length = BinaryEncoding.LittleEndian.DecodeUInt32(sizeBuffer, 0);
                    var inverseLength = BinaryEncoding.LittleEndian.DecodeUInt32(sizeBuffer, 4);

                    if (length != ~inverseLength)
                    {
                        throw new InvalidOperationException("Embedded firmware has no A2L file.");
                    }

                    // Checked so that the cast to int for the buffer size cannot wrap.
                    if (length > int.MaxValue)
                    {
                        throw new InvalidOperationException("Embedded firmware reports an invalid A2L file size.");
                    }

                    var a2lBuffer = new byte[(int)length];
                    await this.Client.Upload(0, 0x18008, a2lBuffer, 0, (int)length);

                    // DeflateStream expects raw Deflate data with no zlib or gzip header; the
                    // output is collected in memory and parsed by Load from position 0.
                    using (var uncompressedData = new MemoryStream())
                    using (var compressedData = new MemoryStream(a2lBuffer))
                    using (var deflater = new DeflateStream(compressedData, CompressionMode.Decompress))
                    {
                        await deflater.CopyToAsync(uncompressedData);
                        await deflater.FlushAsync();

                        uncompressedData.Position = 0;

                        await this.Load(uncompressedData);
                    }

                    this.ControllerState = State.Synchronizing;
                }

                if (this.ControllerState == State.Synchronizing)
                {
                    // Reads every block of the sparse memory from the device, then lets each
                    // memory-mapped value update itself from the refreshed copy.
                    foreach (var memory in this.Memory.Memories)
                    {
                        await this.Client.Upload(0, memory.Address, memory.Data, 0, memory.Data.Length);
                    }

                    foreach (var record in this.MemorySignals.Values)
                    {
                        foreach (var memoryMapped in record)
                        {
                            memoryMapped.Update(this.Memory);
                        }
                    }

                    this.ControllerState = State.ConfiguringDaq;
                }

                if (this.ControllerState == State.ConfiguringDaq)
                {
                    // Each DAQ list is started with its index in DaqLists.
                    for (int i = 0; i < this.DaqLists.Count; i++)
                    {
                        await this.DaqLists[i].Start(this.Client, i);
                    }

                    this.ControllerState = State.Ready;
                    this.KeepAliveTimer.Restart();
                }

                if (this.KeepAliveTimer.ElapsedMilliseconds > 5000)
                {
                    await this.Client.GetStatus();
                    this.KeepAliveTimer.Restart();
                }

                // Whether a signal is unsynced is judged on the signal key. A single-part signal
                // is then downloaded whole, while a multi-part signal sends only the parts still
                // flagged unsynced, and each part is flagged synced after its download.
                var unsyncedSignals = this.MemorySignals.Where(o => !o.Key.IsSynced);
                foreach (var rawSignals in unsyncedSignals)
                {
                    MemoryMapped rawSignal;
                    var ds = rawSignals.Value;

                    if (ds.Length == 1)
                    {
                        rawSignal = ds[0];
                        await Client.Download(rawSignal);
                        rawSignal.IsSynced = true;
                    }
                    else
                    {
                        foreach (var item in ds)
                        {
                            if (!(item.IsSynced))
                            {
                                await Client.Download(item);
                                item.IsSynced = true;
                            }
                        }
                    }
                }
            }
            catch (TimeoutException)
            {
                // Ends the session after a timeout in any stage past connecting, so the next pass
                // starts by reconnecting.
                this.Client.Terminate();
            }
        }

        /// <summary>
        /// Any property change on a loaded memory-mapped value requests a loop pass, so the
        /// unsynced-signal step runs soon.
        /// </summary>
        private void Handler_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.ConnectionLoop.RequestUpdate();
        }

        /// <summary>
        /// Any change in the protocol client's state sends the controller back to Synchronizing, so
        /// the next pass re-reads memory and restarts the DAQ lists.
        /// </summary>
        private void Client_StateChanged(object sender, EventArgs e)
        {
            this.ControllerState = State.Synchronizing;
            this.ConnectionLoop.RequestUpdate();
        }

        private void Client_DaqPacketReceived(object sender, PacketEventArgs e)
        {
            // DAQ packets that arrive before the lists are started are dropped.
            if (this.ControllerState != State.Ready)
            {
                return;
            }

            foreach (var daqList in this.DaqLists)
            {
                daqList.ProcessDaqPacket(e.Packet, this.Client.MemoryMap);
            }
        }

        /// <summary>
        /// Any device-controller state change resets ControllerState to Disconnected and requests a
        /// pass; Update then checks the device controller's own state.
        /// </summary>
        private void DeviceController_StateChanged(IBleDevice device, DeviceController.State state)
        {
            this.ControllerState = State.Disconnected;
            this.ConnectionLoop.RequestUpdate();
        }
    }
}
