using System;
using System.Linq;

namespace Jalvetia.Obvono.Core.Utilities
{
    /// <summary>
    /// String related utilities
    /// </summary>
    public static class StringCompare
    {
        /// <summary>
        /// Check for substring if comparedString contains it.
        /// </summary>
        /// <param name="comparedString">String where substring is tested from.</param>
        /// <param name="substring">Substring that needs to be found.</param>
        /// <param name="matchCase">If uppercase and lowercase should match.</param>
        /// <returns>Return true if substring is found.</returns>
        public static bool ContainSubstring(string comparedString, string substring, bool matchCase = false)
        {
            // Null on either side always gives false, even when both are null.
            if (substring == null || comparedString == null)
            {
                return false;
            }

            // An empty substring matches any non-null string.
            if (substring.Length > comparedString.Length)
            {
                return false;
            }

            int upperLimit = comparedString.Length - substring.Length;

            for (int i = 0; i <= upperLimit; i++)
            {
                string sub = comparedString.Substring(i, substring.Length);
                // ToUpper uses the current culture, so case-insensitive results can differ between
                // cultures.
                sub = matchCase ? sub : sub.ToUpper();
                substring = matchCase ? substring : substring.ToUpper();

                if (sub == substring)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
