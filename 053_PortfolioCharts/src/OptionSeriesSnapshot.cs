/*
 * Holds one option series' quote, greeks and descriptive data as public fields, with numbers
 * defaulting to NaN, dates to DateTime.MaxValue and strings to empty. The constructor labels each
 * new instance by passing a shared static counter to NextCounter and formatting the returned
 * number into a decoded string.
 */
using System;

namespace PortfolioCharts
{
	internal sealed class OptionSeriesSnapshot
	{
		/// <summary>
		/// Static, so every instance shares one value; the constructor passes it by ref so
		/// NextCounter can change it between constructions.
		/// </summary>
		private static int labelCounter;

		public DataFeed.OptionSeries Series = DataFeed.OptionSeries.American;

		public DateTime ExpiryDate = DateTime.MaxValue;

		public DateTime LastTradeDate = DateTime.MaxValue;

		/// <summary>
		/// An unset NaN spreads through arithmetic, so results built from missing numbers come out
		/// NaN rather than a plausible zero.
		/// </summary>
		public double Strike = double.NaN;

		public double Bid = double.NaN;

		public double Ask = double.NaN;

		public double Last = double.NaN;

		public double Volume = double.NaN;

		public double OpenInterest = double.NaN;

		/// <summary>
		/// Starts at 1.0 rather than NaN, so multiplying by an unset Multiplier leaves a value
		/// unchanged.
		/// </summary>
		public double Multiplier = 1.0;

		public double Delta = double.NaN;

		public double Gamma = double.NaN;

		public double Vega = double.NaN;

		public double Theta = double.NaN;

		public double Rho = double.NaN;

		public double ImpliedVolatility = double.NaN;

		public double UnderlyingPrice = double.NaN;

		public double InterestRate = double.NaN;

		public double Dividend = double.NaN;

		public double TimeToExpiry = double.NaN;

		public double Moneyness = double.NaN;

		public double Premium = double.NaN;

		public string Symbol = string.Empty;

		public string Exchange = string.Empty;

		public string Currency = string.Empty;

		public string Underlying = string.Empty;

		public string Root = string.Empty;

		public string Description = string.Empty;

		public string Label = string.Empty;

		public string Source = string.Empty;

		public string Comment = string.Empty;

		public string Tag = string.Empty;

		public TimeSpan Lifetime = TimeSpan.Zero;

		public double Weight = double.NaN;

		internal static char[] CharLookup;

		public OptionSeriesSnapshot()
		{
			int x = IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.NextCounter(ref labelCounter, 70, 95);
			Label = string.Format(PortfolioView2.DecodeString(2, 5, 5, 499292661), x.ToString());
		}
	}
}
