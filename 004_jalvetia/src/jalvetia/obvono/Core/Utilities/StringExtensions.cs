/*
 * Extension helpers for strings: title casing, a one-byte-per-character conversion, padding to a
 * length and a SHA-256 hash returned as a string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Jalvetia.Obvono.Core.Utilities
{
    public static class StringExtensions
    {
        /// <summary>
        /// Convert string to propper case
        /// </summary>
        public static string ToProper(this string stringValue)
        {

            var result = new string(stringValue.CharsToTitleCase().ToArray());

            return result;
        }

        /// <summary>
        /// Yields the characters of the string in title case
        /// </summary>
        public static IEnumerable<char> CharsToTitleCase(this string stringValue)
        {
            // The first character and each one after a space are upper-cased and all others
            // lower-cased, so "hELLO wORLD" becomes "Hello World". Only the space character starts
            // a new word.
            bool newWord = true;
            foreach (var c in stringValue)
            {
                if (newWord)
                {
                    yield return Char.ToUpper(c);
                    newWord = false;
                }
                else
                {
                    yield return Char.ToLower(c);
                }

                if (c == ' ')
                {
                    newWord = true;
                }
            }
        }

        /// <summary>
        /// Convert string to byte array
        /// </summary>
        public static byte[] ConvertToByteArray(this string stringValue)
        {
            int i = 0;
            byte[] bytes = new byte[stringValue.ToCharArray().Length];
            foreach (char c in stringValue.ToCharArray())
            {
                // The cast keeps only the low 8 bits of each UTF-16 char, so 'é' (U+00E9) gives
                // 0xE9 and '€' (U+20AC) gives 0xAC.
                bytes[i++] = (byte)c;
            }
            return bytes;
        }

        /// <summary>
        /// Make string to max length
        /// </summary>
        public static string Fill(this string stringValue, int textLength, string fillChar = " ")
        {
            if (stringValue == null)
            {
                stringValue = string.Empty;
            }

            // Appends fillChar once per missing character and never truncates. A longer fillChar
            // overshoots, so "ab".Fill(5, "xy") gives "abxyxyxy".
            for (int i = stringValue.Length; i < textLength; i++)
            {
                stringValue += fillChar;
            }

            return stringValue;
        }

        /// <summary>
        /// Convert string to hash
        /// </summary>
        public static string ToHash(this string stringValue)
        {
            // ASCII encoding turns every non-ASCII character into '?', and decoding the 32-byte
            // digest the same way turns each byte above 127 into '?'.
            var stringBytes = Encoding.ASCII.GetBytes(stringValue);

            using (SHA256Managed sha = new SHA256Managed())
            {
                stringBytes = sha.ComputeHash(stringBytes);
            }

            return Encoding.ASCII.GetString(stringBytes);
        }
    }
}
