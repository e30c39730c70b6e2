/*
 * Holds the look-and-feel settings of a payoff chart (colors, visibility flags, counts, a date and
 * an overlay) and pushes part of them onto a WinForms Chart. Some properties keep their value in a
 * private field of this class. Others forward to a shared ChartStyle object, often to a member
 * whose name does not match the property. ApplyToChart reads both kinds at call time and copies
 * background, axis, grid, cursor, title and legend colors onto the chart. Settings must therefore
 * be assigned before ApplyToChart runs, and the call has to be repeated to pick up later changes.
 */
using elbeRen;
using elbeRen;
using Newtonsoft.Json;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using static galdaLio.Strategies.StrategyContext;

namespace galdaLio.Strategies
{
	public partial class PayoffChartTemplate
	{
		private Color auxiliaryColorTwo;
		private Color violetAccent;
		private Color orangeHighlight;
		private Color cachedColorSix;
		private Color cachedColorSeven;
		private Color redHighlight;
		private Color highlightColor;
		private Color lowlightColor;
		private InfoBarData infoBarData;
		private bool showCrosshair;
		private bool showZeroLine;
		private bool showGrid;
		private double missingValue;
		private Color cadetBlueAccent;
		/// <summary>
		/// One ChartStyle instance is created with the template and is never reassigned here. Every
		/// forwarding property below reads and writes this same object, so those values live in it
		/// rather than in fields of this class.
		/// </summary>
		private SymbolsChangedWithPendingOrdersEventArgs.ChartStyle pendingOrderArgs = new SymbolsChangedWithPendingOrdersEventArgs.ChartStyle();

		#region Styles and properties

		/// <summary>
		/// A double setting stored in the style's Width member; nothing here limits its range.
		/// </summary>
		public double StandardDeviations
		{
			get { return pendingOrderArgs.Width; }
			set { pendingOrderArgs.Width = value; }
		}

		private Color auxiliaryColorOne;
		/// <summary>
		/// Kept in its own field, while the bottom color forwards to the style. ApplyToChart pairs
		/// the two as the chart's BackColor and BackSecondaryColor.
		/// </summary>
		public Color BackgroundColorTop
		{
			get { return auxiliaryColorOne; }
			set { auxiliaryColorOne = value; }
		}

		/// <summary>
		/// Forwards to the style's AxisColor, so changing either one changes the value the other
		/// reports.
		/// </summary>
		public Color BackgroundColorBottom
		{
			get { return pendingOrderArgs.AxisColor; }
			set { pendingOrderArgs.AxisColor = value; }
		}


		private Color areaBackgroundTop;
		/// <summary>
		/// ApplyToChart reads this through the field directly and reads the bottom color through
		/// its property.
		/// </summary>
		public Color AreaBackgroundTop
		{
			get { return areaBackgroundTop; }
			set { areaBackgroundTop = value; }
		}

		public Color AreaBackgroundBottom
		{
			get { return pendingOrderArgs.GridColor; }
			set { pendingOrderArgs.GridColor = value; }
		}

		/// <summary>
		/// Stored in the style's TitleColor. ApplyToChart uses it for axis labels, tick marks, axis
		/// lines, axis titles, chart titles and legends.
		/// </summary>
		public Color ForegroundColor
		{
			get { return pendingOrderArgs.TitleColor; }
			set { pendingOrderArgs.TitleColor = value; }
		}

		private Color gridColor;
		/// <summary>
		/// ApplyToChart uses this for the major grid lines of all four axes in each chart area.
		/// </summary>
		public Color GridColor
		{
			get { return gridColor; }
			set { gridColor = value; }
		}

		private Color atExpirySeriesColor;
		public Color AtExpirySeriesColor
		{
			get { return atExpirySeriesColor; }
			set { atExpirySeriesColor = value; }
		}

		private Color atNowSeriesColor;
		public Color AtNowSeriesColor
		{
			get { return atNowSeriesColor; }
			set { atNowSeriesColor = value; }
		}

		/// <summary>
		/// The series colors, Greek colors, and other colors from here down are only stored by this
		/// class; ApplyToChart does not apply them.
		/// </summary>
		public Color PaperTradingAtExpirySeriesColor
		{
			get { return pendingOrderArgs.BackColor; }
			set { pendingOrderArgs.BackColor = value; }
		}

