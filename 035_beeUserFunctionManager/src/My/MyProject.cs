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
