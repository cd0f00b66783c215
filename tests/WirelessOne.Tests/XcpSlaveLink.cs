using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FenvoVex.Asam.Xcp.ProtocolLayer;
using FenvoVex.Asam.Xcp.TransportLayer.Ble;
using FenvoVex.Data;
using FenvoVex.IO.BLE;
using SimulatedDevices;

namespace WirelessOne.Tests
{
    /// <summary>
    /// A BLE characteristic wired straight to a simulated XCP slave: each write goes to the slave, its reply comes back
    /// as a notification unless lost.
    /// </summary>
    public class XcpSlaveLink : IBleCharacteristic
    {
        private readonly XcpSlave slave;

        public XcpSlaveLink(XcpSlave slave)
        {
            this.slave = slave;
        }

        public event Action<IBleCharacteristic, byte[]> ValueChanged;

        /// <summary>The first byte of each command written.</summary>
        public List<byte> Commands { get; } = new List<byte>();

        public Func<byte[], bool> Lose { get; set; } = command => false;

        public CharacteristicProperties Properties => CharacteristicProperties.Write | CharacteristicProperties.Notify;

        public Guid Uuid => Guid.Empty;

        public byte[] Value { get; private set; }

        /// <summary>Connects a client to the slave through a BLE transport.</summary>
        public async Task<XcpProtocolClient> Connect(IMemoryMap memoryMap = null)
        {
            var transport = new XcpBleTransport(this);
            await transport.Open();
            var client = new XcpProtocolClient(memoryMap ?? new MemoryMap()) { Transport = transport };
            await client.Connect();
            return client;
        }

        public void Notify(byte[] packet)
        {
            this.Value = packet;
            this.ValueChanged?.Invoke(this, packet);
        }

        public Task SetConfiguration(CharacteristicConfiguration configuration) => Task.CompletedTask;

        public Task<byte[]> Read() => Task.FromResult(this.Value);

        public Task Write(byte[] value, bool response = true)
        {
            this.Commands.Add(value[0]);
            var reply = this.slave.Answer(value);
            if (reply != null && !this.Lose(value))
            {
                this.Notify(reply);
            }

            return Task.CompletedTask;
        }
    }
}
