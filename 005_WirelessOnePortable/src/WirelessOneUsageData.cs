/*
 * Reads usage counters from a device by sending two value requests through a query interface and
 * decoding the replies into uint counters and TimeSpan durations. Until ReadUsage completes, every
 * counter stays at its default of zero.
 */
using System;
using System.Threading.Tasks;
using FenvoVex.BinaryData;
using iAirPortable;
using static FenvoVex.Logging.Output;

namespace WirelessOnePortable
{
    public class WirelessOneUsageData
    {
        private QueryInterface QueryInterface { get; }

        public WirelessOneUsageData(QueryInterface queryInterface)
        {
            QueryInterface = queryInterface;
        }

        public uint IgnitionCount { get; set; }
        public uint BatteryCount { get; set; }
        public uint ValveCycleCount { get; set; }
        public uint CompressorCycleCount { get; set; }
        public uint ManifoldOnTimeSeconds { get; set; }
        public uint CompressorRunTimeSeconds { get; set; }

        /// <summary>
        /// Computed on each access from the stored seconds, e.g. 3725 gives 1 hour, 2 minutes, 5
        /// seconds.
        /// </summary>
        public TimeSpan ManifoldOnTime=>TimeSpan.FromSeconds(ManifoldOnTimeSeconds);
        public TimeSpan CompressorRunTime=>TimeSpan.FromSeconds(CompressorRunTimeSeconds);

        public async Task ReadUsage()
        {
            WriteLine("Reading Usage");
            // Fails before sending any request, so the counters keep their previous values.
            if (QueryInterface.QueryCharacteristic == null)
            {
                throw new InvalidOperationException("QueryCharacteristic is null.");
            }
            await QueryMetaData(QueryInterface);
        }

        private async Task QueryMetaData(QueryInterface queryInterface)
        {

            // The two requests run one after another, and no property is assigned until both
            // replies arrive, so a failed request leaves all counters unchanged.
            byte[] usage1 = await queryInterface.RequestValue((byte)208, 3000);
            byte[] p = await queryInterface.RequestValue((byte)209, 3000);

            // Byte 0 is skipped; four 4-byte little-endian values follow, so this reply needs at
            // least 17 bytes. For example, bytes 10 00 00 00 at offset 1 decode to 16.
            IgnitionCount = BinaryEncoding.LittleEndian.DecodeUInt32(usage1, 1);
            BatteryCount = BinaryEncoding.LittleEndian.DecodeUInt32(usage1, 5);
            ValveCycleCount = BinaryEncoding.LittleEndian.DecodeUInt32(usage1, 9);
            CompressorCycleCount = BinaryEncoding.LittleEndian.DecodeUInt32(usage1, 13);

            // Same layout with two values, needing at least 9 bytes.
            ManifoldOnTimeSeconds = BinaryEncoding.LittleEndian.DecodeUInt32(p, 1);
            CompressorRunTimeSeconds = BinaryEncoding.LittleEndian.DecodeUInt32(p, 5);
        }
    }
}
