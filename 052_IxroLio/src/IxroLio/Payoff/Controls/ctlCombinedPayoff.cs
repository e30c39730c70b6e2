/*
 * A chart part that lets the user mark a point on a payoff chart or pan its X axis by dragging,
 * and shows the payoff at the marked point. A drag over the chart either stores the pointer's
 * pixel X in chartView.ZoneIndex or, while chartView.IsActive, moves the axis window while keeping
 * its width. Each paint pass turns ZoneIndex into an axis value and fills the labels by spline
 * interpolation of the two series. It then lines the layout panel's columns up with the plot area.
 * Subscriptions to OnRequestOpenSettings are stored on chartView.ChangeHandler.
 */
using calneVo;
using galdaLio.Portfolio;
using DevComponents.DotNetBar;
using IxroLio.Payoff.Forms;
using IxroLio.UI;
using Support;
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.Payoff.Controls
{
	public partial class ctlCombinedPayoff : AbstractPartControl
	{
		private readonly ThreadSafeObject<ctlCombinedPayoff.PayoffState> sharedState;
		private PortfolioData portfolioData;
		private readonly ThreadSafeDouble cachedValue;
		private readonly ThreadSafeDouble lowerBound;
		private readonly ThreadSafeBool isDirty;
		/// <summary>
		/// Pixel X from which a pan is measured. The horizontal shift is the distance from here to
		/// the pointer, divided by the chart width.
		/// </summary>
		private int cachedIndex;
		/// <summary>
		/// Upper axis value that, with chartView.Threshold, gives the width of the visible window.
		/// A NaN here stops panning.
		/// </summary>
		private double anchorValue;
		private Color positiveColor;
		private Color negativeColor;
		private Color ChartHelpers;
		private int pageIndex;
		private static Thread workerThread;
		private static readonly ThreadSafeBool calculatingFlag;
		private static readonly ConcurrentDictionary<ctlCombinedPayoff, int> activeInstances;
		private IContainer components;
		private Panel bottomPanel;
		private Label headerLabel;
		private Label leftLabel;
		private ColorDialog colorDialog;
		private PanelEx settingsPanel;
		private ContextMenuStrip chartContextMenu;
		private ToolStripMenuItem contextMenuItem;
		private ToolStripMenuItem resetZoomMenuItem;
		private ctlXHistoryRiskReward.ChartControls2 chartView;

		[DllImport("user32.dll", EntryPoint = "GetFocus")]
		private static extern IntPtr GetFocus();

		/// <summary>
		/// Subscribers are kept in chartView.ChangeHandler rather than in a field of this control,
		/// so chartView is the one that invokes them.
		/// </summary>
		public event EventHandler OnRequestOpenSettings
		{
			add
			{
				EventHandler handler = chartView.ChangeHandler;
				EventHandler comparand;
				// Lock-free update: if another thread changes the handler between the read and the
				// exchange, CompareExchange returns that newer value and the loop combines again
				// against it.
				do
				{
					comparand = handler;
					EventHandler combined = (EventHandler)Delegate.Combine(comparand, value);
					handler = Interlocked.CompareExchange(ref chartView.ChangeHandler, combined, comparand);
				}
				while (handler != comparand);
			}
			remove
			{
				EventHandler handler = chartView.ChangeHandler;
				EventHandler comparand;
				do
				{
					comparand = handler;
					EventHandler reduced = (EventHandler)Delegate.Remove(comparand, value);
					handler = Interlocked.CompareExchange(ref chartView.ChangeHandler, reduced, comparand);
				}
				while (handler != comparand);
			}
		}

		private void HandleChartDrag(object sender, MouseEventArgs e)
		{
			// When the chart is not active, a drag only moves the marker. Panning is handled
			// below.
			if (!chartView.IsActive)
			{
				bool overLegend = false;
				HitTestResult result = chartView.RiskChart.HitTest(e.X, e.Y);
				if (result != null && result.Object != null)
				{
					if (result.Object is LegendItem)
					{
						overLegend = true;
					}
					if (result.Object is Legend)
					{
						overLegend = true;
					}
					if (result.Object is LegendCell)
					{
						overLegend = true;
					}
				}

				// A press on the legend or any of its items or cells leaves the marker where it
				// is.
				if (overLegend)
				{
					return;
				}

				chartView.ZoneIndex = e.X;
				frmComparisonPayoffSettings.InitializeChart(chartView.RiskChart, 182, 187);
				return;
			}

			if (double.IsNaN(chartView.Threshold) || double.IsNaN(anchorValue))
			{
				return;
			}

			// The window width must be positive. An empty or inverted range would make the new
			// bounds meaningless, so the drag is ignored.
			double range = anchorValue - chartView.Threshold;
			if (range < double.Epsilon)
			{
				return;
			}

			Size chartSize = chartView.RiskChart.ClientSize;
			// Example: Threshold 0, anchorValue 50 (range 50), width 500 and a 100 px drag right
			// give shift 0.2, minimum -10 and maximum 40. Dragging right moves the window to lower
			// values.
			double shift = (double)(e.X - cachedIndex) / chartSize.Width;

			double minimum = chartView.Threshold - shift * range;
			double maximum = minimum + range;
			// The minimum is clamped at the floor and the maximum is recomputed as minimum + range,
			// so panning past the floor keeps the window's width.
			if (minimum < -100d)
			{
				minimum = -100d;
				maximum = minimum + range;
			}

			// The new minimum is kept in cachedValue and the new maximum in lowerBound, and both
			// are applied to the first chart area.
			cachedValue.Value = minimum;
			lowerBound.Value = maximum;
			chartView.RiskChart.ChartAreas[0].AxisX.Minimum = minimum;
			chartView.RiskChart.ChartAreas[0].AxisX.Maximum = maximum;
		}

		private void OnChartPaint(object sender, ChartPaintEventArgs e)
		{
			try
			{
				// Labels are only filled while a marker exists, that is, while ZoneIndex is
				// non-negative.
				if (chartView.ZoneIndex >= 0)
				{
					double price = chartView.RiskChart.ChartAreas[0].AxisX.PixelPositionToValue(chartView.ZoneIndex);

					// A value of exactly zero takes negativeColor, since only values above zero
					// count as positive.
					chartView.MinLabel.ForeColor = price > 0d ? positiveColor : negativeColor;
					chartView.MinLabel.Tag = price;
					chartView.MinLabel.Text = price.ToString(ctlXHistoryRiskReward.DecodeString(7, 1, 1851093457), PayoffSettingsControl2.GetCulture('Ϻ', 986)) + ctlXHistoryRiskReward.DecodeString(14, 8, 1851094383);

					// The payoff series is interpolated at the marker's value. The same spline is
					// then cleared and refilled from the history series for the second label.
					Spline spline = new Spline();
					foreach (DataPoint point in chartView.PayoffSeries.Points)
					{
						ctlComparisonPayoff.AddPoint(spline, point.XValue, point.YValues[0], 812, '͡');
					}

					double payoff = ctlComparisonPayoff.GetSplineValue(spline, price, 572, 'ɖ');
					if (payoff > 0d)
					{
						chartView.ValueLabel.ForeColor = positiveColor;
					}
					else
					{
						chartView.ValueLabel.ForeColor = negativeColor;
					}
					chartView.ValueLabel.Tag = payoff;
					chartView.ValueLabel.Text = ctlPortfolioHistoryDataColors.FormatCurrencyWithoutSymbol(payoff, string.Empty, 708, 709);

					ctlXHistoryRiskReward.InfoBarData.ClearSpline(spline, 'ɧ', 'Ȩ');
					foreach (DataPoint point in chartView.HistorySeries.Points)
					{
						ctlComparisonPayoff.AddPoint(spline, point.XValue, point.YValues[0], 439, 'Ǻ');
					}

					double historyPayoff = ctlComparisonPayoff.GetSplineValue(spline, price, 936, 'ς');
					leftLabel.ForeColor = historyPayoff > 0d ? positiveColor : negativeColor;
					leftLabel.Tag = historyPayoff;
					leftLabel.Text = ctlPortfolioHistoryDataColors.FormatCurrencyWithoutSymbol(historyPayoff, string.Empty, 968, 969);
				}

				ChartArea chartArea = chartView.RiskChart.ChartAreas[0];

				Size chartSize = chartView.RiskChart.ClientSize;
				// Chart-area positions are percentages. The area's left edge and width are
				// converted to pixels of the chart's client size.
				float areaLeft = chartArea.Position.X * chartSize.Width / 100f;

				chartSize = chartView.RiskChart.ClientSize;
				float areaWidth = chartArea.Position.Width * chartSize.Width / 100f;

				// InnerPlotPosition is a percentage of the chart area, so it is scaled by the
				// area's pixel width and not by the chart width.
				float plotLeft = chartArea.InnerPlotPosition.X * areaWidth / 100f;

				// The first column is set to the plot's pixel left edge so the labels line up with
				// the plot. The last column takes the control's own width minus the area width.
				chartView.LayoutPanel.ColumnStyles[0].Width = areaLeft + plotLeft;
				ColumnStyle lastColumn = chartView.LayoutPanel.ColumnStyles[chartView.LayoutPanel.ColumnStyles.Count - 1];
				lastColumn.Width = ClientSize.Width - areaWidth;
			}
			catch
			{
			}
		}
	}
}
