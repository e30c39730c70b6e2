/*
 * Draws a portfolio's exposure breakdown as two doughnut rings, one for positive and one for
 * negative amounts, with a cash input in a header strip. INT_FullRedraw totals long and short
 * amounts for underlyings and derivatives across enabled strategies. It puts them in a dictionary
 * keyed by label text, alongside cash and two portfolio metrics, and rebuilds the chart from
 * scratch. The ring with the smaller total gets a padding point so both rings span the same total.
 * ApplyViewSettings then recolours everything from the portfolio's breakdown settings, matching
 * points to colour fields through their Tag in GetCategoryColor. The static helpers at the end
 * each return or set one member, picked by a switch on their key arguments where they have one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using Nevron.UI.WinForm.Controls;

using IxroLio.UI;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Resources.Controls;

using galdaLio;
using galdaLio.Portfolio;
using beeUI;
using galdaLio.Strategies;
using galdaLio.Underlyings;

namespace PortfolioCharts
{
	internal sealed partial class PortfolioChartControl4 : AbstractPartControl
	{
		/// <summary>
		/// Category colour kept outside chartState; the constructor sets a default,
		/// ApplyViewSettings overwrites it, and GetCategoryColor returns it for one category key.
		/// </summary>
		private Color accentColor;

		private Color highlightColor;

		private Color residualColor;

		private Point lastPoint;

		/// <summary>
		/// Shared by every instance because it is static, so it blends redraw times of all open
		/// charts; any instance's Dispose resets it to zero.
		/// </summary>
		private static double averageRedrawMs;

		private Panel headerPanel;

		private Label cashLabel;

		private NNumericUpDown cashInput;

		/// <summary>
		/// Holds the chart, layout, tooltip, container, portfolio data and most category colours
		/// that the redraw and settings methods share.
		/// </summary>
		private PortfolioView.ChartState chartState;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PortfolioData Portfolio
		{
			get { return chartState.portfolioData; }
			// The setter only flags m_fullRedrawRequired and draws nothing itself.
			set
			{
				chartState.portfolioData = value;
				m_fullRedrawRequired = true;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override StrategyContext Strategy
		{
			// This control works from the whole portfolio, so the getter always yields null and
			// the setter ignores its value and clears the strategy field.
			get { return null; }
			set { strategy = null; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public static double AverageRedrawMs { get { return averageRedrawMs; } }

		/// <summary>
		/// Initializes a new instance of the <see cref="PortfolioChartControl4"/> class.
		/// </summary>
		public PortfolioChartControl4()
		{
			// These defaults apply until ApplyViewSettings finds breakdown settings on the
			// portfolio and replaces them.
			this.chartState.backColor = PortfolioWorkspaceControl.ChooseColor(145, 166);
			this.chartState.foreColor = ctlGreeksHistogram.Ⴃ('\u010F', 350);
			this.chartState.gridColor = ctlGreeksHistogram.Ⴃ('\u0305', 855);
			this.accentColor = ctlGreeksHistogram.Ⴃ('\u01C2', 403);
			this.chartState.lineColor = ctlGreeksHistogram.Ⴃ('\u038C', 990);
			this.highlightColor = Color.FromArgb(255, 255, 192);
			this.chartState.fillColor = Color.FromArgb(192, 192, 255);
			this.chartState.borderColor = Color.FromArgb(255, 32, 32);
			this.residualColor = PortfolioCorrelationPanel.MakeColor(300, 303);
			this.lastPoint = new Point(-1, -1);
			InitializeComponent();
			// Must follow InitializeComponent, which creates the chart and the cash input that the
			// next lines use.
			ChartHelpers.InitializeChartControl(chartState.chart);
			this.cashInput.Validated += new EventHandler(OnCashValidated);
			this.cashInput.KeyPress += new KeyPressEventHandler(beeUI.beeNumericUpDown.UpDownKeyPress);
			this.cashInput.KeyUp += new KeyEventHandler(OnCashKeyUp);
		}

		protected override void Dispose(bool disposing)
		{
			// Removal works with new delegate instances because delegates compare equal by target
			// and method.
			if (disposing)
			{
				cashInput.Validated -= new EventHandler(OnCashValidated);
				cashInput.KeyPress -= new KeyPressEventHandler(beeUI.beeNumericUpDown.UpDownKeyPress);
				cashInput.KeyUp -= new KeyEventHandler(OnCashKeyUp);
				chartState.portfolioData = null;
				if (chartState.components != null)
				{
					chartState.components.Dispose();
					chartState.components = null;
				}
				// Resets the static average for all instances, so the next full redraw anywhere
				// seeds it again.
				averageRedrawMs = 0d;
			}
			base.Dispose(disposing);
		}

		protected override void INT_AutoSize()
		{
			// Turns auto sizing off for this control.
			m_autoSize = false;
		}

		protected override void INT_FullRedraw()
		{
			// Returns before the try block, so with no portfolio the cash handler is neither
			// detached nor reattached.
			if (chartState.portfolioData == null)
				return;

			Stopwatch stopwatch = new Stopwatch();
			try
			{
				stopwatch.Restart();
				// Detached for the rebuild and reattached in finally whatever happens, so
				// OnCashValidated cannot write cash back or start a nested FullRedraw while the
				// input is refreshed.
				cashInput.Validated -= new EventHandler(OnCashValidated);
				cashInput.Value = Convert.ToDecimal(PortfolioCorrelationPanel.GetCashAmount<PortfolioData>(chartState.portfolioData, 740, '\u02DD'));
				DateTime today = PortfolioPanel3.GetTimestamp('\u02AA', 730);

				Dictionary<string, double> values = new Dictionary<string, double>();
				double derivativesShort = 0d;
				double derivativesLong = 0d;
				double underlyingShort = 0d;
				double underlyingLong = 0d;

				if (chartState.portfolioData.Strategies != null)
				{
					foreach (KeyValuePair<string, StrategyContext> pair in chartState.portfolioData.Strategies)
					{
						StrategyContext strategyContext = pair.Value;
						if (strategyContext == null || strategyContext.Securities == null)
							continue;
						// Strategies flagged by HasDisabledStrategy add nothing to any total.
						if (PortfolioChartControl2.HasDisabledStrategy<PortfolioData, StrategyContext>(chartState.portfolioData, strategyContext, 191, 143))
							continue;

						foreach (Security security in strategyContext.Securities)
						{
							if (security == null)
								continue;
							double quantity = ChartPartControl.GetSecurityValue<Security>(security, 1013, 991);
							// Zero-quantity positions are skipped, so they are counted neither
							// long nor short.
							if (quantity == 0d)
								continue;

							DateTime expiry = PortfolioChartControl3.GetExpiryDate<Security>(security, 244, 205);
							// A security is skipped only when all four tests pass; because of the
							// year test, an expiry in 1970 or earlier never causes a skip.
							if (ctlCommitmentPieChart.ႭႳ(expiry, DateTime.MinValue, 6, '\'')
								&& ctlCommitmentPieChart.ႭႳ(expiry, DateTime.MaxValue, 289, '\u0100')
								&& expiry.Year > 1970
								&& ctlCommitmentPieChart.ႭႳ(expiry, today, 376, '\u0158'))
								continue;

							// Uses the absolute quantity, so the sign of quantity decides only the
							// bucket: for example 2 × |−10| × 5 × 100 = 10,000 goes to the short
							// bucket when quantity is −10.
							double amount = HedgeHistoryChartPart.GetAverageLoadPrice<Security>(security, 729, 741)
								* PortfolioSettingsForm.ComputeAbsoluteValue(quantity, 754, 767)
								* PortfolioHistogramControl.GetSecurityPrice<Security>(security, 542, 619)
								* PayloadAttribute.GetLotSize<Security>(security, 747, 700);

							// Classified by runtime type; every security that is not an Underlying
							// counts as a derivative.
							if (security is Underlying)
							{
								if (quantity > 0d)
									underlyingLong += amount;
								else
									underlyingShort += amount;
							}
							else
							{
								if (quantity > 0d)
									derivativesLong += amount;
								else
									derivativesShort += amount;
							}
						}
					}
				}

				// Seven entries whose keys double as legend text, tags and colour keys; long
				// totals are negated so they land on the negative ring, and Dictionary.Add throws
				// on a duplicate key, which the catch below logs.
				values.Add(AlignmentHelper.ႠႰ(typeof(PortfolioChartControl2.DateEqualityFilter), 8L, 1, 785070615), PortfolioCorrelationPanel.GetCashAmount<PortfolioData>(chartState.portfolioData, 878, '\u0357'));
				values.Add(PortfolioView2.DecodeString(7, 8, 0, 499293847), underlyingShort);
				values.Add(ResourceLookup.ႥႠ('\u00B1', 6, typeof(PortfolioSettingsPanel), 1188599215), -underlyingLong);
				values.Add(HistogramSettingsControl.DecryptString(13, 4, 388007120), ValuePickerForm.ReadPortfolioMetric<PortfolioData>(chartState.portfolioData, '\u0300', 867));
				values.Add(BloombergRateRow.DecodeString(1526011181, null, 3, typeof(ႥႨႠ)), BloombergCurrencyForm2.SelectPortfolioMetric<PortfolioData>(chartState.portfolioData, 185, 151));
				values.Add(SecurityBuilder.BuildLookupText(998338362, 5, 15), derivativesShort);
				values.Add(PortfolioChartControl2.DecodeString(1773931965, 4, 'E', null), -derivativesLong);

				// Zero entries count toward neither total; negativeTotal is stored as a magnitude
				// so the two totals compare directly.
				double positiveTotal = values.Select(p => p.Value).Where(v => v > 0d).Sum();
				double negativeTotal = -values.Select(p => p.Value).Where(v => v < 0d).Sum();

				// Clears the designer-created area, series and titles too; legends are kept.
				chartState.chart.ChartAreas.Clear();
				chartState.chart.Series.Clear();
				chartState.chart.Titles.Clear();

				// Both areas cover the whole chart, but their plot regions differ (5–95% versus
				// 25–75%), so the two doughnuts nest as concentric rings.
				ChartArea outerArea = new ChartArea(AlignmentHelper.ႠႰ(typeof(AlertsPartControl.AlertGridPanel.ItemHolder11), 15L, 7, 785070616));
				outerArea.Position = new ElementPosition(0f, 0f, 100f, 100f);
				outerArea.InnerPlotPosition = new ElementPosition(5f, 5f, 90f, 90f);
				outerArea.BackColor = PortfolioCorrelationPanel.MakeColor(673, 674);
				chartState.chart.ChartAreas.Add(outerArea);

				ChartArea innerArea = new ChartArea(ControlTextResources.Ⴅ(512694310, 4L, 24, 3));
				innerArea.Position = new ElementPosition(0f, 0f, 100f, 100f);
				innerArea.InnerPlotPosition = new ElementPosition(25f, 25f, 50f, 50f);
				innerArea.BackColor = PortfolioCorrelationPanel.MakeColor(184, 187);
				chartState.chart.ChartAreas.Add(innerArea);

				Series positiveSeries = new Series(ResourceLookup.ႥႠ('\u00D3', 3, typeof(ChartPartControl.CacheClosure), 1188599259));
				positiveSeries.ChartArea = AlignmentHelper.ႠႰ(typeof(SeriesAccessor), 2L, 2, 785070621);
				positiveSeries.ChartType = SeriesChartType.Doughnut;
				positiveSeries.Font = new Font(this.Font, FontStyle.Regular);
				positiveSeries.LabelForeColor = SecurityBuilder.PickColor(1019, 904);
				// ToString uses the current culture, so a decimal comma is replaced with a dot
				// before the custom property is set.
				positiveSeries[ControlTextResources.Ⴐ(typeof(PortfolioChartControl4), 15, 6, 1164518519)] = Math.Min(44.444447f, 99f).ToString().Replace(',', '.');

				int index = 0;
				// Points are ordered by key and numbered from 1; Tag keeps the trimmed name so
				// ApplyViewSettings can find the colour later.
				foreach (KeyValuePair<string, double> pair in values.Where(p => p.Value > 0d).OrderBy(p => p.Key))
				{
					index++;
					int pointIndex = positiveSeries.Points.AddXY((double)index, pair.Value);
					DataPoint point = positiveSeries.Points[pointIndex];
					string name = pair.Key.Trim();
					point.Label = pair.Value.ToString(ControlTextResources.Ⴅ(512694289, 14L, 1, 1));
					point.LegendText = name;
					point.Tag = name;
					point.BorderColor = PortfolioCorrelationPanel.MakeColor(145, 146);
					point.Color = GetCategoryColor(pair.Key);
					point.LabelForeColor = SecurityBuilder.PickColor(1017, 906);
					point.LabelBackColor = ChartStripLineStyles.GetBlack(443, '\u01CD');
					point.LabelBorderColor = SecurityBuilder.PickColor(242, 129);
					point.ToolTip = string.Format(PortfolioView2.DecodeString(4, 8, 2, 499293860), pair.Key, point.Label);
				}

				// Pads this ring when negatives outweigh positives: positives 300 and negatives
				// 500 add a 200 point, hidden from the legend.
				if (negativeTotal > positiveTotal)
				{
					index++;
					int pointIndex = positiveSeries.Points.AddXY((double)index, negativeTotal - positiveTotal);
					DataPoint point = positiveSeries.Points[pointIndex];
					point.Label = (negativeTotal - positiveTotal).ToString(ControlTextResources.Ⴅ(512694288, 1L, 3, 0));
					point.LegendText = ControlTextResources.Ⴅ(512694295, 11L, 2, 3);
					point.Tag = ControlTextResources.Ⴅ(512694291, 11L, 7, 7);
					point.Color = chartState.borderColor;
					point.BorderColor = point.Color;
					point.IsVisibleInLegend = false;
					point.LabelForeColor = chartState.borderColor;
					point.LabelBackColor = ChartStripLineStyles.GetBlack(54, '@');
					point.LabelBorderColor = SecurityBuilder.PickColor(972, 959);
					point.ToolTip = string.Format(PortfolioView2.DecodeString(2, 4, 2, 499293858), ControlTextResources.Ⴅ(512694289, 5L, 29, 5), point.Label);
				}
				chartState.chart.Series.Add(positiveSeries);

				Series negativeSeries = new Series(AlignmentHelper.ႠႰ(typeof(ExposureChartControl), 14L, 6, 785070596));
				negativeSeries.ChartArea = ControlTextResources.Ⴅ(512694309, 2L, 1, 0);
				negativeSeries.ChartType = SeriesChartType.Doughnut;
				negativeSeries.Palette = ChartColorPalette.Grayscale;
				negativeSeries.Font = new Font(this.Font, FontStyle.Regular);
				negativeSeries.LabelForeColor = SecurityBuilder.PickColor(49, 66);
				negativeSeries[ControlTextResources.Ⴐ(typeof(ExposureChartControl.GammaShift), 10, 6, 1164518519)] = Math.Min(80f, 99f).ToString().Replace(',', '.');

				index = 0;
				foreach (KeyValuePair<string, double> pair in values.Where(p => p.Value < 0d).OrderBy(p => p.Key))
				{
					index++;
					// Doughnut slices need positive sizes, so the slice uses the magnitude while
					// the label formats the original negative value.
					int pointIndex = negativeSeries.Points.AddXY((double)index, Math.Abs(pair.Value));
					DataPoint point = negativeSeries.Points[pointIndex];
					string name = pair.Key.Trim();
					point.Label = pair.Value.ToString(ControlTextResources.Ⴅ(512694293, 10L, 21, 5));
					point.LegendText = name;
					point.Tag = name;
					point.BorderColor = Color.Transparent;
					point.Color = GetCategoryColor(pair.Key);
					point.LabelForeColor = Color.White;
					point.LabelBackColor = Color.Black;
					point.LabelBorderColor = Color.White;
					point.ToolTip = string.Format(PortfolioView2.DecodeString(8, 3, 1, 499293864), pair.Key, point.Label);
				}

				// Mirror of the padding above; when both totals are equal neither ring gets a
				// padding point.
				if (positiveTotal > negativeTotal)
				{
					index++;
					int pointIndex = negativeSeries.Points.AddXY((double)index, positiveTotal - negativeTotal);
					DataPoint point = negativeSeries.Points[pointIndex];
					point.Label = (positiveTotal - negativeTotal).ToString(ControlTextResources.Ⴅ(512694293, 7L, 1, 5));
					point.LegendText = AlignmentHelper.ႠႰ(typeof(PortfolioChartControl2), 7L, 1, 785070642);
					point.Tag = AlignmentHelper.ႠႰ(typeof(ႥႷႼ), 9L, 8, 785070651);
					point.Color = residualColor;
					point.BorderColor = point.Color;
					point.IsVisibleInLegend = false;
					point.LabelForeColor = chartState.backColor;
					point.LabelBackColor = Color.Black;
					point.LabelBorderColor = Color.White;
					point.ToolTip = string.Format(PortfolioView2.DecodeString(6, 7, 1, 499293862), AlignmentHelper.ႠႰ(typeof(ControlExtensions), 11L, 4, 785070647), point.Label);
				}
				chartState.chart.Series.Add(negativeSeries);

				Title title = new Title(PortfolioView2.DecodeString(8, 2, 8, 499293792), Docking.Bottom, new Font(PortfolioChartControl2.DecodeString(1773931816, 0, 'q', null), 8.25f, FontStyle.Regular), Color.White)
				{
					DockedToChartArea = AlignmentHelper.ႠႰ(typeof(ctlCommitmentPieChart), 6L, 2, 785070621),
					ForeColor = Color.White,
					IsDockedInsideChartArea = true,
					Alignment = ContentAlignment.BottomLeft
				};
				chartState.chart.Titles.Add(title);
				// Runs after the rebuild so the new points, titles and areas take the configured
				// colours.
				ApplyViewSettings();
			}
			catch (Exception ex)
			{
				// Any failure is logged and swallowed, which can leave the chart partly rebuilt.
				zalneBex.Logger.Iceberg.Error(ex);
			}
			finally
			{
				cashInput.Validated += new EventHandler(OnCashValidated);
				stopwatch.Stop();
				// The first sample after a reset seeds the average directly; later samples are
				// blended by XAverage with a period of 50.
				if (Math.Abs(averageRedrawMs) < double.Epsilon)
					averageRedrawMs = stopwatch.ElapsedMilliseconds;
				else
					averageRedrawMs = calneVo.Extensions.XAverage(averageRedrawMs, stopwatch.ElapsedMilliseconds, 50);
			}
		}

		protected override void INT_Redraw()
		{
			// Draws nothing; while the value from ComputeAbsoluteValue exceeds epsilon, it feeds a
			// zero sample so the shared average decays on light redraws.
			if (PortfolioSettingsForm.ComputeAbsoluteValue(averageRedrawMs, 387, 398) > double.Epsilon)
				averageRedrawMs = calneVo.Extensions.XAverage(averageRedrawMs, 0d, 50);
		}

		/// <summary>
		/// Compares the key against resource strings in order, and the first match picks the colour
		/// field; a null or unmatched key gives Color.Empty, which ApplyViewSettings takes as leave
		/// unchanged.
		/// </summary>
		private Color GetCategoryColor(string key)
		{
			if (key == null)
				return Color.Empty;
			if (key == AlignmentHelper.ႠႰ(typeof(ResourceLookup.ႠႤႤ), 3L, 3, 785070613))
				return chartState.backColor;
			if (key == PortfolioView2.DecodeString(3, 7, 12, 499293843))
				return chartState.foreColor;
			if (key == SecurityBuilder.BuildLookupText(998338367, 0, 6))
				return accentColor;
			if (key == ResourceLookup.ႥႠ('\u0080', 8, typeof(ctlExpositionByExpiryHistogram), 1188599201))
				return chartState.gridColor;
			if (key == PortfolioChartControl2.DecodeString(1773931967, 6, '\u00CE', key))
				return chartState.lineColor;
			if (key == HistogramSettingsControl.DecryptString(7, 4, 388007120))
				return highlightColor;
			if (key == BloombergRateRow.DecodeString(1526011181, null, 3, typeof(SeriesPartControl)))
				return chartState.fillColor;
			if (key == ControlTextResources.Ⴅ(512694290, 5L, 12, 6))
				return chartState.borderColor;
			if (key == AlignmentHelper.ႠႰ(typeof(AnalysisChartControl.AnalysisWorker), 3L, 6, 785070645))
				return residualColor;
			return Color.Empty;
		}

		/// <summary>
		/// Public so callers can restyle without a rebuild; it changes nothing when there is no
		/// portfolio, no chart view settings or no breakdown settings.
		/// </summary>
		public void ApplyViewSettings()
		{
			if (chartState.portfolioData == null)
				return;
			if (PortfolioSettingsForm.GetChartsViewSettings<PortfolioData>(chartState.portfolioData, '\u0307', 835) == null)
				return;

			PortfolioViewBreakDownSettings settings = ChartStripLineStyles.GetBreakDownChart<PortfolioViewSettings>(PortfolioSettingsForm.GetChartsViewSettings<PortfolioData>(chartState.portfolioData, '\u03F2', 950), ']', 23);
			if (settings == null)
				return;

			chartState.backColor = SeriesAccessor.GetCashColor<PortfolioViewBreakDownSettings>(settings, 767, '\u02D5');
			chartState.foreColor = ChartStripLineStyles.ႠႭ<PortfolioViewBreakDownSettings>(settings, '\u0360', '\u0321');
			chartState.gridColor = ResourceLookup.GetUnderlyingsOutcomeColor<PortfolioViewBreakDownSettings>(settings, 879, '\u0313');
			accentColor = BindingHelper.Ⴀ<PortfolioViewBreakDownSettings>(settings, 32, 103);
			chartState.lineColor = IxroLio.Portfolio.Simulation.Views.ctlSimulationSummary.GetOptionsOutcomeColor<PortfolioViewBreakDownSettings>(settings, '\u020D', 558);
			highlightColor = BindingHelper.Ⴀ<PortfolioViewBreakDownSettings>(settings, 543, 599);
			chartState.fillColor = ChartStripLineStyles.ႠႭ<PortfolioViewBreakDownSettings>(settings, '\u022A', '\u0268');
			chartState.borderColor = PortfolioSettingsPanel2.GetBreakDownColor<PortfolioViewBreakDownSettings>(settings, 347, 287);
			residualColor = ChartStripLineStyles.ႠႭ<PortfolioViewBreakDownSettings>(settings, '\u0236', '\u0275');
			// Header and chart backgrounds both come from GetBackgroundTopColor, each with its own
			// key pair.
			headerPanel.BackColor = PortfolioGridControl.GetBackgroundTopColor(settings, 866, 828);
			chartState.chart.BackColor = PortfolioGridControl.GetBackgroundTopColor(settings, 160, 254);
			chartState.chart.BackSecondaryColor = PortfolioSettingsPanel2.GetBreakDownColor<PortfolioViewBreakDownSettings>(settings, 859, 798);

			foreach (Title title in chartState.chart.Titles)
			{
				if (title != null)
					title.ForeColor = settings.ForegroundColor;
			}

			// Only legends get recoloured here, because INT_FullRedraw never clears them.
			foreach (Legend legend in chartState.chart.Legends)
			{
				if (legend != null)
					legend.ForeColor = settings.ForegroundColor;
			}

			foreach (ChartArea area in chartState.chart.ChartAreas)
			{
				if (area == null)
					continue;
				// Every area gets the same foreground colour on all four axes, including their
				// tick marks and titles, and the grid colour on their major grids.
				area.AxisX.LineColor = settings.ForegroundColor;
				area.AxisX.LabelStyle.ForeColor = settings.ForegroundColor;
				area.AxisX.MajorTickMark.LineColor = settings.ForegroundColor;
				area.AxisX.TitleForeColor = settings.ForegroundColor;
				area.AxisX2.LineColor = settings.ForegroundColor;
				area.AxisX2.LabelStyle.ForeColor = settings.ForegroundColor;
				area.AxisX2.MajorTickMark.LineColor = settings.ForegroundColor;
				area.AxisX2.TitleForeColor = settings.ForegroundColor;
				area.AxisY.LineColor = settings.ForegroundColor;
				area.AxisY.LabelStyle.ForeColor = settings.ForegroundColor;
				area.AxisY.MajorTickMark.LineColor = settings.ForegroundColor;
				area.AxisY.TitleForeColor = settings.ForegroundColor;
				area.AxisY2.LineColor = settings.ForegroundColor;
				area.AxisY2.LabelStyle.ForeColor = settings.ForegroundColor;
				area.AxisY2.MajorTickMark.LineColor = settings.ForegroundColor;
				area.AxisY2.TitleForeColor = settings.ForegroundColor;
				area.AxisX.MajorGrid.LineColor = settings.GridColor;
				area.AxisX2.MajorGrid.LineColor = settings.GridColor;
				area.AxisY.MajorGrid.LineColor = settings.GridColor;
				area.AxisY2.MajorGrid.LineColor = settings.GridColor;
			}

			foreach (Series series in chartState.chart.Series)
			{
				if (series == null)
					continue;
				foreach (DataPoint point in series.Points)
				{
					// Matching uses the Tag, so a point whose Tag is not a known key keeps its
					// colour.
					Color color = GetCategoryColor(point.Tag as string);
					if (color == Color.Empty)
						continue;
					point.Color = color;
					// Points with transparent borders, such as the negative ring's category
					// slices, keep their borderless look.
					if (point.BorderColor != Color.Transparent)
						point.BorderColor = color;
				}
			}
		}

		private void OnCashValidated(object sender, EventArgs e)
		{
			// Negative cash is ignored and the portfolio keeps its previous amount.
			double cash = SeriesAccessor.GetValue<NNumericUpDown>(cashInput, 940, 956);
			if (cash < 0d)
				return;
			if (chartState.portfolioData == null)
				return;
			ctlPortfolio.SetCashAmount<PortfolioData>(chartState.portfolioData, cash, 392, '\u0191');
			// A full redraw re-reads the cash from the portfolio, so the chart and the input show
			// the stored value.
			FullRedraw();
		}

		private void OnCashKeyUp(object sender, KeyEventArgs e)
		{
			// Enter commits the value without leaving the field; the handler runs with a null
			// sender.
			if (e.KeyCode == Keys.Enter)
				OnCashValidated(null, EventArgs.Empty);
		}

		/// <summary>
		/// Builds a 30-pixel header whose four-column table centres the label and input in its two
		/// 150-pixel columns, with the chart filling the rest; the designer area and series here
		/// are replaced on the first full redraw.
		/// </summary>
		private void InitializeComponent()
		{
			chartState.components = new Container();
			ChartArea chartArea1 = new ChartArea();
			Legend legend1 = new Legend();
			Series series1 = new Series();
			chartState.chart = new Chart();
			headerPanel = new Panel();
			chartState.layout = new beeTableLayoutPanel();
			cashLabel = new Label();
			cashInput = new NNumericUpDown();
			chartState.toolTip = new ToolTip(chartState.components);
			chartState.panel = new DevComponents.DotNetBar.PanelEx();
			((ISupportInitialize)chartState.chart).BeginInit();
			headerPanel.SuspendLayout();
			chartState.layout.SuspendLayout();
			((ISupportInitialize)cashInput).BeginInit();
			chartState.panel.SuspendLayout();
			SuspendLayout();
			// 
			// chart
			// 
			chartState.chart.BackColor = Color.FromArgb(31, 50, 56);
			chartState.chart.BackGradientStyle = GradientStyle.TopBottom;
			chartState.chart.BackSecondaryColor = ChartStripLineStyles.GetBlack(189, '\u00CB');
			chartArea1.Name = ControlTextResources.Ⴅ(512694758, 14L, 18, 6);
			chartState.chart.ChartAreas.Add(chartArea1);
			chartState.chart.Dock = DockStyle.Fill;
			legend1.Alignment = StringAlignment.Center;
			legend1.BackColor = PortfolioCorrelationPanel.MakeColor(785, 786);
			legend1.Docking = Docking.Top;
			legend1.Font = new Font(PortfolioChartControl2.DecodeString(1773931820, 4, '$', null), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			legend1.ForeColor = SecurityBuilder.PickColor(297, 346);
			legend1.IsTextAutoFit = false;
			legend1.Name = ResourceLookup.ႥႠ('\u00C6', 8, typeof(PortfolioChartControl2.LegendCellHolder), 1188599189);
			chartState.chart.Legends.Add(legend1);
			chartState.chart.Location = new Point(0, 30);
			chartState.chart.Name = AlignmentHelper.ႠႰ(typeof(AlignmentHelper), 10L, 3, 785070628);
			series1.ChartArea = ControlTextResources.Ⴅ(512694752, 9L, 3, 0);
			series1.Legend = ResourceLookup.ႥႠ('(', 3, typeof(AlertsPartControl.AlertGridPanel.AlertItemContext), 1188599198);
			series1.Name = SecurityBuilder.BuildLookupText(998338385, 2, 8);
			chartState.chart.Series.Add(series1);
			chartState.chart.Size = new Size(983, 528);
			chartState.chart.TabIndex = 0;
			chartState.chart.Text = ControlTextResources.Ⴅ(512694276, 6L, 9, 5);
			// 
			// headerPanel
			// 
			headerPanel.Controls.Add(chartState.layout);
			headerPanel.Dock = DockStyle.Top;
			headerPanel.Location = new Point(0, 0);
			headerPanel.Name = PortfolioChartControl2.DecodeString(1773931938, 8, '\u00DE', null);
			headerPanel.Size = new Size(983, 30);
			headerPanel.TabIndex = 1;
			// 
			// layout
			// 
			chartState.layout.BackColor = PortfolioCorrelationPanel.MakeColor(67, 64);
			chartState.layout.ColumnCount = 4;
			chartState.layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			chartState.layout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150f));
			chartState.layout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150f));
			chartState.layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			chartState.layout.Controls.Add(cashLabel, 1, 0);
			chartState.layout.Controls.Add(cashInput, 2, 0);
			chartState.layout.Dock = DockStyle.Fill;
			chartState.layout.Location = new Point(0, 0);
			chartState.layout.Name = ResourceLookup.ႥႠ('\u000B', 5, typeof(AlertsPartControl.ColumnLayoutCache), 1188599244);
			chartState.layout.RowCount = 2;
			chartState.layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
			chartState.layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			chartState.layout.Size = new Size(983, 30);
			chartState.layout.TabIndex = 0;
			// 
			// cashLabel
			// 
			cashLabel.AutoSize = true;
			cashLabel.Dock = DockStyle.Fill;
			cashLabel.Location = new Point(344, 0);
			cashLabel.Name = BloombergRateRow.DecodeString(1526011139, null, 5, typeof(AlertsPartControl.AlertGridPanel.ItemHolder3));
			cashLabel.Size = new Size(144, 26);
			cashLabel.TabIndex = 0;
			cashLabel.Text = ResourceLookup.ႥႠ('\u00FE', 7, typeof(ExposureChartControl.GammaShift), 1188599243);
			cashLabel.TextAlign = ContentAlignment.MiddleRight;
			// 
			// cashInput
			// 
			cashInput.Dock = DockStyle.Fill;
			cashInput.Location = new Point(494, 3);
			cashInput.Maximum = new decimal(new int[] { -1530494976, 232830, 0, 0 });
			cashInput.Name = HistogramSettingsControl.DecryptString(0, 1, 388006957);
			cashInput.Size = new Size(144, 22);
			cashInput.TabIndex = 1;
			// 
			// toolTip
			// 
			chartState.toolTip.AutoPopDelay = 15000;
			chartState.toolTip.InitialDelay = 200;
			chartState.toolTip.ReshowDelay = 100;
			// 
			// panel
			// 
			chartState.panel.CanvasColor = Color.Empty;
			chartState.panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			chartState.panel.Controls.Add(chartState.chart);
			chartState.panel.Controls.Add(headerPanel);
			chartState.panel.DisabledBackColor = Color.Empty;
			chartState.panel.Dock = DockStyle.Fill;
			chartState.panel.Location = new Point(0, 0);
			chartState.panel.Name = ControlTextResources.Ⴐ(typeof(AlertsPartControl.AlertGridPanel.ItemHolder11), 3, 6, 1164518424);
			chartState.panel.Size = new Size(983, 558);
			chartState.panel.Style.Alignment = StringAlignment.Center;
			chartState.panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			chartState.panel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			chartState.panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			chartState.panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			chartState.panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			chartState.panel.Style.GradientAngle = 90;
			chartState.panel.TabIndex = 2;
			// 
			// PortfolioChartControl4
			// 
			AutoScaleDimensions = new SizeF(7f, 14f);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(chartState.panel);
			Font = new Font(PortfolioChartControl2.DecodeString(1773931820, 4, 'D', null), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			Name = ControlTextResources.Ⴐ(typeof(ChartDashboardControl), 4, 0, 1164518427);
			Size = new Size(983, 558);
			((ISupportInitialize)chartState.chart).EndInit();
			headerPanel.ResumeLayout(false);
			chartState.layout.ResumeLayout(false);
			chartState.layout.PerformLayout();
			((ISupportInitialize)cashInput).EndInit();
			chartState.panel.ResumeLayout(false);
			ResumeLayout(false);
		}

		/// <summary>
		/// Key arguments are ignored; it returns the point's underlying price.
		/// </summary>
		internal static double ComputeUnderlyingValue<T0>(T0 point, char keyA, char keyB) where T0 : galdaLio.Analysis.AnalysisPointData
		{
			return point.UnderlyingPrice;
		}

		/// <summary>
		/// Key arguments are ignored; it returns the point's risk-free rate.
		/// </summary>
		internal static double ComputeRiskFreeValue<T0>(T0 point, char keyA, char keyB) where T0 : AnalysisPointData
		{
			return point.RiskFreeRate;
		}

		internal static string GetDefaultFolderName(char keyA, char keyB)
		{
			// The case is (keyB ^ keyA) − 105: keyA 97 with keyB 8 gives 105, case 0, the
			// Documents folder; case 1 gives a newline and every other value gives null.
			switch ((keyB ^ keyA) - 105)
			{
				case 0:
					return calneVo.UserFolders.Documents;
				case 1:
					return Environment.NewLine;
				default:
					return null;
			}
		}

		internal static string SaveDialogPath<T0, T1, T2>(T2 text, T0 first, T1 second, char keyA, short keyB) where T0 : class where T1 : class where T2 : class
		{
			// The case is (keyA ^ keyB) − 122: 0 opens the save dialog with the three strings, and
			// 1 replaces first with second in text; arguments that are not strings become null
			// through as.
			switch ((keyA ^ keyB) - 122)
			{
				case 0:
					return beeUI.Globals.SaveDialog(text as string, first as string, second as string);
				case 1:
					return (text as string).Replace(first as string, second as string);
				default:
					return null;
			}
		}

		internal static void SetExpandButtonType<T0>(T0 grid, DevComponents.DotNetBar.SuperGrid.ExpandButtonType type, int keyA, char keyB) where T0 : DevComponents.DotNetBar.SuperGrid.SuperGridControl
		{
			// Key arguments are ignored; it sets the grid's expand button type.
			grid.ExpandButtonType = type;
		}

		internal static Color GetHistoryColor<T0>(T0 settings, char keyA, int keyB) where T0 : PortfolioViewHistoryDataSettings
		{
			// The case is (keyA ^ keyB) − 41: 0, 1 and 2 give the top background, bottom
			// background and unrealized colours; other values give default(Color), which equals
			// Color.Empty.
			switch ((keyA ^ keyB) - 41)
			{
				case 0:
					return settings.BackgroundTopColor;
				case 1:
					return settings.BackgroundBottomColor;
				case 2:
					return settings.UnRealized;
				default:
					return default(Color);
			}
		}

		internal static int GetRectangleCoordinate(ref Rectangle rectangle, int keyA, char keyB)
		{
			// Passing by ref avoids copying the struct; keyA 79 with keyB 1 gives 78, case 0,
			// Left, and values outside 0 and 1 return keyA itself.
			switch ((keyA ^ keyB) - 78)
			{
				case 0:
					return rectangle.Left;
				case 1:
					return rectangle.Top;
				default:
					return keyA;
			}
		}

		/// <summary>
		/// Key arguments are ignored; it returns the control's child collection.
		/// </summary>
		internal static Control.ControlCollection GetControlCollection<T0>(T0 control, int keyA, char keyB) where T0 : Control
		{
			return control.Controls;
		}

		/// <summary>
		/// Key arguments are ignored; it returns the security's ID.
		/// </summary>
		internal static Guid GetSecurityId<T0>(T0 security, int keyA, short keyB) where T0 : Security
		{
			return security.ID;
		}

		internal static DevComponents.DotNetBar.ElementStyle GetPanelStyle<T0>(T0 panel, char keyA, short keyB) where T0 : DevComponents.DotNetBar.PanelControl
		{
			return panel.Style;
		}

		internal static IxroLio.Workflow.Diagram.Document GetWorkflowDocument<T0>(T0 item, char keyA, int keyB) where T0 : IxroLio.Workflow.WorkflowItem
		{
			return item.Document;
		}

		internal static DevComponents.DotNetBar.SuperGrid.GridCell GetEditCell<T0>(T0 args, short keyA, short keyB) where T0 : DevComponents.DotNetBar.SuperGrid.GridEditEventArgs
		{
			return args.GridCell;
		}

		internal static DevComponents.DotNetBar.SuperGrid.GridPanel GetEditPanel<T0>(T0 args, short keyA, char keyB) where T0 : DevComponents.DotNetBar.SuperGrid.GridEditEventArgs
		{
			return args.GridPanel;
		}

		internal static DevComponents.DotNetBar.SuperGrid.SelectedElementCollection GetSelectedRows2<T0>(T0 grid, short keyA, int keyB) where T0 : DevComponents.DotNetBar.SuperGrid.SuperGridControl
		{
			// Calls GetSelectedRows on every use, so each call reflects the grid's current
			// selection.
			return grid.GetSelectedRows();
		}

		internal static bool IsStrategyResumed<T0>(T0 name, short keyA, char keyB) where T0 : class
		{
			// A name that is not a string reaches ResumeStrategy as null.
			return PortfolioData.ResumeStrategy(name as string);
		}

		internal static DevComponents.Editors.InputButtonSettings GetButtonSettings<T0>(T0 input, char keyA, short keyB) where T0 : DevComponents.Editors.NumericInputBase
		{
			return input.ButtonFreeText;
		}

		internal static Color GetPayoffColor<T0>(T0 settings, int keyA, short keyB) where T0 : PortfolioViewPayoffSettings
		{
			// Key arguments are ignored; it returns the at-expiry colour.
			return settings.AtExpiryColor;
		}

		internal static void SetPayoffBackground<T0>(T0 settings, Color color, char keyA, short keyB) where T0 : PortfolioViewPayoffSettings
		{
			// The case is (keyA ^ keyB) − 61: 0 sets the top background, 1 the centre line, and
			// any other value changes nothing.
			switch ((keyA ^ keyB) - 61)
			{
				case 0:
					settings.BackgroundTopColor = color;
					break;
				case 1:
					settings.CenterLineColor = color;
					break;
			}
		}
	}
}
