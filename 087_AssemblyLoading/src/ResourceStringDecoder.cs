using System.IO;
using System.Reflection;
using System.Security;
using System.Text;

internal sealed class ResourceStringDecoder
{
    private static readonly char[] Key = "KEY_HERE".ToCharArray();

    private static readonly char[] Table = new char[]
    {
        'ₕ', 'ₔ', 'ₕ', '㣿', '\uE7AC', '\uE7AB', '\uE7AD', '\uDEEE', '\uDBDE', 'ￄ', '\uD979', '\uE4E7', '\uE4BB',
        '죂', 'Ḣ', 'ḣ', 'Ḡ', 'ᴯ', '↧', '↢', '↤', '⊥', '⋅', 'ກ', '㾡', 'ᢵ'
    };

    private static readonly string[] Cache = new string[4];

    [SecuritySafeCritical]
    internal static bool AreStringsEqual<T0, T1>(T1 left, T0 right, char key, int check) where T0 : class where T1 : class
    {
        if ((check ^ key) - 84 != 0)
        {
            return false;
        }

        return (string)(object)left == (string)(object)right;
    }

    internal static string DecodeString(char unused, int id, int salt)
    {
        // id and salt are XORed with a fixed constant to give the start index of an entry in
        // Table; a wrong pair can index out of range and throw.
        int offset = id ^ 926472703 ^ salt;
        char[] table = Table;
        int slot = table[offset + 2] ^ table[offset];
        // Slot is read from the entry itself and must fall within the four Cache entries; entries
        // sharing a slot return the first string cached there.
        string cached = Cache[slot];
        if (cached != null)
        {
            return cached;
        }

        char mask = table[offset];
        int header = table[offset + 1] ^ mask;
        int position = offset + 3;
        // Low five bits plus bits 6 to 15 shifted down by one give the length; bit 5 flags that
        // one more masked char extends it by 15 bits.
        int length = header & 31 | (header & 65472) >> 1;
        if ((header & 32) != 0)
        {
            length = length << 15 | table[position++] ^ mask;
        }

        var builder = new StringBuilder();
        int keyLength = Key.Length;
        for (int i = 1; i <= length; i++)
        {
            // Characters are read from the end of the entry backwards, each XORed with the entry
            // mask and a Key char chosen by position modulo the key length.
            builder.Append((char)(mask ^ table[position + length - i] ^ Key[(i + position + 17) % keyLength]));
        }

        string result = builder.ToString();
        // Cache writes are unsynchronized, so concurrent first calls may decode twice, but both
        // write the same result.
        Cache[slot] = result;
        return result;
    }

    [SecuritySafeCritical]
    internal static Assembly LoadExecutingAssembly(short key, short check)
    {
        if ((key ^ check) - 27 != 0)
        {
            return null;
        }

        return Assembly.GetExecutingAssembly();
    }

    [SecuritySafeCritical]
    internal static bool AreAssembliesDifferent<T0, T1>(T1 left, T0 right, int key, char check) where T0 : Assembly where T1 : Assembly
    {
        if ((key ^ check) - 40 != 0)
        {
            return true;
        }

        return left != right;
    }

    [SecuritySafeCritical]
    internal static int ReadStreamChunk<T0>(T0 stream, byte[] buffer, int offset, int count, char key, char check) where T0 : Stream
    {
        if ((check ^ key) - 27 != 0)
        {
            // On a check mismatch no read happens, yet count is returned as if every byte had been
            // read.
            return count;
        }

        return stream.Read(buffer, offset, count);
    }

    [SecuritySafeCritical]
    internal static string JoinStrings<T0>(T0 separator, string[] values, int key, short check) where T0 : class
    {
        if ((key ^ check) - 89 != 0)
        {
            return null;
        }

        return string.Join((string)(object)separator, values);
    }

    internal sealed class PathStreamHelpers
    {
        [SecuritySafeCritical]
        internal static string CombinePaths<T0, T1>(T0 first, T1 second, char key, char check) where T0 : class where T1 : class
        {
            // A difference of 0 concatenates with no separator, 1 uses Path.Combine, and anything
            // else returns null.
            switch ((check ^ key) - 32)
            {
                case 0:
                    return string.Concat((string)(object)first, (string)(object)second);
                case 1:
                    return Path.Combine((string)(object)first, (string)(object)second);
                default:
                    return null;
            }
        }

        [SecuritySafeCritical]
        internal static void WriteChunk<T0>(T0 stream, byte[] buffer, int offset, int count, int key, int check) where T0 : Stream
        {
            if ((key ^ check) - 18 != 0)
            {
                return;
            }

            stream.Write(buffer, offset, count);
        }
    }
}
