/*
 * Represents a BLE device with Connect and Disconnect, DiscoverServices to obtain its Services as
 * flagged by ServicesDiscovered, and StateChanged to report state changes.
 */
namespace FenvoVex.IO.BLE
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    public interface IBleDevice
    {
        event Action<IBleDevice> StateChanged;

        string Name { get; }

        string Identifier { get; }

        int? AdvertisementRssi { get; set; }

        byte[] AdvertisementBytes { get; set; }

        bool ServicesDiscovered { get; }

        bool IsConnected { get; }

        bool IsBonded { get; }

        IEnumerable<IBleService> Services { get; }

        Task Connect();

        Task Disconnect();

        Task DiscoverServices();
    }
}
