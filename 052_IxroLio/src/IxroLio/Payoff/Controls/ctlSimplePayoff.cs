/*
 * Builds a payoff chart control. The constructor first sets every shared field to an empty or
 * not-yet-known value, then builds the chart and binds its series and strip lines by position. It
 * then adds eight upper and eight lower strip lines, coloured to suit the theme's brightness.
 * Outside the Windows Forms designer it also creates the wait signals, starts the worker thread
 * and starts a one-second timer. The static constructor runs once, before the first instance is
 * built, and sets the theme-dependent profit, grid and loss colours and the dictionaries shared by
 * all instances.
 */
#region imports

using calneVo;

using galdaLio.Strategies;

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using Color = System.Drawing.Color;

using DevComponents.DotNetBar.Metro.ColorTables;

using IxroLio.Payoff.Forms;
using IxroLio.Tools;
using IxroLio.UI;

using Support;

using beeUI;

#endregion

namespace IxroLio.Payoff.Controls
{
	public partial class ctlSimplePayoff : AbstractPartControl
	{
		public ctlSimplePayoff()
		{
			chartView = new PayoffSettingsControl.ChartState();
			sharedState = new ThreadSafeObject<PayoffState2>(null);
			chartView.PendingMouseMove = new ThreadSafeObject<Tuple<MouseEventArgs, double, double>>(null);
			isRedrawing = new ThreadSafeBool(false);
			syncRoot = new object();
			// NaN marks a price or value that is not known yet, and -1 marks that no bar is
			// selected or hovered.
			anchorX = double.NaN;
			chartView.MousePrice = double.NaN;
			chartView.MouseValue = double.NaN;
			priceStep = double.NaN;
			chartView.MouseBar = -1;
			chartView.HoverBar = -1;
			strategyProperties = StrategyContext.Properties.AT_MONEY; // by default we have ATM strategy
			chartView.PriceTolerance = 0.01;
			payoffPoints = new List<PayoffPoint>();
			ChartData = new PayoffState();
			chartView.LastPrice = double.NaN;
			isRunning = new ThreadSafeBool(true);
			chartView.IsUpdating = new ThreadSafeBool(false);

			// This must run before InitializeChart and before the series and strip lines are read
			// by index, because the code below expects at least twelve series and eleven strip
			// lines to exist.
			BuildPayoffChart();

			frmComparisonPayoffSettings.InitializeChart(chartView.Chart, 662, 666);
			MetroColorGeneratorParameters parameters = ctlChartsCompound.GetMetroColorParameters('\u0213', 617);
			int luminance = IxroLio.Payoff.Resources.ctlSimplePayoff.GetColorLuminance(ctlPayoffTemplateOpenInterest.ResolveMetroColor(ref parameters, '\u0366', 778), 578, 528);
			// ChartMenuItem is set by nothing: of the Designer's four menu items (refresh, export, save image, print) the admin-gated
			// one is taken to be the export (SecondMenuItem), whose CSV holds the strategy search's volatility curve (a guess).
			ColorSettingsPanel.ApplyItemState(chartView.SecondMenuItem, ColorSettingsControl.CheckAdminAccess(11, 28), 955, 996);
			// Mouse events on the chart are routed to HandleMouseDrag.
			ctlChartsCompound.AddMouseWheelHandler<Control, MouseEventHandler>(chartView.Chart, new MouseEventHandler(HandleMouseDrag), 0, 70);

			// Each field is bound to the series at a fixed position, 0 through 11, so reordering
			// the chart's series changes what every field below points to.
			SeriesCollection series = chartView.Chart.Series;
			chartView.Series1 = series[0];
			chartView.Series2 = series[1];
			chartView.Series3 = series[2];
			chartView.Series4 = series[3];
			chartView.Series5 = series[4];
			payoffSeries = series[5];
			breakEvenSeries = series[6];
			CurrentPriceSeries = series[7];
			chartView.Series6 = series[8];
			currentSeries = series[9];
			chartView.Series7 = series[10];
			chartView.Series8 = series[11];

			ChartArea chartArea = chartView.Chart.ChartAreas[0];
			PriceMarker = new HorizontalValueMarker(chartArea.AxisX, AxisType.Primary, ctlChartsCompound.GetLookupColor('\u0200', '\u024E'), frmComparisonPayoffSettings.DecodeString(null, 1854200925, 7));
			chartView.ValueMarker = new HorizontalValueMarker(chartArea.AxisX, AxisType.Primary, ctlChartsCompound.GetLookupColor('\u01BE', '\u01F0'), frmComparisonPayoffSettings.DecodeString(null, 1854200914, 8));

			StripLinesCollection stripLines = chartArea.AxisX.StripLines;
			// Position 0 is the holder's CursorStripLine (the one strip line of the holder nothing else sets; ApplyTemplate gives it
			// the cursor lines' colour), written DaysToExpirationStripLine here.
			chartView.CursorStripLine = stripLines[0];
			chartView.StartStripLine = stripLines[1];
			ProfitStripLine = stripLines[2];
			lowerStrip = stripLines[3];
			LossStripLine = stripLines[4];
			BreakEvenStripLine = stripLines[5];
			expiryStrip = stripLines[6];
			stripLine = stripLines[7];
			MarkerStripLine = stripLines[8];
			ZeroLine = stripLines[9];
			chartView.ProbabilityStripline = stripLines[10];

			// With an offset of negative infinity, none of these strip lines has a position on the
			// axis until a finite offset is assigned.
			chartView.StartStripLine.IntervalOffset = double.NegativeInfinity;
			ProfitStripLine.IntervalOffset = double.NegativeInfinity;
			lowerStrip.IntervalOffset = double.NegativeInfinity;
			LossStripLine.IntervalOffset = double.NegativeInfinity;
			BreakEvenStripLine.IntervalOffset = double.NegativeInfinity;
			expiryStrip.IntervalOffset = double.NegativeInfinity;
			stripLine.IntervalOffset = double.NegativeInfinity;
			MarkerStripLine.IntervalOffset = double.NegativeInfinity;
			ZeroLine.IntervalOffset = double.NegativeInfinity;
			chartView.ProbabilityStripline.IntervalOffset = double.NegativeInfinity;

			chartView.UpperStripLines = new StripLine[8];
			chartView.LowerStripLines = new StripLine[8];
			Color c1;
			// The colour depends on the index: i = 0 gets the first colour, 1 to 3 get green
			// shades and 4 to 7 get red shades. A luminance above 127 picks the darker colour of
			// each pair, so i = 2 at luminance 200 gives Green.
			for (int i = 0; i < 8; i++)
			{
				c1 = luminance > 127 ? Color.MidnightBlue : Color.Yellow;
				if (i >= 1 && i < 4)
				{
					c1 = luminance > 127 ? Color.Green : Color.PaleGreen;
				}
				else if (i > 3)
				{
					c1 = luminance > 127 ? Color.Maroon : Color.Coral;
				}
				StripLine s1 = new StripLine
				{
					IntervalOffset = Double.NegativeInfinity,
					BorderColor = c1,
					BackColor = c1,
					BorderDashStyle = ChartDashStyle.Solid,
					BorderWidth = 1,
					Text = string.Empty
				};
				StripLine s2 = new StripLine
				{
					IntervalOffset = Double.NegativeInfinity,
					BorderColor = c1,
					BackColor = c1,
					BorderDashStyle = ChartDashStyle.Solid,
					BorderWidth = 1,
					Text = string.Empty
				};

				chartView.UpperStripLines[i] = s1;
				chartView.LowerStripLines[i] = s2;

				// These are appended after the strip lines bound above, an upper and a lower line
				// for each i, so the existing indexes 0 to 10 keep their meaning.
				chartView.Chart.ChartAreas[0].AxisX.StripLines.Add(s1);
				chartView.Chart.ChartAreas[0].AxisX.StripLines.Add(s2);
			}
			chartView.CrossHair = new CrossHairHelper();
			chartView.SecondInfoLabel.Text = chartView.ThirdInfoLabel.Text = footerLabel.Text = dateLabel.Text = string.Empty;
			// The signals, worker thread and timer are created only at run time, so in the
			// designer they stay null and no thread is started.
			if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
			{
				chartView.Series2.Points.Clear();
				chartView.RedrawSignal = new AutoResetEvent(false);
				chartView.UpdateSignal = new AutoResetEvent(false);

				calcSignal = new AutoResetEvent(false);
				StartWorkerThread();
				// The timer first calls ProcessTimerEvents after 1000 ms and then every 1000 ms
				// after that.
				chartView.RefreshTimer = new System.Threading.Timer(ProcessTimerEvents, null, 1000, 1000);
			}
		}

