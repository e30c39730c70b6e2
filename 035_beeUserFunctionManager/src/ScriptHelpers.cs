// Proxy wrappers of the obfuscated build (namespace ScriptHelpers) that are not in the source,
// written from their calls; the trailing char/int arguments are obfuscation and are ignored.
using System;
using System.IO;
using System.Security.Cryptography;

namespace ScriptHelpers
{
    internal static class ReflectionHelper
    {
        /// <summary>A holder of one text, kept by reference.</summary>
        [Serializable]
        internal sealed class StringBox
        {
            public string Text;
        }

        // Stands for both transforms, told apart by its keys.
        internal static ICryptoTransform CreateTransform(Rijndael algorithm, byte[] key, byte[] iv, char key1, int key2)
        {
            switch ((key1 ^ key2) - 81)
            {
                case 0:
                    return algorithm.CreateEncryptor(key, iv);
                case 1:
                    return algorithm.CreateDecryptor(key, iv);
                default:
                    return null;
            }
        }

        internal static byte[] ComputeHashBytes(HashAlgorithm algorithm, byte[] data, int key1, int key2)
        {
            return algorithm.ComputeHash(data);
        }

        internal static int ComputeThreadCount(char key1, int key2)
        {
            return Environment.ProcessorCount;
        }
    }

    internal static class ScriptUtilities
    {
        internal static string TransformString<T0, T1, T2>(T0 text, T1 oldValue, T2 newValue, char key1, int key2)
            where T0 : class where T1 : class where T2 : class
        {
            return (text as string).Replace(oldValue as string, newValue as string);
        }

        internal static char GetCharAt<T>(T text, int index, int key1, char key2) where T : class
        {
            return (text as string)[index];
        }

        internal static long GetStreamLength(MemoryStream stream, int key1, int key2)
        {
            return stream.Length;
        }

        internal static void WriteValue(StreamWriter writer, object value, int key1, int key2)
        {
            writer.Write(value);
        }

        internal static long GetLength(string text, int key1, char key2)
        {
            return text.Length;
        }
    }
}
