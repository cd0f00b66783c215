/*
 * Converts between text and numbers in hexadecimal form. It handles whole 32-bit values with an
 * optional "0x" or "$" prefix, whitespace-separated byte lists, fixed-width "0x" strings and raw
 * two-character hex pairs. The byte formatter writes the same space-separated two-digit layout
 * that the byte-list parser reads, so a formatted array parses back to the same bytes.
 */
using System;
using System.Globalization;
using System.Linq;

namespace FenvoVex
{
	public static class Hexadecimal
	{
		/// <summary>
		/// Null, empty or all-blank input gives 0. "0x1F" and "$1F" are read as hex (31), but text
		/// without a prefix is read as decimal, so "1F" throws FormatException. Only the "0x"
		/// prefix test ignores case.
		/// </summary>
		public static UInt32 ParseUInt32(string value)
		{
		    if (value != null)
		        value = value.Trim();

            if (string.IsNullOrEmpty(value))
				return 0;
			else if (value.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
				return UInt32.Parse(value.Substring(2), NumberStyles.HexNumber | NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite, CultureInfo.InvariantCulture);
			else if (value.StartsWith("$"))
				return UInt32.Parse(value.Substring(1), NumberStyles.HexNumber | NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite, CultureInfo.InvariantCulture);
			else
				return UInt32.Parse(value, CultureInfo.InvariantCulture);
		}
		public static UInt32 Parse(string value)
		{
			return ParseUInt32(value);
		}
		public static byte[] ParseAsByteArray(string value)
		{
			// Tokens are split on any whitespace because the separator array is empty, so "0A ff"
			// yields {0x0A, 0xFF}. Null or empty input returns null rather than an empty array.
			if (string.IsNullOrEmpty(value))
				return null;
			else
				return value
					.Split(new char[] { }, StringSplitOptions.RemoveEmptyEntries)
					.Where(s => !string.IsNullOrEmpty(s))
					.Select(s => byte.Parse(s, NumberStyles.HexNumber | NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite)).ToArray();
		}

		public static string Format(UInt32 value, int digits)
		{
			if ((digits < 1) || (digits > 8))
				throw new ArgumentOutOfRangeException("digits", digits, "The number of digits must be in the range 1..8");

			// The inner Format builds a pattern such as "0x{0:X4}" when digits is 4, so 31 becomes
			// "0x001F".
			return string.Format(string.Format("0x{{0:X{0}}}", digits), value);
		}

		public static string Format(byte[] value)
		{
			if (value == null)
				return null;
			else
				return string.Join(" ", value.Select(b => b.ToString("X2")));
		}

        /// <summary>
        /// Converts two characters from byte string into a byte value. 
        /// </summary>
        /// <param name="s">two character string.</param>
        /// <param name="offset">position of first character in string.</param>
        /// <returns>corresponding byte value of two character hex pair.</returns>
        public static byte ParseByte(string s, int offset)
        {
            // s[offset] is the high nibble and the next character the low one: "1F" at offset 0
            // gives (1 << 4) | 15 = 0x1F. The string must have a character at offset + 1.
            return (byte)((ParseNibble(s[offset]) << 4) | ParseNibble(s[offset + 1]));
        }

        /// <summary>
        /// Converts single hex character into byte value.
        /// </summary>
        /// <param name="digit">byte value of single character from '0' to 'F' inclusive.</param>
        public static byte ParseNibble(char digit)
        {
            if (digit >= '0' && digit <= '9')
                return (byte)(digit - '0');
            if (digit >= 'A' && digit <= 'F')
                return (byte)(digit - 'A' + 10);
            if (digit >= 'a' && digit <= 'f')
                return (byte)(digit - 'a' + 10);
            // Any character outside 0-9, A-F and a-f ends up here.
            throw new System.ArgumentOutOfRangeException(nameof(digit));
        }
	}
}
