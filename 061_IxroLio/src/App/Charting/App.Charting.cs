/*
 * Builds the full control tree of the implied volatility panel in one pass. The chart has one
 * area, three strip lines, a legend, one line series and three titles. Below it sit a four-label
 * strip and a range slider, and on the left a side panel holds a grid and a caption; all of these
 * live in one docked content panel. InitializeChartLayout first creates every object, then sets
 * properties section by section, attaches children to their parents, and finally ends chart
 * initialization and resumes layout. Some controls are fields of this panel and others are reached
 * through gridHost, which is dereferenced from the start, so it must already refer to an object.
 * Two handlers of this class are attached: OnRangeSliderChanged to the slider and PaintChartArea
 * to the side panel's painting.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using ChartCursor = System.Windows.Forms.DataVisualization.Charting.Cursor;
using VolatilityCharts = IxroLio.Volatility.Controls.Charts;
using VolatilityComparison = IxroLio.Volatility.Controls.Comparison;
using VolatilityControls = IxroLio.Volatility.Controls;
using VolatilityProperties = IxroLio.Volatility.Properties;
using VolatilityResources = IxroLio.Volatility.Resources;
using VolatilityViews = IxroLio.Volatility.Controls.Views;

namespace App.Charting
{
    internal sealed partial class ImpliedVolatilityPanel : global::IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// Each call builds new objects and adds another content panel to this.Controls without
        /// removing anything, so it runs once per instance during construction. Nothing outside the
        /// helper calls reads the created objects until the method ends. The chart then holds its
        /// elements in its own collections, and the labels, slider, grid and panels are reachable
        /// through the fields they were assigned to.
        /// </summary>
        private void InitializeChartLayout()
        {
            // The chart area, strip lines, legend, series and titles are locals, not fields. Once
            // they are added to the chart's collections further down, those collections are the
            // only way to reach them later. Code that needs one afterwards has to look it up on
            // the chart, for example by the names given to them here.
            var chartArea = new ChartArea();
            var zeroStripLine = new StripLine();
            var lowerStripLine = new StripLine();
            var upperStripLine = new StripLine();
            var legend = new Legend();
            var series = new Series();
            var firstTitle = new Title();
            var secondTitle = new Title();
            var thirdTitle = new Title();
            // This resource manager is keyed to the ImpliedVolatilityPanel type, so it reads
            // resources embedded for this class. In this method it is used only once, to fetch the
            // initial range object for the slider.
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ImpliedVolatilityPanel));
            // The chart and the four strip labels are fields of this panel. The bottom and side
            // containers, the slider, the grid, the side caption and the splitter are fields of
            // gridHost. This split decides which object other code must go through to reach each
            // control.
            this.chart = new Chart();
            gridHost.bottomPanel = new Panel();
            gridHost.bottomTable = new beeUI.beeTableLayoutPanel();
            this.headerLabel = new Label();
            this.statusLabel = new Label();
            this.footerLabel = new Label();
            this.legendLabel = new Label();
            gridHost.rangeSlider = new Nevron.UI.WinForm.Controls.NHRangeSlider();
            gridHost.sidePanel = new Panel();
            gridHost.sideTable = new beeUI.beeTableLayoutPanel();
            gridHost.securityGrid = new beeUI.beeSuperGrid();
            gridHost.sideLabel = new Label();
            this.contentPanel = new DevComponents.DotNetBar.PanelEx();
            gridHost.sideSplitter = new DevComponents.DotNetBar.ExpandableSplitter();

            ((System.ComponentModel.ISupportInitialize)this.chart).BeginInit();
            // Just above, the chart enters ISupportInitialize.BeginInit, and EndInit is called on
            // it near the end of the method. The six containers passed to these helpers are
            // bottomPanel, bottomTable, sidePanel, sideTable, contentPanel and this panel itself.
            // They are exactly the six controls on which ResumeLayout is called at the end. All of
            // them are handled here, before any child is added to them.
            VolatilityViews.CtlSkewnessSimplifiedView.SuspendControlLayout<Control>(gridHost.bottomPanel, 277, 378);
            VolatilityViews.CtlSkewnessSimplifiedView.SuspendControlLayout<Control>(gridHost.bottomTable, 876, 771);
            VolatilityViews.CtlSkewnessSimplifiedView.SuspendControlLayout<Control>(gridHost.sidePanel, 390, 489);
            VolatilityViews.CtlSkewnessSimplifiedView.SuspendControlLayout<Control>(gridHost.sideTable, 749, 642);
            VolatilityViews.CtlSkewnessSimplifiedView.SuspendControlLayout<Control>(this.contentPanel, 191, 208);
            VolatilityResources.CtlSkewness.SuspendControlLayout<Control>(this, 160, 'É');

            // chart
            ChartStyleHelper.SetBackColor<Control>(this.chart, VolatilityViews.CtlSkewnessSimplifiedView.MakeColor(31, 50, 56, 566, 607), 643, 677);
            // The chart's own background is set from MakeColor and given a top-to-bottom gradient.
            // The chart area gets its own background and gradient further down, and that one
            // paints over this background inside the plot region.
            VolatilityCharts.IVCompareDataSerializationSupport.SetChartGradient<Chart>(this.chart, GradientStyle.TopBottom, 621, 'ɟ');
            ChartExtensions.SetChartColor<Chart>(this.chart, ChartAccessor.GetColor('̆', 789), 910, 913);

            // chart area, X axis
            VolatilityViews.CtlSkewnessSimplifiedView.SetLabelAutoFit<Axis>(FormatStrings.GetAxisX<ChartArea>(chartArea, 392, 'ǂ'), false, 789, 788);
            // The X-axis block runs the same six steps the Y-axis block repeats below: label
            // auto-fit switched off, a 9 pt regular label font, label color, axis line color,
            // dotted major grid color and style, and tick-mark color. The font family comes from a
            // resource string. When restyling one axis, change the matching step in the other
            // block too, or the two axes will drift apart.
            VolatilityCharts.ctlImpliedCompare.SetLabelFont<Font, LabelStyle>(VolatilityViews.CtlSkewnessSimplifiedView.GetLabelStyle<Axis>(FormatStrings.GetAxisX<ChartArea>(chartArea, 661, '˟'), 964, 968), new Font(VolatilityResources.ctlStockVolatility2.GetString(5, 13L, 780993172), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0))), 'ɨ', 628);
            VolatilityCharts.ctlVolatilityCone.SetLabelColor<LabelStyle>(VolatilityViews.CtlSkewnessSimplifiedView.GetLabelStyle<Axis>(FormatStrings.GetAxisX<ChartArea>(chartArea, 676, 'ˮ'), 164, 168), VolatilityCharts.ctlHistoryProbabilityVolatilityCone.GetColor(917, 963), 1023, '\u0382');
            VolatilityCharts.CtlRealTimeImpliedVolatility.SetAxisColor<Axis>(FormatStrings.GetAxisX<ChartArea>(chartArea, 140, 'Æ'), VolatilityCharts.ctlHistoryProbabilityVolatilityCone.GetColor(418, 500), 'ɭ', 'ɴ');
            VolatilityResources.ctlStockVolatility2.SetGridColor<Grid>(FormatStrings.GetMajorGrid<Axis>(FormatStrings.GetAxisX<ChartArea>(chartArea, 874, '̠'), 'ă', 328), VolatilityViews.CtlPriceLevelsView.GetColor('\u038B', 'Γ'), 709, 'ʹ');
            VolatilityComparison.CtlHistoricalImpliedComparison.SetGridDashStyle<Grid>(FormatStrings.GetMajorGrid<Axis>(FormatStrings.GetAxisX<ChartArea>(chartArea, 1003, 'Ρ'), 'j', 33), ChartDashStyle.Dot, 434, 422);
            // SetGridColor is applied here to the result of GetMajorTickMark, and the generic
            // argument is Grid. This works because the chart library's TickMark class derives from
            // Grid, so one helper serves both the major grid and the tick marks.
            VolatilityResources.ctlStockVolatility2.SetGridColor<Grid>(VolatilityCharts.ctlHistoryProbabilityVolatilityCone.GetMajorTickMark<Axis>(FormatStrings.GetAxisX<ChartArea>(chartArea, 750, 'ʤ'), 'ʳ', '˹'), VolatilityCharts.ctlHistoryProbabilityVolatilityCone.GetColor(6, 80), 394, 'Ƕ');

            // chart area, Y axis
            VolatilityViews.CtlSkewnessSimplifiedView.SetLabelAutoFit<Axis>(ChartStyleHelper.GetAxisY<ChartArea>(chartArea, '͈', 849), false, 133, 132);
            // Same sequence as the X axis, applied to the axis returned by GetAxisY. The label
            // font is again 9 pt regular, and the grid is dotted. Only the colors and resource
            // strings passed in differ from the X-axis block.
            VolatilityCharts.ctlImpliedCompare.SetLabelFont<Font, LabelStyle>(VolatilityViews.CtlSkewnessSimplifiedView.GetLabelStyle<Axis>(ChartStyleHelper.GetAxisY<ChartArea>(chartArea, 'ę', 256), 984, 980), new Font(VolatilityResources.ctlStockVolatility2.GetString(8, 0L, 780993177), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0))), 'Ρ', 957);
            VolatilityCharts.ctlVolatilityCone.SetLabelColor<LabelStyle>(VolatilityViews.CtlSkewnessSimplifiedView.GetLabelStyle<Axis>(ChartStyleHelper.GetAxisY<ChartArea>(chartArea, 'ǡ', 504), 726, 730), VolatilityCharts.ctlHistoryProbabilityVolatilityCone.GetColor(654, 728), 679, '˚');
            VolatilityCharts.CtlRealTimeImpliedVolatility.SetAxisColor<Axis>(ChartStyleHelper.GetAxisY<ChartArea>(chartArea, '\u0383', 922), VolatilityCharts.ctlHistoryProbabilityVolatilityCone.GetColor(504, 430), 'ϲ', 'ϫ');
            VolatilityResources.ctlStockVolatility2.SetGridColor<Grid>(FormatStrings.GetMajorGrid<Axis>(ChartStyleHelper.GetAxisY<ChartArea>(chartArea, 'Ϸ', 1006), '͓', 792), VolatilityViews.CtlPriceLevelsView.GetColor('ʾ', 'ʦ'), 616, 'Ȕ');
            VolatilityComparison.CtlHistoricalImpliedComparison.SetGridDashStyle<Grid>(FormatStrings.GetMajorGrid<Axis>(ChartStyleHelper.GetAxisY<ChartArea>(chartArea, 'Ǣ', 507), 'ƒ', 473), ChartDashStyle.Dot, 750, 762);
            VolatilityResources.ctlStockVolatility2.SetGridColor<Grid>(VolatilityCharts.ctlHistoryProbabilityVolatilityCone.GetMajorTickMark<Axis>(ChartStyleHelper.GetAxisY<ChartArea>(chartArea, 'Ò', 203), '˅', 'ʏ'), VolatilityCharts.ctlHistoryProbabilityVolatilityCone.GetColor(1007, 953), 239, '\u0093');

            // strip lines
            VolatilityResources.CtlSkewness.SetStripLineColor<StripLine>(zeroStripLine, VolatilityCharts.ctlHistoryProbabilityVolatilityCone.GetColor(283, 333), 795, 836);
            // Each of the three strip lines gets two SetStripLineColor calls with different color
            // arguments. lowerStripLine and upperStripLine also get a border width of 2 and
            // mirrored offsets of -2 and 2. zeroStripLine gets neither of those calls, so it keeps
            // the chart library's defaults for them. All three are added to the collection
            // returned by GetStripLines for the Y axis once they are configured.
            VolatilityResources.CtlSkewness.SetStripLineColor<StripLine>(zeroStripLine, VolatilityCharts.ctlHistoryProbabilityVolatilityCone.GetColor(832, 790), 684, 716);
            VolatilityResources.CtlSkewness.SetStripLineColor<StripLine>(lowerStripLine, VolatilityViews.CtlPriceLevelsView.GetColor('Ă', 'ę'), 451, 412);
            VolatilityResources.CtlSkewness.SetStripLineColor<StripLine>(lowerStripLine, VolatilityViews.CtlPriceLevelsView.GetColor('«', '°'), 414, 510);
            VolatilityCharts.ctlHistoryProbabilityVolatilityCone.SetStripBorderWidth<StripLine>(lowerStripLine, 2, '\u000B', 37);
            VolatilityCharts.ctlImpliedCompare.SetStripOffset<StripLine>(lowerStripLine, -2d, 364, 256);
            VolatilityResources.CtlSkewness.SetStripLineColor<StripLine>(upperStripLine, VolatilityProperties.Resources.GetColor(742, 766), 639, 544);
            VolatilityResources.CtlSkewness.SetStripLineColor<StripLine>(upperStripLine, VolatilityProperties.Resources.GetColor(922, 898), 256, 352);
            VolatilityCharts.ctlHistoryProbabilityVolatilityCone.SetStripBorderWidth<StripLine>(upperStripLine, 2, 'ɱ', 607);
            VolatilityCharts.ctlImpliedCompare.SetStripOffset<StripLine>(upperStripLine, 2d, 612, 520);
            ((Collection<StripLine>)ChartDataHelpers.GetStripLines<Axis>(ChartStyleHelper.GetAxisY<ChartArea>(chartArea, '\u0016', 15), 'q', '\u0014')).Add(zeroStripLine);
            ((Collection<StripLine>)ChartDataHelpers.GetStripLines<Axis>(ChartStyleHelper.GetAxisY<ChartArea>(chartArea, 'ú', 227), 'ϩ', 'Ό')).Add(lowerStripLine);
            ((Collection<StripLine>)ChartDataHelpers.GetStripLines<Axis>(ChartStyleHelper.GetAxisY<ChartArea>(chartArea, '%', 60), 'ǫ', 'Ǝ')).Add(upperStripLine);

            // Rotated270 turns the Y axis title to run bottom to top along the left edge. The
            // title text and its 9.75 pt bold font come from resource strings, and the axis color
            // is set once more after the title.
            CalcDates.SetTextOrientation<Axis>(ChartStyleHelper.GetAxisY<ChartArea>(chartArea, 'Ě', 259), TextOrientation.Rotated270, 'ʼ', '˿');
            ChartCollectionAccessor.SetAxisTitle<string, Axis>(ChartStyleHelper.GetAxisY<ChartArea>(chartArea, '\u0095', 140), VolatilityResources.ctlStockVolatility2.GetString(8, 15L, 780993421), 582, 632);
            CalcDates.SetAxisTitleFont<Font, Axis>(ChartStyleHelper.GetAxisY<ChartArea>(chartArea, 'ʗ', 654), new Font(VolatilityResources.ctlStockVolatility2.GetString(3, 12L, 780993170), 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0))), 994, 'ϓ');
            VolatilityCharts.CtlRealTimeImpliedVolatility.SetAxisColor<Axis>(ChartStyleHelper.GetAxisY<ChartArea>(chartArea, 'β', 939), VolatilityCharts.ctlHistoryProbabilityVolatilityCone.GetColor(387, 469), '\u0019', '\u0003');
            VolatilityResources.CtlRealTimeImpliedVolatility.SetAreaBackColor<ChartArea>(chartArea, VolatilityViews.CtlPriceLevelsView.GetColor('Ǡ', 'Ǽ'), 673, 754);
            VolatilityCharts.ctlImpliedCompare.SetAreaGradient<ChartArea>(chartArea, GradientStyle.TopBottom, 137, '\u009D');
            // SetChartAreaBackColor has no type prefix, so it resolves to a method of this class
            // or its base. It runs after the area's background color and top-to-bottom gradient
            // are set, so any property it shares with those calls ends with its value.
            SetChartAreaBackColor<ChartArea>(chartArea, VolatilityViews.CtlPriceLevelsView.GetColor('Ì', 'Ð'), 'ʹ', 'ʘ');
            // ChartCursor is the chart library's cursor type. It is aliased at the top so it does
            // not clash with the Windows Forms Cursor class. Only the cursor's color is set here.
            VolatilityControls.VolatilityViewSettings.SetCursorColor<ChartCursor>(VolatilityViews.CtlSkewnessSimplifiedView.GetCursor<ChartArea>(chartArea, 818, '̛'), VolatilityCharts.ctlHistoryProbabilityVolatilityCone.GetColor(617, 575), 212, 211);
            // The chart library links series and titles to an area by the area's name. So the
            // strings passed further down to SetSeriesChartArea and SetTitleDockingArea decide
            // which area those elements use. They must equal the name given here for the elements
            // to attach to this area.
            VolatilityControls.ctlVolatility.SetElementName<ChartNamedElement, string>(chartArea, VolatilityResources.ctlStockVolatility2.GetString(0, 15L, 780993065), '*', 37);
            ((Collection<ChartArea>)VolatilityViews.CtlSkewnessSimplifiedView.GetChartAreas<Chart>(this.chart, 900, 981)).Add(chartArea);
            // Fill docking makes the chart take whatever the other docked siblings leave. For
            // example, 1053 − 236 (side panel) − 6 (splitter) = 811 wide, and 568 − 26 (bottom
            // panel) − 17 (slider) = 525 high. That matches the Location (242, 0) and Size (811,
            // 525) set below, which docking would recompute anyway.
            FormatStrings.SetDock<Control>(this.chart, DockStyle.Fill, ',', '[');

            // legend
            FormatStrings.SetLegendAlignment<Legend>(legend, StringAlignment.Center, 'ϒ', 906);
            // The legend is centered and docked at the top of the chart, with its own back color,
            // a 9 pt regular font from a resource string, and a text color. Two boolean options
            // are switched off through SetLegendFlag and SetLegendOption. It is named through
            // SetElementName and then added to the chart's legend collection.
            VolatilityCharts.CtlRealTimeImpliedVolatility.SetLegendBackColor<Legend>(legend, VolatilityViews.CtlPriceLevelsView.GetColor('ͽ', '͡'), 788, 842);
            CalcDates.SetLegendDocking<Legend>(legend, Docking.Top, 679, 686);
            VolatilityProperties.Resources.SetLegendFlag<Legend>(legend, false, '\u008D', 191);
            VolatilityControls.VolatilityViewSettings.SetLegendFont<Font, Legend>(legend, new Font(VolatilityResources.ctlStockVolatility2.GetString(7, 5L, 780993174), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0))), 71, 122);
            VolatilityResources.CtlSkewness.SetLegendColor<Legend>(legend, VolatilityCharts.ctlHistoryProbabilityVolatilityCone.GetColor(495, 441), 'ǒ', 'Ǣ');
            VolatilityProperties.Resources.SetLegendOption<Legend>(legend, false, '̫', 835);
            VolatilityControls.ctlVolatility.SetElementName<ChartNamedElement, string>(legend, VolatilityCharts.ctlHistoryProbabilityVolatilityCone.GetTypeString(typeof(VolatilityComparison.ComparisonVolatilityPeriods), 240739004, null, 0), '%', 42);
            ((Collection<Legend>)VolatilityResources.ctlImpliedVolatilityStandard_it.GetLegends<Chart>(this.chart, 'Ǥ', 426)).Add(legend);
            // Location and name are set after the legend and before the series. The location is a
            // design value; the chart's Fill docking decides its real position inside
            // contentPanel.
            VolatilityCharts.CtlRealTimeImpliedVolatility.SetLocation<Control>(this.chart, new Point(242, 0), 564, 576);
            VolatilityCharts.ctlImpliedCompare.SetControlName<Control, string>(this.chart, VolatilityResources.ctlStockVolatility2.GetString(1, 8L, 780993418), 329, 350);

            // series
            ComparisonPart.SetPointColors<DataPointCustomProperties>(series, VolatilityViews.CtlSkewnessSimplifiedView.MakeColor(253, 158, 38, 380, 277), 'ά', 930);
            // The single series is a line of border width 3. Its point colors come from MakeColor
            // with the leading values 253, 158, 38, applied once before and once after the chart
            // type is set. Point labels use a bold 8.25 pt font with a color and a format string
            // from resources. A boolean series flag is switched on, and the series' legend text
            // and name come from GetTypeString.
            VolatilityResources.CtlRealTimeImpliedVolatility.SetBorderWidth<DataPointCustomProperties>(series, 3, 818, 829);
            ChartAccessor.SetSeriesChartArea<Series, string>(series, VolatilityResources.ctlStockVolatility2.GetString(6, 15L, 780993071), 'Ⱥ', 'Ȑ');
            VolatilityCharts.ctlImpliedCompare.SetChartType<Series>(series, SeriesChartType.Line, 399, 490);
            ComparisonPart.SetPointColors<DataPointCustomProperties>(series, VolatilityViews.CtlSkewnessSimplifiedView.MakeColor(253, 158, 38, 905, 992), 'ʄ', 649);
            ChartCollectionAccessor.SetPointFont<Font, DataPointCustomProperties>(series, new Font(VolatilityResources.ctlStockVolatility2.GetString(0, 0L, 780993169), 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0))), 535, 571);
            VolatilityViews.CtlPriceLevelsView.SetSeriesFlag<Series>(series, true, 'â', '·');
            VolatilityCharts.ctlImpliedCompare.SetPointLabelColor<DataPointCustomProperties>(series, VolatilityCharts.ctlHistoryProbabilityVolatilityCone.GetColor(163, 245), 787, 780);
            VolatilityCharts.ctlHistoryProbabilityVolatilityCone.SetLabelFormat<string, DataPointCustomProperties>(series, VolatilityResources.ctlStockVolatility2.GetString(4, 7L, 780993170), '±', '±');
            VolatilityControls.VolatilityViewSettings.SetSeriesLegend<Series, string>(series, VolatilityCharts.ctlHistoryProbabilityVolatilityCone.GetTypeString(typeof(VolatilityResources.ctlStockVolatility2.TextKey), 240738996, null, 8), 777, '̢');
            VolatilityControls.ctlVolatility.SetElementName<ChartNamedElement, string>(series, VolatilityCharts.ctlHistoryProbabilityVolatilityCone.GetTypeString(typeof(VolatilityComparison.CtlHistoricalImpliedComparison.TextKey), 240739032, null, 3), '̅', 778);
            // With ChartValueType.DateTime for X, the chart treats X values as dates. Code that
            // adds points to this series must therefore supply dates or their numeric date form,
            // not plain numbers.
            VolatilityViews.CtlSkewnessSimplifiedView.SetXValueType<Series>(series, ChartValueType.DateTime, 878, 883);
            // AxisType.Secondary is passed as the series' Y axis type. In the chart library, that
            // measures the series against the area's secondary Y axis rather than the primary one.
            VolatilityControls.VolatilityViewSettings.SetYAxisType<Series>(series, AxisType.Secondary, '\u00AD', 226);
            ((Collection<Series>)ChartAccessor.GetSeries<Chart>(this.chart, '˦', 767)).Add(series);
            // The size 811 × 525 matches the space Fill docking leaves, as worked above. Tab index
            // 6 places the chart between the side panel (4) and the splitter (5) on one side and
            // the slider (7) on the other.
            VolatilityControls.ctlVolatility.SetChartSize<Chart>(this.chart, new Size(811, 525), 'Ϻ', 946);
            ChartDataHelpers.SetTabIndex<Control>(this.chart, 6, 96, ';');
            VolatilityResources.ctlStockVolatility2.SetText<string, Control>(this.chart, FormatStrings.GetString(1390264797, 27, 6, 15), 305, 'Ŷ');

            // titles
            VolatilityCharts.CtlRealTimeImpliedVolatility.SetTitleAlignment<Title>(firstTitle, ContentAlignment.BottomLeft, 384, 434);
            // Three titles are built and added in the order first, second, third. Each is tied to
            // a chart area through a docking-area string. firstTitle is docked at the bottom,
            // aligned bottom-left, in 11.25 pt regular. secondTitle (36 pt bold, bottom-left) and
            // thirdTitle (18 pt bold, top-left) both take their color from MakeArgbColor with the
            // same four leading values 32, 255, 255, 255.
            FormatStrings.SetTitleDockingArea<string, Title>(firstTitle, VolatilityResources.ctlStockVolatility2.GetString(6, 7L, 780993071), 215, 178);
            ChartExtensions.SetTitleDocking<Title>(firstTitle, Docking.Bottom, 'r', 61);
            CalcDates.SetTitleFont<Title, Font>(firstTitle, new Font(VolatilityResources.ctlStockVolatility2.GetString(7, 4L, 780993174), 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0))), 847, 'ͻ');
            VolatilityResources.ctlStockVolatility2.SetTitleColor<Title>(firstTitle, VolatilityCharts.ctlHistoryProbabilityVolatilityCone.GetColor(987, 909), 797, 785);
            VolatilityControls.ctlVolatility.SetElementName<ChartNamedElement, string>(firstTitle, VolatilityResources.ctlImpliedVolatilityStandard_it.GetString(1898409019, 2, null), '\u008A', 133);
            VolatilityViews.CtlPriceLevelsView.SetTitleText<Title, string>(firstTitle, VolatilityResources.ctlStockVolatility2.GetString(1, 3L, 780993096), 875, '̏');
            VolatilityCharts.CtlRealTimeImpliedVolatility.SetTitleAlignment<Title>(secondTitle, ContentAlignment.BottomLeft, 228, 214);
            FormatStrings.SetTitleDockingArea<string, Title>(secondTitle, VolatilityResources.ctlStockVolatility2.GetString(4, 2L, 780993069), 219, 190);
            CalcDates.SetTitleFont<Title, Font>(secondTitle, new Font(VolatilityResources.ctlStockVolatility2.GetString(7, 14L, 780993174), 36F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0))), 613, 'ɑ');
            VolatilityResources.ctlStockVolatility2.SetTitleColor<Title>(secondTitle, VolatilityViews.CtlSkewnessSimplifiedView.MakeArgbColor(32, 255, 255, 255, 'E', 115), 555, 551);
            VolatilityControls.ctlVolatility.SetElementName<ChartNamedElement, string>(secondTitle, VolatilityCharts.ctlHistoryProbabilityVolatilityCone.GetTypeString(typeof(VolatilityResources.ctlImpliedVolatilityStandard), 240738947, null, 1), 'J', 69);
            VolatilityViews.CtlPriceLevelsView.SetTitleText<Title, string>(secondTitle, VolatilityResources.ctlImpliedVolatilityStandard_it.GetString(1898409153, 4, null), 589, 'ȩ');
            VolatilityCharts.CtlRealTimeImpliedVolatility.SetTitleAlignment<Title>(thirdTitle, ContentAlignment.TopLeft, 477, 495);
            FormatStrings.SetTitleDockingArea<string, Title>(thirdTitle, VolatilityResources.ctlStockVolatility2.GetString(4, 9L, 780993069), 445, 472);
            CalcDates.SetTitleFont<Title, Font>(thirdTitle, new Font(VolatilityResources.ctlStockVolatility2.GetString(8, 13L, 780993177), 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0))), 413, 'Ʃ');
            VolatilityResources.ctlStockVolatility2.SetTitleColor<Title>(thirdTitle, VolatilityViews.CtlSkewnessSimplifiedView.MakeArgbColor(32, 255, 255, 255, '̅', 819), 308, 312);
            VolatilityControls.ctlVolatility.SetElementName<ChartNamedElement, string>(thirdTitle, VolatilityResources.ctlStockVolatility2.GetString(5, 9L, 780993118), '\u000E', 1);
            VolatilityViews.CtlPriceLevelsView.SetTitleText<Title, string>(thirdTitle, VolatilityResources.ctlStockVolatility2.GetString(3, 9L, 780993431), 98, '\u0006');
            ((Collection<Title>)VolatilityViews.CtlPriceLevelsView.GetTitles<Chart>(this.chart, 661, 'ʎ')).Add(firstTitle);
            ((Collection<Title>)VolatilityViews.CtlPriceLevelsView.GetTitles<Chart>(this.chart, 527, 'Ȕ')).Add(secondTitle);
            ((Collection<Title>)VolatilityViews.CtlPriceLevelsView.GetTitles<Chart>(this.chart, 400, 'Ƌ')).Add(thirdTitle);

            // bottom panel
            ChartStyleHelper.SetBackColor<Control>(gridHost.bottomPanel, ChartAccessor.GetColor('ń', 343), 509, 475);
            // bottomTable is placed inside bottomPanel, which docks to the bottom at 811 × 26. Its
            // location (242, 525) starts where the chart's 525 px height ends. It sits above the
            // slider because it was added to contentPanel before the slider: Windows Forms docks
            // later-added controls first, so the slider takes the bottom edge and this panel
            // stacks on top of it.
            ChartStyleHelper.GetControls<Control>(gridHost.bottomPanel, 996, 'Ώ').Add(gridHost.bottomTable);
            FormatStrings.SetDock<Control>(gridHost.bottomPanel, DockStyle.Bottom, '͠', '̗');
            VolatilityCharts.CtlRealTimeImpliedVolatility.SetLocation<Control>(gridHost.bottomPanel, new Point(242, 525), 852, 800);
            VolatilityCharts.ctlImpliedCompare.SetControlName<Control, string>(gridHost.bottomPanel, FormatStrings.GetString(1390264689, 9, 8, 10), 529, 518);
            VolatilityResources.CtlSkewness.SetControlSize<Control>(gridHost.bottomPanel, new Size(811, 26), 'ï', '\u0091');
            ChartDataHelpers.SetTabIndex<Control>(gridHost.bottomPanel, 8, 123, ' ');

            // bottom table
            ChartStyleHelper.SetBackColor<Control>(gridHost.bottomTable, VolatilityViews.CtlPriceLevelsView.GetColor('Ɖ', 'ƕ'), 150, 176);
            // Four columns at 25 % each split the 811 px strip into about 202.75 px per column.
            // Subtracting a label's 3 px left and right margins leaves about 196 px, which is the
            // label width set below.
            VolatilityResources.ctlImpliedVolatilityStandard.SetColumnCount<TableLayoutPanel>(gridHost.bottomTable, 4, 84, 'C');
            VolatilityResources.ctlImpliedVolatilityStandard.AddColumnStyle<TableLayoutColumnStyleCollection, ColumnStyle>(VolatilityCharts.ctlHistoryProbabilityVolatilityCone.GetColumnStyles<TableLayoutPanel>(gridHost.bottomTable, 57, 116), new ColumnStyle(SizeType.Percent, 25F), 969, 954);
            VolatilityResources.ctlImpliedVolatilityStandard.AddColumnStyle<TableLayoutColumnStyleCollection, ColumnStyle>(VolatilityCharts.ctlHistoryProbabilityVolatilityCone.GetColumnStyles<TableLayoutPanel>(gridHost.bottomTable, 868, 809), new ColumnStyle(SizeType.Percent, 25F), 204, 191);
            VolatilityResources.ctlImpliedVolatilityStandard.AddColumnStyle<TableLayoutColumnStyleCollection, ColumnStyle>(VolatilityCharts.ctlHistoryProbabilityVolatilityCone.GetColumnStyles<TableLayoutPanel>(gridHost.bottomTable, 371, 318), new ColumnStyle(SizeType.Percent, 25F), 503, 388);
            VolatilityResources.ctlImpliedVolatilityStandard.AddColumnStyle<TableLayoutColumnStyleCollection, ColumnStyle>(VolatilityCharts.ctlHistoryProbabilityVolatilityCone.GetColumnStyles<TableLayoutPanel>(gridHost.bottomTable, 570, 631), new ColumnStyle(SizeType.Percent, 25F), 838, 821);
            // The two trailing position arguments after each label are column then row, as the
            // side table confirms below. So headerLabel, statusLabel, footerLabel and legendLabel
            // fill columns 0 to 3 of row 0, and their tab indexes 0 to 3 follow the same order.
            CalcDates.AddCell<TableLayoutControlCollection, Control>(VolatilityComparison.CtlHistoricalImpliedComparison.GetCellControls<TableLayoutPanel>(gridHost.bottomTable, 'Ĥ', 356), this.headerLabel, 0, 0, 19, 99);
            CalcDates.AddCell<TableLayoutControlCollection, Control>(VolatilityComparison.CtlHistoricalImpliedComparison.GetCellControls<TableLayoutPanel>(gridHost.bottomTable, 'ȫ', 619), this.statusLabel, 1, 0, 180, 196);
            CalcDates.AddCell<TableLayoutControlCollection, Control>(VolatilityComparison.CtlHistoricalImpliedComparison.GetCellControls<TableLayoutPanel>(gridHost.bottomTable, 'Ơ', 480), this.footerLabel, 2, 0, 271, 383);
            CalcDates.AddCell<TableLayoutControlCollection, Control>(VolatilityComparison.CtlHistoricalImpliedComparison.GetCellControls<TableLayoutPanel>(gridHost.bottomTable, '˕', 661), this.legendLabel, 3, 0, 312, 328);
            FormatStrings.SetDock<Control>(gridHost.bottomTable, DockStyle.Fill, '\u00AD', 'Ú');
            VolatilityCharts.CtlRealTimeImpliedVolatility.SetLocation<Control>(gridHost.bottomTable, new Point(0, 0), 770, 886);
            VolatilityCharts.ctlImpliedCompare.SetControlName<Control, string>(gridHost.bottomTable, VolatilityResources.ctlImpliedVolatilityStandard_it.GetString(1898409130, 3, null), 360, 383);
            // SetTableRowCount is resolved on this class or its base, like SetChartAreaBackColor.
            // The strip has one row, and its height is the table's 26 px.
            SetTableRowCount<TableLayoutPanel>(gridHost.bottomTable, 1, 'ś', 'ŏ');
            ChartStyleHelper.AddRowStyle<TableLayoutRowStyleCollection, RowStyle>(VolatilityCharts.IVCompareDataSerializationSupport.GetRowStyles<TableLayoutPanel>(gridHost.bottomTable, 'Ȥ', 520), new RowStyle(SizeType.Percent, 100F), 552, 519);
            ChartStyleHelper.AddRowStyle<TableLayoutRowStyleCollection, RowStyle>(VolatilityCharts.IVCompareDataSerializationSupport.GetRowStyles<TableLayoutPanel>(gridHost.bottomTable, 'ǃ', 495), new RowStyle(SizeType.Absolute, 26F), 663, 696);
            VolatilityResources.CtlSkewness.SetControlSize<Control>(gridHost.bottomTable, new Size(811, 26), 'Ū', 'Ĕ');
            ChartDataHelpers.SetTabIndex<Control>(gridHost.bottomTable, 0, 161, 'ú');

            // headerLabel
            ChartDataHelpers.SetAutoSize<Control>(this.headerLabel, true, 11, 53);
            // A Label's default margin is 3 px left and right and 0 px top and bottom. That gives
            // headerLabel its location (3, 0) in the first 196 px cell. Its text is right-aligned,
            // so it sits against the left-aligned text of statusLabel in the next column.
            FormatStrings.SetDock<Control>(this.headerLabel, DockStyle.Fill, 'Ɓ', 'Ƕ');
            VolatilityCharts.CtlRealTimeImpliedVolatility.SetLocation<Control>(this.headerLabel, new Point(3, 0), 684, 728);
            VolatilityCharts.ctlImpliedCompare.SetControlName<Control, string>(this.headerLabel, FormatStrings.GetString(1390264694, 28, 0, 13), 468, 451);
            VolatilityResources.CtlSkewness.SetControlSize<Control>(this.headerLabel, new Size(196, 26), 'Z', '$');
            ChartDataHelpers.SetTabIndex<Control>(this.headerLabel, 0, 197, '\u009E');
            VolatilityResources.ctlStockVolatility2.SetText<string, Control>(this.headerLabel, VolatilityResources.ctlImpliedVolatilityStandard_it.GetString(1898409129, 5, null), 1012, 'γ');
            VolatilityControls.VolatilityViewSettings.SetTextAlign<Label>(this.headerLabel, ContentAlignment.MiddleRight, 857, 794);

            // statusLabel
            ChartDataHelpers.SetAutoSize<Control>(this.statusLabel, true, 240, 206);
            // Column 1 starts at 3 + 196 + 3 = 202, and adding the left margin gives x = 205.
            // Unlike headerLabel and footerLabel, statusLabel gets no text in this method.
            // legendLabel gets none either, so both keep their default text until other code
            // assigns it.
            FormatStrings.SetDock<Control>(this.statusLabel, DockStyle.Fill, 'Ĩ', 'ş');
            VolatilityCharts.CtlRealTimeImpliedVolatility.SetLocation<Control>(this.statusLabel, new Point(205, 0), 792, 876);
            VolatilityCharts.ctlImpliedCompare.SetControlName<Control, string>(this.statusLabel, FormatStrings.GetString(1390264694, 7, 5, 8), 312, 303);
            VolatilityResources.CtlSkewness.SetControlSize<Control>(this.statusLabel, new Size(196, 26), 'Ƒ', 'ǯ');
            ChartDataHelpers.SetTabIndex<Control>(this.statusLabel, 1, 442, 'ǡ');
            VolatilityControls.VolatilityViewSettings.SetTextAlign<Label>(this.statusLabel, ContentAlignment.MiddleLeft, 126, 61);

            // footerLabel
            ChartDataHelpers.SetAutoSize<Control>(this.footerLabel, true, 200, 246);
            // Column 2 starts at 205 + 196 + 3 = 404, plus the 3 px margin gives 407. footerLabel
            // gets text from a resource string and is right-aligned, pairing with the left-aligned
            // legendLabel beside it, as the first two columns do.
            FormatStrings.SetDock<Control>(this.footerLabel, DockStyle.Fill, 'Ϥ', 'Γ');
            VolatilityCharts.CtlRealTimeImpliedVolatility.SetLocation<Control>(this.footerLabel, new Point(407, 0), 286, 362);
            VolatilityCharts.ctlImpliedCompare.SetControlName<Control, string>(this.footerLabel, VolatilityResources.ctlStockVolatility2.GetString(7, 6L, 780993454), 33, 54);
            VolatilityResources.CtlSkewness.SetControlSize<Control>(this.footerLabel, new Size(196, 26), '̹', '͇');
            ChartDataHelpers.SetTabIndex<Control>(this.footerLabel, 2, 580, 'ȟ');
            VolatilityResources.ctlStockVolatility2.SetText<string, Control>(this.footerLabel, FormatStrings.GetString(1390264652, 30, 4, 1), 524, 'ɋ');
            VolatilityControls.VolatilityViewSettings.SetTextAlign<Label>(this.footerLabel, ContentAlignment.MiddleRight, 502, 437);

            // legendLabel
            ChartDataHelpers.SetAutoSize<Control>(this.legendLabel, true, 146, 172);
            // The last column starts at 407 + 196 + 3 + 3 = 609. The label is 199 wide because 811
            // − 609 − 3 = 199, which absorbs the rounding of the 25 % columns so the four cells
            // reach the strip's right edge.
            FormatStrings.SetDock<Control>(this.legendLabel, DockStyle.Fill, 'Ϋ', 'Ϝ');
            VolatilityCharts.CtlRealTimeImpliedVolatility.SetLocation<Control>(this.legendLabel, new Point(609, 0), 67, 55);
            VolatilityCharts.ctlImpliedCompare.SetControlName<Control, string>(this.legendLabel, VolatilityResources.ctlStockVolatility2.GetString(7, 1L, 780993461), 376, 367);
            VolatilityResources.CtlSkewness.SetControlSize<Control>(this.legendLabel, new Size(199, 26), '\u008B', 'õ');
            ChartDataHelpers.SetTabIndex<Control>(this.legendLabel, 3, 211, '\u0088');
            VolatilityControls.VolatilityViewSettings.SetTextAlign<Label>(this.legendLabel, ContentAlignment.MiddleLeft, 847, 780);

            // range slider
            FormatStrings.SetDock<Control>(gridHost.rangeSlider, DockStyle.Bottom, '?', 'H');
            // The slider docks to the very bottom at 811 × 17, placed at (242, 551), which is 525
            // + 26. SetSliderValue is called three times, with 10, 0 and 1. These calls are
            // interleaved with a limit of 100, a minimum size, a name, a range from resources,
            // text and a position of 0. Keep this order when editing, since each later call acts
            // on the state the earlier ones left.
            ChartDataHelpers.SetSliderValue<Nevron.UI.WinForm.Controls.NRangeSlider>(gridHost.rangeSlider, 10d, '˝', 'ʯ');
            VolatilityCharts.CtlRealTimeImpliedVolatility.SetLocation<Control>(gridHost.rangeSlider, new Point(242, 551), 867, 791);
            ChartAccessor.SetSliderLimit<Nevron.UI.WinForm.Controls.NRangeSlider>(gridHost.rangeSlider, 100d, 484, 503);
            ChartDataHelpers.SetSliderValue<Nevron.UI.WinForm.Controls.NRangeSlider>(gridHost.rangeSlider, 0d, '̅', 'Ͷ');
            VolatilityResources.CtlRealTimeImpliedVolatility.SetMinimumSize<Control>(gridHost.rangeSlider, new Size(34, 17), 364, 'đ');
            VolatilityCharts.ctlImpliedCompare.SetControlName<Control, string>(gridHost.rangeSlider, VolatilityResources.ctlImpliedVolatilityStandard_it.GetString(1898409104, 8, null), 245, 226);
            // The range comes from the resource manager under a key built by
            // FormatStrings.GetString. The explicit cast to NRange1DD throws at run time if the
            // stored object is of another type.
            ChartAccessor.SetSliderRange<Nevron.UI.WinForm.Controls.NRangeSlider>(gridHost.rangeSlider, (Nevron.GraphicsCore.NRange1DD)VolatilityViews.CtlPriceLevelsView.GetResourceObject<System.Resources.ResourceManager, string>(resources, FormatStrings.GetString(1390264648, 19, 8, 2), 352, 'Ž'), 910, 'ϲ');
            VolatilityResources.CtlSkewness.SetControlSize<Control>(gridHost.rangeSlider, new Size(811, 17), '˚', 'ʤ');
            ChartDataHelpers.SetSliderValue<Nevron.UI.WinForm.Controls.NRangeSlider>(gridHost.rangeSlider, 1d, 'Ĺ', 'ō');
            ChartDataHelpers.SetTabIndex<Control>(gridHost.rangeSlider, 7, 331, 'Đ');
            VolatilityResources.ctlStockVolatility2.SetText<string, Control>(gridHost.rangeSlider, FormatStrings.GetString(1390264666, 27, 1, 7), 226, '¥');
            VolatilityProperties.Resources.SetSliderPosition<Nevron.UI.WinForm.Controls.NRangeSlider>(gridHost.rangeSlider, 0d, 'α', 928);
            // The range-change handler is attached only after every slider property is set. Any
            // notifications raised by the setters above therefore happen before
            // OnRangeSliderChanged is subscribed and never reach it.
            VolatilityCharts.ctlVolatilityCone.AddRangeChanged<Nevron.UI.WinForm.Controls.NRangeSlider, Nevron.UI.WinForm.Controls.RangeSliderEventHandler>(gridHost.rangeSlider, new Nevron.UI.WinForm.Controls.RangeSliderEventHandler(this.OnRangeSliderChanged), 'Ȉ', 'Ȟ');

            // side panel
            ChartStyleHelper.GetControls<Control>(gridHost.sidePanel, 678, 'ˍ').Add(gridHost.sideTable);
            // sidePanel is the last child added to contentPanel, so it is docked first and takes
            // the full 568 px height at the left edge, 236 px wide. Its tab index 4 and the
            // location (0, 0) match that position.
            FormatStrings.SetDock<Control>(gridHost.sidePanel, DockStyle.Left, 'Í', 'º');
            VolatilityCharts.CtlRealTimeImpliedVolatility.SetLocation<Control>(gridHost.sidePanel, new Point(0, 0), 714, 702);
            VolatilityCharts.ctlImpliedCompare.SetControlName<Control, string>(gridHost.sidePanel, VolatilityResources.ctlStockVolatility2.GetString(8, 8L, 780993463), 639, 616);
            VolatilityResources.CtlSkewness.SetControlSize<Control>(gridHost.sidePanel, new Size(236, 568), 'ƽ', 'ǃ');
            ChartDataHelpers.SetTabIndex<Control>(gridHost.sidePanel, 4, 345, 'Ă');
            // PaintChartArea runs whenever sidePanel paints. It draws on the side panel, beneath
            // sideTable, which fills the panel.
            ChartStyleHelper.AddPaintHandler<Control, PaintEventHandler>(gridHost.sidePanel, new PaintEventHandler(this.PaintChartArea), 44, 12);

            // side table
            ChartStyleHelper.SetBackColor<Control>(gridHost.sideTable, VolatilityViews.CtlPriceLevelsView.GetColor('@', '\\'), 943, 905);
            // The six columns are 8, 22, 50 %, 50 %, 22 and 8 px. The fixed columns use 60 px, so
            // the two percent columns share 236 − 60 = 176 px, or 88 px each.
            VolatilityResources.ctlImpliedVolatilityStandard.SetColumnCount<TableLayoutPanel>(gridHost.sideTable, 6, 108, '{');
            VolatilityResources.ctlImpliedVolatilityStandard.AddColumnStyle<TableLayoutColumnStyleCollection, ColumnStyle>(VolatilityCharts.ctlHistoryProbabilityVolatilityCone.GetColumnStyles<TableLayoutPanel>(gridHost.sideTable, 972, 897), new ColumnStyle(SizeType.Absolute, 8F), 733, 686);
            VolatilityResources.ctlImpliedVolatilityStandard.AddColumnStyle<TableLayoutColumnStyleCollection, ColumnStyle>(VolatilityCharts.ctlHistoryProbabilityVolatilityCone.GetColumnStyles<TableLayoutPanel>(gridHost.sideTable, 326, 267), new ColumnStyle(SizeType.Absolute, 22F), 843, 824);
            VolatilityResources.ctlImpliedVolatilityStandard.AddColumnStyle<TableLayoutColumnStyleCollection, ColumnStyle>(VolatilityCharts.ctlHistoryProbabilityVolatilityCone.GetColumnStyles<TableLayoutPanel>(gridHost.sideTable, 333, 256), new ColumnStyle(SizeType.Percent, 50F), 451, 432);
            VolatilityResources.ctlImpliedVolatilityStandard.AddColumnStyle<TableLayoutColumnStyleCollection, ColumnStyle>(VolatilityCharts.ctlHistoryProbabilityVolatilityCone.GetColumnStyles<TableLayoutPanel>(gridHost.sideTable, 651, 710), new ColumnStyle(SizeType.Percent, 50F), 772, 887);
            VolatilityResources.ctlImpliedVolatilityStandard.AddColumnStyle<TableLayoutColumnStyleCollection, ColumnStyle>(VolatilityCharts.ctlHistoryProbabilityVolatilityCone.GetColumnStyles<TableLayoutPanel>(gridHost.sideTable, 312, 373), new ColumnStyle(SizeType.Absolute, 22F), 809, 858);
            VolatilityResources.ctlImpliedVolatilityStandard.AddColumnStyle<TableLayoutColumnStyleCollection, ColumnStyle>(VolatilityCharts.ctlHistoryProbabilityVolatilityCone.GetColumnStyles<TableLayoutPanel>(gridHost.sideTable, 311, 378), new ColumnStyle(SizeType.Absolute, 8F), 474, 425);
            // securityGrid goes to column 1, row 2, and sideLabel to column 2, row 1. Their column
            // spans are set further down, and TableLayoutPanel keeps a span per control, so it can
            // be set after the control is added.
            CalcDates.AddCell<TableLayoutControlCollection, Control>(VolatilityComparison.CtlHistoricalImpliedComparison.GetCellControls<TableLayoutPanel>(gridHost.sideTable, '̡', 865), gridHost.securityGrid, 1, 2, 107, 27);
            CalcDates.AddCell<TableLayoutControlCollection, Control>(VolatilityComparison.CtlHistoricalImpliedComparison.GetCellControls<TableLayoutPanel>(gridHost.sideTable, '\u0085', 197), gridHost.sideLabel, 2, 1, 882, 770);
            FormatStrings.SetDock<Control>(gridHost.sideTable, DockStyle.Fill, 'ʷ', 'ˀ');
            VolatilityCharts.CtlRealTimeImpliedVolatility.SetLocation<Control>(gridHost.sideTable, new Point(0, 0), 691, 711);
            gridHost.sideTable.Name = VolatilityResources.ctlStockVolatility2.GetString(4, 7L, 780993468);
            // In System.Windows.Forms.SizeType, 1 is Absolute and 2 is Percent. With RowCount 4,
            // the rows are 8, 26, 100 % and 8 px, so the percent row gets 568 − 8 − 26 − 8 = 526
            // px.
            gridHost.sideTable.RowCount = 4;
            gridHost.sideTable.RowStyles.Add(new System.Windows.Forms.RowStyle((global::System.Windows.Forms.SizeType)1, 8F));
            gridHost.sideTable.RowStyles.Add(new System.Windows.Forms.RowStyle((global::System.Windows.Forms.SizeType)1, 26F));
            gridHost.sideTable.RowStyles.Add(new System.Windows.Forms.RowStyle((global::System.Windows.Forms.SizeType)2, 100F));
            gridHost.sideTable.RowStyles.Add(new System.Windows.Forms.RowStyle((global::System.Windows.Forms.SizeType)1, 8F));
            gridHost.sideTable.RowStyles.Add(new System.Windows.Forms.RowStyle((global::System.Windows.Forms.SizeType)1, 20F));
            // The table is the same size as sidePanel, 236 × 568, and fills it. It is painted with
            // the back color set at the start of this section.
            gridHost.sideTable.Size = new System.Drawing.Size(236, 568);
            gridHost.sideTable.TabIndex = 3;

            // security grid
            gridHost.securityGrid.BackColor = System.Drawing.Color.White;
            // A span of 4 starting at column 1 covers columns 1 to 4: 22 + 88 + 88 + 22 = 220 px.
            // Subtracting the control's default 3 px margins gives the grid width of 214. Its
            // location (11, 37) is the 8 px edge column and the 8 + 26 px top rows plus 3 px
            // margins, and its height is 526 − 6 = 520.
            gridHost.sideTable.SetColumnSpan(gridHost.securityGrid, 4);
            ((System.Windows.Forms.Control)(gridHost.securityGrid)).Dock = System.Windows.Forms.DockStyle.Fill;
            // The grid shows data only. Editing, multi-select, filtering, check boxes and tree
            // buttons are off, and the primary grid is read-only. Columns fill the available
            // width. Rows are 24 px, headers 40 px high, and the row header, 40 px wide, shows
            // grid indexes offset by 1. The grid's name, group-by watermark and license key are
            // all set from resource strings.
            gridHost.securityGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None;
            ((System.Windows.Forms.Control)(gridHost.securityGrid)).ForeColor = System.Drawing.Color.Black;
            gridHost.securityGrid.LicenseKey = FormatStrings.GetString(1390264608, 3, 4, 4);
            ((System.Windows.Forms.Control)(gridHost.securityGrid)).Location = new System.Drawing.Point(11, 37);
            ((System.Windows.Forms.Control)(gridHost.securityGrid)).Name = FormatStrings.GetString(1390264582, 3, 5, 8);
            ((DevComponents.DotNetBar.SuperGrid.GridPanel)(gridHost.securityGrid.PrimaryGrid)).AllowEdit = false;
            ((DevComponents.DotNetBar.SuperGrid.GridPanel)(gridHost.securityGrid.PrimaryGrid)).AllowRowHeaderResize = true;
            ((DevComponents.DotNetBar.SuperGrid.GridPanel)(gridHost.securityGrid.PrimaryGrid)).AllowRowResize = true;
            ((DevComponents.DotNetBar.SuperGrid.GridPanel)(gridHost.securityGrid.PrimaryGrid)).ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            ((DevComponents.DotNetBar.SuperGrid.GridPanel)(gridHost.securityGrid.PrimaryGrid)).ColumnHeader.RowHeight = 40;
            ((DevComponents.DotNetBar.SuperGrid.GridPanel)(gridHost.securityGrid.PrimaryGrid)).DefaultRowHeight = 24;
            ((DevComponents.DotNetBar.SuperGrid.GridPanel)(gridHost.securityGrid.PrimaryGrid)).ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Square;
            ((DevComponents.DotNetBar.SuperGrid.GridPanel)(gridHost.securityGrid.PrimaryGrid)).FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            ((DevComponents.DotNetBar.SuperGrid.GridPanel)(gridHost.securityGrid.PrimaryGrid)).GroupByRow.WatermarkText = FormatStrings.GetString(1390264605, 18, 5, 13);
            ((DevComponents.DotNetBar.SuperGrid.GridPanel)(gridHost.securityGrid.PrimaryGrid)).MultiSelect = false;
            ((DevComponents.DotNetBar.SuperGrid.GridPanel)(gridHost.securityGrid.PrimaryGrid)).ReadOnly = true;
            ((DevComponents.DotNetBar.SuperGrid.GridPanel)(gridHost.securityGrid.PrimaryGrid)).RowHeaderIndexOffset = 1;
            ((DevComponents.DotNetBar.SuperGrid.GridPanel)(gridHost.securityGrid.PrimaryGrid)).RowHeaderWidth = 40;
            ((DevComponents.DotNetBar.SuperGrid.GridPanel)(gridHost.securityGrid.PrimaryGrid)).ShowCheckBox = false;
            ((DevComponents.DotNetBar.SuperGrid.GridPanel)(gridHost.securityGrid.PrimaryGrid)).ShowDropShadow = false;
            ((DevComponents.DotNetBar.SuperGrid.GridPanel)(gridHost.securityGrid.PrimaryGrid)).ShowRowGridIndex = true;
            ((DevComponents.DotNetBar.SuperGrid.GridPanel)(gridHost.securityGrid.PrimaryGrid)).ShowTreeButton = false;
            ((DevComponents.DotNetBar.SuperGrid.GridPanel)(gridHost.securityGrid.PrimaryGrid)).VirtualRowHeight = 24;
            ((System.Windows.Forms.Control)(gridHost.securityGrid)).Size = new System.Drawing.Size(214, 520);
            ((System.Windows.Forms.Control)(gridHost.securityGrid)).TabIndex = 3;
            ((System.Windows.Forms.Control)(gridHost.securityGrid)).Text = VolatilityResources.ctlImpliedVolatilityStandard_it.GetString(1898409119, 0, null);

            // side label
            gridHost.sideLabel.AutoSize = true;
            // A span of 2 from column 2 covers the two 88 px columns, 176 px. A Label's 3 px side
            // margins reduce that to the width of 170 and give x = 8 + 22 + 3 = 33. Its zero top
            // margin puts it at y = 8 in the 26 px row 1.
            gridHost.sideTable.SetColumnSpan(gridHost.sideLabel, 2);
            ((System.Windows.Forms.Control)(gridHost.sideLabel)).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)(gridHost.sideLabel)).ForeColor = System.Drawing.Color.White;
            ((System.Windows.Forms.Control)(gridHost.sideLabel)).Location = new System.Drawing.Point(33, 8);
            ((System.Windows.Forms.Control)(gridHost.sideLabel)).Name = VolatilityCharts.ctlHistoryProbabilityVolatilityCone.GetTypeString(typeof(ComponentTypeCatalog.ChartLabelKey), 240738850, null, 3);
            ((System.Windows.Forms.Control)(gridHost.sideLabel)).Size = new System.Drawing.Size(170, 26);
            ((System.Windows.Forms.Control)(gridHost.sideLabel)).TabIndex = 4;
            ((System.Windows.Forms.Control)(gridHost.sideLabel)).Text = VolatilityResources.ctlImpliedVolatilityStandard_it.GetString(1898409099, 4, null);
            // BottomCenter keeps the caption next to the grid in the row below it, and White text
            // is used over the side table's background color.
            gridHost.sideLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;

            // content panel
            this.contentPanel.CanvasColor = System.Drawing.Color.Empty;
            // The five children are added next in the order chart, bottomPanel, rangeSlider,
            // sideSplitter, sidePanel. Windows Forms docks from the last-added control back, so
            // the side panel, splitter, slider and bottom panel claim their edges before the chart
            // fills the rest. Reordering these Add calls changes the layout.
            this.contentPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            ((System.Windows.Forms.Control)(this.contentPanel)).Controls.Add((global::System.Windows.Forms.Control)(this.chart));
            ((System.Windows.Forms.Control)(this.contentPanel)).Controls.Add((global::System.Windows.Forms.Control)(gridHost.bottomPanel));
            ((System.Windows.Forms.Control)(this.contentPanel)).Controls.Add((global::System.Windows.Forms.Control)(gridHost.rangeSlider));
            ((System.Windows.Forms.Control)(this.contentPanel)).Controls.Add((global::System.Windows.Forms.Control)(gridHost.sideSplitter));
            ((System.Windows.Forms.Control)(this.contentPanel)).Controls.Add((global::System.Windows.Forms.Control)(gridHost.sidePanel));
            this.contentPanel.DisabledBackColor = System.Drawing.Color.Empty;
            ((System.Windows.Forms.Control)(this.contentPanel)).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)(this.contentPanel)).Location = new System.Drawing.Point(0, 0);
            ((System.Windows.Forms.Control)(this.contentPanel)).Name = FormatStrings.GetString(1390264519, 22, 2, 10);
            ((System.Windows.Forms.Control)(this.contentPanel)).Size = new System.Drawing.Size(1053, 568);
            // The panel's look is tied to the current color scheme. With StyleManagerControlled,
            // its background, border and text colors come from scheme parts. The panel has a
            // single-line border and a 90° gradient angle, and it is sized 1053 × 568 to match
            // this panel.
            this.contentPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.contentPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.contentPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.contentPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.contentPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.contentPanel.Style.GradientAngle = 90;
            ((System.Windows.Forms.Control)(this.contentPanel)).TabIndex = 9;

            // side splitter
            gridHost.sideSplitter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            // Each explicit splitter color is paired with a color-scheme part, and the Hot
            // variants repeat the pairing for the hover state. The splitter sits at x = 236, right
            // after the 236 px side panel, and is 6 px wide, which is why the chart starts at 242.
            // Its Dock is not set here, so it keeps the Splitter class default of Left.
            gridHost.sideSplitter.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            gridHost.sideSplitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            gridHost.sideSplitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            gridHost.sideSplitter.ExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            gridHost.sideSplitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            gridHost.sideSplitter.ExpandLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            gridHost.sideSplitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            ((System.Windows.Forms.Control)(gridHost.sideSplitter)).ForeColor = System.Drawing.Color.Black;
            gridHost.sideSplitter.GripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            gridHost.sideSplitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            gridHost.sideSplitter.GripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            gridHost.sideSplitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            gridHost.sideSplitter.HotBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(151)))), ((int)(((byte)(61)))));
            gridHost.sideSplitter.HotBackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(184)))), ((int)(((byte)(94)))));
            gridHost.sideSplitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            gridHost.sideSplitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            gridHost.sideSplitter.HotExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            gridHost.sideSplitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            gridHost.sideSplitter.HotExpandLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            gridHost.sideSplitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            gridHost.sideSplitter.HotGripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            gridHost.sideSplitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            gridHost.sideSplitter.HotGripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            gridHost.sideSplitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            ((System.Windows.Forms.Control)(gridHost.sideSplitter)).Location = new System.Drawing.Point(236, 0);
            ((System.Windows.Forms.Control)(gridHost.sideSplitter)).Name = FormatStrings.GetString(1390264512, 4, 2, 15);
            ((System.Windows.Forms.Control)(gridHost.sideSplitter)).Size = new System.Drawing.Size(6, 568);
            // Office2007 selects the splitter's drawing style. TabStop is turned off below, so
            // keyboard tabbing skips the splitter even though it has a tab index.
            gridHost.sideSplitter.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            ((System.Windows.Forms.Control)(gridHost.sideSplitter)).TabIndex = 5;
            ((System.Windows.Forms.Splitter)(gridHost.sideSplitter)).TabStop = false;

            // panel
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            // With AutoScaleMode.Font, Windows Forms compares the current font's average character
            // size with the recorded 7 × 14. If the font measures 8 × 16 at run time, for example,
            // every size and location set above is scaled by 8/7 horizontally and 16/14
            // vertically.
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add((global::System.Windows.Forms.Control)(this.contentPanel));
            // The panel font is 9 pt regular from a resource string. Children that do not set
            // their own font inherit it, including the labels and the grid.
            this.Font = new System.Drawing.Font(VolatilityResources.ctlStockVolatility2.GetString(5, 13L, 780993172), 9F, ((System.Drawing.FontStyle)(0)), global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = FormatStrings.GetString(1390264543, 15, 0, 10);
            // After this size is set, the chart's EndInit runs first so it applies everything
            // collected since BeginInit. Then each container resumes layout from the inside out.
            // The two table panels also get PerformLayout, which lays out their cells at once.
            this.Size = new System.Drawing.Size(1053, 568);
            ((global::System.ComponentModel.ISupportInitialize)(this.chart)).EndInit();
            ((System.Windows.Forms.Control)(gridHost.bottomPanel)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(gridHost.bottomTable)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(gridHost.bottomTable)).PerformLayout();
            ((System.Windows.Forms.Control)(gridHost.sidePanel)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(gridHost.sideTable)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(gridHost.sideTable)).PerformLayout();
            ((System.Windows.Forms.Control)(this.contentPanel)).ResumeLayout(false);
            // ResumeLayout(false) re-enables layout on this panel without triggering it
            // immediately. The docking worked out above is applied on the next layout pass.
            this.ResumeLayout(false);
        }
    }
}
