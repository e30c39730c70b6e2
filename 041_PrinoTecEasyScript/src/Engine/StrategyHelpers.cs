/*
 * Holds four script-state probes that ShouldProcess checks together, and static helpers that each
 * pass a single call through to the framework or to a bar series. Nested classes keep event
 * handlers and subscription flags as reference objects, and a small struct carries one string.
 */
using System;
using System.Globalization;
using System.IO;
using System.Numerics;
using System.Runtime.InteropServices;
using System.Security;
using calneVo;
using DataFeed;
using PrinoTec.EasyScript;

namespace Engine
{
	internal sealed class StrategyHelpers
	{
		public ScriptState StartProbe = new ScriptState();

		public ScriptState MidProbe = new ScriptState();

		public ScriptState EndProbe = new ScriptState();

		public ScriptState ResultProbe = new ScriptState();

		public int Limit = 50;

		public StrategyHelpers()
		{
		}

		/// <summary>
		/// Checks Start, Mid, End, then Result, and returns false at the first probe that is not
		/// valid, so later IsValid calls are skipped.
		/// </summary>
		public bool ShouldProcess()
		{
			if (!StartProbe.IsValid())
			{
				return false;
			}
			if (!MidProbe.IsValid())
			{
				return false;
			}
			if (!EndProbe.IsValid())
			{
				return false;
			}
			return ResultProbe.IsValid();
		}

		[SecuritySafeCritical]
		internal static int ResolveSlippage<T0>(T0 settings, short first, int second) where T0 : StrategySettings
		{
			return settings.SlippageTicks;
		}

		[SecuritySafeCritical]
		internal static CultureInfo ResolveCulture(short first, short second)
		{
			return CultureInfo.InvariantCulture;
		}

		[SecuritySafeCritical]
		internal static bool IsEmptyText<T0>(T0 text, int first, char second) where T0 : class
		{
			return string.IsNullOrEmpty((string)(object)text);
		}

		[SecuritySafeCritical]
		internal static string ToUpperText<T0>(T0 text, char first, char second) where T0 : class
		{
			return ((string)(object)text).ToUpper();
		}

		[SecuritySafeCritical]
		internal static bool HasVectorAcceleration(short first, short second)
		{
			return Vector.IsHardwareAccelerated;
		}

		[SecuritySafeCritical]
		internal static bool IsAfter(DateTime left, DateTime right, char first, int second)
		{
			return left > right;
		}

		[SecuritySafeCritical]
		internal static int IndexOfText<T0, T1>(T0 text, T1 value, char first, int second) where T0 : class where T1 : class
		{
			return ((string)(object)text).IndexOf((string)(object)value);
		}

		[SecuritySafeCritical]
		internal static void ReadBarItem<T0>(T0 series, int index, ref DateTime time, ref double open, ref double high, ref double low, ref double close, ref double volume, int first, short second) where T0 : BarSerieInterface
		{
			series.GetItem(index, out time, out open, out high, out low, out close, out volume);
		}

		[SecuritySafeCritical]
		internal static TimeSpan GetElapsed(DateTime later, DateTime earlier, char first, short second)
		{
			return later - earlier;
		}

		[SecuritySafeCritical]
		internal static DateTime AddDaysTo(ref DateTime date, double days, int first, char second)
		{
			return date.AddDays(days);
		}

		[SecuritySafeCritical]
		internal static void ReadLastBar<T0>(T0 series, ref DateTime time, ref double open, ref double high, ref double low, ref double close, ref double volume, char first, short second) where T0 : BarSerieInterface
		{
			series.GetLastItem(out time, out open, out high, out low, out close, out volume);
		}

		[SecuritySafeCritical]
		internal static string GetExceptionSource<T0>(T0 exception, int first, int second) where T0 : Exception
		{
			return exception.Source;
		}

		[SecuritySafeCritical]
		internal static FileStream OpenFile<T0>(T0 path, FileMode mode, char first, char second) where T0 : class
		{
			return File.Open((string)(object)path, mode);
		}

		/// <summary>
		/// Keeps one ScriptError handler in an object, so every holder of the instance sees the
		/// same delegate.
		/// </summary>
		internal sealed class ErrorHandlerHolder
		{
			internal EventHandler<ScriptErrorEventArgs> ScriptErrorHandler;

			internal ErrorHandlerHolder()
			{
			}
		}

		internal sealed class HandlerHolder
		{
			internal bool IsErrorSubscribed;

			internal bool IsAlertSubscribed;

			internal EventHandler<ScriptErrorEventArgs> OnScriptError;

			internal EventHandler<AlertEventArgs> OnAlert;

			internal HandlerHolder()
			{
			}
		}

		[StructLayout(LayoutKind.Auto)]
		internal struct TextHolder
		{
			internal string Text;
		}
	}
}
