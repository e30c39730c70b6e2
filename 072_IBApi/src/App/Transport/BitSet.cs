/*
 * Treats a 32-bit integer as flags tested by bit position, and holds two static helpers that split
 * a string by a regular expression and read a four-byte integer from a binary stream.
 */
namespace App.Transport
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Security;
    using System.Text.RegularExpressions;


    [DefaultMember("Item")]
    internal sealed class BitSet
    {
        private int bits;

        public BitSet(int value)
        {
            this.bits = value;
        }

        [SpecialName]
        public bool IsBitSet(int index)
        {
            if (index >= 0x20)
            {
                throw new IndexOutOfRangeException();
            }
            // A bits value of 5 (binary 101) with index 2 gives 5 & 4 = 4, so the bit counts as
            // set.
            return ((this.bits & (1 << index)) != 0);
        }

        [SecuritySafeCritical]
        internal static string[] SplitByPattern<T0, T1>(T1 input, T0 pattern, char first, char second) where T0: class where T1: class
        {
            object parts = Regex.Split(input as string, pattern as string);
            return (parts as string[]);
        }

        [SecuritySafeCritical]
        internal static int ReadInt<T0>(T0 reader, char first, int second) where T0: BinaryReader
        {
            // Takes four bytes from the stream as a little-endian signed integer.
            return reader.ReadInt32();
        }
    }
}
