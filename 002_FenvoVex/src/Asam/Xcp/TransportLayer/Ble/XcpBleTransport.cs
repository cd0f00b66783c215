using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using FenvoVex.IO.BLE;

namespace FenvoVex.Asam.Xcp.TransportLayer.Ble
{
    /// <summary>
    /// XCP over one BLE characteristic. Each command is one write; each response, error or DAQ
    /// packet arrives as one notification. Responses (0xFF) and errors (0xFE) are queued for
    /// ReceiveResponse; every other packet is raised as DaqPacketReceived.
    /// </summary>
    public class XcpBleTransport : ITransport
    {
        private readonly IBleCharacteristic characteristic;
        private readonly ConcurrentQueue<IPacket> responses = new ConcurrentQueue<IPacket>();
        private readonly SemaphoreSlim responseSignal = new SemaphoreSlim(0);

        public XcpBleTransport(IBleCharacteristic characteristic)
        {
            this.characteristic = characteristic;
        }

        public event EventHandler<PacketEventArgs> DaqPacketReceived;

        public bool IsOpen { get; private set; }

        /// <summary>
        /// Subscribes to the characteristic and turns its notifications on.
        /// </summary>
        public async Task Open()
        {
            characteristic.ValueChanged -= Characteristic_ValueChanged;
            characteristic.ValueChanged += Characteristic_ValueChanged;
            await characteristic.SetConfiguration(CharacteristicConfiguration.Notifications);
            IsOpen = true;
        }

        public IPacket CreatePacket()
        {
            return new BlePacket();
        }

        public Task SendCommand(IPacket commandPacket)
        {
            var data = new byte[commandPacket.Length];
            commandPacket.Read(0, data, 0, data.Length);
            return characteristic.Write(data);
        }

        /// <summary>
        /// Returns the next queued response, or null when none arrives within timeOut milliseconds.
        /// </summary>
        public async Task<IPacket> ReceiveResponse(IPacket commandPacket, int timeOut)
        {
            IPacket packet;
            if (await responseSignal.WaitAsync(Math.Max(timeOut, 0)) && responses.TryDequeue(out packet))
                return packet;
            return null;
        }

        public void FlushPacketQueue()
        {
            IPacket packet;
            while (responseSignal.Wait(0))
                responses.TryDequeue(out packet);
        }

        public void Dispose()
        {
            characteristic.ValueChanged -= Characteristic_ValueChanged;
            IsOpen = false;
        }

        private void Characteristic_ValueChanged(IBleCharacteristic sender, byte[] value)
        {
            if (value == null || value.Length == 0)
                return;

            var packet = new BlePacket((byte[])value.Clone());
            if (value[0] >= 0xFE)
            {
                responses.Enqueue(packet);
                responseSignal.Release();
            }
            else
            {
                DaqPacketReceived?.Invoke(this, new PacketEventArgs(packet));
            }
        }
    }
}