		public Color RealMarketAtExpirySeriesColor
		{
			get { return pendingOrderArgs.BorderColor; }
			set { pendingOrderArgs.BorderColor = value; }
		}


		private Color pointsColor;
		public Color PointsColor
		{
			get { return pointsColor; }
			set { pointsColor = value; }
		}


		private Color cursorLinesColor;
		/// <summary>
		/// Applied to both the X and Y cursor lines of every chart area.
		/// </summary>
		public Color CursorLinesColor
		{
			get { return cursorLinesColor; }
			set { cursorLinesColor = value; }
		}

		public Color UnderlyingColor
		{
			get { return pendingOrderArgs.LineColor; }
			set { pendingOrderArgs.LineColor = value; }
		}

		public Color UnderlyingDividendsColor
		{
			get { return pendingOrderArgs.FillColor; }
			set { pendingOrderArgs.FillColor = value; }
		}

		private Color snapshotTintB;
		public Color ZeroColor
		{
			get { return snapshotTintB; }
			set { snapshotTintB = value; }
		}

		private Color greekColor;
		public Color GreekColor
		{
			get { return greekColor; }
			set { greekColor = value; }
		}

		public Color BepColor
		{
			get { return pendingOrderArgs.TextColor; }
			set { pendingOrderArgs.TextColor = value; }
		}

		private Color barrierTintA;
		public Color StddevColor
		{
			get { return barrierTintA; }
			set { barrierTintA = value; }
		}

		private Color barrierTintB;
		public Color ProbabilityMapColor
		{
			get { return barrierTintB; }
			set { barrierTintB = value; }
		}

		/// <summary>
		/// Forwards to the style's ShowLegend. None of the Show flags are read by ApplyToChart.
		/// </summary>
		public bool ShowLegs
		{
			get { return pendingOrderArgs.ShowLegend; }
			set { pendingOrderArgs.ShowLegend = value; }
		}

		public bool ShowAtExpiry
		{
			get { return pendingOrderArgs.ShowGrid; }
			set { pendingOrderArgs.ShowGrid = value; }
		}

		public bool ShowAtNow
		{
			get { return pendingOrderArgs.ShowTitle; }
			set { pendingOrderArgs.ShowTitle = value; }
		}

		private bool showInfoBar;
		public bool ShowInfoBar
		{
			get { return showInfoBar; }
			set { showInfoBar = value; }
		}

		public bool ShowPaperTrading
		{
			get { return pendingOrderArgs.ShowAxis; }
			set { pendingOrderArgs.ShowAxis = value; }
		}

		public bool ShowRealMarket
		{
			get { return pendingOrderArgs.ShowMarkers; }
			set { pendingOrderArgs.ShowMarkers = value; }
		}

		public bool ShowGreek
		{
			get { return pendingOrderArgs.ShowLabels; }
			set { pendingOrderArgs.ShowLabels = value; }
		}

		private bool cachedFlag;
		/// <summary>
		/// Kept in the field cachedFlag rather than in the style.
		/// </summary>
		public bool ShowBEPs
		{
			get { return cachedFlag; }
			set { cachedFlag = value; }
		}

		public bool ShowStandardDeviations
		{
			get { return pendingOrderArgs.ShowTooltips; }
			set { pendingOrderArgs.ShowTooltips = value; }
		}

		private bool showProbabilityMap;
		public bool ShowProbabilityMap
		{
			get { return showProbabilityMap; }
			set { showProbabilityMap = value; }
		}

		private bool showMontecarloLines;
		public bool ShowMontecarloLines
		{
			get { return showMontecarloLines; }
			set { showMontecarloLines = value; }
		}

		private Color lavenderTint;
		public Color MontecarloColor
		{
			get { return lavenderTint; }
			set { lavenderTint = value; }
		}

		public bool ShowCalendarEntryVolatility
		{
			get { return pendingOrderArgs.ShowBorder; }
			set { pendingOrderArgs.ShowBorder = value; }
		}

