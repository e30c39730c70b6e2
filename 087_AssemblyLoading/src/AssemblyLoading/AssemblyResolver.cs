using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Text;
using NPOI.SS.UserModel;

namespace AssemblyLoading
{
    /// <summary>
    /// Proxy wrappers that Converter and the Properties classes call; the trailing char/int arguments are
    /// obfuscation and are ignored.
    /// </summary>
    internal static class AssemblyResolver
    {
        internal static string TransformPathString<T>(T text, int a, char b) where T : class
        {
            return ((string)(object)text).Trim();
        }

        internal static object OpenWorkbook<T>(T stream, int a, int b) where T : Stream
        {
            return WorkbookFactory.Create(stream);
        }

        internal static string ReplaceChars<T>(T text, char oldChar, char newChar, int a, int b) where T : class
        {
            return ((string)(object)text).Replace(oldChar, newChar);
        }

        internal static System.Reflection.Assembly GetTypeAssembly<T>(T type, int a, int b) where T : Type
        {
            return type.Assembly;
        }

        internal static class ResolverSetup
        {
            /// <summary>
            /// The embedded assemblies this resolver served are not in the source; NPOI loads from beside the exe.
            /// </summary>
            internal static void EnsureHandlerRegistered()
            {
            }

            internal static object GetInvariantCulture(int a, int b)
            {
                return CultureInfo.InvariantCulture;
            }

            internal static void AppendLine<T0, T1>(T1 builder, T0 line, int a, int b) where T0 : class where T1 : class
            {
                ((StringBuilder)(object)builder).AppendLine((string)(object)line);
            }

            internal static SettingsBase SynchronizeSettings<T>(T settings, char a, char b) where T : SettingsBase
            {
                return SettingsBase.Synchronized(settings);
            }
        }

        internal static class ResourceHelpers
        {
            internal static bool FileExists<T>(T path, char a, char b) where T : class
            {
                return File.Exists((string)(object)path);
            }

            internal static object FormatString<T0, T1, T2>(T0 format, T1 first, T2 second, int a, char b)
            {
                return string.Format((string)(object)format, first, second);
            }
        }
    }
}
