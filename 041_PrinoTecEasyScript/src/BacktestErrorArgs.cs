/*
 * Carries the message text of a backtest error event and also hosts static helpers that each
 * forward one call to a price series, tick, binary writer, stream, string, file, data reader or
 * strategy settings. Two of the helpers choose their operation from the XOR of two selector
 * arguments. The nested holder groups a user function manager, an active flag and handlers for
 * progress, script message and error events, and the struct groups low, high and last prices.
 */
using System;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using calneVo;
using beeUserFunctionManager;
using DataFeed;

namespace PrinoTec.EasyScript
{
    public partial class BacktestErrorArgs : EventArgs
	{
		public string Text
		{
			get { return this._txt; }
		}

		private readonly string _txt = string.Empty;

		/// <summary>
		/// The message replaces the empty default, so a null message makes Text return null.
		/// </summary>
		public BacktestErrorArgs(string message)
		{
			this._txt = message;
		}

		internal static double ReadBarPrice<T0>(T0 series, int key1, int key2) where T0 : BarSerieInterface
		{
			return series.GetLastPrice();
		}

		internal static bool HasFlagSet<T0, T1>(T0 value, T1 flag, char key1, int key2) where T0 : Enum where T1 : Enum
		{
			return value.HasFlag(flag);
		}

		internal static double ReadTickPrice<T0>(T0 tick, short key1, short key2) where T0 : Tick
		{
			return tick.TryGetLast();
		}

		internal static void WriteInt64<T0>(T0 writer, long value, short key1, char key2) where T0 : BinaryWriter
		{
			writer.Write(value);
		}

		internal static void WriteDouble<T0>(T0 writer, double value, short key1, char key2) where T0 : BinaryWriter
		{
			writer.Write(value);
		}

		internal static long SeekStream<T0>(T0 stream, long offset, SeekOrigin origin, char key1, short key2) where T0 : Stream
		{
			return stream.Seek(offset, origin);
		}

		/// <summary>
		/// The XOR of the two char codes minus 92 picks the function: 92 gives cosine, 93 floor, 94
		/// round, and any other result returns the value unchanged. Math.Round rounds halves to
		/// even, so 2.5 becomes 2.
		/// </summary>
		internal static double ApplyMathFunction(double value, char selector1, char selector2)
		{
			switch ((selector1 ^ selector2) - 92)
			{
				case 0:
					return Math.Cos(value);
				case 1:
					return Math.Floor(value);
				case 2:
					return Math.Round(value);
				default:
					return value;
			}
		}

		/// <summary>
		/// The format argument is cast through object to string, so any non-string argument throws
		/// InvalidCastException; the other class-constrained text helpers below follow the same
		/// rule.
		/// </summary>
		internal static string FormatGuid<T0>(ref Guid guid, T0 format, int key1, char key2) where T0 : class
		{
			return guid.ToString((string)(object)format);
		}

		internal static void StopTimer<T0>(T0 timer, int key1, char key2) where T0 : Stopwatch
		{
			timer.Stop();
		}

		internal static string SubstringFrom<T0>(T0 text, int startIndex, int key1, short key2) where T0 : class
		{
			return ((string)(object)text).Substring(startIndex);
		}

		internal static string ConcatStrings(string[] values, short key1, char key2)
		{
			return string.Concat(values);
		}

		internal static double GetTotalSeconds(ref TimeSpan span, char key1, int key2)
		{
			return span.TotalSeconds;
		}

		internal static int FindIndexOfAny<T0>(T0 text, char[] anyOf, char key1, int key2) where T0 : class
		{
			return ((string)(object)text).IndexOfAny(anyOf);
		}

		internal static BacktestTrailingMode GetBacktestTrailMode<T0>(T0 settings, int key1, short key2) where T0 : StrategySettings
		{
			return settings.BacktestTrailMode;
		}

		/// <summary>
		/// The XOR of the selectors minus 22 picks the field: 0 gives Hour, 1 gives Minute, and
		/// otherwise the call returns selector2 itself, not a time value.
		/// </summary>
		internal static int GetTimeComponent(ref DateTime time, short selector1, int selector2)
		{
			switch ((selector2 ^ selector1) - 22)
			{
				case 0:
					return time.Hour;
				case 1:
					return time.Minute;
				default:
					return selector2;
			}
		}

		internal static bool FileExists<T0>(T0 path, int key1, int key2) where T0 : class
		{
			return File.Exists((string)(object)path);
		}

		internal static int ReadInt32<T0>(T0 reader, int ordinal, short key1, short key2) where T0 : DbDataReader
		{
			return reader.GetInt32(ordinal);
		}

		internal static DirectoryInfo CreateDirectory<T0>(T0 path, char key1, short key2) where T0 : class
		{
			return Directory.CreateDirectory((string)(object)path);
		}

		internal sealed class HandlerHolder
		{
			internal UserFunctionManager FunctionManager;
			internal bool IsActive;
			internal EventHandler<BacktestProgressEventArgs> ProgressHandler;
			internal EventHandler<ScriptMessageEventArgs> ScriptMessageHandler;
			internal EventHandler<BacktestErrorArgs> ErrorHandler;

			internal HandlerHolder()
			{
			}
		}

		[StructLayout(LayoutKind.Auto)]
		internal struct PriceRange
		{
			internal double Low;
			internal double High;
			internal double Last;
		}
	}
}
