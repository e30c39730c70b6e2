/*
 * Rebuilds the skew chart's header and axis formatting for the selected expiry, and supplies a
 * helper that measures the spacing of a set of values. RefreshChart bails out quietly when the
 * control is disposed, not ready, lacking a strategy, options chain or selection, or given an
 * open-ended expiry. Off the GUI thread it posts a window message instead of touching controls. On
 * the GUI thread it clears the previous points, labels and skewness state, then derives axis and
 * marker formats from strike and price precision.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using zalneBex;
using galdaLio;
using IxroLio.UI;
using IxroLio.Volatility.Controls.Comparison;
using IxroLio.Volatility.Controls.Views;
using VolatilityCharts;

namespace IxroLio.Volatility.Controls.Charts
{
	public partial class CtlSkewness : AbstractPartControl
	{
		private void RefreshChart()
		{
			try
			{
				if (IsDisposed)
				{
					return;
				}
				if (IxroLio.Volatility.Resources.ctlImpliedRealTime.IsControlReady(this, '\u0382', 902))
				{
					return;
				}
				// WinForms controls may only be changed on their creating thread, so other threads
				// just post message 1027 to the control's window and return without updating.
				if (Thread.CurrentThread.ManagedThreadId != m_guiThreadID)
				{
					CtlPriceLevelsView.PostWindowMessage(HWND, 1027u, IntPtr.Zero, IntPtr.Zero, 178, 'Î');
					return;
				}
				if (strategy == null || strategy.MainUnderlying == null)
				{
					return;
				}
				if (ImpliedVolatilityChart2.GetOptionsChain(strategy.MainUnderlying, 'ʖ', 699) == null)
				{
					return;
				}
				if (this.Selection == null)
				{
					return;
				}
				DateTime expiry = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetExpiry(this.Selection, 339, 270);
				if (expiry == DateTime.MinValue || expiry == DateTime.MaxValue)
				{
					return;
				}

				// Days to expiry come from the expiry minus the timestamp GetTimestamp returns,
				// passed through RoundOrCeil before truncating to int.
				TimeSpan timeToExpiry = expiry - UiPropertyHelpers.GetTimestamp(626, 558);
				int days = (int)ColorPickerForm.RoundOrCeil(timeToExpiry.TotalDays, 'ȟ', 'ɜ');

				Title expiryTitle = this.simplifiedView.ChartControl.Titles[1];
				string dateFormat = IxroLio.Volatility.Properties.Resources.LookupString(5, null, 684263611, typeof(ComparisonVolatilityPeriods));
				expiryTitle.Text = string.Format(IxroLio.Volatility.Resources.CtlSkewness.GetTextD(), expiry.ToString(dateFormat), days);
				this.simplifiedView.ChartControl.Titles[2].Text = VolatilityViewSettings.GetSecurityName(strategy.MainUnderlying, 'Ɛ', 'Ƌ');

				if (this.simplifiedView.ImpliedSeries != null)
				{
					this.simplifiedView.ImpliedSeries.Points.Clear();
				}

				// Results are reset before strikes are fetched, so a later early return leaves an
				// empty chart rather than stale values.
				this.skewnessStatus = null;
				this.simplifiedView.MinLabel.Text = string.Empty;
				this.simplifiedView.SubtitleLabel.Text = string.Empty;
				this.statusLabel.Text = string.Empty;

				if (this.simplifiedView.LowerStrip != null)
				{
					CtlRealTimeImpliedVolatility.SetStripLineInterval(this.simplifiedView.LowerStrip, double.NegativeInfinity, 'ʪ', 'ʼ');
				}

				this.lastSkewness = double.NaN;
				object strikes = ImpliedVolatilityChart2.GetOptionsChain(strategy.MainUnderlying, 'ʖ', 699).GetStrikes(this.Selection.TradingClass, expiry);
				// Anything other than a List<double> from GetStrikes ends the refresh with the
				// chart already cleared.
				List<double> strikeList = strikes as List<double>;
				if (strikeList == null)
				{
					return;
				}

				// The precision is the largest decimal-digit count of any strike; for strikes 100,
				// 102.5 and 105.25 it is 2, so two '#' characters follow the decoded prefix.
				int strikeDigits = 0;
				foreach (double strike in strikeList)
				{
					strikeDigits = Math.Max(strikeDigits, strike.GetDecimalDigits());
				}

				ChartArea area = this.simplifiedView.ChartControl.ChartAreas[0];
				area.AxisX.LabelStyle.Format = strikeDigits > 0
					? string.Concat(IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 3, 1604673243), new string('#', strikeDigits))
					: StringTable.LookupString(3L, 2, 1668618967, null);
				// Both markers reuse the axis format so their labels match the strike labels.
				this.callMarker.Format = area.AxisX.LabelStyle.Format;
				this.simplifiedView.ValueMarker.Format = area.AxisX.LabelStyle.Format;

				int priceDigits = strategy.UserDefinedMainUnderlying.PriceDecimalDigits;
				this.axisMarker.Format = priceDigits > 0
					? string.Concat(IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 7, 1604673247), new string('#', priceDigits))
					: StringTable.LookupString(9L, 4, 1668618961, null);
			}
			catch (Exception ex)
			{
				// Exceptions are logged and swallowed, which can leave the chart partly updated.
				Logger.Iceberg.Error(ex);
			}
		}

		/// <summary>
		/// Returns the smallest gap between neighbouring sorted values, not a mean: {5, 1, 3.5}
		/// sorts to 1, 3.5, 5, giving gaps 2.5 and 1.5, so 1.5. Duplicates yield 0. Null, empty or
		/// single-value input, or a gap rejected by CheckPriceValid, gives NaN.
		/// </summary>
		private static double CalculateMeanDifference(IEnumerable<double> d)
		{
			if (d == null || !d.Any())
			{
				return double.NaN;
			}

			double result = double.NaN;
			// Sorting a copy leaves the caller's sequence untouched.
			List<double> values = d.ToList();
			values.Sort();
			if (values.Count <= 1)
			{
				return result;
			}

			double minimum = double.PositiveInfinity;
			for (int i = 0; i < values.Count - 1; i++)
			{
				minimum = Math.Min(minimum, values[i + 1] - values[i]);
			}

			if (ColorPickerForm.CheckPriceValid(minimum, '©', 153))
			{
				result = minimum;
			}
			return result;
		}
	}
}
