/*
 * Describes a BLE characteristic, with its capabilities given as Properties flags, subscription
 * set through SetConfiguration so that ValueChanged reports new values, and direct Read and Write
 * calls alongside.
 */
namespace FenvoVex.IO.BLE
{
    using System;
    using System.Threading.Tasks;

    [Flags]
    public enum CharacteristicConfiguration
    {
        None = 0x00,
        Notifications = 0x01,
        Indications = 0x02,
        /// <summary>
        /// Alias with the same value as Indications, so both names test the same bit.
        /// </summary>
        Indicating = Indications,
    }

    [Flags]
    public enum CharacteristicProperties
    {
        None = 0x00,
        Broadcast = 0x01,
        Read = 0x02,
        WriteNoResponse = 0x04,
        /// <summary>
        /// Alias of WriteNoResponse that shares bit 0x04.
        /// </summary>
        CanWriteWithoutResponse = WriteNoResponse,
        Write = 0x08,
        Notify = 0x10,
        Indicate = 0x20,
        SignedWrite = 0x40,
        ExtendedProperties = 0x80,
        NotifyEncryptionRequired = 0x100,
        IndicateEncryptionRequired = 0x200,
    }

    public interface IBleCharacteristic
    {
        event Action<IBleCharacteristic, byte[]> ValueChanged;

        CharacteristicProperties Properties { get; }

        Guid Uuid { get; }

        Task SetConfiguration(CharacteristicConfiguration configuration);

        byte[] Value { get; }

        /// <summary>
        /// The response argument defaults to true; passing false selects a write without response.
        /// </summary>
        Task Write(byte[] value, bool response = true);

        Task<byte[]> Read();
    }
}
