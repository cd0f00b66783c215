// Stand-in for the device: the memory of a simulated processor (flash and RAM regions), not real hardware.
namespace SimulatedDevices
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// A processor's memory: regions of bytes at fixed addresses. An access must lie inside one region.
    /// </summary>
    public class SimulatedMemory
    {
        private readonly List<KeyValuePair<uint, byte[]>> regions = new List<KeyValuePair<uint, byte[]>>();

        /// <summary>Adds a region of <paramref name="size"/> bytes at <paramref name="address"/>, filled with <paramref name="fill"/> (erased flash reads 0xFF).</summary>
        public SimulatedMemory Add(uint address, int size, byte fill = 0xFF)
        {
            this.regions.Add(new KeyValuePair<uint, byte[]>(address, Enumerable.Repeat(fill, size).ToArray()));
            return this;
        }

        public byte[] Read(uint address, int size)
        {
            var region = this.Region(address, size);
            lock (region.Value)
            {
                return region.Value.Skip((int)(address - region.Key)).Take(size).ToArray();
            }
        }

        public void Write(uint address, byte[] data, int offset, int count)
        {
            var region = this.Region(address, count);
            lock (region.Value)
            {
                Array.Copy(data, offset, region.Value, address - region.Key, count);
            }
        }

        public void Fill(uint address, int size, byte value) => this.Write(address, Enumerable.Repeat(value, size).ToArray(), 0, size);

        private KeyValuePair<uint, byte[]> Region(uint address, int size)
        {
            var region = this.regions.FirstOrDefault(r => Inside(r, address, size));
            if (region.Value == null)
            {
                throw new ArgumentOutOfRangeException(nameof(address), $"0x{address:X} (+{size}) is outside the memory.");
            }

            return region;
        }

        private static bool Inside(KeyValuePair<uint, byte[]> region, uint address, int size) => address >= region.Key && (long)address + size <= region.Key + (long)region.Value.Length;
    }
}
