using System;
using System.Threading;
using System.Threading.Tasks;
using FenvoVex.Asam.Xcp.ProtocolLayer;
using FenvoVex.Asam.Xcp.ProtocolLayer.Commands;
using FenvoVex.Asam.Xcp.TransportLayer.Ble;
using FenvoVex.Data;
using FenvoVex.IO.BLE;
using FenvoVex.Packages;
using FenvoVex.Protocols.FlashSequences;

namespace iAirPortable
{
    /// <summary>
    /// Flashes one processor over XCP on the bootloader data characteristic.
    /// </summary>
    public class XcpInterface
    {
        private XcpProtocolClient client;
        private XcpBleTransport transport;

        public async Task Open(IBleCharacteristic bootloaderData)
        {
            transport = new XcpBleTransport(bootloaderData);
            client = new XcpProtocolClient(new MemoryMap()) { Transport = transport };
            await transport.Open();
        }

        /// <summary>
        /// Unlocks programming with the key that the linear congruence (seed * slope + offset) makes
        /// from the device's seed, then runs the flash sequence over every image of the controller.
        /// </summary>
        public async Task Flash(Controller controller, Memory interlock, uint lcgSlope, uint lcgOffset, Action<int> progressChanged, Action<string> statusChanged)
        {
            if (client.State != ProtocolState.Connected)
            {
                await client.Connect();
            }

            var seed = await client.GetSeed(Resource.PGM);
            await client.Unlock(unchecked(seed * lcgSlope + lcgOffset));

            var sequence = new XcpFlashSequence(client, controller, CancellationToken.None, interlock);
            sequence.ProgressChanged += (sender, progress) => progressChanged?.Invoke(progress);
            sequence.Output += (sender, status) => statusChanged?.Invoke(status);
            await sequence.Run();
        }

        public async Task Close(bool sendDisconnect)
        {
            await client.Disconnect(sendDisconnect);
            transport.Dispose();
            client = null;
            transport = null;
        }
    }
}
