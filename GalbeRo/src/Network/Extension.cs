/*
 * Bit and text helpers for bytes and ints: extracting or packing bit ranges, and rendering values
 * as zero-padded binary or lowercase hex strings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GalbeRo.Network
{
    public static class Extension
    {
        /// <summary>
        /// Reads length bits upward from bit start (0 is least significant) but puts the first bit
        /// read at the top of the result, which reverses their order. For example, b=0b010,
        /// start=1, length=2 gives 0b10 = 2.
        /// </summary>
        public static int GetBits(this byte b, int start, int length)
        {
            int result = 0;
            for (int i = length - 1; i >= 0; i--, start++)
            {
                byte a = (byte)((b >> start) & 0x1);
                result += (a << i);
            }

            return result;
        }

        /// <summary>
        /// Takes its bits from data, not b, in the same reversed order as GetBits. Assigning to b
        /// changes only the local copy, so the result is carried by the return value alone.
        /// </summary>
        public static byte SetBits(this byte b, int data, int start, int length)
        {
            byte result = 0;
            for (int i = length - 1; i >= 0; i--, start++)
            {
                byte a = (byte)((data >> start) & 0x1);
                result += (byte)(a << i);
            }

            return b = result;
        }

        public static string ToBinaryString(this byte b)
        {
            string s = Convert.ToString(b, 2);
            return new string('0', 8 - s.Length) + s;
        }

        public static string BinaryString(this int b)
        {
            string s = Convert.ToString(b, 2);
            return s.PadLeft(16, '0');
        }

        public static string ToHexString(this IEnumerable<byte> bytes)
        {
            StringBuilder sb = new StringBuilder();
            foreach (var item in bytes)
            {
                // Writes two lowercase hex digits per byte, so {0x0A, 0xFF} gives "0aff"; an empty
                // sequence gives an empty string.
                sb.Append(string.Format("{0:x2}", item));
            }
            return sb.ToString();
        }
    }
}
