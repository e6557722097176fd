using System;
using System.Globalization;
using System.Linq;

namespace Obvono.App
{
    /// <summary>
    /// Numbers and bytes as typed: decimal or 0x hex, and hex bytes.
    /// </summary>
    public static class Numbers
    {
        public static uint ParseUInt(string text)
        {
            return text.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
                ? uint.Parse(text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture)
                : uint.Parse(text, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Bytes written as hex, with or without blanks or dashes between them ("01 a2", "01-A2", "01a2").
        /// </summary>
        public static byte[] ParseHex(string text)
        {
            string digits = new string(text.Where(Uri.IsHexDigit).ToArray());
            if (digits.Length % 2 != 0) throw new FormatException("Odd number of hex digits: " + text);
            return Enumerable.Range(0, digits.Length / 2).Select(i => Convert.ToByte(digits.Substring(2 * i, 2), 16)).ToArray();
        }

        public static string Hex(byte[] data, int length)
        {
            return BitConverter.ToString(data, 0, length).Replace('-', ' ');
        }
    }
}
