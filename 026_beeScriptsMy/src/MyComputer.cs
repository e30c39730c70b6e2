using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic.Devices;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;

namespace beeScripts.My
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    [GeneratedCode("MyTemplate", "11.0.0.0")]
    internal sealed class MyComputer : Computer
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        public MyComputer()
        {
        }

        internal static void WriteToStream<T0>(T0 stream, byte[] buffer, int offset, int count, char key1, int key2) where T0 : MemoryStream
        {
            stream.Write(buffer, offset, count);
        }

        internal static Guid CreateGuid(int key1, int key2)
        {
            return Guid.NewGuid();
        }

        internal static Color ToColor(int argb, int key1, char key2)
        {
            return Color.FromArgb(argb);
        }

        internal static Type GetFieldType<T0>(T0 field, short key1, int key2) where T0 : FieldInfo
        {
            return field.FieldType;
        }

        internal static bool MatchString<T0, T1>(T1 text, T0 value, short key1, short key2) where T0 : class where T1 : class
        {
            switch ((key1 ^ key2) - 31)
            {
                case 0:
                    return (text as string).StartsWith(value as string);
                case 1:
                    return (text as string).EndsWith(value as string);
                case 2:
                    return (text as string).Contains(value as string);
                default:
                    return true;
            }
        }

        internal static string[] SplitString<T0>(T0 text, char[] separators, short key1, short key2) where T0 : class
        {
            return (text as string).Split(separators);
        }

        internal static string ReplaceString<T0, T1, T2>(T2 text, T0 oldValue, T1 newValue, int key1, int key2) where T0 : class where T1 : class where T2 : class
        {
            return (text as string).Replace(oldValue as string, newValue as string);
        }

        internal static string ExtractSubstring<T0>(T0 text, int startIndex, int length, short key1, char key2) where T0 : class
        {
            return (text as string).Substring(startIndex, length);
        }

        internal static string ConcatStrings<T0, T1>(T0 first, T1 second, int key1, char key2) where T0 : class where T1 : class
        {
            return string.Concat(first as string, second as string);
        }

        internal static string[] GetResourceNames<T0>(T0 assembly, short key1, int key2) where T0 : Assembly
        {
            return assembly.GetManifestResourceNames();
        }

        internal static void ResetProjectError(short key1, short key2)
        {
            ProjectData.ClearProjectError();
        }

        internal static int ToInt32Value(int value, short key1, int key2)
        {
            return Convert.ToInt32(value);
        }
    }
}
