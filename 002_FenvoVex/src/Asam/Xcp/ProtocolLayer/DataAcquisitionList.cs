using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FenvoVex.Asam.Xcp.ProtocolLayer.Commands.DataAcquisition;
using FenvoVex.Asam.Xcp.TransportLayer;
using FenvoVex.Data;
using FenvoVex.IO.Signals.Memory;

namespace FenvoVex.Asam.Xcp.ProtocolLayer
{
    /// <summary>
    /// A DAQ list: signals the ECU sends on its own, packed into ODTs. Each ODT arrives as one DAQ
    /// packet whose byte 0 is its PID (first PID + ODT number), followed by its entries' bytes in
    /// order.
    /// </summary>
    public class DataAcquisitionList
    {
        private readonly List<List<MemoryMapped>> odts = new List<List<MemoryMapped>>();

        private int firstPid = -1;

        public int Prescaler { get; set; } = 1;

        /// <summary>
        /// Packs the signals in order, starting a new ODT when one more entry would pass
        /// maximumOdtEntries or maximumOdtSize bytes. A signal larger than an ODT throws.
        /// </summary>
        public static DataAcquisitionList FromSignals(IEnumerable<MemoryMapped> signals, int maximumOdtEntries, int maximumOdtSize)
        {
            var list = new DataAcquisitionList();
            List<MemoryMapped> odt = null;
            int odtSize = 0;
            foreach (var signal in signals)
            {
                if (signal.Size > maximumOdtSize)
                    throw new ArgumentOutOfRangeException(nameof(signals), "A signal does not fit in one ODT.");

                if (odt == null || odt.Count == maximumOdtEntries || odtSize + signal.Size > maximumOdtSize)
                {
                    odt = new List<MemoryMapped>();
                    odtSize = 0;
                    list.odts.Add(odt);
                }

                odt.Add(signal);
                odtSize += signal.Size;
            }

            return list;
        }

        /// <summary>
        /// Writes the list into the ECU as DAQ list daqListNumber and starts it. An empty list is
        /// not started.
        /// </summary>
        public async Task Start(XcpProtocolClient client, int daqListNumber)
        {
            firstPid = -1;
            if (odts.Count == 0)
                return;

            await client.ClearDaqList(daqListNumber);
            for (int i = 0; i < odts.Count; i++)
            {
                for (int j = 0; j < odts[i].Count; j++)
                {
                    var signal = odts[i][j];
                    await client.WriteDaqList(daqListNumber, i, j, (byte)signal.AddressExtension, signal.Address, signal.Size);
                }
            }

            await client.SetDaqListMode(daqListNumber, 0, 0, Prescaler, 0);
            firstPid = await client.StartDaqList(daqListNumber);
        }

        /// <summary>
        /// Copies the values of a packet of this list into the memory map and updates its signals.
        /// Packets of other lists, and packets before Start, are ignored.
        /// </summary>
        public void ProcessDaqPacket(IPacket packet, IMemoryMap memoryMap)
        {
            int odt = packet[0] - firstPid;
            if (firstPid < 0 || odt < 0 || odt >= odts.Count)
                return;

            int offset = 1;
            foreach (var signal in odts[odt])
            {
                if (offset + signal.Size > packet.Length || !memoryMap.ContainsSpace(signal.AddressExtension))
                    return;

                var bytes = new byte[signal.Size];
                packet.Read(offset, bytes, 0, bytes.Length);
                var memory = memoryMap[signal.AddressExtension];
                memory.Write(signal.Address, bytes, 0, bytes.Length);
                signal.Update(memory);
                offset += signal.Size;
            }
        }
    }
}
