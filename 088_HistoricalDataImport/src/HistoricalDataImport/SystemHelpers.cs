using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using calneVo;

/// <summary>
/// Proxy wrappers that ImportLauncher and CustomUdfFinder call; the trailing char/int arguments are
/// obfuscation and are ignored. The string table DecodeString read is not in the source, so it returns no text.
/// </summary>
internal static class SystemHelpers
{
    internal static string DecodeString(int id, int salt, object unused)
    {
        return string.Empty;
    }

    internal static bool PathExists<T>(T path, int a, char b) where T : class
    {
        return File.Exists((string)(object)path) || Directory.Exists((string)(object)path);
    }

    internal static void DateHelpers<T>(T path, int a, int b) where T : class
    {
        Directory.CreateDirectory((string)(object)path);
    }

    internal static object StartProcess<T>(T path, int a, int b) where T : class
    {
        return Process.Start((string)(object)path);
    }

    internal static string GetExceptionMessage<T>(T ex, int maxOutputLines, int a, int b) where T : Exception
    {
        return ex.ExtendedMessage(maxOutputLines);
    }

    internal static class ReflectionHelpers
    {
        internal static void WaitForProcessExit<T>(T process, int milliseconds, int a, int b) where T : Process
        {
            process.WaitForExit(milliseconds);
        }

        internal static bool HasProcessExited<T>(T process, int a, int b) where T : Process
        {
            return process.HasExited;
        }

        internal static string GetAssemblyLocation<T>(T assembly, int a, int b) where T : Assembly
        {
            return assembly.Location;
        }

        internal static IFormatProvider GetInvariantCulture(int a, int b)
        {
            return CultureInfo.InvariantCulture;
        }

        internal static class TextHelpers
        {
            internal static string CombinePaths<T0, T1>(T0 first, T1 second, char a, int b) where T0 : class where T1 : class
            {
                return Path.Combine((string)(object)first, (string)(object)second);
            }

            internal static string TransformString<T>(T text, int a, int b) where T : class
            {
                return ((string)(object)text).Trim();
            }

            internal static string FormatText<T0, T1, T2>(T0 format, T1 arg0, T2 arg1, int a, int b) where T0 : class
            {
                return string.Format((string)(object)format, arg0, arg1);
            }

            internal static bool TryParseDate<T0, T1, T2>(T1 text, T2 format, T0 provider, DateTimeStyles styles, ref DateTime result, int a, int b) where T0 : IFormatProvider where T1 : class where T2 : class
            {
                return DateTime.TryParseExact((string)(object)text, (string)(object)format, provider, styles, out result);
            }

            internal static bool AreDatesEqual(DateTime first, DateTime second, int a, int b)
            {
                return first == second;
            }

            internal static DateTime GetCurrentTime(int a, int b)
            {
                return DateTime.Now;
            }

            internal static DateTime GetDatePart(ref DateTime value, int a, char b)
            {
                return value.Date;
            }

            internal static Assembly GetProgramAssembly(char a, char b)
            {
                return Assembly.GetExecutingAssembly();
            }

            internal static void Pause(int milliseconds, int a, int b)
            {
                Thread.Sleep(milliseconds);
            }
        }
    }
}
