/*
 * Builds a signature block that describes a software image and writes it into a memory image. The
 * block holds an identifier, a segment count, one address and length pair per segment, and then
 * four text fields of 32 bytes each. After the block is written, a checksum of each segment is
 * computed and stored directly after that segment's end. The segment array is sized at
 * construction, and callers fill in its entries before calling Write.
 */
using System;
using System.Text;
using FenvoVex.BinaryData;
using FenvoVex.Checksums;
using FenvoVex.Data;

namespace FenvoVex.Packages
{
	public class SoftwareSignature
	{
		private string version;
		private string partNumber;
		private string build;
		private string phase;

		/// <summary>
		/// Byte offsets within the block: a 4-byte identifier, then a 4-byte count, then 8 bytes
		/// per segment.
		/// </summary>
		private const int IdentifierIndex = 0;
		private const int SegmentCountIndex = 4;
		private const int SegmentsIndex = 8;

	    /// <summary>
	    /// The array length is fixed here, and each descriptor starts with a zero address and
	    /// length.
	    /// </summary>
	    public SoftwareSignature(int segmentCount)
	    {
		    this.Segments = new SegmentDescriptor[segmentCount];
	    }

	    public uint Identifier
		{
			get;
			set;
		}

		public SegmentDescriptor[] Segments
		{
			get;
		}

		public string Version
		{
			get
			{
				return this.version;
			}
			set
			{
				// The limit counts characters, and Write later copies at most 32 of them into the
				// field.
				if (value.Length > 32) throw new ArgumentOutOfRangeException("Version must be 32 characters or less.");
				this.version = value;
			}
		}

		public string PartNumber
		{
			get
			{
				return this.partNumber;
			}
			set
			{
				if (value.Length > 32) throw new ArgumentOutOfRangeException("Part Number must be 32 characters or less.");
				this.partNumber = value;
			}
		}

		public string Build
		{
			get
			{
				return this.build;
			}
			set
			{
				if (value.Length > 32) throw new ArgumentOutOfRangeException("Build must be 32 characters or less.");
				this.build = value;
			}
		}

		public string Phase
		{
			get
			{
				return this.phase;
			}
			set
			{
				if (value.Length > 32) throw new ArgumentOutOfRangeException("Phase must be 32 characters or less.");
				this.phase = value;
			}
		}

		public void Write(IMemory image, uint signatureAddress, IChecksum checksum)
		{
			// Image must contain the signature.
			var signatureLength = 136 + 8 * this.Segments.Length;
			// The length is 8 header bytes, plus 8 per segment, plus 4 × 32 text bytes; two
			// segments give 136 + 16 = 152.
			if (!image.Contains(signatureAddress, signatureLength))
				throw new ArgumentOutOfRangeException(nameof(signatureAddress));

			// Initialize buffer.
			var bytes = new byte[signatureLength];
			// A new byte array is zero-filled, so a text field shorter than 32 bytes is padded
			// with zero bytes.
			var encoding = image.Encoding;

			// Basic package data.
			encoding.Encode(Identifier, bytes, IdentifierIndex);
			encoding.Encode(this.Segments.Length, bytes, SegmentCountIndex);

			// Segment descriptors.
			for (int i = 0; i < this.Segments.Length; i++)
			{
				// Segment i starts at 8 + 8i, so the second segment's address sits at offset 16
				// and its length at 20.
				encoding.Encode(this.Segments[i].Address, bytes, SegmentsIndex + (i * 8));
				encoding.Encode(this.Segments[i].Length, bytes, SegmentsIndex + (i * 8) + 4);
			}

			// Version strings.
			var index = SegmentsIndex + (8 * this.Segments.Length);
			// The text fields follow the descriptors at index, index + 32, index + 64 and index +
			// 96; with one segment, index is 16.
			Encoding.UTF8.GetBytes(this.Version, 0, Math.Min(this.Version.Length, 32), bytes, index);
			Encoding.UTF8.GetBytes(this.PartNumber, 0, Math.Min(this.PartNumber.Length, 32), bytes, index + 32);
			Encoding.UTF8.GetBytes(this.Build, 0, Math.Min(this.Build.Length, 32), bytes, index + 64);
			Encoding.UTF8.GetBytes(this.Phase, 0, Math.Min(this.Phase.Length, 32), bytes, index + 96);

			// Write them all.
			image.Write(signatureAddress, bytes, 0, bytes.Length);

			// Calculate and write segment checksums.
			for (int i = 0; i < this.Segments.Length; i++)
			{
				// The checksum covers Length bytes from Address and is stored at Address + Length,
				// so a segment at 0x1000 with length 0x200 gets its checksum at 0x1200. Segments
				// are processed in order after the block is written, so a later segment that
				// contains the signature or an earlier checksum includes those bytes.
				var crc = checksum.Calculate(image.Range(this.Segments[i].Address, (int)this.Segments[i].Length));
				image.Write(this.Segments[i].Address + this.Segments[i].Length, crc);
			}
		}
	}
}
