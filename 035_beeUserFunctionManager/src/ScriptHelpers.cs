// Proxy wrappers of the obfuscated build (namespace ScriptHelpers) that are not in the source,
// written from their calls; the trailing char/int arguments are obfuscation and are ignored.
using System;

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

        internal static long GetLength(string text, int key1, char key2)
        {
            return text.Length;
        }
    }
}
