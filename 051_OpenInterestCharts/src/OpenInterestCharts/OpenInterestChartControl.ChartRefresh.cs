/*
 * Rebuilds the open-interest chart from the chart data for the selected expiry, with one call
 * point and one put point per strike, and then sets the axis label format, strip lines at the
 * underlying's last and net price, title texts and the secondary Y scale. RefreshChart clears both
 * series while their updates are suspended and adds points through AddSeriesPoint. Once its try
 * block is entered, the finally block resumes updates and reapplies title visibility, the slider
 * range and scaling, even after an early return or an exception. It writes the expirySelection,
 * priceLevels and lastPrice fields of the partial class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using zalneBex;
using galdaLio;
using beeSettings;
using beeUI;
using DataFeed;
using IxroLio.OpenInterest.Resources;
using OpenInterest;
using ChartArea = System.Windows.Forms.DataVisualization.Charting.ChartArea;

namespace OpenInterestCharts
{
	internal sealed partial class OpenInterestChartControl
	{
		#region Private event handlers

		/// <summary>
		/// The title texts are first set to placeholders and are replaced only when non-empty data
		/// is found, so an empty refresh leaves the enabled or disabled text and a blank date
		/// title.
		/// </summary>
		private void RefreshChart(object sender, EventArgs ev)
		{
			chartView.ChartView.Titles[2].Text = contextMenuItem.Enabled ? CtlStrikes.LastTitleEnabledText() : CtlStrikes.LastTitleDisabledText();
			chartView.ChartView.Titles[3].Text = string.Empty;

			Series chartCall = chartView.ChartView.Series[0];
			Series chartPut = chartView.ChartView.Series[1];
			// These returns come before the try block, so the finally block does not run and the
			// titles and scale are not reapplied.
			if (chartCall == null || chartPut == null) { return; }
			if (optionPainDb == null) { return; }

			try
			{
				expirySelection = expiryComboBox.SelectedItem as OptionChainTradingClassExpirySelection;
				// This return is inside the try block, so the finally block still runs.
				if (expirySelection == null ) { return; }

				// Security.Key is another version's member; its only use is the currency FormatCurrency takes, so the
				// underlying's currency symbol is given here (a guess).
				string key = strategy?.UserDefinedMainUnderlying == null ? string.Empty : strategy.UserDefinedMainUnderlying.Symbol.CurrencySymbol;
				// Suspending updates lets the clear and all the additions redraw once, when the
				// finally block resumes them.
				chartCall.Points.SuspendUpdates();
				chartPut.Points.SuspendUpdates();

				chartCall.Points.Clear();
				chartPut.Points.Clear();

				object dataContainer = optionPainDb.GetChartData(expirySelection);
				// Only a non-empty SortedDictionary keyed by strike is drawn; any other result
				// leaves both series empty.
				if (dataContainer is SortedDictionary<double, OpenInterestOptionPainDB.ChartDataItem> data && data.Count > 0)
				{
					chartView.ChartView.Titles[2].Text = string.Format(CtlStrikes.LastTitleFormat(), chartView.Symbol);
					chartView.ChartView.Titles[3].Text = string.Format(CtlStrikes.DateTimeTitleFormat(), lastUpdate.ToString(CtlTradingClassExpiry.DecodeResourceString(1116787425, null, 7)));

                    double min = 0;

					foreach (KeyValuePair<double,OpenInterestOptionPainDB.ChartDataItem> item in data)
					{
                        // A null item adds no point and does not change min.
                        if (item.Value == null) { continue; }

						AddSeriesPoint(chartCall, item.Key, item.Value.Call, key);
						AddSeriesPoint(chartPut, item.Key, item.Value.Put, key);

						// min starts at 0, so it stays 0 unless some call or put value is
						// negative.
						min = Math.Min(Math.Min(min, item.Value.Call), item.Value.Put);
					}

					// This format stays only when there is a single strike; with two or more it is
					// replaced below.
					chartView.ChartView.ChartAreas[0].AxisX.LabelStyle.Format = CtlTradingClassExpiry.FormatScaledValue(min, CtlTradingClassExpiry.DecodeResourceString(1116786867, null, 1), 1, 320, 'ĭ');

					priceLevels = data.Keys.OrderBy(s => s).ToList();
					if (priceLevels.Count > 1)
					{
						int decimals = 0;
						double difference = double.PositiveInfinity;
						// The smallest gap between adjacent strikes is kept, so strikes 100, 102.5
						// and 110 give a difference of 2.5.
						for (int index = 1; index < priceLevels.Count; index++)
						{
							double diff = priceLevels[index] - priceLevels[index - 1];
							decimals = Math.Max(priceLevels[index].CountDecimals(), decimals);
							difference = Math.Min(difference, diff);
                        }

						// lastPrice receives the smallest strike spacing, not a price.
						lastPrice = difference;
						// The decimal count comes from every strike except the first. With a
						// maximum of 2 decimals the format is "F2", and with none it is "F1".
						chartView.ChartView.ChartAreas[0].AxisX.LabelStyle.Format = "F" + (decimals > 0 ? decimals : 1);

						//
						// Create strip line(s)
						//
						if (strategy?.UserDefinedMainUnderlying != null)
						{
							double last = strategy.UserDefinedMainUnderlying.Last;
							chartView.ChartView.ChartAreas[0].AxisX.StripLines[0].IntervalOffset = last;

							DateTime preferredAnalysisDate = strategy.GetPreferredAnalysisDate();
							double indicatedNetPrice = strategy.UserDefinedMainUnderlying.GetNetPrice(DateTime.Now, preferredAnalysisDate, last);
							if (Math.Abs(indicatedNetPrice - last) > strategy.UserDefinedMainUnderlying.MinTick)
							{
								chartView.ChartView.ChartAreas[0].AxisX.StripLines[1].IntervalOffset = indicatedNetPrice;
                            }
						}
					}
                }
			}
			catch (Exception e)
			{
				// The exception is logged and not rethrown.
				Logger.Iceberg.Error(e);
			}
			finally
			{
				chartCall.Points.ResumeUpdates();
				chartPut.Points.ResumeUpdates();

				chartView.ChartView.Titles[2].Visible = Iceberg.Charts.ShowLast;
				chartView.ChartView.Titles[3].Visible = Iceberg.Charts.ShowDateTime;
				ApplySliderRange();
				UIExtensions.AutoRecalculateYScale(chartView.ChartView, 0, false, AxisType.Secondary, true, 0d, true);

				//
				// Default secondary Y scale minimum to 0 to prevent it from behaving strangely
				//
				if (double.IsNaN(chartView.ChartView.ChartAreas[0].AxisY2.Minimum))
				{
					chartView.ChartView.ChartAreas[0].AxisY2.Minimum = 0;
				}
			}
		}

		/// <summary>
		/// Adds one point and attaches a Tag tuple of x, y and a text. Points whose x fails
		/// IsNotValueNegativeOrZero are not added. An empty tag gives a grouped invariant number,
		/// so 12345 becomes "12,345"; otherwise y is formatted with FormatCurrency.
		/// </summary>
		private static void AddSeriesPoint(Series series, double x, double y, string tag)
		{
			if (series == null) { return; }
			if (!x.IsNotValueNegativeOrZero()) { return; }

			int index = series.Points.AddXY(x, y);
			if (index < 0) { return; }

			DataPoint point = series.Points[index];
			if (point == null) { return; }

			string pointLabel = x.ToString("N2", System.Globalization.CultureInfo.InvariantCulture);
			string xText = string.IsNullOrEmpty(tag) ? y.ToString("0,0", System.Globalization.CultureInfo.InvariantCulture) : CtlTradingClassExpiry.AssemblyResolver.FormatCurrency(y, tag, 219, 'Ü');
			// For a series named Call with y 1500 and x 100, this gives "Call Total OI 1,500 @
			// Strike 100.00" when no tag is given.
			string tagText = string.Format("{0} Total OI {1} @ Strike {2}", series.Name, xText, pointLabel);
			point.Tag = new Tuple<double, double, string>(x, y, tagText);
		}

		#endregion
	}
}
