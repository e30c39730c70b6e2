/*
 * Two static methods run as switch-driven state loops, where a state variable picks each step and
 * several next states are read from shared lookup arrays. SeekStream calls Stream.Seek only when
 * its two key arguments pass a check, and otherwise yields 9. GetCurrentTime returns
 * default(DateTime) when its check fails, and has a step that reads DateTime.Now. Each pass writes
 * into shared static tables, so those tables carry state between calls.
 */
using System;
using System.IO;
using System.Security;
using Tables;

internal sealed class StreamUtilities
{
    [SecuritySafeCritical]
    internal static long SeekStream<T0>(T0 stream, long offset, SeekOrigin origin, short first, int second) where T0 : Stream
    {
        long result = 0L;
        int counter = 0;
        char[] chars = LookupTables.Chars;
        byte[] bytes = renlaVel.SerializationSupport.ByteTable;
        // State 1 resets counter before the first check runs.
        int state = 1;
        for (;;)
        {
            switch (state)
            {
                case 0:
                case 2:
                    // Because & binds looser than -, this stores (Chars[87] - first) & 101 back
                    // into the shared table.
                    LookupTables.Chars[87] = (char)(LookupTables.Chars[87] - first & 101);
                    // This parses as ((first ^ second) - 36) ^ counter: first 36 with second 0
                    // gives 0 and reaches Seek, while first 40 with second 4 gives 8 and goes to
                    // state 11.
                    state = ((first ^ second) - 36 ^ counter) == 0 ? 3 : 11;
                    break;
                case 1:
                    counter = 0;
                    state = 2;
                    break;
                case 3:
                    result = stream.Seek(offset, origin);
                    state = chars[54] - 47455;
                    break;
                case 4:
                case 9:
                    if (state == 4)
                    {
                        counter++;
                    }
                    int low = 182;
                    int high = 214;
                    // With these constants 214 - 1820 = -1606, so the comparison holds and the
                    // next state comes from chars[65].
                    state = 2140 > high - low * 10 ? chars[65] - 36886 : 10;
                    break;
                case 6:
                    state = 4;
                    break;
                case 7:
                    state = 2;
                    break;
                case 8:
                    return result;
                case 10:
                    state = bytes[4] - bytes[122];
                    break;
                case 11:
                    // When the check fails, result becomes 9 and no seek happens.
                    result = 9L;
                    state = 4;
                    break;
                default:
                    state = chars[54] - 47458;
                    break;
            }
        }
    }

    [SecuritySafeCritical]
    internal static DateTime GetCurrentTime(short key, char seed)
    {
        DateTime result = default(DateTime);
        int product = 0;
        int counter = 0;
        char[] chars = LookupTables.Chars;
        int state = 10;
        for (;;)
        {
            switch (state)
            {
                case 0:
                case 9:
                    // For example, seed 'A' (65) with key 104 gives 65 ^ 104 = 41, so the
                    // expression is 0 on the first pass and the next state comes from chars[65]; a
                    // mismatch goes to state 7.
                    state = ((seed ^ key) - 41 ^ counter) == 0 ? chars[65] - 36886 : 7;
                    break;
                case 1:
                    // product is seed * (seed + 1), which is always even, and int wraparound keeps
                    // the low bit, so parity is 0 and state 3 returns.
                    int parity = product % 2;
                    renlaVel.SerializationSupport.ByteTable[1] = (byte)(renlaVel.SerializationSupport.ByteTable[1] - (uint)LookupTables.Chars[99] & 32u);
                    state = parity != 0 ? 0 : 3;
                    break;
                case 2:
                    counter++;
                    product = seed * seed;
                    product = seed + product;
                    state = 1;
                    break;
                case 3:
                case 11:
                    return result;
                case 5:
                    state = chars[103] - 49405;
                    break;
                case 6:
                    state = 1;
                    break;
                case 7:
                    result = default(DateTime);
                    state = 2;
                    break;
                case 8:
                    result = DateTime.Now;
                    state = 2;
                    break;
                case 10:
                    counter = 0;
                    // A value minus itself is 0, so the seed and key check runs next.
                    state = chars[15] - chars[15];
                    break;
                default:
                    state = 10;
                    break;
            }
        }
    }
}
