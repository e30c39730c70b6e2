/*
 * Draws a live readout on the chart. A vertical cursor follows the selected pixel position, and
 * each enabled series' legend cell shows its strategy's value for the active chart mode at the
 * cursor's date. The paint handler uses shared state: selectedIndex picks the column, each series'
 * Tag finds its strategy in the portfolio, and legendCells gives each series its cell. The
 * panel-shown handler pauses the refresher while a pending redraw is sent, and the remaining
 * methods export the chart as a PNG or print it in landscape.
 */
#region references

using calneVo;
using zalneBex;
using galdaLio;
using IxroLio.UI;
using System;
using System.Collections.Concurrent;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Strategies;
using galdaLio.Portfolio;

#endregion

namespace PortfolioCharts
{
    internal sealed partial class PortfolioChartControl5 : AbstractPartControl
	{
		private void OnChartPaint(object sender, ChartPaintEventArgs e)
		{
			try
			{
				bool flag = false;
				if (portfolio == null || portfolio.Strategies == null || state.CursorLine == null)
				{
					return;
				}
				// A negative index means nothing is selected, so the cursor is pushed to negative
				// infinity and the legend is left to ProcessLegendCells.
				if (selectedIndex < 0)
				{
					state.CursorLine.IntervalOffset = double.NegativeInfinity;
					ProcessLegendCells();
					return;
				}
				// Converts the pixel to an axis value rounded to a point index, for example 41.6
				// to 42. The same index positions the cursor and reads each series' Points.
				int x = (int)Math.Round(chart.ChartAreas[0].AxisX.PixelPositionToValue(selectedIndex));
				state.CursorLine.IntervalOffset = x;
				foreach (Series series in chart.Series)
				{
					// A fresh filter is made for each series, so one series' date never carries
					// over to the next.
					DateFilterState filter = new DateFilterState();
					if (series == null || !series.Enabled)
					{
						continue;
					}
					if (!portfolio.Strategies.TryGetValue(series.Tag as string, out StrategyContext strategy))
					{
						strategy = null;
					}
					if (strategy == null)
					{
						continue;
					}
					ConcurrentDictionary<DateTime, PortfolioHistoryData> history = strategy.HistoryData.GetDataFromPeriodicity(state.greekScenario);
					if (history == null)
					{
						continue;
					}
					filter.Date = DateTime.MinValue;
					// A Tag that is null or not a DateTime makes the unboxing cast throw. The
					// catch turns that into MinValue, which skips the series.
					try
					{
						if (x >= 0 && x < series.Points.Count)
						{
							filter.Date = (DateTime)series.Points[x].Tag;
						}
					}
					catch
					{
						filter.Date = DateTime.MinValue;
					}
					if (filter.Date == DateTime.MinValue)
					{
						continue;
					}
					// The flag lets the date label change at most once per paint, from the first
					// series whose date differs from state.currentDate.
					if (!flag && filter.Date != state.currentDate)
					{
						flag = true;
						if (state.labelText != null)
						{
							state.labelText.Text = filter.Date.ToString(caption);
							state.labelText.ForeColor = accentColor2;
						}
					}
					// Of the entries that pass IsInWindow, this takes the one with the latest key,
					// or null when none pass.
					PortfolioHistoryData data = history.Where(filter.IsInWindow)
						.OrderBy(pair => pair.Key)
						.Select(pair => pair.Value)
						.LastOrDefault();
					if (data == null)
					{
						continue;
					}
					if (!legendCells.TryGetValue(series, out LegendCell cell) || cell == null)
					{
						continue;
					}
					// NaN stays for any mode the switch does not cover, which blanks the cell.
					double value = double.NaN;
					switch (activeTab)
					{
					case ChartMode.ProfitLoss:
						value = data.NPV + data.Commissions;
						break;
					case ChartMode.Npv:
						value = data.NPV;
						break;
					case ChartMode.ImpliedVolatility:
						value = data.ImpliedVolatility;
						break;
					case ChartMode.Commissions:
						value = data.Commissions;
						break;
					case ChartMode.DaysToExpiry:
						value = data.DtE;
						break;
					case ChartMode.DaysToOptionExpiry:
						value = data.DtOE;
						break;
					case ChartMode.Delta:
						value = data.Delta;
						break;
					case ChartMode.Gamma:
						value = data.Gamma;
						break;
					case ChartMode.Theta:
						value = data.Theta;
						break;
					case ChartMode.Vega:
						value = data.Vega;
						break;
					case ChartMode.Rho:
						value = data.Rho;
						break;
					}
					if (double.IsNaN(value))
					{
						cell.Text = string.Empty;
						continue;
					}
					// No double is smaller in magnitude than double.Epsilon except zero, so only
					// an exact zero gets the neutral colour.
					if (Math.Abs(value) < double.Epsilon)
					{
						cell.ForeColor = accentColor2;
					}
					else
					{
						cell.ForeColor = Math.Sign(value) > 0 ? accentColor : state.negativeColor;
					}
					cell.Text = value.ToCurrencyString(string.Empty);
				}
			}
			catch (Exception exception)
			{
				// Exceptions are logged and swallowed so a bad series cannot break painting.
				Logger.Iceberg.Error(exception);
			}
		}

		private void OnPanelShown(object sender, EventArgs e)
		{
			try
			{
				if (base.IsDisposed || base.Disposing)
				{
					return;
				}
				state.refresher.Enabled = false;
				// WaitOne(0) polls without blocking, and Reset consumes the signal. SendMessage is
				// synchronous, so the redraw finishes before the finally block re-enables the
				// refresher.
				if (state.RedrawEvent.WaitOne(0))
				{
					state.RedrawEvent.Reset();
					beeUI.UIExtensions.SendMessage(HWND, 1025u, IntPtr.Zero, IntPtr.Zero);
				}
			}
			finally
			{
				if (!base.IsDisposed && !base.Disposing)
				{
					state.refresher.Enabled = true;
				}
			}
		}

		public void SaveChartImage()
		{
			// The dated default is kept only when the portfolio has no non-blank name; for
			// example, a portfolio named "Core" gives "Core.png".
			string value = "ExposureByExpiry " + DateTime.Now.ToShortDateString();
			if (portfolio != null && !string.IsNullOrWhiteSpace(portfolio.Name))
			{
				value = portfolio.Name;
			}
			value += ".png";
			state.fileDialog.InitialDirectory = Global.imagesFolder;
			state.fileDialog.FileName = value;
			if (state.fileDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			chart.SaveImage(state.fileDialog.FileName, System.Drawing.Imaging.ImageFormat.Png);
		}

		public void PrintChart()
		{
			using (PrintDocument printDocument = new PrintDocument())
			{
				printDocument.DefaultPageSettings.Landscape = true;
				// OnPrintPage draws each page. The document is disposed only after Print returns.
				printDocument.PrintPage += OnPrintPage;
				using (PrintDialog dlg = new PrintDialog())
				{
					dlg.Document = printDocument;
					if (dlg.ShowDialog() == DialogResult.OK)
					{
						dlg.Document.Print();
					}
				}
			}
		}
	}
}
