/*
 * Builds and styles the panel's chart in one constructor. It creates the shared thread-safe state
 * and lays out the controls. It then binds fields to the chart's strip lines, seventeen series and
 * a title, each by fixed index. A brightness level read from the Metro canvas color chooses a
 * darker or brighter palette for titles, axes, legends, strip lines, series and the header labels
 * that copy series colors. Each series is then paired with a LastValueMarker in one of two chart
 * areas, the mouse and paint handlers are attached, and ApplyDisplayState runs after all of this.
 */
#pragma warning disable
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using beeUI;
using DevComponents.DotNetBar.Metro.ColorTables;
using IxroLio.UI;
using IxroLio.Volatility.Controls;
using IxroLio.Volatility.Controls.Charts;
using IxroLio.Volatility.Controls.Views;
using IxroLio.Volatility.Forms;
using IxroLio.Volatility.Properties;
using Nevron.UI.WinForm.Controls;
using VolatilityResources = IxroLio.Volatility.Resources;

namespace ImpliedVolatilityCharts
{
	internal sealed partial class VolatilityChartPanel : AbstractPartControl
	{
		public VolatilityChartPanel()
		{
			// Both guarded holders start out empty (null), while dataPoints starts as a real,
			// empty list. Code reading the holders has to handle the null case until a value is
			// stored.
			chartData = new ThreadSafeObject<ChartSettings>(null);
			pointsGuard = new ThreadSafeObject<List<VolatilityPoint>>(null);
			dataPoints = new List<VolatilityPoint>();
			// These first bid and ask colors are replaced further down by values chosen from the
			// canvas brightness.
			bidColor = PriceLevelBook.PickColor('ˆ', 733);
			askColor = ctlHistoryProbabilityVolatilityCone.GetDefaultColor(394, 441);
			// lineWidth and selectedIndex start at -1, a value below any valid width or list
			// index.
			lineWidth = -1;
			chartControls.selectedIndex = -1;
			chartControls.showHeaderRow = true;
			// The busy flag starts cleared, and followLast starts set.
			chartControls.isBusy = new ThreadSafeBool(false);
			chartControls.followLast = true;
			isReady = true;
			// The layout is built before any control is prepared, styled or bound below. From here
			// on the code reads chartControls.chart, layoutPanel and the labels.
			BuildChartsAndLayout();
			ctlVolatilityCone.PrepareControl<Control>(this, 'δ', 910);
			// The window handle is created here only when ReadControlState returns false.
			if (!BinarySerializationExtensions.ReadControlState<Control>(this, 224, 215))
			{
				CreateHandle();
			}
			IVCompareDataSerializationSupport.PrepareChart<Chart>(chartControls.chart, 968, 'Ϙ');
			VolatilityResources.CtlSkewness.PrepareSlider<NHRangeSlider>(chartControls.rangeSlider, 'd', '\\');
			// The event starts unsignaled, so any thread waiting on refreshSignal blocks until
			// some other code calls Set.
			chartControls.refreshSignal = new ManualResetEvent(false);

			Chart chart = chartControls.chart;
			// Strip lines are looked up by position: the upper one in chart area 0, the others in
			// chart area 1. lowerStripLine and lowerRangeStripLine both take StripLines[0] of area
			// 1 and differ only in the arguments passed to GetStripAxis. expiryStripLine takes
			// StripLines[1].
			chartControls.upperStripLine = FrmTriggerLevels.GetStripAxis<ChartArea>(chart.ChartAreas[0], '˗', 647).StripLines[0];
			chartControls.lowerStripLine = FrmTriggerLevels.GetStripAxis<ChartArea>(chart.ChartAreas[1], 'ϐ', 896).StripLines[0];
			chartControls.lowerRangeStripLine = FrmTriggerLevels.GetStripAxis<ChartArea>(chart.ChartAreas[1], 'ŀ', 273).StripLines[0];
			expiryStripLine = FrmTriggerLevels.GetStripAxis<ChartArea>(chart.ChartAreas[1], 'ä', 181).StripLines[1];

			// Series are bound purely by their order in chart.Series, from index 0 through 16.
			// Reordering or inserting series in the chart would silently attach these fields to
			// the wrong series. The chart also needs at least two chart areas and five titles,
			// since Titles[4] is used below.
			chartControls.rangeSeries = chart.Series[0];
			historicalSeries2 = chart.Series[1];
			impliedSeries = chart.Series[2];
			chartControls.hv75Series = chart.Series[3];
			historicalSeries = chart.Series[4];
			chartControls.trendSeries = chart.Series[5];
			chartControls.valueSeries = chart.Series[6];
			chartControls.hv30Series = chart.Series[7];
			seriesHistorical = chart.Series[8];
			chartControls.hv150Series2 = chart.Series[9];
			chartControls.hv75Series2 = chart.Series[10];
			skewSeries = chart.Series[11];
			chartControls.trendSeries2 = chart.Series[12];
			coneSeries = chart.Series[13];
			chartControls.captionSeries = chart.Series[14];
			bandSeries = chart.Series[15];
			centerSeries = chart.Series[16];
			captionLabel = chart.Titles[3];

			// bandSeries and centerSeries are emptied here, so the panel starts with no points in
			// them.
			bandSeries.Points.Clear();
			centerSeries.Points.Clear();
			// Both strip lines get double.NegativeInfinity, which lies below every finite axis
			// value.
			CtlSkewnessSimplifiedView.SetStripLineValue<StripLine>(chartControls.lowerRangeStripLine, double.NegativeInfinity, 524, 564);
			CtlSkewnessSimplifiedView.SetStripLineValue<StripLine>(expiryStripLine, double.NegativeInfinity, 514, 570);
			// SetSeriesOption is called with false on eleven series. rangeSeries, valueSeries,
			// hv30Series, coneSeries, bandSeries and centerSeries are left out of this list.
			VolatilityResources.CtlRealTimeImpliedVolatility.SetSeriesOption<Series>(historicalSeries2, false, 31, 4);
			VolatilityResources.CtlRealTimeImpliedVolatility.SetSeriesOption<Series>(impliedSeries, false, 754, 745);
			VolatilityResources.CtlRealTimeImpliedVolatility.SetSeriesOption<Series>(chartControls.hv75Series, false, 336, 331);
			VolatilityResources.CtlRealTimeImpliedVolatility.SetSeriesOption<Series>(historicalSeries, false, 306, 297);
			VolatilityResources.CtlRealTimeImpliedVolatility.SetSeriesOption<Series>(chartControls.trendSeries, false, 481, 506);
			VolatilityResources.CtlRealTimeImpliedVolatility.SetSeriesOption<Series>(seriesHistorical, false, 128, 155);
			VolatilityResources.CtlRealTimeImpliedVolatility.SetSeriesOption<Series>(chartControls.hv150Series2, false, 441, 418);
			VolatilityResources.CtlRealTimeImpliedVolatility.SetSeriesOption<Series>(chartControls.hv75Series2, false, 297, 306);
			VolatilityResources.CtlRealTimeImpliedVolatility.SetSeriesOption<Series>(skewSeries, false, 237, 246);
			VolatilityResources.CtlRealTimeImpliedVolatility.SetSeriesOption<Series>(chartControls.trendSeries2, false, 423, 444);
			VolatilityResources.CtlRealTimeImpliedVolatility.SetSeriesOption<Series>(chartControls.captionSeries, false, 253, 230);

			MetroColorGeneratorParameters colorParameters = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
			// brightness is compared with 127 throughout the rest of the constructor. Above 127,
			// every choice takes the darker variant: half-strength red 79,19,19 instead of
			// 158,38,38, and translucent black titles instead of translucent white. At 127 or
			// below, the brighter variant is used.
			int brightness = VolatilityResources.ctlImpliedVolatilityStandard.GetColorLevel(ImpliedVolatilityChartPanel.GetCanvasColor(ref colorParameters, 738, '˙'), 'ɒ', 'ɖ');
			bidColor = brightness > 127 ? SkewnessSettingsForm.GetColor(940, 906) : PriceLevelBook.PickColor('T', 79);
			askColor = brightness > 127 ? SkewnessSettingsForm.GetColor(851, 884) : ctlHistoryProbabilityVolatilityCone.GetDefaultColor(794, 809);
			ImpliedVolatilityChartPanel.SetBackColor<Control>(layoutPanel, ImpliedVolatilityChartPanel.GetCanvasColor(ref colorParameters, 637, 'Ɇ'), 'Κ', 982);
			ImpliedVolatilityChartPanel.SetBackColor<Control>(chart, ImpliedVolatilityChartPanel.GetCanvasColor(ref colorParameters, 415, 'Ƥ'), '§', 235);
			Resources.SetChartColor<Chart>(chart, ImpliedVolatilityChartPanel.GetCanvasColor(ref colorParameters, 667, 'ʠ'), 700, 727);

			// Every title first gets bidColor.
			foreach (Title title in chart.Titles)
			{
				ctlVolatility.SetTitleColor<Title>(title, bidColor, 823, '͇');
			}
			// Titles 1, 3 and 4 are then overridden, so these three lines must stay after the
			// loop. With brightness 200 they become black at alpha 64; with brightness 50 they
			// become white at alpha 32.
			ctlVolatility.SetTitleColor<Title>(chart.Titles[1], brightness > 127 ? Color.FromArgb(64, 0, 0, 0) : Color.FromArgb(32, 255, 255, 255), 182, 'Æ');
			ctlVolatility.SetTitleColor<Title>(chart.Titles[3], brightness > 127 ? Color.FromArgb(64, 0, 0, 0) : Color.FromArgb(32, 255, 255, 255), 496, 'ƀ');
			ctlVolatility.SetTitleColor<Title>(chart.Titles[4], brightness > 127 ? Color.FromArgb(64, 0, 0, 0) : Color.FromArgb(32, 255, 255, 255), 952, 'ψ');

			// Both chart areas get the same axis treatment. Labels and primary grids use bidColor,
			// and secondary grids use askColor. StyleAxisColors is applied twice per axis with
			// different arguments.
			foreach (Axis axis in chart.ChartAreas[0].Axes)
			{
				ImpliedVolatilityChartPanel.StyleAxisColors<Axis>(axis, bidColor, '̫', 872);
				axis.LabelStyle.ForeColor = bidColor;
				ImpliedVolatilityChartPanel.StyleAxisColors<Axis>(axis, bidColor, 'Ȃ', 582);
				CtlPriceLevelsView.GetPrimaryGrid<Axis>(axis, 28, 25).LineColor = bidColor;
				VolatilityResources.CtlRealTimeImpliedVolatility.GetSecondaryGrid<Axis>(axis, 590, 513).LineColor = askColor;
			}
			foreach (Axis axis in chart.ChartAreas[1].Axes)
			{
				ImpliedVolatilityChartPanel.StyleAxisColors<Axis>(axis, bidColor, 'η', 1012);
				axis.LabelStyle.ForeColor = bidColor;
				ImpliedVolatilityChartPanel.StyleAxisColors<Axis>(axis, bidColor, 'ŉ', 269);
				CtlPriceLevelsView.GetPrimaryGrid<Axis>(axis, 96, 101).LineColor = bidColor;
				VolatilityResources.CtlRealTimeImpliedVolatility.GetSecondaryGrid<Axis>(axis, 863, 784).LineColor = askColor;
			}
			// Each legend gets bidColor for both its text and its title.
			foreach (Legend legend in chart.Legends)
			{
				CtlRealTimeImpliedVolatility.SetLegendColor<Legend>(legend, bidColor, 509, 507);
				ctlHistoryProbabilityVolatilityCone.SetLegendTitleColor<Legend>(legend, bidColor, 161, 212);
			}

			// The upper and lower strip lines take bidColor through the same three setters. The
			// range and expiry strip lines below pick one of two colors per setter, depending on
			// brightness.
			LayoutAccessor.SetStripColor<StripLine>(chartControls.upperStripLine, bidColor, 654, '˾');
			ChartHelpers.SetStripLineColor<StripLine>(chartControls.upperStripLine, bidColor, 798, 885);
			SkewnessSettingsForm.SetStripLineColor<StripLine>(chartControls.upperStripLine, bidColor, 303, 'Ĕ');
			LayoutAccessor.SetStripColor<StripLine>(chartControls.lowerStripLine, bidColor, 216, '¨');
			ChartHelpers.SetStripLineColor<StripLine>(chartControls.lowerStripLine, bidColor, 384, 491);
			SkewnessSettingsForm.SetStripLineColor<StripLine>(chartControls.lowerStripLine, bidColor, 135, '¼');
			LayoutAccessor.SetStripColor<StripLine>(chartControls.lowerRangeStripLine, brightness > 127 ? PriceLevelBook.PickColor('Ŕ', 373) : PriceLevelBook.PickColor('ƙ', 388), 564, 'Ʉ');
			ChartHelpers.SetStripLineColor<StripLine>(chartControls.lowerRangeStripLine, brightness > 127 ? PriceLevelBook.PickColor('{', 90) : PriceLevelBook.PickColor('˅', 728), 759, 668);
			SkewnessSettingsForm.SetStripLineColor<StripLine>(chartControls.lowerRangeStripLine, brightness > 127 ? PriceLevelBook.PickColor('ƛ', 442) : PriceLevelBook.PickColor('ɴ', 617), 897, 'κ');
			LayoutAccessor.SetStripColor<StripLine>(expiryStripLine, brightness > 127 ? ctlHistoryProbabilityVolatilityCone.GetDefaultColor(671, 681) : PriceLevelBook.PickColor('\u0098', 134), 743, 'ʗ');
			ChartHelpers.SetStripLineColor<StripLine>(expiryStripLine, brightness > 127 ? ctlHistoryProbabilityVolatilityCone.GetDefaultColor(1007, 985) : PriceLevelBook.PickColor('é', 247), 713, 674);
			SkewnessSettingsForm.SetStripLineColor<StripLine>(expiryStripLine, brightness > 127 ? ctlHistoryProbabilityVolatilityCone.GetDefaultColor(254, 200) : PriceLevelBook.PickColor('ȓ', 525), 925, 'Φ');

			// Most series are colored in two steps. The first call sets a fixed,
			// brightness-dependent color. The second passes either a color read back from the
			// series with GetPointColor, or that color with its alpha replaced by 64. The order of
			// each pair therefore matters.
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(chartControls.rangeSeries, Color.FromArgb(128, bidColor), 589, 615);
			// Both range fills are mostly transparent (alpha 32); only their RGB changes with
			// brightness.
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(chartControls.rangeSeries, brightness > 127 ? Color.FromArgb(32, 0, 96, 128) : Color.FromArgb(32, 0, 192, 255), 704, 745);
			Resources.SetSecondaryColor<DataPointCustomProperties>(chartControls.rangeSeries, brightness > 127 ? Color.FromArgb(32, 0, 0, 64) : Color.FromArgb(32, 0, 0, 128), 'Ą', 352);
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(chartControls.hv30Series, ctlVolatilityCone.GetThemeColor(ref colorParameters, 156, 170), 49, 27);
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(chartControls.hv30Series, ctlVolatilityCone.GetThemeColor(ref colorParameters, 298, 284), 667, 690);
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(bandSeries, ctlVolatilityCone.GetThemeColor(ref colorParameters, 181, 131), 607, 629);
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(bandSeries, ctlVolatilityCone.GetThemeColor(ref colorParameters, 383, 329), 242, 219);
			// The center series uses the same theme colors as the band series, run through
			// TransformColor, so the two stay related while looking different.
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(centerSeries, VolatilityResources.CtlHistoricalImpliedComparison.TransformColor(ctlVolatilityCone.GetThemeColor(ref colorParameters, 383, 329), 724, 740), 708, 750);
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(centerSeries, VolatilityResources.CtlHistoricalImpliedComparison.TransformColor(ctlVolatilityCone.GetThemeColor(ref colorParameters, 710, 752), 831, 783), 1016, 977);

			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(historicalSeries2, brightness > 127 ? Color.FromArgb(192, 79, 19, 19) : Color.FromArgb(192, 158, 38, 38), 965, 1007);
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(historicalSeries2, ChartHelpers.GetPointColor<DataPointCustomProperties>(historicalSeries2, 381, 'ċ'), 21, 60);
			// The three-argument FromArgb gives an opaque color (alpha 255). With brightness above
			// 127 this is 79,19,19. The following call then applies the read-back color at alpha
			// 64.
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(seriesHistorical, brightness > 127 ? Color.FromArgb(79, 19, 19) : Color.FromArgb(158, 38, 38), 622, 580);
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(seriesHistorical, Color.FromArgb(64, ChartHelpers.GetPointColor<DataPointCustomProperties>(seriesHistorical, 127, '\t')), 659, 698);
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(impliedSeries, brightness > 127 ? Color.FromArgb(192, 25, 124, 124) : Color.FromArgb(192, 50, 247, 247), 794, 816);
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(impliedSeries, ChartHelpers.GetPointColor<DataPointCustomProperties>(impliedSeries, 833, '̷'), 472, 497);
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(chartControls.hv150Series2, brightness > 127 ? Color.FromArgb(25, 124, 124) : Color.FromArgb(50, 247, 247), 878, 836);
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(chartControls.hv150Series2, Color.FromArgb(64, ChartHelpers.GetPointColor<DataPointCustomProperties>(chartControls.hv150Series2, 114, '\u0004')), 51, 26);
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(chartControls.hv75Series, brightness > 127 ? Color.FromArgb(192, 124, 124, 25) : Color.FromArgb(129, 247, 247, 50), 147, 185);
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(chartControls.hv75Series, ChartHelpers.GetPointColor<DataPointCustomProperties>(chartControls.hv75Series, 122, '\u000C'), 445, 404);
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(chartControls.hv75Series2, brightness > 127 ? Color.FromArgb(124, 124, 25) : Color.FromArgb(247, 247, 50), 715, 737);
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(chartControls.hv75Series2, Color.FromArgb(64, ChartHelpers.GetPointColor<DataPointCustomProperties>(chartControls.hv75Series2, 392, 'Ǿ')), 996, 973);
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(historicalSeries, brightness > 127 ? Color.FromArgb(192, 124, 50, 124) : Color.FromArgb(192, 247, 50, 247), 730, 752);
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(historicalSeries, ChartHelpers.GetPointColor<DataPointCustomProperties>(historicalSeries, 161, '×'), 805, 780);
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(skewSeries, brightness > 127 ? Color.FromArgb(124, 50, 124) : Color.FromArgb(247, 50, 247), 376, 338);
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(skewSeries, Color.FromArgb(64, ChartHelpers.GetPointColor<DataPointCustomProperties>(skewSeries, 198, '°')), 593, 632);
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(chartControls.trendSeries, brightness > 127 ? Color.FromArgb(192, 25, 124, 25) : Color.FromArgb(192, 50, 247, 50), 774, 812);
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(chartControls.trendSeries, ChartHelpers.GetPointColor<DataPointCustomProperties>(chartControls.trendSeries, 696, 'ˎ'), 584, 609);
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(chartControls.trendSeries2, brightness > 127 ? Color.FromArgb(25, 124, 25) : Color.FromArgb(50, 247, 50), 229, 207);
			// The fill is the border color at alpha 64, so the line stays strong while filled
			// areas stay faint. coneSeries and captionSeries below follow the same rule.
			chartControls.trendSeries2.Color = Color.FromArgb(64, chartControls.trendSeries2.BorderColor);
			// valueSeries uses one color, at alpha 192, for both border and fill.
			chartControls.valueSeries.BorderColor = brightness > 127 ? Color.FromArgb(192, 124, 25, 35) : Color.FromArgb(192, 247, 50, 70);
			chartControls.valueSeries.Color = chartControls.valueSeries.BorderColor;
			coneSeries.BorderColor = brightness > 127 ? Color.FromArgb(124, 25, 35) : Color.FromArgb(247, 50, 70);
			coneSeries.Color = Color.FromArgb(64, coneSeries.BorderColor);
			// The caption border is the result of calling Inverse on the Metro base color. That
			// ties it to the theme rather than to brightness.
			chartControls.captionSeries.BorderColor = colorParameters.BaseColor.Inverse();
			chartControls.captionSeries.Color = Color.FromArgb(64, chartControls.captionSeries.BorderColor);

			// Rows 1 and 2 share the 22 units between them: one gets 22 and the other 0, chosen by
			// showHeaderRow. The panel itself is hidden when showHeaderRow is false.
			layoutPanel.Height = 44;
			layoutPanel.Visible = chartControls.showHeaderRow;
			if (chartControls.showHeaderRow)
			{
				layoutPanel.RowStyles[1].Height = 22f;
				layoutPanel.RowStyles[2].Height = 0f;
			}
			else
			{
				layoutPanel.RowStyles[1].Height = 0f;
				layoutPanel.RowStyles[2].Height = 22f;
			}

			// Each header label copies the Color of a series, so this block has to run after the
			// series coloring above. Otherwise the labels would pick up the chart's default series
			// colors.
			chartControls.coneLabel.ForeColor = coneSeries.Color;
			chartControls.trendLabel.ForeColor = chartControls.trendSeries2.Color;
			chartControls.skewLabel.ForeColor = skewSeries.Color;
			hv75Chart.ForeColor = chartControls.hv75Series2.Color;
			hv150Chart.ForeColor = chartControls.hv150Series2.Color;
			chartControls.captionValueLabel.ForeColor = chartControls.captionSeries.Color;
			dateLabel.ForeColor = bandSeries.Color;
			labelHistoricalCaption.ForeColor = centerSeries.Color;
			hv30LabelValue.ForeColor = chartControls.hv30Series.Color;
			this.valueLabel.ForeColor = chartControls.valueSeries.Color;
			dateLabel2.ForeColor = chartControls.trendSeries.Color;
			chartControls.historicalLabel.ForeColor = historicalSeries.Color;
			hv75Label.ForeColor = chartControls.hv75Series.Color;
			hv150Label.ForeColor = impliedSeries.Color;

			// Each LastValueMarker pairs a series with the chart area passed to it. Seven markers
			// use area 0 and eight use area 1, matching where the strip lines were taken from.
			chartControls.rangeMarker = new LastValueMarker(chart.ChartAreas[0], chartControls.rangeSeries, ctlVolatilityCone.GetText(null, 1377525294, 2));
			impliedMarker = new LastValueMarker(chart.ChartAreas[0], chartControls.hv30Series, ctlHistoryProbabilityVolatilityCone.GetText(2, 96587595, 2L));
			chartControls.valueMarker = new LastValueMarker(chart.ChartAreas[0], chartControls.valueSeries, ctlHistoryProbabilityVolatilityCone.GetText(3, 96587594, 14L));
			lastAskMarker = new LastValueMarker(chart.ChartAreas[0], chartControls.trendSeries, ctlHistoryProbabilityVolatilityCone.GetText(4, 96587597, 4L));
			lastMidMarker = new LastValueMarker(chart.ChartAreas[0], historicalSeries, ctlHistoryProbabilityVolatilityCone.GetText(6, 96587599, 0L));
			lastHighMarker = new LastValueMarker(chart.ChartAreas[0], chartControls.hv75Series, ctlHistoryProbabilityVolatilityCone.GetText(2, 96587595, 9L));
			historicalMarker = new LastValueMarker(chart.ChartAreas[0], impliedSeries, ctlHistoryProbabilityVolatilityCone.GetText(0, 96587593, 3L));
			lastSpreadMarker = new LastValueMarker(chart.ChartAreas[1], coneSeries, ctlHistoryProbabilityVolatilityCone.GetText(4, 96587597, 9L));
			chartControls.trendMarker = new LastValueMarker(chart.ChartAreas[1], chartControls.trendSeries2, ctlHistoryProbabilityVolatilityCone.GetText(7, 96587598, 12L));
			lastIvMarker = new LastValueMarker(chart.ChartAreas[1], skewSeries, ctlHistoryProbabilityVolatilityCone.GetText(3, 96587594, 5L));
			forwardMarker = new LastValueMarker(chart.ChartAreas[1], chartControls.hv75Series2, ctlHistoryProbabilityVolatilityCone.GetText(7, 96587598, 0L));
			lastForecastMarker = new LastValueMarker(chart.ChartAreas[1], chartControls.hv150Series2, ctlHistoryProbabilityVolatilityCone.GetText(1, 96587592, 14L));
			chartControls.captionMarker = new LastValueMarker(chart.ChartAreas[1], chartControls.captionSeries, ctlHistoryProbabilityVolatilityCone.GetText(8, 96587585, 15L));
			chartControls.bandMarker = new LastValueMarker(chart.ChartAreas[1], bandSeries, ctlHistoryProbabilityVolatilityCone.GetText(5, 96587596, 2L));
			lastExpiryMarker = new LastValueMarker(chart.ChartAreas[1], centerSeries, ctlHistoryProbabilityVolatilityCone.GetText(8, 96587585, 5L));

			// Title 1 gets its text here, after its color was set above.
			chart.Titles[1].Text = VolatilityResources.ctlStockVolatility2.GetTitleText();
			// Legend building, clicks, focus tracking, wheel range changes, mouse moves and
			// painting are all wired only now. This keeps the handlers from firing on a
			// half-styled chart. HandleChartMouseDown is attached to MouseMove, not MouseDown.
			chart.CustomizeLegend += BuildLegendItems;
			chart.MouseUp += ToggleSeriesOnLegendClick;
			chart.MouseEnter += TrackFocusedControl;
			chart.MouseLeave += OnResetRequested;
			chart.MouseWheel += ApplySliderRange;
			chart.MouseMove += HandleChartMouseDown;
			chart.PrePaint += UpdateValueLabels;
			chart.Paint += PaintChart;
			// These two series are switched off and hidden from the legend, so they neither draw
			// nor offer a legend entry to click.
			historicalSeries2.Enabled = false;
			historicalSeries2.IsVisibleInLegend = false;
			seriesHistorical.Enabled = false;
			seriesHistorical.IsVisibleInLegend = false;
			// ApplyDisplayState runs last, once the series, markers, labels and handlers are all
			// in place.
			ApplyDisplayState();
		}
	}
}
