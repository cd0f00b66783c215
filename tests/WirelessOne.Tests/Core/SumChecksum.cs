using System.Collections.Generic;
using System.Linq;
using FenvoVex.Checksums;

namespace WirelessOne.Tests.Core
{
    /// <summary>
    /// The byte sum, as the checksum the test packages agree on.
    /// </summary>
    public class SumChecksum : IChecksum
    {
        public uint Calculate(byte[] buffer, int offset, int count) => Calculate(buffer.Skip(offset).Take(count));

        public uint Calculate(IEnumerable<byte> data) => (uint)data.Sum(b => b);
    }
}
