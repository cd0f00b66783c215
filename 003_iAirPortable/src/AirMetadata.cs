using System;
using System.Text;
using System.Threading.Tasks;
using FenvoVex;
using FenvoVex.Extensions;
using FenvoVex.IO.BLE;
using FenvoVex.Logging;

namespace iAirPortable
{
    /// <summary>
    /// A Trio's Device Information & MCP Query Interface Metadata reading functionality
    /// </summary>
    public class AirMetadata
    {
        #region Constants

        private const byte McpBootloaderPartNumberIndex = 0x90; //String
        private const byte McpBootloaderVersionIndex = 0x91;    //String
        private const byte McpBootloaderBuildIndex = 0x92;      //String

        private const byte McpApplicationPartNumberIndex = 0xA0;    //String
        private const byte McpApplicationVersionIndex = 0xA1;       //String
        private const byte McpApplicationBuildIndex = 0xA2;         //String

        private const byte DeviceMetadataPartNumberIndex = 0xB0;    //String
        private const byte DeviceMetadataVersionIndex = 0xB1;       //String
        private const byte DeviceMetadataSerialNumberIndex = 0xB2;  //String
        #endregion

        private QueryInterface QueryInterface { get; }

        public AirMetadata(QueryInterface queryInterface)
        {
            QueryInterface = queryInterface;
        }

        #region Characteristics

        /// <summary>
        /// Device Information Service Characteristic for reading manufacturer name
        /// </summary>
        public IBleCharacteristic ManufacturerNameCharacteristic { get; set; }
        /// <summary>
        /// Device Information Service Characteristic for reading model number
        /// </summary>
        public IBleCharacteristic ModelNumberCharacteristic { get; set; }
        /// <summary>
        /// Device Information Service Characteristic for reading serial number
        /// </summary>
        public IBleCharacteristic SerialNumberCharacteristic { get; set; }
        /// <summary>
        /// Device Information Service Characteristic for reading hardware revision string
        /// </summary>
        public IBleCharacteristic HardwareRevisionCharacteristic { get; set; }
        /// <summary>
        /// Device Information Service Characteristic for reading firmware revision string
        /// </summary>
        public IBleCharacteristic FirmwareRevisionCharacteristic { get; set; }
        /// <summary>
        /// Device Information Service Characteristic for reading software revision string
        /// </summary>
        public IBleCharacteristic SoftwareRevisionCharacteristic { get; set; }
        #endregion

        #region GeneralMetadata

        /// <summary>
        /// Manufacturer Name of device
        /// </summary>
        public string ManufacturerName { get; set; }
        /// <summary>
        /// Model Number of device
        /// </summary>
        public string ModelNumber { get; set; }
        /// <summary>
        /// Serial Number of device
        /// </summary>
        public string SerialNumber { get; set; }
        /// <summary>
        /// Hardware Revision of device
        /// </summary>
        public string HardwareRevision { get; set; }
        /// <summary>
        /// Firmware (BCP) revision string of device
        /// </summary>
        public string FirmwareRevision { get; set; }
        /// <summary>
        /// Software Revision (BCP) of device
        /// </summary>
        public string SoftwareRevision { get; set; }
        #endregion

        /// <summary>
        /// BCP version is taken from the software revision string and feeds BcpUpdatePriority.
        /// </summary>
        public string BcpVersion => SoftwareRevision;

        public string McpVersion => McpApplicationVersion;

        #region QueryMetadata

        public string McpBootloaderPartNumber { get; set; }
        public string McpBootloaderVersion { get; set; }
        public string McpBootloaderBuild { get; set; }

        public string McpApplicationPartNumber { get; set; }
        public string McpApplicationVersion { get; set; }
        public string McpApplicationBuild { get; set; }

        public string DeviceMetadataPartNumber { get; set; }
        public string DeviceMetadataVersion { get; set; }
        public string DeviceMetadataSerialNumber { get; set; }
        #endregion

        public async Task ReadMetaData()
        {
                Output.WriteLine("Reading Metadata");
            // Checked before any read, so nothing is updated when the query characteristic is
            // absent.
            if (QueryInterface.QueryCharacteristic == null)
            {
                throw new InvalidOperationException($"{nameof(QueryInterface.QueryCharacteristic)} is null.");
            }

            // Any characteristic that is null or fails to read throws here, and the later values
            // keep their old content.
            ManufacturerName = CharacteristicBytesToString(await ManufacturerNameCharacteristic.Read());
            ModelNumber = CharacteristicBytesToString(await ModelNumberCharacteristic.Read());
            SerialNumber = CharacteristicBytesToString(await SerialNumberCharacteristic.Read());
            HardwareRevision = CharacteristicBytesToString(await HardwareRevisionCharacteristic.Read());
            FirmwareRevision = CharacteristicBytesToString(await FirmwareRevisionCharacteristic.Read());
            SoftwareRevision = CharacteristicBytesToString(await SoftwareRevisionCharacteristic.Read());

            await QueryMetaData(QueryInterface);
        }

        /// <summary>
        /// Each request waits up to 3000 ms; the requests run one after another in this order.
        /// </summary>
        private async Task QueryMetaData(QueryInterface queryInterface)
        {
            
            McpBootloaderPartNumber =
                QueryBytesToString(await queryInterface.RequestValue(McpBootloaderPartNumberIndex, 3000));
            McpBootloaderVersion = QueryBytesToString(await queryInterface.RequestValue(McpBootloaderVersionIndex, 3000));
            McpBootloaderBuild = QueryBytesToString(await queryInterface.RequestValue(McpBootloaderBuildIndex, 3000));

            McpApplicationPartNumber =
                QueryBytesToString(await queryInterface.RequestValue(McpApplicationPartNumberIndex, 3000));
            McpApplicationVersion =
                QueryBytesToString(await queryInterface.RequestValue(McpApplicationVersionIndex, 3000));
            McpApplicationBuild = QueryBytesToString(await queryInterface.RequestValue(McpApplicationBuildIndex, 3000));

            DeviceMetadataPartNumber =
                QueryBytesToString(await queryInterface.RequestValue(DeviceMetadataPartNumberIndex, 3000));
            DeviceMetadataVersion = QueryBytesToString(await queryInterface.RequestValue(DeviceMetadataVersionIndex, 3000));
            DeviceMetadataSerialNumber =
                QueryBytesToString(await queryInterface.RequestValue(DeviceMetadataSerialNumberIndex, 3000));
        }

        private static string CharacteristicBytesToString(byte[] bytes)
        {
            // Strips trailing NUL padding from fixed-length characteristic values.
            return Encoding.UTF8.GetString(bytes, 0, bytes.Length).TrimEnd('\0');
        }

        private static string QueryBytesToString(byte[] bytes)
        {
            // Byte 0 of a query reply is skipped and decoding starts at byte 1, up to the first zero
            // after it or the end. For {05, 'A', 'B', 00, 00}, the first zero is at index 3, so
            // 2 bytes are decoded, giving "AB".
            var zeroIndex = Array.IndexOf(bytes, (byte)0, 1);
            return Encoding.UTF8.GetString(bytes, 1, (zeroIndex < 0 ? bytes.Length : zeroIndex) - 1);
        }
    }
}
