namespace FenvoVex.BinaryData.HexFiles
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using FenvoVex.Data;

	/// <summary>
	/// An Intel HEX file: data records (type 00) placed by the extended segment (02) and extended
	/// linear (04) address records, up to the end-of-file record (01).
	/// </summary>
	public class HexFile
	{
		private readonly List<Memory> records = new List<Memory>();

		private HexFile()
		{
		}

		/// <summary>
		/// Parses the lines of a file. Blank lines are skipped; a line that is not a record or fails
		/// its checksum throws FormatException.
		/// </summary>
		public static HexFile CreateFromLines(string[] lines)
		{
			var file = new HexFile();
			uint baseAddress = 0;
			for (int i = 0; i < lines.Length; i++)
			{
				var line = lines[i].Trim();
				if (line.Length == 0)
					continue;

				if (line[0] != ':' || line.Length < 11 || line.Length % 2 == 0)
					throw new FormatException($"Line {i + 1} is not an Intel HEX record.");

				var bytes = new byte[(line.Length - 1) / 2];
				for (int j = 0; j < bytes.Length; j++)
					bytes[j] = Hexadecimal.ParseByte(line, 1 + 2 * j);

				if (bytes[0] != bytes.Length - 5)
					throw new FormatException($"Line {i + 1} has the wrong length.");
				if (bytes.Aggregate(0, (sum, b) => sum + b) % 256 != 0)
					throw new FormatException($"Line {i + 1} fails its checksum.");

				var data = bytes.Skip(4).Take(bytes[0]).ToArray();
				switch (bytes[3])
				{
					case 0x00:
						file.records.Add(new Memory(baseAddress + (uint)(bytes[1] << 8 | bytes[2]), data));
						break;

					case 0x01:
						return file;

					case 0x02:
						baseAddress = (uint)(data[0] << 8 | data[1]) << 4;
						break;

					case 0x04:
						baseAddress = (uint)(data[0] << 8 | data[1]) << 16;
						break;
				}
			}

			return file;
		}

		/// <summary>
		/// The contiguous blocks of the file in address order; records that follow on from each
		/// other form one block.
		/// </summary>
		public IEnumerable<Memory> GetMemory()
		{
			var blocks = new List<Memory>();
			foreach (var record in this.records.OrderBy(o => o.Address))
			{
				var last = blocks.LastOrDefault();
				if (last != null && (ulong)last.EndAddress + 1 == record.Address)
				{
					last.Length += record.Length;
					last.Write(record.Address, record.Data, 0, record.Length);
				}
				else
				{
					blocks.Add(new Memory(record.Address, (byte[])record.Data.Clone()));
				}
			}

			return blocks;
		}
	}
}
