using System;
using System.Linq;

namespace galvitix.obvono.Core.Utilities
{
	/// <summary>
	/// A variety of helpers for dealing with byte arrays.
	/// </summary>
	public static class ByteArrayExtension
	{
		/// <summary>
		/// Takes in an arbitrary number of Byte Arrays and squishes them all together, like magic!
		/// </summary>
		/// <returns>One single byte array to rule them all.</returns>
		/// <param name="arrays">Some Byte Arrays</param>
		public static byte[] Combine(params byte[][] arrays)
		{
			// Enumerable.Sum over int is checked, so a total above int.MaxValue throws
			// OverflowException. A null element throws here, and no arguments give an empty array.
			var rv = new byte[arrays.Sum(a => a.Length)];
			var offset = 0;

			foreach (var array in arrays)
			{
				// Arrays are copied in argument order, e.g. lengths 2 and 3 give a 5-byte result
				// with the second array starting at offset 2.
				Buffer.BlockCopy(array, 0, rv, offset, array.Length);
				offset += array.Length;
			}

			return (rv);
		}
	}
}