		private int defaultSpacing;
		/// <summary>
		/// Day count kept in defaultSpacing with no bounds check, so zero or negative values are
		/// stored as given.
		/// </summary>
		public int StddevDays
		{
			get { return defaultSpacing; }
			set { defaultSpacing = value; }
		}

		private Color disabledColor;
		public Color DisabledColor
		{
			get { return disabledColor; }
			set { disabledColor = value; }
		}

		private Color auxiliaryColorFour;
		public Color GreeksDeltaColor
		{
			get { return auxiliaryColorFour; }
			set { auxiliaryColorFour = value; }
		}

		public Color GreeksGammaColor
		{
			get { return pendingOrderArgs.LegendColor; }
			set { pendingOrderArgs.LegendColor = value; }
		}

		public Color GreeksThetaColor
		{
			get { return pendingOrderArgs.MarkerColor; }
			set { pendingOrderArgs.MarkerColor = value; }
		}

		private Color greeksVegaColor;
		public Color GreeksVegaColor
		{
			get { return greeksVegaColor; }
			set { greeksVegaColor = value; }
		}

		public Color GreeksRhoColor
		{
			get { return pendingOrderArgs.HighlightColor; }
			set { pendingOrderArgs.HighlightColor = value; }
		}

		private Color auxiliaryColorFive;
		public Color CrossedUpBarColor
		{
			get { return auxiliaryColorFive; }
			set { auxiliaryColorFive = value; }
		}

		private Color cashFlowTintB;
		public Color CrossedDownBarColor
		{
			get { return cashFlowTintB; }
			set { cashFlowTintB = value; }
		}

		public Color Crossed_DPD_OI_CallColor
		{
			get { return pendingOrderArgs.SelectionColor; }
			set { pendingOrderArgs.SelectionColor = value; }
		}

		public Color Crossed_DPD_OI_PutColor
		{
			get { return pendingOrderArgs.HoverColor; }
			set { pendingOrderArgs.HoverColor = value; }
		}

		private VerticalOverlay crossedOverlay;
		/// <summary>
		/// Holds a reference to the overlay object and may be null; this class neither creates nor
		/// checks it.
		/// </summary>
		public VerticalOverlay CrossedOverlay
		{
			get { return crossedOverlay; }
			set { crossedOverlay = value; }
		}


		private StrategyContext.Properties deltaSource;
		/// <summary>
		/// Holds a StrategyContext.Properties value, kept in the field deltaSource.
		/// </summary>
		public StrategyContext.Properties SelectedGreek
		{
			get { return deltaSource; }
			set { deltaSource = value; }
		}

		/// <summary>
		/// Forwards to the style's LastUpdated member, so the date is shared with anything else
		/// that reads that member.
		/// </summary>
		public DateTime FixedAnalysisDate
		{
			get
			{
				return pendingOrderArgs.LastUpdated;
			}

			set
			{
				pendingOrderArgs.LastUpdated = value;
			}
		}

		private Color greeksNegativeNumbersColor;
		public Color GreeksNegativeNumbersColor
		{
			get { return greeksNegativeNumbersColor; }
			set { greeksNegativeNumbersColor = value; }
		}

		/// <summary>
		/// The flag is stored in the style's IsDirty member. Setting it to false also clears that
		/// member.
		/// </summary>
		public bool ShowUnderlyingExcursion
		{
			get { return pendingOrderArgs.IsDirty; }
			set { pendingOrderArgs.IsDirty = value; }
		}

		private int lineWidth;
		/// <summary>
		/// Day count kept in the field lineWidth, with no range check.
		/// </summary>
		public int UnderlyingExcursionDays
		{
			get { return lineWidth; }
			set { lineWidth = value; }
		}


		public Color UnderlyingExcursionColor
		{
			get { return pendingOrderArgs.ErrorColor; }
			set { pendingOrderArgs.ErrorColor = value; }
		}

		/// <summary>
		/// Stored in the style's IsReadOnly member.
		/// </summary>
		public bool ShowInitialExposure
		{
			get { return pendingOrderArgs.IsReadOnly; }
			set { pendingOrderArgs.IsReadOnly = value; }
		}

