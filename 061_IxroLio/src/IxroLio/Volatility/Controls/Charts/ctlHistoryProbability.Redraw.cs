/*
 * Styles a chart and a grid host for the current theme, sizes the grid panel, and loads daily
 * price history for the strategy's main underlying. Colours are chosen by comparing the canvas
 * colour's luminance against 127, and contrasting colours are picked from the luminance of other
 * colours. A full redraw works out how many bars to request from the farthest expiry that is more
 * than a day after a reference date, then starts a history request tagged with a new id. The
 * callback accepts data only while that id is still current, stops the request and stores the
 * series. Starting a new request replaces the previous id, so late replies to older requests are
 * dropped.
 */
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;
using IxroLio.Volatility.Controls.Comparison;
using IxroLio.Volatility.Controls.Views;
using IxroLio.Volatility.Forms;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeUI;
using VolatilityCharts;
using ChartArea = System.Windows.Forms.DataVisualization.Charting.ChartArea;
using NamedColors = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison;

namespace IxroLio.Volatility.Controls.Charts
{
	public partial class ctlHistoryProbability : AbstractPartControl
	{
		private void ApplyColors()
		{
			Color canvasColor = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor;
			// Canvases with luminance above 127 count as light, and the theme colours below are
			// chosen from that.
			bool lightCanvas = calneVo.Extensions.Luminance(canvasColor) > 127;

			Color foreColor = lightCanvas ? NamedColors.GetNamedColor('\u0321', 768) : NamedColors.GetNamedColor('\u014E', 366);
			Color gridColor = lightCanvas ? ImpliedVolatilityChart.PickNamedColor('\u02AC', 763) : ImpliedVolatilityChart.ColorForCode('\u0001', 92);

			this.chart.BackColor = canvasColor;
			this.chart.BackSecondaryColor = canvasColor;

			this.chart.Titles[0].ForeColor = foreColor;
			// Titles 1 and 2 are translucent: black at alpha 64 on a light canvas, white at alpha
			// 32 on a dark one.
			this.chart.Titles[1].ForeColor = lightCanvas ? Color.FromArgb(64, 0, 0, 0) : Color.FromArgb(32, 255, 255, 255);
			this.chart.Titles[2].ForeColor = this.chart.Titles[1].ForeColor;

			this.chartPanel.BackColor = canvasColor;

			// Null entries in the axes collection are skipped, so only the axes that exist get
			// restyled.
			foreach (var axis in this.chart.ChartAreas[0].Axes)
			{
				if (axis == null)
				{
					continue;
				}
				axis.LineColor = foreColor;
				axis.LabelStyle.ForeColor = foreColor;
				axis.TitleForeColor = foreColor;
				axis.MajorTickMark.LineColor = foreColor;
				axis.MajorGrid.LineColor = gridColor;
			}

			foreach (var legend in this.chart.Legends)
			{
				ImpliedVolatilityChart.StyleLegend(legend, foreColor, '\u0250', 520);
				legend.TitleForeColor = foreColor;
			}

			this.LineColor = lightCanvas ? NamedColors.GetNamedColor('\u0186', 419) : ImpliedVolatilityChart.ColorForCode('\u025A', 570);
			this.gridHost.LineColor = lightCanvas ? NamedColors.GetNamedColor('\u0306', 802) : ColorPickerForm.GetDefaultColor(491, 465);
			this.secondaryColor = NamedColors.GetNamedColor('\u01E1', 453);
			this.tertiaryColor = ImpliedVolatilityChart.ColorForCode('\u02B3', 722);
			this.gridHost.HighColor = NamedColors.GetNamedColor('\u03E7', 964);
			// Contrasting colours are picked by luminance: the accent follows the secondary
			// colour, the low colour turns black when the tertiary colour is bright, and the
			// marker is black or white against HighColor.
			this.accentColor = calneVo.Extensions.Luminance(this.secondaryColor) > 127 ? NamedColors.GetNamedColor('\u03B9', 920) : NamedColors.GetNamedColor('\u0234', 532);
			this.gridHost.LowColor = calneVo.Extensions.Luminance(this.tertiaryColor) > 127 ? Color.Black : NamedColors.GetNamedColor('\u01EE', 462);
			this.MarkerColor = calneVo.Extensions.Luminance(this.gridHost.HighColor) > 127 ? Color.Black : Color.White;

			this.gridHost.UpperStripLine.BackColor = foreColor;
			this.gridHost.UpperStripLine.BorderColor = foreColor;
			this.gridHost.UpperStripLine.ForeColor = foreColor;

			// Lower strip-line colour must be set before the middle strip line copies it, and the
			// margin colour before the reference strip line copies it.
			this.gridHost.LowerStripLine.BackColor = lightCanvas ? Color.Green : Color.Lime;
			this.gridHost.LowerStripLine.BorderColor = this.gridHost.LowerStripLine.BackColor;
			this.gridHost.LowerStripLine.ForeColor = this.gridHost.LowerStripLine.BackColor;

			this.gridHost.MiddleStripLine.BackColor = this.gridHost.LowerStripLine.BackColor;
			this.gridHost.MiddleStripLine.BorderColor = this.gridHost.LowerStripLine.BackColor;
			this.gridHost.MiddleStripLine.ForeColor = this.gridHost.LowerStripLine.BackColor;

			this.gridHost.MarginStripLine.BackColor = lightCanvas ? Color.Maroon : Color.Red;
			this.gridHost.MarginStripLine.BorderColor = this.gridHost.MarginStripLine.BackColor;
			this.gridHost.MarginStripLine.ForeColor = this.gridHost.MarginStripLine.BackColor;

			this.ReferenceStripLine.BackColor = this.gridHost.MarginStripLine.BackColor;
			this.ReferenceStripLine.BorderColor = this.gridHost.MarginStripLine.BackColor;
			this.ReferenceStripLine.ForeColor = this.gridHost.MarginStripLine.BackColor;
		}


