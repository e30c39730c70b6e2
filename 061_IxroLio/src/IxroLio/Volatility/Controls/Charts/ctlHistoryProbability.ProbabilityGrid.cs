/*
 * Fills the probability grid with one row per selected expiry, showing how often price moved
 * beyond each threshold over that expiry's horizon. PopulateGrid validates the bar series, loads
 * its high, low and close arrays, and turns each expiry into a whole number of days before now.
 * ComputeProbabilityRow then scans the history for that horizon and returns one percentage per
 * entry of ProbabilityValues. Rows whose length differs from the grid's column count are dropped,
 * so ProbabilityValues and the grid columns must stay the same length.
 */
using zalneBex;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;
using IxroLio.Volatility.Controls.Views;
using IxroLio.Volatility.Forms;
using PrinoTec.EasyScript;
using System;
using System.Collections.Generic;
using VolatilityCharts;

namespace IxroLio.Volatility.Controls.Charts
{
	public partial class ctlHistoryProbability : AbstractPartControl
	{
		private void PopulateGrid(List<OptionChainTradingClassExpirySelection> expirySelections, BarSerie barSerie)
		{
			if (expirySelections == null)
			{
				return;
			}
			if (barSerie == null)
			{
				return;
			}
			if (ctlVolatilityCone.GetBarCount<BarSerieInterface>(barSerie, 279, 'Ć') < 1)
			{
				return;
			}

			double[] dates = null;
			double[] opens = null;
			double[] highs = null;
			double[] lows = null;
			double[] closes = null;
			double[] volumes = null;
			IxroLio.Volatility.Resources.CtlSkewness.LoadBarArrays<BarSerieInterface>(barSerie, -1, ref dates, ref opens, ref highs, ref lows, ref closes, ref volumes, 'ɚ', 578);

			if (highs == null || lows == null || closes == null)
			{
				return;
			}
			// All three arrays are indexed by the same bar position later, so mismatched lengths
			// abort the whole refresh rather than being trimmed.
			if (highs.Length < 1 || highs.Length != lows.Length || highs.Length != closes.Length)
			{
				return;
			}

			TaSdkField highField = new TaSdkField(highs);
			TaSdkField lowField = new TaSdkField(lows);
			// A single timestamp is taken before the loop, so every expiry is measured against the
			// same moment.
			DateTime now = UiPropertyHelpers.GetTimestamp(662, 714);

			CtlPriceLevelsView.UpdateGridData<GridPanel>(IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetPrimaryGridPanel<SuperGridControl>(gridHost.Grid, 744, 'ˍ'), 407, 404);
			// Any exception stops the remaining rows and is only logged, while the finally block
			// still runs EndDataUpdate.
			try
			{
				VolatilityViewSettings.GetGridRows<GridContainer>(IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetPrimaryGridPanel<SuperGridControl>(gridHost.Grid, 475, 'Ǿ'), '\u001D', 73).Clear();

				foreach (OptionChainTradingClassExpirySelection selection in expirySelections)
				{
					TimeSpan untilExpiry = FrmTriggerLevels.GetTimeDifference(IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetExpiry<OptionChainTradingClassExpirySelection>(selection, 330, 279), now, 'Β', 985);
					// Rounded calendar days until expiry. The row header shows this value, because
					// ComputeProbabilityRow changes only its own copy of days.
					int days = (int)ColorPickerForm.RoundOrCeil(ColorPickerForm.TimeSpanToDays(ref untilExpiry, 'ò', '¼'), 'ğ', 'Ŝ');

					object[] row = ComputeProbabilityRow(closes, highField, lowField, days);
					if (row == null)
					{
						continue;
					}
					if (row.Length != ImpliedVolatilityChart2.GetGridColumns<GridPanel>(IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetPrimaryGridPanel<SuperGridControl>(gridHost.Grid, 968, 'ϭ'), 656, 695).Count)
					{
						continue;
					}

					GridRow gridRow = new GridRow(row);
					gridHost.Grid.PrimaryGrid.Rows.Add(gridRow);
					gridRow.RowHeaderText = days.ToString();
				}
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
			finally
			{
				gridHost.Grid.PrimaryGrid.EndDataUpdate();
			}
		}

		/// <summary>
		/// Returns null when the inputs or the highest and lowest series do not match the close
		/// count. Otherwise each cell is the percentage of usable start bars whose later highest
		/// high or lowest low moved at least that threshold, in percent, away from the start close.
		/// </summary>
		private static object[] ComputeProbabilityRow(double[] closes, TaSdkField highs, TaSdkField lows, int days)
		{
			// Scales calendar days by 5/7 before the result goes through ComputeMaxValue with 1.
			// For example, 14 days gives 10.
			days = CtlPriceLevelsView.ComputeMaxValue((int)ColorPickerForm.RoundOrCeil(days * 5d / 7d, 'Ȫ', 'ɩ'), 1, 'Č', 'ſ');

			object[] row = new object[ProbabilityValues.Length];
			for (int index = 0; index < ProbabilityValues.Length; index++)
			{
				row[index] = 0d;
			}

			try
			{
				if (closes == null || highs == null || lows == null)
				{
					return null;
				}
				if (closes.Length < 1)
				{
					return null;
				}
				if (VolatilityViewSettings.GetDataLength<TaSdkField>(highs, 'ʶ', 695) != closes.Length)
				{
					return null;
				}
				if (VolatilityViewSettings.GetDataLength<TaSdkField>(lows, '˰', 753) != closes.Length)
				{
					return null;
				}

				object highestHigh = IxroLio.Volatility.Properties.Resources.ComputeIndicator<TaSdkField>(highs, days, 102, 23);
				object lowestLow = StringTable.GetLowestLowValue<TaSdkField>(lows, days, 538, 544);

				TaSdkField highestField = highestHigh as TaSdkField;
				if (highestField == null)
				{
					return null;
				}
				if (VolatilityViewSettings.GetDataLength<TaSdkField>(highestField, '·', 182) != closes.Length)
				{
					return null;
				}
				TaSdkField lowestField = lowestLow as TaSdkField;
				if (lowestField == null)
				{
					return null;
				}
				if (VolatilityViewSettings.GetDataLength<TaSdkField>(lowestField, 'Τ', 933) != closes.Length)
				{
					return null;
				}

				for (int index = 0; index < ProbabilityValues.Length; index++)
				{
					double threshold = ProbabilityValues[index];
					int breaches = 0;
					int samples = 0;
					// Keeps bar + days inside the arrays. With 30 bars and days 10, lastBar is 19,
					// so start bars 0 to 18 are tested.
					int lastBar = closes.Length - 1 - days;

					if (lastBar <= 0)
					{
						// The history is too short for this horizon, so NaN marks the cell as
						// unavailable rather than 0.
						row[index] = double.NaN;
						continue;
					}

					for (int bar = 0; bar < lastBar; bar++)
					{
						double close = closes[bar];
						if (!ColorPickerForm.CheckPriceValid(close, '˝', 749))
						{
							continue;
						}

						double high = CtlRealTimeImpliedVolatility.GetFieldValue<TaSdkField>(highestField, bar + days, 'Ō', 356);
						double low = CtlRealTimeImpliedVolatility.GetFieldValue<TaSdkField>(lowestField, bar + days, 'ʌ', 676);
						double rise = high * 100d / close - 100d;
						double fall = -(low * 100d / close - 100d);

						// One sample counts as a single breach if either side reaches the
						// threshold. For example, close 100, high 106, low 97 and threshold 5 give
						// rise 6 and fall 3, which counts as a breach.
						if (!(rise < threshold && fall < threshold))
						{
							breaches++;
						}
						samples++;
					}

					row[index] = samples > 0 ? breaches * 1d / (samples * 1d) * 100d : 0d;
				}

				return row;
			}
			catch
			{
				// Returns the partly filled row. Cells not yet computed stay at 0.
				return row;
			}
		}
	}
}
