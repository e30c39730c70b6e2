// Proxy wrappers of the obfuscated build in this part's My namespace, written from their calls;
// the trailing char/int arguments are obfuscation and are ignored.
using System.Linq;
using System.Text.RegularExpressions;

namespace beeUserFunctionManager.My
{
    internal static class MyApplication
    {
        internal static bool IsNullOrNothing<T>(T value, char key1, int key2) where T : class
        {
            return value == null;
        }

        // Stands for both transforms, told apart by its keys.
        internal static System.Security.Cryptography.ICryptoTransform CreateTransform(System.Security.Cryptography.SymmetricAlgorithm algorithm, int key1, int key2)
        {
            switch ((key1 ^ key2) - 111)
            {
                case 0:
                    return algorithm.CreateEncryptor();
                case 1:
                    return algorithm.CreateDecryptor();
                default:
                    return null;
            }
        }

        internal static T NormalizeName<T>(T name, int key1, int key2) where T : class
        {
            return (name as string)?.Trim() as T;
        }
    }

    // The table DecodeString reads is not in the source.
    internal static class MyComputer
    {
        internal static string DecodeString(int id, int key1, int key2, int key3)
        {
            return "";
        }

        // Stands for both settings, told apart by its keys.
        internal static void ConfigureCipher(System.Security.Cryptography.SymmetricAlgorithm algorithm, byte[] value, int key1, char key2)
        {
            switch ((key1 ^ key2) - 83)
            {
                case 0:
                    algorithm.Key = value;
                    break;
                case 1:
                    algorithm.IV = value;
                    break;
            }
        }

        internal static string ToStringValue(object value, char key1, int key2)
        {
            return value?.ToString();
        }

        internal static string ReplaceText(Regex regex, string input, string replacement, int key1, int key2)
        {
            return regex.Replace(input, replacement);
        }
    }
}

namespace beeUserFunctionManager.My.Resources
{
    internal static class Resources
    {
        internal static string[] SplitString<T>(T text, char[] separators, char key1, int key2) where T : class
        {
            return (text as string).Split(separators);
        }

        internal static string CharToString(char value, char key1, char key2)
        {
            return value.ToString();
        }
    }
}