		[System.Security.SecuritySafeCritical]
		static ctlSimplePayoff()
		{
			PayoffSettingsControl.EnsureResourceResolver();
			MetroColorGeneratorParameters parameters = ctlChartsCompound.GetMetroColorParameters('\u00F7', 141);
			int luminance = IxroLio.Payoff.Resources.ctlSimplePayoff.GetColorLuminance(ctlPayoffTemplateOpenInterest.ResolveMetroColor(ref parameters, '\u0375', 793), 293, 375);
			profitColor = luminance > 127 ? ColorSettingsControl.ResolveColor('\u014C', 263) : ctlChartsCompound.GetLookupColor('\u0363', '\u032D');
			ColorGrid = luminance > 127 ? Color.Green : Color.PaleGreen;
			lossColor = luminance > 127 ? Color.Red : Color.Coral;
			instanceCounter = new ThreadSafeLong(0L);
			Support = new ConcurrentDictionary<ctlSimplePayoff, int>();
			activeInstances = new ConcurrentDictionary<ctlSimplePayoff, int>();
			calcTokens = new ConcurrentDictionary<ctlSimplePayoff, int>();
			workerThread = new ThreadSafeObject<Thread>(null);
		}

		/// <summary>
		/// This only forwards to Dispose(true).
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
		}
	}
}
