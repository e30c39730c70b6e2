/*
 * Three generic static helpers each return one value read from their constrained argument, and
 * none of them reads its trailing parameters.
 */
using DataFeed;
using System;
using System.Security;

namespace galdaLio
{
	public partial class TradeList : IDisposable
	{
		[SecuritySafeCritical]
		internal static double ComputeOrderAmount<T>(T symbol, double firstValue, double secondValue, short reserved1, int reserved2)
		where T : SymbolSelection
		{
			// Both values go unchanged to the symbol's GetOrderAmount, which supplies the result.
			return symbol.GetOrderAmount(firstValue, secondValue);
		}

		[SecuritySafeCritical]
		internal static int GetPeriodSeconds<T>(T periodicity, short reserved1, short reserved2)
		where T : PeriodicityPair
		{
			return periodicity.Seconds;
		}

		[SecuritySafeCritical]
		internal static double GetBarClose<T>(T bar, int reserved1, char reserved2)
		where T : BarInterface
		{
			// The cast reads Close through BarInterface itself.
			return ((BarInterface)bar).Close;
		}
	}
}
