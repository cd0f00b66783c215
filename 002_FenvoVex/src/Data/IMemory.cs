/*
 * A memory block starting at Address and spanning Length bytes; Contains tests whether an address
 * range lies inside it, and Read, Write and Range copy or enumerate bytes by absolute address.
 */
namespace FenvoVex.Data
{
	using FenvoVex.BinaryData;
	using System;
	using System.Collections.Generic;

	[System.Reflection.DefaultMember("Item")]
	public interface IMemory
	{
		uint Address { get; }

		BinaryEncoding Encoding { get; set; }

		int Length { get; }

		IEnumerable<byte> Range(uint address, int size);

		bool Contains(uint address, int size);

		void Read(uint address, byte[] data, int offset, int size);

		void Write(uint address, byte[] data, int offset, int size);
	}
}