		protected override void INT_AutoSize()
		{
			int chartWidth = 0;
			// Panel takes half of the width left after the splitter; for example (805 - 5) / 2 =
			// 400.
			chartWidth = (int)Math.Round((this.ClientSize.Width - this.chartSplitter.Width) / 2d);
			this.gridHost.HolderPanel.Width = chartWidth;
			this.m_autoSize = false;
		}


		protected override void INT_Redraw()
		{
		}


		protected override void INT_FullRedraw()
		{
			// Sizing runs before the guards, so the panel is resized even when nothing can be
			// loaded.
			this.INT_AutoSize();
			if (this.strategy == null || this.strategy.UserDefinedMainUnderlying == null || this.strategy.UserDefinedMainUnderlying.OptionsChain == null)
			{
				return;
			}

			Series series = this.chart.Series[0];
			if (series == null)
			{
				return;
			}
			series.LegendText = this.strategy.UserDefinedMainUnderlying.Name;
			this.chart.Titles[1].Text = series.LegendText;

			DateTime referenceDate = UiPropertyHelpers.GetTimestamp(21, 73);
			// Get available trading classes and expirations for the selected underlying
			var selections = base.strategy.UserDefinedMainUnderlying.OptionsChain.GetTradingClassesAndExpiries();
			// Nothing is requested when the chain reports no trading classes or expiries.
			if (selections == null || selections.Count == 0)
			{
				return;
			}

			// Sort to pick the farthest expiration
			var sortedSelections = selections
				.Where(s => (s.Expiry - referenceDate).TotalDays > 1.0)
				.OrderBy(s => s)
				.ToList();

			// Returns when no expiry is more than one day after the reference date.
			if (sortedSelections == null || sortedSelections.Count < 1)
			{
				return;
			}

			sortedSelections.Sort();
			this.expirySelections = sortedSelections;
			// Span runs from the reference date to the last entry in sorted order.
			TimeSpan farthestExpiry = sortedSelections[sortedSelections.Count - 1].Expiry - referenceDate;
			// Calendar days become weekdays (times 5/7), are doubled and padded by 30; for example
			// 400 days gives round(571.43) + 30 = 601 bars.
			int barsCount = (int)Math.Round(farthestExpiry.TotalDays * (5.0 / 7.0) * 2.0) + 30;

			// At least 500 bars are requested; a 70-day span gives 130, which is raised to 500.
			this.HistoricalBarsCount = Math.Max(barsCount, 500);

			DataFeed.ChartSelection chartSelection = new ChartSelection
			{
				BarsCount = this.HistoricalBarsCount,
				Interval = 1,
				Periodicity = DataFeed.Periodicity.Daily,
				SymbolSelection = base.strategy.UserDefinedMainUnderlying.HistoricalDataSymbol
			};

			// Any request still running is stopped before a new id is issued, so only one request
			// is active at a time.
			if (this.historyContextId != Guid.Empty)
			{
				DataFeed.HistoryContextManager.Stop(this.historyContextId);
				this.historyContextId = Guid.Empty;
			}
			this.historyContextId = Guid.NewGuid();
			HistoryContextEvents histoyContextEvents = new HistoryContextEvents();
			histoyContextEvents.OnDataAvailable += this.OnHistoryDataAvailable;
			DataFeed.HistoryContextManager.Start(this.historyContextId, chartSelection, histoyContextEvents);
		}


		private void OnHistoryDataAvailable(Guid id, BarSerie serie)
		{

			#region -- Guards --
			// Replies that arrive after the control is disposed are ignored.
			if (this.IsDisposed || this.Disposing) return;
			#endregion -- Guards --


			// Ids that don't match belong to superseded requests, and their data is discarded.
			if (this.historyContextId != id)
			{
				return;
			}
			// Request is stopped after the first matching delivery, so each request delivers data
			// only once.
			HistoryContextManager.Stop(this.historyContextId);
			this.historyContextId = Guid.Empty;
			if (serie == null)
			{
				return;
			}
			if (serie.Count < 1)
			{
				return;
			}


			// Bar count is overwritten with the number of bars actually received, which can differ
			// from the number requested.
			this.HistoricalBarsCount = serie.Count;
			this.gridHost.BarSeries.Value = serie;

			// Message is posted only after the series and the bar count have been stored.
			UIExtensions.PostMessage(this.HWND, 1025u, IntPtr.Zero, IntPtr.Zero);
		}
	}
}
