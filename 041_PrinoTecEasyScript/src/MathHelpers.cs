/*
 * Groups small helpers for strings, lists and StringBuilder with thin wrappers over library calls
 * for math, paths, colors, timers, readers and writers. Most wrappers only forward their arguments
 * to one library or interface call. Three helpers choose their operation by XOR-ing two integer
 * arguments and subtracting a fixed offset. Generic wrappers cast class-constrained arguments to
 * string through object, so passing any other type throws InvalidCastException. The class keeps no
 * state.
 */
using DataFeed;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading.Tasks;
namespace PrinoTec.EasyScript
{
    public static class MathHelpers
    {
        /// <summary>
        /// Empties the builder in place by setting Length to zero, then appends s and returns the
        /// same instance so calls can chain.
        /// </summary>
        public static StringBuilder Assign(this StringBuilder sb, string s)
        {
            sb.Length = 0;
            sb.Append(s);
            return sb;
        }        
        /// <summary>
        /// A null list counts as empty and yields 0 instead of throwing.
        /// </summary>
        public static int size<T>(this IList<T> self)
        {
            return self == null ? 0 : self.Count;
        }
        /// <summary>
        /// Accepts -1, the value IndexOf returns on a miss, as a start index by searching from 0;
        /// other out-of-range starts still throw.
        /// </summary>
        public static int IndexOfEx(this string s, string value, int startIndex)
        {
            if (startIndex == -1)
                startIndex = 0;
            return s.IndexOf(value, startIndex);
        }

        public static int IndexOfEx(this string s, string value)
        {
            return s.IndexOf(value);
        }
        
        /// <summary>
        /// Clamps length so it never runs past the end: for "abcde", start 3 and length 10 give
        /// min(2, 10) = 2 and return "de". A start beyond the end still throws, because the clamped
        /// length turns negative.
        /// </summary>
        public static string SubstringEx(this string s, int startIndex, int length)
        {
            length = Math.Min(s.Length - startIndex, length);
            return s.Substring(startIndex, length);
        }

        /// <summary>
        /// A start past the end returns empty, and a start equal to the length also yields empty
        /// through Substring; a negative start still throws.
        /// </summary>
        public static string SubstringEx(this string s, int startIndex)
        {
            if (startIndex > s.Length)
                return string.Empty;
            else
                return s.Substring(startIndex);
        }

        /// <summary>
        /// The bounds are filled through the ref arguments by the series' own GetHighestLowest.
        /// </summary>
        internal static void CollectHighestLowest<T0>(T0 series, int start, int end, ref double highest, ref double lowest, short tag, char check) where T0 : BarSerieInterface
        {
            series.GetHighestLowest(start, end, ref highest, ref lowest);
        }

        internal static Tick GetSnapshotTick<T0>(T0 selection, char check, short tag) where T0 : SymbolSelection
        {
            return TickCache.GetCurrentSnapshot(selection);
        }

        internal static string TrimText<T0>(T0 text, char check, short tag) where T0 : class
        {
            return ((string)(object)text).Trim();
        }

        /// <summary>
        /// The operation is (tag ^ selector) - 51: 0 gives the tangent, 1 the base-10 log, and
        /// anything else returns value unchanged. For example, tag 48 and selector 3 give 48 ^ 3 =
        /// 51, so Math.Tan runs.
        /// </summary>
        internal static double ApplyMathFunction(double value, int selector, int tag)
        {
            switch ((tag ^ selector) - 51)
            {
                case 0:
                    return Math.Tan(value);
                case 1:
                    return Math.Log10(value);
                default:
                    return value;
            }
        }

        /// <summary>
        /// Uses the same scheme with offset 60: tag 61 and selector 0 give 1, so Min runs; results
        /// other than 0 or 1 return first.
        /// </summary>
        internal static int ComputeExtremum(int first, int second, int selector, int tag)
        {
            switch ((selector ^ tag) - 60)
            {
                case 0:
                    return Math.Max(first, second);
                case 1:
                    return Math.Min(first, second);
                default:
                    return first;
            }
        }

        internal static bool StartsWithValue<T0, T1>(T1 text, T0 value, short tag, short check) where T0 : class where T1 : class
        {
            return ((string)(object)text).StartsWith((string)(object)value);
        }

        internal static void RestartTimer<T0>(T0 timer, int tag, int check) where T0 : Stopwatch
        {
            timer.Restart();
        }

        internal static int GetSign(int value, int tag, short check)
        {
            return Math.Sign(value);
        }

        internal static string FormatText<T0, T1, T2>(T0 format, T1 first, T2 second, char tag, char check) where T0 : class
        {
            return string.Format((string)(object)format, first, second);
        }

        /// <summary>
        /// Searches backward with LastIndexOf when selector ^ tag equals 32, as with tag 32 and
        /// selector 0; otherwise it searches forward from startIndex.
        /// </summary>
        internal static int FindIndex<T0>(T0 text, char value, int startIndex, short tag, short selector) where T0 : class
        {
            if ((selector ^ tag) - 31 == 1)
                return ((string)(object)text).LastIndexOf(value, startIndex);
            return ((string)(object)text).IndexOf(value, startIndex);
        }

        internal static string CombinePath<T0, T1, T2, T3>(T3 first, T1 second, T2 third, T0 fourth, int tag, int check) where T0 : class where T1 : class where T2 : class where T3 : class
        {
            return Path.Combine((string)(object)first, (string)(object)second, (string)(object)third, (string)(object)fourth);
        }

        internal static char GetCharAt<T0>(T0 text, int index, short tag, short check) where T0 : class
        {
            return ((string)(object)text)[index];
        }

        /// <summary>
        /// IsCompleted is false when the loop ended early through Stop or Break.
        /// </summary>
        internal static bool IsLoopCompleted(ref ParallelLoopResult result, int tag, short check)
        {
            return result.IsCompleted;
        }

        /// <summary>
        /// The three-component overload sets alpha to 255, and each component outside 0 to 255
        /// throws ArgumentException.
        /// </summary>
        internal static Color MakeColor(int red, int green, int blue, char tag, int check)
        {
            return Color.FromArgb(red, green, blue);
        }

        internal static int GetMonth(ref DateTime date, int tag, int check)
        {
            return date.Month;
        }

        internal static void CloseReader<T0>(T0 reader, int tag, char check) where T0 : DbDataReader
        {
            reader.Close();
        }

        internal static string GetErrorMessage<T0>(T0 exception, int tag, int check) where T0 : Exception
        {
            return exception.Message;
        }

        /// <summary>
        /// The result is positive when date is later than other.
        /// </summary>
        internal static TimeSpan GetTimeDifference(ref DateTime date, DateTime other, int tag, int check)
        {
            return date.Subtract(other);
        }

        internal static void WriteText<T0, T1>(T1 writer, T0 text, short tag, char check) where T0 : class where T1 : BinaryWriter
        {
            writer.Write((string)(object)text);
        }

        /// <summary>
        /// Pairs a script with the handler for its errors; both fields start null and can be set by
        /// any code in the assembly.
        /// </summary>
        internal sealed class ScriptHost
        {
            internal Script Target;
            internal EventHandler<ScriptErrorEventArgs> ErrorHandler;
        }
    }
}
