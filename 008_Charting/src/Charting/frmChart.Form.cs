namespace Charting {

	using System;
	using System.Globalization;
	using System.Text;

	using DataFeed;
	using PrinoTec.EasyScript;

	internal sealed partial class StrategyRunner : ChartStrategyBase
	{
		/// <summary>
		/// Writes a CSV format string representing the trade,
		/// date, record, symbol, price, quantity and the bar's close, high and low
		/// </summary>
		/// <param name="t">Trade to represent</param>
		/// <param name="dp">Bars the trade belongs to</param>
		public static string GetTradeCsv(Trade t, BarSerie dp)
		{
			// Null trade or bars yield an empty string.
			if (t == null || dp == null) { return string.Empty; }
			object o = dp[t.Record];

			// Returns an empty string when the record holds no bar.
			if (o is BarInterface)
			{
				return FormatTradeRow(t.Date,
							t.Record,
							t.Symbol,
							t.Price,
							t.Quantity,
							((BarInterface)o).Close,
							((BarInterface)o).High, 
							((BarInterface)o).Low);

			}
			return string.Empty;

		}

		/// <summary>
		/// Writes a CSV format representing the parameters.
		/// </summary>
		/// <param name="DT">Datetime to report</param>
		/// <param name="Rec">Record number of the bar</param>
		/// <param name="Sym">Symbol being charted</param>
		/// <param name="Prc">Price at entry/exit</param>
		/// <param name="quan">Quantity traded</param>
		/// <param name="pr0">Price at the close of the bar</param>
		/// <param name="pr1">Price at the High of the bar</param>
		/// <param name="pr2">Price at the Low of the bar</param>
		private static string FormatTradeRow(DateTime DT, int Rec, string Sym, double Prc, double quan, double pr0, double pr1, double pr2)
		{
			StringBuilder sb = new StringBuilder();

			// The date uses the current culture, so its text can differ between machines.
			sb.Append(DT.ToString());
			sb.Append(",").Append(Rec.ToString());
			sb.Append(",").Append(Sym);
			// The invariant culture keeps the decimal point as '.', e.g. 1.5 stays "1.5" rather
			// than "1,5", which would add a column.
			sb.Append(",").Append(Prc.ToString(CultureInfo.InvariantCulture));
			sb.Append(",").Append(quan.ToString(CultureInfo.InvariantCulture));
			sb.Append(",").Append(pr0.ToString(CultureInfo.InvariantCulture));
			sb.Append(",").Append(pr1.ToString(CultureInfo.InvariantCulture));
			sb.Append(",").Append(pr2.ToString(CultureInfo.InvariantCulture));
			return sb.ToString();
		}

		/// <summary>
		/// Stores the current position size and profit and updates the
		/// position display when either of them changed.
		/// </summary>
		protected override void SyncChartValues()
		{
			double oldProfit = lastPositionProfit.Value;
			double oldSize = lastPositionSize.Value;
			// Both stored values are cleared before the guards, so any early return leaves size
			// and profit at zero, and the next call compares against zero.
			lastPositionProfit.Value = 0d;
			lastPositionSize.Value = 0d;

			var form = GetCurrentForm();
			if (form == null) { return; }
			if (form.IsDisposed) { return; }
			if (form.Closing.Value) { return; }

			if (string.IsNullOrEmpty(symbolName.Value)) { return; }
			if (!HasPosition.Value) { return; }
			if (trades.Count < 0) { return; }

			double size = strategyStatus.Size;
			// Stored before comparing so the next call measures change from this value.
			lastPositionSize.Value = size;
			double profit = strategyStatus.OpenPositionProfit;
			lastPositionProfit.Value = profit;

			// double.Epsilon is the smallest positive double, so practically any difference in
			// size or profit triggers the display update.
			if (Math.Abs(oldSize - size) > double.Epsilon
				|| Math.Abs(oldProfit - profit) > double.Epsilon)
			{
				UpdatePositionStatus();
			}
		}
	}
}