		private Color initialExposureLineColor;
		public Color InitialExposureLineColor
		{
			get { return initialExposureLineColor; }
			set { initialExposureLineColor = value; }
		}

		public Color CrosshairBackground
		{
			get { return pendingOrderArgs.WarningColor; }
			set { pendingOrderArgs.WarningColor = value; }
		}

		/// <summary>
		/// An int stored in the style's MaxItems member. It is not validated, so zero or negative
		/// counts pass through unchanged.
		/// </summary>
		public int TheoreticalExcursionPeriods
		{
			get { return pendingOrderArgs.MaxItems; }
			set { pendingOrderArgs.MaxItems = value; }
		}

		#endregion


		/// <summary>
		/// Copies the current color settings onto an existing chart. It reads the properties at
		/// call time, so later changes to this template appear only after another call. Series,
		/// legs, Greeks and the Show flags are left untouched.
		/// </summary>
		public void ApplyToChart(Chart chart)
		{
			#region background

			// A null chart is ignored, so callers may pass a chart that has not been created yet.
			if (chart == null) return;

			// The chart uses BackSecondaryColor only together with a gradient or hatch style. This
			// method sets neither, so the bottom color shows only if a style was set elsewhere.
			chart.BackColor = BackgroundColorTop;
			chart.BackSecondaryColor = BackgroundColorBottom;

			#endregion


			#region area color

			// Each area gets the same treatment: 2 background colors, 16 foreground assignments
			// over 4 axes, 4 grid colors and 2 cursor colors. A chart with two areas therefore
			// receives 48 assignments here.
			foreach (ChartArea myArea in chart.ChartAreas)
			{
				myArea.BackColor = areaBackgroundTop;
				myArea.BackSecondaryColor = AreaBackgroundBottom;

				// Primary and secondary axes are styled alike, so an area that later enables
				// AxisX2 or AxisY2 already matches.
				myArea.AxisX.LabelStyle.ForeColor = ForegroundColor;
				myArea.AxisX2.LabelStyle.ForeColor = ForegroundColor;
				myArea.AxisY.LabelStyle.ForeColor = ForegroundColor;
				myArea.AxisY2.LabelStyle.ForeColor = ForegroundColor;

				myArea.AxisX.MajorTickMark.LineColor = ForegroundColor;
				myArea.AxisX2.MajorTickMark.LineColor = ForegroundColor;
				myArea.AxisY.MajorTickMark.LineColor = ForegroundColor;
				myArea.AxisY2.MajorTickMark.LineColor = ForegroundColor;

				myArea.AxisX.LineColor = ForegroundColor;
				myArea.AxisX2.LineColor = ForegroundColor;
				myArea.AxisY.LineColor = ForegroundColor;
				myArea.AxisY2.LineColor = ForegroundColor;

				myArea.AxisX.TitleForeColor = ForegroundColor;
				myArea.AxisX2.TitleForeColor = ForegroundColor;
				myArea.AxisY.TitleForeColor = ForegroundColor;
				myArea.AxisY2.TitleForeColor = ForegroundColor;

				// The grid color is read from the field, which holds the same value the GridColor
				// property returns.
				myArea.AxisX.MajorGrid.LineColor = gridColor;
				myArea.AxisX2.MajorGrid.LineColor = gridColor;
				myArea.AxisY.MajorGrid.LineColor = gridColor;
				myArea.AxisY2.MajorGrid.LineColor = gridColor;

				// The cursor line color is applied even when cursors are disabled, so enabling a
				// cursor later needs no extra styling.
				myArea.CursorX.LineColor = cursorLinesColor;
				myArea.CursorY.LineColor = cursorLinesColor;
			}

			#endregion

			#region titles color

			// The fully qualified type name is used for the loop variable. A chart with no titles
			// or no legends simply skips these loops.
			foreach (System.Windows.Forms.DataVisualization.Charting.Title myTitle in chart.Titles)
				myTitle.ForeColor = ForegroundColor;

			#endregion

			#region legends color

			// Legend text shares the foreground color with the axes and titles.
			foreach (var myLegend in chart.Legends)
				myLegend.ForeColor = ForegroundColor;

			#endregion
		}
	}
}
