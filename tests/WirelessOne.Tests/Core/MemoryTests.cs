/*
 * Checks the binary-data types: Intel HEX parsing into memory blocks, memory-mapped signals read
 * and written in either byte order, and SparseMemory merging its ranges.
 */
using System;
using System.Linq;
using FenvoVex.BinaryData;
using FenvoVex.BinaryData.HexFiles;
using FenvoVex.Data;
using FenvoVex.IO.Signals.Memory;
using Xunit;

namespace WirelessOne.Tests.Core
{
    public class MemoryTests
    {
        [Fact]
        public void Hex_file_records_become_contiguous_memory_blocks()
        {
            // The type 04 record sets the upper address to 0x0001, so the data at 0x0000 and
            // 0x0004 lands at 0x10000 and 0x10004 and joins into one 6-byte block, while 0x0010
            // leaves a gap and starts a second block. The empty last line is accepted.
            var hexFile = HexFile.CreateFromLines(new[]
            {
                ":020000040001F9", ":04000000DEADBEEFC4", ":02000400CAFE32", ":01001000AA45", ":00000001FF", "",
            });

            var blocks = hexFile.GetMemory().ToList();

            Assert.Equal(new[] { 0x10000u, 0x10010u }, blocks.Select(b => b.Address));
            Assert.Equal(new byte[] { 0xDE, 0xAD, 0xBE, 0xEF, 0xCA, 0xFE }, blocks[0].Data);
            Assert.Equal(new byte[] { 0xAA }, blocks[1].Data);
            // The valid record ends in checksum 45; 46 fails the check and throws FormatException.
            Assert.Throws<FormatException>(() => HexFile.CreateFromLines(new[] { ":01001000AA46" }));
        }

        [Fact]
        public void Memory_mapped_signals_read_and_write_in_either_byte_order()
        {
            // In little-endian order FE FF is -2 as a signed 16-bit value, 01 00 is 1, and 00 00
            // C0 3F is the single 1.5.
            var little = new Memory(0x100, new byte[] { 0xFE, 0xFF, 0x01, 0x00, 0x00, 0x00, 0xC0, 0x3F }) { Encoding = BinaryEncoding.LittleEndian };
            var big = new Memory(0x100, new byte[8]) { Encoding = BinaryEncoding.BigEndian };
            var integer = new MemoryMappedInteger { Address = 0x100, Size = 2 };
            var unsigned = new MemoryMappedUInteger { Address = 0x102, Size = 2 };
            var single = new MemoryMappedFloat { Address = 0x104, Size = 4 };
            MemoryMapped[] signals = { integer, unsigned, single };

            foreach (var signal in signals)
            {
                signal.Update(little);
                signal.Write(big);
            }

            Assert.Equal((-2L, 1L, 1.5), (integer.Value, unsigned.Value, single.Value));
            Assert.Equal(new byte[] { 0xFF, 0xFE, 0x00, 0x01, 0x3F, 0xC0, 0x00, 0x00 }, big.Data);
            single.Update(big);
            Assert.Equal(1.5, single.Value);
        }

        [Fact]
        public void Sparse_memory_merges_ranges_and_keeps_their_bytes()
        {
            var memory = new SparseMemory();
            memory.AddRange(0x10, 2);
            memory.AddRange(0x12, 4);
            memory.Write(0x10, new byte[] { 1, 2, 3, 4, 5, 6 }, 0, 6);
            memory.AddRange(0x30, 1);
            // The ranges at 0x10 and 0x12 touch and merge into one 6-byte range. Removing its
            // first two bytes leaves 0x12 to 0x15 holding 3 to 6, and a write at 0x16 falls
            // outside every range.
            memory.RemoveRange(0x10, 2);

            Assert.Equal(new[] { 0x12u, 0x30u }, memory.Memories.Select(m => m.Address));
            Assert.Equal(new byte[] { 3, 4, 5, 6 }, memory.Range(0x12, 4));
            Assert.False(memory.Contains(0x10, 1));
            Assert.Throws<ArgumentOutOfRangeException>(() => memory.Write(0x16, new byte[1], 0, 1));
        }
    }
}
