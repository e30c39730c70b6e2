/*
 * Each constructor marks the instance as a European put on a future and builds its pricing
 * calculator through FXOptionPutWindowBarrierUpIn.CreateCalculator, with the European, put and
 * future Black-Scholes settings. The static helpers below each forward to one library or base-type
 * call.
 */
using System;
using System.IO;
using System.Security;
using System.Threading;
using elbeRen;
using galdaLio.Options.FX;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;

namespace galdaLio.Options
{
	public class OptionFutureBlackScholesPut : OptionPut
	{
		public OptionFutureBlackScholesPut()
		{
			m_securityType = SecurityType.OPTION_FUTURE_EUROPEAN_PUT;
			m_calculator = FXOptionPutWindowBarrierUpIn.CreateCalculator(OptionClass.EUROPEAN, OptionSeries.PUT, OptionCalcMethod.FUTUREBLACKSCHOLES, 58, 127);
		}

		public OptionFutureBlackScholesPut(IDataFeed df, SymbolSelection ss)
			: base(df, ss)
		{
			m_securityType = SecurityType.OPTION_FUTURE_EUROPEAN_PUT;
			m_calculator = FXOptionPutWindowBarrierUpIn.CreateCalculator(OptionClass.EUROPEAN, OptionSeries.PUT, OptionCalcMethod.FUTUREBLACKSCHOLES, 496, 437);
		}

		public OptionFutureBlackScholesPut(OptionFutureBlackScholesPut rhs)
			: base(rhs)
		{
			// Whatever base(rhs) sets up, m_calculator is then replaced here by a freshly created
			// calculator.
			m_securityType = SecurityType.OPTION_FUTURE_EUROPEAN_PUT;
			m_calculator = FXOptionPutWindowBarrierUpIn.CreateCalculator(OptionClass.EUROPEAN, OptionSeries.PUT, OptionCalcMethod.FUTUREBLACKSCHOLES, 49, 116);
		}

		internal override void WriteBinaryState(BinaryWriter wtr)
		{
			// All writing is handed to SaveBinaryWriter; this class adds no fields of its own to
			// the stream.
			SaveBinaryWriter(wtr, 952028587);
		}

		[SecuritySafeCritical]
		static OptionFutureBlackScholesPut()
		{
			// The runtime runs this once, before the type is first used, so the registration
			// happens ahead of any instance or helper call.
			FXOptionBinaryCall.EnsureResolverRegistered();
		}

		[SecuritySafeCritical]
		internal static void WriteValue<T0>(T0 writer, int value, int code, char tag) where T0 : BinaryWriter
		{
			// BinaryWriter.Write(int) emits exactly four little-endian bytes.
			writer.Write(value);
		}

		[SecuritySafeCritical]
		internal static OptionCalc CopyOptionCalc<T0>(T0 calc, short code, short tag) where T0 : OptionCalc
		{
			return calc.CreateCopy();
		}

		[SecuritySafeCritical]
		internal static bool AreEqual<T0, T1>(T0 left, T1 right, char code, char tag) where T0 : class where T1 : class
		{
			// Both operands are compared as strings: a non-string operand becomes null, so two
			// non-strings compare equal.
			return (left as string) == (right as string);
		}

		[SecuritySafeCritical]
		internal static void ReadBarValues<T0>(T0 bar, ref DateTime time, ref double open, ref double high, ref double low, ref double close, ref double openInterest, ref long volume, char tag, short code) where T0 : BarInterface
		{
			// Out arguments assign straight into the caller's ref variables.
			bar.GetValues(out time, out open, out high, out low, out close, out openInterest, out volume);
		}

		[SecuritySafeCritical]
		internal static void PauseFor(int milliseconds, char tag, int code)
		{
			// Blocks the calling thread; zero merely yields.
			Thread.Sleep(milliseconds);
		}

		[SecuritySafeCritical]
		internal static string GetColumnTooltip<T0>(T0 column, int code, char tag) where T0 : GridColumn
		{
			return column.ToolTip;
		}
	}
}
