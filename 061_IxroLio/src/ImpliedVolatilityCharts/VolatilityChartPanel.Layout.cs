/*
 * Builds the panel's whole visual tree in one pass. It creates one Chart with two chart areas,
 * four strip lines, two legends, seventeen series and five titles, plus a grid of thirty-two
 * labels, a range slider and a refresh timer, and places them all inside a single footer panel.
 * The chart, the slider, the timer and the twelve InfoLabel controls are reached through the
 * shared chartControls holder rather than direct fields, so code outside this method reaches them
 * there. Each chart element is fully configured before it is added to its owning collection. The
 * chart's BeginInit and the three BeginControlLayout calls at the start pair with EndInit and
 * ResumeLayout at the end. HandleRangeSliderChanged and OnRefreshTick are the only event handlers
 * this method attaches.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using VolatilityForms = IxroLio.Volatility.Forms;
using VolatilityControls = IxroLio.Volatility.Controls;
using ChartViews = IxroLio.Volatility.Controls.Charts;
using PriceViews = IxroLio.Volatility.Controls.Views;
using ComparisonViews = IxroLio.Volatility.Controls.Comparison;
using ResourceViews = IxroLio.Volatility.Resources;
using VolatilityProperties = IxroLio.Volatility.Properties;

namespace ImpliedVolatilityCharts
{
	internal sealed partial class VolatilityChartPanel : IxroLio.UI.AbstractPartControl
	{
		/// <summary>
		/// Every call creates fresh objects and appends them to the existing collections
		/// (ChartAreas, Series, Titles, Controls), so the method is not idempotent and builds a
		/// complete second set if it is run again on the same panel.
		/// </summary>
		private void BuildChartsAndLayout()
		{
			// The container owns the components created with it; here only the refresh timer is
			// passed this.components, so disposing the container also disposes the timer, which
			// stops it from ticking.
			this.components = new Container();
			// Chart elements are held in locals and configured through helper calls. They only
			// become part of the chart when they are added to its ChartAreas, Legends, Series or
			// Titles collections further down. An element that is configured here but never added
			// is simply not drawn.
			ChartArea chartArea1 = new ChartArea();
			StripLine stripLine1 = new StripLine();
			ChartArea chartArea2 = new ChartArea();
			StripLine stripLine2 = new StripLine();
			StripLine stripLine3 = new StripLine();
			StripLine stripLine4 = new StripLine();
			// Resources are looked up under this panel type. Each ApplyResources call below copies
			// the entries whose keys start with the given object name, for the current UI culture.
			// A name that matches no entry leaves that control with its constructor defaults
			// instead of failing.
			ComponentResourceManager resources = new ComponentResourceManager(typeof(VolatilityChartPanel));
			Legend legend1 = new Legend();
			Legend legend2 = new Legend();
			// All seventeen series follow one pattern: two color calls, a numeric value, a text, a
			// chart type, indexed X values, a legend string, an element name and an X value type.
			// Series2 to series17 then also get AxisType.Secondary.
			Series series1 = new Series();
			Series series2 = new Series();
			Series series3 = new Series();
			Series series4 = new Series();
			Series series5 = new Series();
			Series series6 = new Series();
			Series series7 = new Series();
			Series series8 = new Series();
			Series series9 = new Series();
			Series series10 = new Series();
			Series series11 = new Series();
			Series series12 = new Series();
			Series series13 = new Series();
			Series series14 = new Series();
			Series series15 = new Series();
			Series series16 = new Series();
			Series series17 = new Series();
			// The five titles end up in the chart's Titles collection in creation order, title1 at
			// index 0 through title5 at index 4.
			Title title1 = new Title();
			Title title2 = new Title();
			Title title3 = new Title();
			Title title4 = new Title();
			Title title5 = new Title();
			// The chart lives on chartControls, not on a field of this class. Every styling call
			// below reaches it as this.chartControls.Chart, so this assignment has to run before
			// any of them. It also has to run before the chart's BeginInit, which uses the same
			// reference.
			this.chartControls.Chart = new Chart();
			// The table layout panel hosts all thirty-two labels created next; each label's cell
			// comes from the column and row passed when it is added, not from the order of
			// creation here.
			this.layoutPanel = new beeUI.beeTableLayoutPanel();
			this.labelBidValue = new Label();
			this.labelAskValue = new Label();
			this.hv100Label = new Label();
			this.hv50LabelCaption = new Label();
			this.headerLabel = new Label();
			this.chartControls.InfoLabel1 = new Label();
			this.chartControls.InfoLabel2 = new Label();
			this.footerLabel2 = new Label();
			this.labelIvValue = new Label();
			this.axisLabel = new Label();
			this.chartControls.InfoLabel3 = new Label();
			this.footerLabel = new Label();
			this.indexValueLabel = new Label();
			this.chartControls.InfoLabel4 = new Label();
			this.hv75LabelValue = new Label();
			this.chartControls.InfoLabel5 = new Label();
			this.chartControls.InfoLabel6 = new Label();
			this.chartControls.InfoLabel7 = new Label();
			this.hv30LabelValue = new Label();
			this.valueLabel = new Label();
			this.dateLabel2 = new Label();
			this.chartControls.InfoLabel8 = new Label();
			this.hv75Label = new Label();
			this.hv150Label = new Label();
			this.dateLabel = new Label();
			this.labelHistoricalCaption = new Label();
			this.chartControls.InfoLabel9 = new Label();
			this.chartControls.InfoLabel10 = new Label();
			this.chartControls.InfoLabel11 = new Label();
			this.chartControls.InfoLabel12 = new Label();
			this.hv75Chart = new Label();
			this.hv150Chart = new Label();
			// The slider and the timer sit on chartControls, next to the chart and the InfoLabel
			// controls, so all the parts that move together at runtime are grouped on that one
			// holder.
			this.chartControls.RangeSlider = new Nevron.UI.WinForm.Controls.NHRangeSlider();
			// Passing this.components puts the timer under the container created at the top. It is
			// the only component here whose lifetime is tied to that container.
			this.chartControls.RefreshTimer = new Timer(this.components);
			// The footer panel becomes the only direct child of this panel and the parent of the
			// chart, the label grid and the slider, so moving or hiding it moves or hides
			// everything built here.
			this.footerPanel = new DevComponents.DotNetBar.PanelEx();
			((ISupportInitialize)this.chartControls.Chart).BeginInit();
			// Three BeginControlLayout calls, for layoutPanel, footerPanel and the panel itself,
			// match the ResumeLayout calls on the same three controls at the end of the method.
			// Adding a control to this group or removing one means changing both ends together.
			// The chart's BeginInit just above pairs with its EndInit at the end in the same way.
			VolatilityForms.FrmTriggerLevels.BeginControlLayout<Control>(this.layoutPanel, 319, 262);
			VolatilityForms.FrmTriggerLevels.BeginControlLayout<Control>(this.footerPanel, 953, 896);
			VolatilityForms.FrmTriggerLevels.BeginControlLayout<Control>(this, 474, 480);
			// 
			// chart
			// 
			ImpliedVolatilityChartPanel.SetBackColor<Control>(this.chartControls.Chart, VolatilityProperties.Resources.MakeColor(31, 50, 56, '\u001D', ';'), 'ļ', 368);
			// The chart background gets three settings in a row: a color from MakeColor, a
			// TopBottom gradient style, then a second color from SkewnessSettingsForm.GetColor.
			// Keep all three together when restyling, since a gradient with one of them dropped
			// changes how the background looks.
			ChartViews.CtlRealTimeImpliedVolatility.SetChartGradient<Chart>(this.chartControls.Chart, GradientStyle.TopBottom, 'ɔ', 526);
			VolatilityProperties.Resources.SetChartColor<Chart>(this.chartControls.Chart, SkewnessSettingsForm.GetColor(925, 955), 569, 594);
			// From here up to the naming of chartArea1, every call styles chartArea1 through its
			// axes, grids, label styles and strip line. Each call looks its axis up again with
			// GetAxis or GetAxisY instead of keeping it in a local, so editing one call never
			// changes which axis another call reaches.
			ResourceViews.CtlHistoricalImpliedComparison.SetLabelFlag<LabelStyle>(ResourceViews.ctlStockVolatility2.GetLabelStyle<Axis>(VolatilityForms.FrmTriggerLevels.GetAxis<ChartArea>(chartArea1, '̤', 884), '̒', 805), false, 86, 'e');
			ImpliedVolatilityChartPanel.StyleAxisColors<Axis>(VolatilityForms.FrmTriggerLevels.GetAxis<ChartArea>(chartArea1, 'Ė', 326), PriceLevelBook.PickColor('ʋ', 656), 'η', 1012);
			ResourceViews.ctlImpliedRealTime.SetGridColor<Grid>(ResourceViews.CtlRealTimeImpliedVolatility.GetGrid<Axis>(VolatilityForms.FrmTriggerLevels.GetAxis<ChartArea>(chartArea1, '\u0003', 83), 21, 90), ChartViews.ctlHistoryProbabilityVolatilityCone.GetColor(647, 692), 234, 'ä');
			LayoutAccessor.SetGridDashStyle<Grid>(ResourceViews.CtlRealTimeImpliedVolatility.GetGrid<Axis>(VolatilityForms.FrmTriggerLevels.GetAxis<ChartArea>(chartArea1, 'ȫ', 635), 923, 980), ChartDashStyle.Dot, 325, 349);
			ResourceViews.ctlImpliedRealTime.SetGridColor<Grid>(PriceViews.CtlPriceLevelsView.GetAxisGrid<Axis>(VolatilityForms.FrmTriggerLevels.GetAxis<ChartArea>(chartArea1, 'Ŧ', 310), 295, 290), PriceLevelBook.PickColor('¸', 163), 651, 'ʅ');
			// stripLine1 gets both of its colors before the next statement adds it to a chartArea1
			// axis's StripLines. The cast to Collection<StripLine> is what makes Add available on
			// the value GetStripLines returns.
			ChartHelpers.SetStripLineColor<StripLine>(stripLine1, PriceLevelBook.PickColor('Ȝ', 519), 966, 941);
			LayoutAccessor.SetStripColor<StripLine>(stripLine1, PriceLevelBook.PickColor('`', 123), 840, '̸');
			((Collection<StripLine>)ResourceViews.CtlRealTimeImpliedVolatility.GetStripLines<Axis>(VolatilityForms.FrmTriggerLevels.GetAxis<ChartArea>(chartArea1, 'ʯ', 767), 76, 'U')).Add(stripLine1);
			// The block on the axis returned by GetAxisY sets, in order, an option and a flag to
			// false, a 9 pt regular label font, a label color, axis colors, a grid flag (false),
			// grid color and dotted dash style, a second grid color, then the axis title text and
			// font. Point-sized fonts scale with screen DPI; at 96 DPI, 9 pt is 9 × 96 / 72 = 12
			// pixels.
			ChartHelpers.ApplyAxisOptions<Axis>(SkewnessSettingsForm.GetAxisY<ChartArea>(chartArea1, 418, 393), false, 207, 248);
			VolatilityForms.FrmTriggerLevels.SetAxisFlag<Axis>(SkewnessSettingsForm.GetAxisY<ChartArea>(chartArea1, 715, 736), false, '\u008D', 205);
			ResourceViews.ctlImpliedVolatilityStandard.SetLabelFont<Font, LabelStyle>(ResourceViews.ctlStockVolatility2.GetLabelStyle<Axis>(SkewnessSettingsForm.GetAxisY<ChartArea>(chartArea1, 920, 947), '÷', 192), new Font(ChartViews.ctlVolatilityCone.DecodeText(null, 1377525719, 6), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0))), 'Κ', 'Ά');
			ResourceViews.ctlStockVolatility2.SetLabelColor<LabelStyle>(ResourceViews.ctlStockVolatility2.GetLabelStyle<Axis>(SkewnessSettingsForm.GetAxisY<ChartArea>(chartArea1, 108, 71), 'ɻ', 588), PriceLevelBook.PickColor('ǂ', 473), '\u0081', 165);
			ImpliedVolatilityChartPanel.StyleAxisColors<Axis>(SkewnessSettingsForm.GetAxisY<ChartArea>(chartArea1, 318, 277), PriceLevelBook.PickColor('ư', 427), 'ʨ', 747);
			ComparisonViews.CtlHistoricalImpliedComparison.SetGridFlag<Grid>(ResourceViews.CtlRealTimeImpliedVolatility.GetGrid<Axis>(SkewnessSettingsForm.GetAxisY<ChartArea>(chartArea1, 629, 606), 299, 356), false, 84, 57);
			ResourceViews.ctlImpliedRealTime.SetGridColor<Grid>(ResourceViews.CtlRealTimeImpliedVolatility.GetGrid<Axis>(SkewnessSettingsForm.GetAxisY<ChartArea>(chartArea1, 198, 237), 285, 338), ChartViews.ctlHistoryProbabilityVolatilityCone.GetColor(147, 160), 912, 'Ξ');
			LayoutAccessor.SetGridDashStyle<Grid>(ResourceViews.CtlRealTimeImpliedVolatility.GetGrid<Axis>(SkewnessSettingsForm.GetAxisY<ChartArea>(chartArea1, 800, 779), 691, 764), ChartDashStyle.Dot, 797, 773);
			ResourceViews.ctlImpliedRealTime.SetGridColor<Grid>(PriceViews.CtlPriceLevelsView.GetAxisGrid<Axis>(SkewnessSettingsForm.GetAxisY<ChartArea>(chartArea1, 975, 996), 601, 604), PriceLevelBook.PickColor('Ĩ', 307), 440, 'ƶ');
			// Like every name, title, font family and resource key in this method, the axis title
			// string comes from a DecodeText call rather than a literal. Two elements meant to
			// refer to each other by name must therefore receive identical DecodeText calls.
			ResourceViews.ctlStockVolatility2.SetAxisText<Axis, string>(SkewnessSettingsForm.GetAxisY<ChartArea>(chartArea1, 851, 888), ResourceViews.CtlRealTimeImpliedVolatility.DecodeText(8, 1387050796, null, '\u0006'), '˲', 654);
			// The axis title uses a 9.75 pt bold font; at 96 DPI that is 9.75 × 96 / 72 = 13
			// pixels, one pixel taller than the 9 pt label font set a few lines above.
			VolatilityForms.FrmTriggerLevels.SetAxisFont<Axis, Font>(SkewnessSettingsForm.GetAxisY<ChartArea>(chartArea1, 858, 881), new Font(ChartViews.ctlVolatilityCone.DecodeText(null, 1377525712, 1), 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0))), '˱', 'ʤ');
			ImpliedVolatilityChartPanel.StyleAxisColors<Axis>(SkewnessSettingsForm.GetAxisY<ChartArea>(chartArea1, 117, 94), PriceLevelBook.PickColor('˘', 707), '˃', 647);
			// The second full block on chartArea1 goes through GetAxis. It repeats the GetAxisY
			// kinds of settings and adds a label text and a rotated title, so the two axis blocks
			// can be compared call by call when one is changed.
			ChartHelpers.ApplyAxisOptions<Axis>(VolatilityForms.FrmTriggerLevels.GetAxis<ChartArea>(chartArea1, '&', 119), false, 959, 904);
			VolatilityForms.FrmTriggerLevels.SetAxisFlag<Axis>(VolatilityForms.FrmTriggerLevels.GetAxis<ChartArea>(chartArea1, 'ʻ', 746), false, 'ú', 186);
			ResourceViews.ctlImpliedVolatilityStandard.SetLabelFont<Font, LabelStyle>(ResourceViews.ctlStockVolatility2.GetLabelStyle<Axis>(VolatilityForms.FrmTriggerLevels.GetAxis<ChartArea>(chartArea1, '̄', 853), '̶', 769), new Font(ChartViews.ctlVolatilityCone.DecodeText(null, 1377525716, 5), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0))), 'd', 'x');
			ResourceViews.ctlStockVolatility2.SetLabelColor<LabelStyle>(ResourceViews.ctlStockVolatility2.GetLabelStyle<Axis>(VolatilityForms.FrmTriggerLevels.GetAxis<ChartArea>(chartArea1, '~', 47), 'ǯ', 472), PriceLevelBook.PickColor('Ä', 223), 'Ϸ', 979);
			ChartViews.CtlRealTimeImpliedVolatility.SetLabelText<LabelStyle, string>(ResourceViews.ctlStockVolatility2.GetLabelStyle<Axis>(VolatilityForms.FrmTriggerLevels.GetAxis<ChartArea>(chartArea1, '̧', 886), 'ȧ', 528), ResourceViews.CtlRealTimeImpliedVolatility.DecodeText(1, 1387049635, null, 'Z'), 12, 16);
			ImpliedVolatilityChartPanel.StyleAxisColors<Axis>(VolatilityForms.FrmTriggerLevels.GetAxis<ChartArea>(chartArea1, '\u00A0', 241), PriceLevelBook.PickColor('Ͳ', 873), 'Κ', 985);
			ResourceViews.ctlImpliedRealTime.SetGridColor<Grid>(ResourceViews.CtlRealTimeImpliedVolatility.GetGrid<Axis>(VolatilityForms.FrmTriggerLevels.GetAxis<ChartArea>(chartArea1, 'ɺ', 555), 619, 548), ChartViews.ctlHistoryProbabilityVolatilityCone.GetColor(174, 157), 655, 'ʁ');
			LayoutAccessor.SetGridDashStyle<Grid>(ResourceViews.CtlRealTimeImpliedVolatility.GetGrid<Axis>(VolatilityForms.FrmTriggerLevels.GetAxis<ChartArea>(chartArea1, 'ɍ', 540), 941, 994), ChartDashStyle.Dot, 253, 229);
			ResourceViews.ctlImpliedRealTime.SetGridColor<Grid>(PriceViews.CtlPriceLevelsView.GetAxisGrid<Axis>(VolatilityForms.FrmTriggerLevels.GetAxis<ChartArea>(chartArea1, 'Ů', 319), 920, 925), PriceLevelBook.PickColor('ǐ', 459), 279, 'ę');
			// TextOrientation.Rotated270 turns text 270 degrees so that it reads from bottom to
			// top. The same orientation is passed for a chartArea2 axis later, which keeps the two
			// areas' titles consistent.
			LayoutAccessor.SetTextOrientation<Axis>(VolatilityForms.FrmTriggerLevels.GetAxis<ChartArea>(chartArea1, 'ϯ', 958), TextOrientation.Rotated270, 'ɫ', 616);
			ResourceViews.ctlStockVolatility2.SetAxisText<Axis, string>(VolatilityForms.FrmTriggerLevels.GetAxis<ChartArea>(chartArea1, 'Ǟ', 399), ResourceViews.CtlSkewness.DecodeText(7, 1281523331, null), 'µ', 201);
			VolatilityForms.FrmTriggerLevels.SetAxisFont<Axis, Font>(VolatilityForms.FrmTriggerLevels.GetAxis<ChartArea>(chartArea1, 'ʆ', 727), new Font(ChartViews.ctlVolatilityCone.DecodeText(null, 1377525719, 6), 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0))), 'Ϥ', 'α');
			ImpliedVolatilityChartPanel.StyleAxisColors<Axis>(VolatilityForms.FrmTriggerLevels.GetAxis<ChartArea>(chartArea1, 'Ƭ', 509), PriceLevelBook.PickColor('ū', 368), 'Ū', 302);
			// SetAreaColor is called twice around the TopBottom gradient call, with different
			// PickColor results each time. Keep both calls and their order when restyling, since
			// the same helper supplies both colors.
			ResourceViews.CtlSkewness.SetAreaColor<ChartArea>(chartArea1, PriceLevelBook.PickColor('\u000B', 23), 456, 494);
			ResourceViews.ctlImpliedVolatilityStandard.SetAreaGradient<ChartArea>(chartArea1, GradientStyle.TopBottom, 402, 487);
			ResourceViews.CtlSkewness.SetAreaColor<ChartArea>(chartArea1, PriceLevelBook.PickColor('̥', 825), 752, 727);
			// chartArea1's name is how other elements find it. The titles below dock to chart
			// areas by name through DockedToChartArea, so renaming an area here without changing
			// the matching strings leaves those titles pointing at nothing.
			PriceViews.CtlPriceLevelsView.SetElementName<ChartNamedElement, string>(chartArea1, ChartViews.ctlVolatilityCone.DecodeText(null, 1377525612, 5), 'Û', 189);
			// chartArea2 is configured in the same order as chartArea1, starting with a text
			// setting and then its axes. It becomes the second entry of ChartAreas because it is
			// added after chartArea1. Its text call passes the same DecodeText arguments as the
			// text calls of series1 and series4.
			LayoutAccessor.SetAreaText<ChartArea, string>(chartArea2, ChartViews.ctlVolatilityCone.DecodeText(null, 1377525615, 6), 522, 598);
			// The first chartArea2 axis block mirrors chartArea1's GetAxis block: option off, 9 pt
			// label font, label color and text, axis colors, grid color, dotted dash style and a
			// second grid color, then the first strip line.
			ChartHelpers.ApplyAxisOptions<Axis>(VolatilityForms.FrmTriggerLevels.GetAxis<ChartArea>(chartArea2, 'ɺ', 554), false, 65, 118);
			ResourceViews.ctlImpliedVolatilityStandard.SetLabelFont<Font, LabelStyle>(ResourceViews.ctlStockVolatility2.GetLabelStyle<Axis>(VolatilityForms.FrmTriggerLevels.GetAxis<ChartArea>(chartArea2, 'Ȋ', 602), '%', 18), new Font(ChartViews.ctlVolatilityCone.DecodeText(null, 1377525713, 0), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0))), 'ǰ', 'Ǭ');
			ResourceViews.ctlStockVolatility2.SetLabelColor<LabelStyle>(ResourceViews.ctlStockVolatility2.GetLabelStyle<Axis>(VolatilityForms.FrmTriggerLevels.GetAxis<ChartArea>(chartArea2, '̫', 891), '\u038B', 956), PriceLevelBook.PickColor('İ', 299), '͟', 891);
			ChartViews.CtlRealTimeImpliedVolatility.SetLabelText<LabelStyle, string>(ResourceViews.ctlStockVolatility2.GetLabelStyle<Axis>(VolatilityForms.FrmTriggerLevels.GetAxis<ChartArea>(chartArea2, '!', 113), '͘', 879), ResourceViews.CtlSkewness.DecodeText(1, 1281522185, null), 808, 820);
			ImpliedVolatilityChartPanel.StyleAxisColors<Axis>(VolatilityForms.FrmTriggerLevels.GetAxis<ChartArea>(chartArea2, ';', 814), PriceLevelBook.PickColor('\u009E', 133), 'ȫ', 616);
			ResourceViews.ctlImpliedRealTime.SetGridColor<Grid>(ResourceViews.CtlRealTimeImpliedVolatility.GetGrid<Axis>(VolatilityForms.FrmTriggerLevels.GetAxis<ChartArea>(chartArea2, 'ɂ', 530), 901, 970), ChartViews.ctlHistoryProbabilityVolatilityCone.GetColor(520, 571), 896, 'Ύ');
			LayoutAccessor.SetGridDashStyle<Grid>(ResourceViews.CtlRealTimeImpliedVolatility.GetGrid<Axis>(VolatilityForms.FrmTriggerLevels.GetAxis<ChartArea>(chartArea2, '2', 98), 216, 151), ChartDashStyle.Dot, 392, 400);
			ResourceViews.ctlImpliedRealTime.SetGridColor<Grid>(PriceViews.CtlPriceLevelsView.GetAxisGrid<Axis>(VolatilityForms.FrmTriggerLevels.GetAxis<ChartArea>(chartArea2, 'ρ', 913), 321, 324), PriceLevelBook.PickColor('Ŕ', 335), 299, 'ĥ');
			// stripLine2 mirrors stripLine1: two colors, then it is added to the StripLines of a
			// chartArea2 axis in the next statement.
			ChartHelpers.SetStripLineColor<StripLine>(stripLine2, PriceLevelBook.PickColor('ɜ', 583), 128, 235);
			LayoutAccessor.SetStripColor<StripLine>(stripLine2, PriceLevelBook.PickColor('*', 49), 694, 'ˆ');
			((Collection<StripLine>)ResourceViews.CtlRealTimeImpliedVolatility.GetStripLines<Axis>(VolatilityForms.FrmTriggerLevels.GetAxis<ChartArea>(chartArea2, 'ò', 162), 680, 'ʱ')).Add(stripLine2);
			ChartHelpers.ApplyAxisOptions<Axis>(VolatilityForms.FrmTriggerLevels.GetAxis<ChartArea>(chartArea2, '\u0098', 201), false, 703, 648);
			VolatilityForms.FrmTriggerLevels.SetAxisFlag<Axis>(VolatilityForms.FrmTriggerLevels.GetAxis<ChartArea>(chartArea2, 'ü', 173), false, 'ϣ', 931);
			ResourceViews.ctlImpliedVolatilityStandard.SetLabelFont<Font, LabelStyle>(ResourceViews.ctlStockVolatility2.GetLabelStyle<Axis>(VolatilityForms.FrmTriggerLevels.GetAxis<ChartArea>(chartArea2, 'ϳ', 930), 'Ů', 345), new Font(ChartViews.ctlVolatilityCone.DecodeText(null, 1377525714, 3), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0))), '͡', 'ͽ');
			ResourceViews.ctlStockVolatility2.SetLabelColor<LabelStyle>(ResourceViews.ctlStockVolatility2.GetLabelStyle<Axis>(VolatilityForms.FrmTriggerLevels.GetAxis<ChartArea>(chartArea2, 'Á', 144), 'ȼ', 523), PriceLevelBook.PickColor('b', 121), 'φ', 994);
			ChartViews.CtlRealTimeImpliedVolatility.SetLabelText<LabelStyle, string>(ResourceViews.ctlStockVolatility2.GetLabelStyle<Axis>(VolatilityForms.FrmTriggerLevels.GetAxis<ChartArea>(chartArea2, 'ȯ', 638), 'Ŝ', 363), ResourceViews.CtlRealTimeImpliedVolatility.DecodeText(7, 1387049637, null, '\u0093'), 824, 804);
			ImpliedVolatilityChartPanel.StyleAxisColors<Axis>(VolatilityForms.FrmTriggerLevels.GetAxis<ChartArea>(chartArea2, 'ø', 169), PriceLevelBook.PickColor('Ʉ', 607), 'ì', 175);
			ResourceViews.ctlImpliedRealTime.SetGridColor<Grid>(ResourceViews.CtlRealTimeImpliedVolatility.GetGrid<Axis>(VolatilityForms.FrmTriggerLevels.GetAxis<ChartArea>(chartArea2, 'ς', 915), 732, 659), ChartViews.ctlHistoryProbabilityVolatilityCone.GetColor(274, 289), 62, '0');
			LayoutAccessor.SetGridDashStyle<Grid>(ResourceViews.CtlRealTimeImpliedVolatility.GetGrid<Axis>(VolatilityForms.FrmTriggerLevels.GetAxis<ChartArea>(chartArea2, '2', 99), 305, 382), ChartDashStyle.Dot, 162, 186);
			ResourceViews.ctlImpliedRealTime.SetGridColor<Grid>(PriceViews.CtlPriceLevelsView.GetAxisGrid<Axis>(VolatilityForms.FrmTriggerLevels.GetAxis<ChartArea>(chartArea2, 'þ', 175), 281, 284), PriceLevelBook.PickColor('ʽ', 678), 200, 'Æ');
			// stripLine3 and stripLine4 each get two colors, a border width of 2 and a value: 75
			// for stripLine3 and 25 for stripLine4. Both values lie 25 away from 50, one on each
			// side. Both lines are configured completely before either one is added.
			ChartHelpers.SetStripLineColor<StripLine>(stripLine3, PriceLevelBook.PickColor('ğ', 258), 828, 855);
			LayoutAccessor.SetStripColor<StripLine>(stripLine3, PriceLevelBook.PickColor('ą', 280), 168, 'Ø');
			PriceLevelBook.SetStripBorderWidth<StripLine>(stripLine3, 2, 'Ϗ', 966);
			// The value 75 is stored as a double; changing it only moves this strip line, because
			// stripLine4 carries its own value of 25.
			PriceViews.CtlSkewnessSimplifiedView.SetStripValue<StripLine>(stripLine3, 75D, 255, 199);
			ChartHelpers.SetStripLineColor<StripLine>(stripLine4, PriceLevelBook.PickColor('ɪ', 628), 111, 4);
			LayoutAccessor.SetStripColor<StripLine>(stripLine4, PriceLevelBook.PickColor('ϱ', 1007), 648, '˸');
			PriceLevelBook.SetStripBorderWidth<StripLine>(stripLine4, 2, 'ɯ', 614);
			// After this call both strip lines are complete. The two Add statements that follow
			// attach stripLine3 and then stripLine4 to the same chartArea2 axis, in that order.
			PriceViews.CtlSkewnessSimplifiedView.SetStripValue<StripLine>(stripLine4, 25D, 532, 556);
			((Collection<StripLine>)ResourceViews.CtlRealTimeImpliedVolatility.GetStripLines<Axis>(VolatilityForms.FrmTriggerLevels.GetAxis<ChartArea>(chartArea2, '˚', 651), 766, '˧')).Add(stripLine3);
			((Collection<StripLine>)ResourceViews.CtlRealTimeImpliedVolatility.GetStripLines<Axis>(VolatilityForms.FrmTriggerLevels.GetAxis<ChartArea>(chartArea2, 'ȇ', 598), 118, 'o')).Add(stripLine4);
			// Same bottom-to-top title orientation as the matching chartArea1 axis, followed by
			// that axis's title text, a 9.75 pt bold font and its colors.
			LayoutAccessor.SetTextOrientation<Axis>(VolatilityForms.FrmTriggerLevels.GetAxis<ChartArea>(chartArea2, 'Ɛ', 449), TextOrientation.Rotated270, 'đ', 274);
			ResourceViews.ctlStockVolatility2.SetAxisText<Axis, string>(VolatilityForms.FrmTriggerLevels.GetAxis<ChartArea>(chartArea2, '·', 982), ChartViews.ctlHistoryProbabilityVolatilityCone.DecodeText(2, 96587590, 12L), 'ɓ', 559);
			VolatilityForms.FrmTriggerLevels.SetAxisFont<Axis, Font>(VolatilityForms.FrmTriggerLevels.GetAxis<ChartArea>(chartArea2, '-', 124), new Font(ChartViews.ctlVolatilityCone.DecodeText(null, 1377525712, 1), 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0))), '\u0017', 'B');
			ImpliedVolatilityChartPanel.StyleAxisColors<Axis>(VolatilityForms.FrmTriggerLevels.GetAxis<ChartArea>(chartArea2, 'ς', 915), PriceLevelBook.PickColor('\u0097', 140), 'Ϛ', 926);
			// As with chartArea1, two SetAreaColor calls with different colors surround a
			// TopBottom gradient call, and the same order should be kept.
			ResourceViews.CtlSkewness.SetAreaColor<ChartArea>(chartArea2, PriceLevelBook.PickColor('Ώ', 915), 631, 593);
			ResourceViews.ctlImpliedVolatilityStandard.SetAreaGradient<ChartArea>(chartArea2, GradientStyle.TopBottom, 102, 19);
			ResourceViews.CtlSkewness.SetAreaColor<ChartArea>(chartArea2, PriceLevelBook.PickColor('ƍ', 401), 10, 45);
			// chartArea2's name is passed with the same DecodeText arguments as series14's text
			// call. After this, both areas are added to the chart, chartArea1 first at index 0 and
			// chartArea2 at index 1.
			PriceViews.CtlPriceLevelsView.SetElementName<ChartNamedElement, string>(chartArea2, ResourceViews.CtlSkewness.DecodeText(7, 1281523346, null), '˳', 661);
			((Collection<ChartArea>)ResourceViews.CtlHistoricalImpliedComparison.GetChartAreas<Chart>(this.chartControls.Chart, 674, 'ʉ')).Add(chartArea1);
			((Collection<ChartArea>)ResourceViews.CtlHistoricalImpliedComparison.GetChartAreas<Chart>(this.chartControls.Chart, 688, 'ʛ')).Add(chartArea2);
			// ApplyResource reads further chart properties from the resource manager. It runs
			// after both areas are in the chart, so anything it sets on the chart starts from the
			// areas already in place.
			ImpliedVolatilityChartPanel.ApplyResource<object, ComponentResourceManager, string>(resources, this.chartControls.Chart, ChartViews.ctlVolatilityCone.DecodeText(null, 1377524760, 8), 695, 'ʣ');
			// legend1 is centered and docked at the top, and legend2 is centered and docked at the
			// bottom. Each gets colors, a 9 pt regular font and a false flag before it is named.
			// legend1 is added to the chart's Legends before legend2.
			VolatilityProperties.Resources.SetLegendAlignment<Legend>(legend1, StringAlignment.Center, 881, '͆');
			ResourceViews.CtlSkewness.SetLegendColor<Legend>(legend1, PriceLevelBook.PickColor('ˎ', 722), 847, 860);
			ResourceViews.CtlHistoricalImpliedComparison.SetLegendDocking<Legend>(legend1, Docking.Top, '̞', 834);
			ComparisonViews.CtlHistoricalImpliedComparison.SetLegendFont<Legend, Font>(legend1, new Font(ChartViews.ctlVolatilityCone.DecodeText(null, 1377525719, 6), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0))), 'ʠ', 'ʯ');
			ChartViews.CtlRealTimeImpliedVolatility.SetLegendColor<Legend>(legend1, PriceLevelBook.PickColor('£', 184), 188, 186);
			ResourceViews.ctlImpliedVolatilityStandard.SetLegendFlag<Legend>(legend1, false, 'c', '9');
			PriceViews.CtlPriceLevelsView.SetElementName<ChartNamedElement, string>(legend1, ResourceViews.CtlSkewness.DecodeText(2, 1281522200, null), 'ɓ', 565);
			// legend2 repeats legend1's steps with Docking.Bottom in place of Docking.Top, and it
			// receives its SetLegendFlag call twice, both times with false.
			VolatilityProperties.Resources.SetLegendAlignment<Legend>(legend2, StringAlignment.Center, 612, 'ɓ');
			ResourceViews.CtlSkewness.SetLegendColor<Legend>(legend2, PriceLevelBook.PickColor('Ĥ', 312), 163, 176);
			ResourceViews.CtlHistoricalImpliedComparison.SetLegendDocking<Legend>(legend2, Docking.Bottom, 'ʇ', 731);
			ResourceViews.ctlImpliedVolatilityStandard.SetLegendFlag<Legend>(legend2, false, 'ũ', 'Ĳ');
			ComparisonViews.CtlHistoricalImpliedComparison.SetLegendFont<Legend, Font>(legend2, new Font(ChartViews.ctlVolatilityCone.DecodeText(null, 1377525712, 1), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0))), 'ȃ', 'Ȍ');
			ChartViews.CtlRealTimeImpliedVolatility.SetLegendColor<Legend>(legend2, PriceLevelBook.PickColor('»', 160), 742, 736);
			ResourceViews.ctlImpliedVolatilityStandard.SetLegendFlag<Legend>(legend2, false, 'χ', 'Ν');
			// Legend names matter because each series receives a legend string through
			// SetSeriesLegend. For example, series3, series4 and series5 make identical
			// SetSeriesLegend DecodeText calls, as do series6 and series7, and series2 and
			// series8.
			PriceViews.CtlPriceLevelsView.SetElementName<ChartNamedElement, string>(legend2, ChartViews.ctlVolatilityCone.DecodeText(null, 1377524906, 5), 'Ń', 293);
			((Collection<Legend>)SkewnessSettingsForm.GetLegends<Chart>(this.chartControls.Chart, 142, 'Í')).Add(legend1);
			((Collection<Legend>)SkewnessSettingsForm.GetLegends<Chart>(this.chartControls.Chart, 73, '\n')).Add(legend2);
			// The chart's control name is set only after its areas and legends are in place; its
			// series and titles are added after this.
			SkewnessSettingsForm.SetControlName<string, Control>(this.chartControls.Chart, ChartViews.ctlVolatilityCone.DecodeText(null, 1377524756, 4), 'ć', 379);
			// series1 is the only series given a TopBottom gradient. It is also the only one
			// without a SetSeriesAxisType call, so it keeps the default axis type, while series2
			// to series17 are all set to AxisType.Secondary.
			ResourceViews.ctlImpliedVolatilityStandard.SetSeriesGradient<DataPointCustomProperties>(series1, GradientStyle.TopBottom, 979, 937);
			VolatilityProperties.Resources.SetSeriesColor<DataPointCustomProperties>(series1, PriceViews.CtlSkewnessSimplifiedView.MakeArgbColor(32, 0, 0, 128, 110, 111), 'ª', 206);
			// Each series gets two ApplyPointColors calls. For series1 they pass different colors,
			// one built from 128, 255, 255, 255 and one from 32, 0, 192, 255, so when changing its
			// look keep both calls in their order.
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(series1, PriceViews.CtlSkewnessSimplifiedView.MakeArgbColor(128, 255, 255, 255, 63, 62), 591, 613);
			// SetSeriesValue receives 2 for every series except series8 and series16, which
			// receive 3; check those two first when a value has to change for all series.
			ResourceViews.ctlImpliedRealTime.SetSeriesValue<DataPointCustomProperties>(series1, 2, 516, 559);
			ChartViews.IVCompareDataSerializationSupport.SetSeriesText<Series, string>(series1, ChartViews.ctlVolatilityCone.DecodeText(null, 1377525615, 6), '˃', 737);
			// Eight series are Area (series1 and series9 to series15) and nine are Line (series2
			// to series8, series16 and series17), which adds up to the seventeen added to the
			// chart.
			ImpliedVolatilityChartPanel.SetSeriesChartType<Series>(series1, SeriesChartType.Area, 'Ϧ', 999);
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(series1, PriceViews.CtlSkewnessSimplifiedView.MakeArgbColor(32, 0, 192, 255, 917, 916), 997, 972);
			ChartStyleHelpers.SetXValueIndexed<Series>(series1, true, 995, 913);
			// Each series is also given an element name with SetElementName; together with the
			// legend string, this name is how the series is found by name inside the chart.
			ImpliedVolatilityChartPanel.SetSeriesLegend<Series, string>(series1, ResourceViews.CtlSkewness.DecodeText(7, 1281522205, null), 'ϓ', 'Ϟ');
			PriceViews.CtlPriceLevelsView.SetElementName<ChartNamedElement, string>(series1, ChartViews.ctlHistoryProbabilityVolatilityCone.DecodeText(7, 96587530, 6L), '\u038D', 1003);
			// Series1 to series15 use ChartValueType.Date for X values, while series16 and
			// series17 use DateTime. Only those last two are typed to carry a time of day.
			ChartHelpers.SetSeriesXValueType<Series>(series1, ChartValueType.Date, 904, 907);
			// Series2 to series7 share one shape: Line type, a value of 2, indexed dates, a
			// secondary axis type, and two ApplyPointColors calls whose four leading values match
			// (192, 158, 38, 38 for series2). Changing one of those colors means changing both
			// calls.
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(series2, PriceViews.CtlSkewnessSimplifiedView.MakeArgbColor(192, 158, 38, 38, 281, 280), 675, 649);
			ResourceViews.ctlImpliedRealTime.SetSeriesValue<DataPointCustomProperties>(series2, 2, 610, 585);
			ChartViews.IVCompareDataSerializationSupport.SetSeriesText<Series, string>(series2, ChartViews.ctlVolatilityCone.DecodeText(null, 1377525601, 8), '̐', 818);
			ImpliedVolatilityChartPanel.SetSeriesChartType<Series>(series2, SeriesChartType.Line, 'ŵ', 372);
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(series2, PriceViews.CtlSkewnessSimplifiedView.MakeArgbColor(192, 158, 38, 38, 66, 67), 452, 493);
			ChartStyleHelpers.SetXValueIndexed<Series>(series2, true, 349, 303);
			ImpliedVolatilityChartPanel.SetSeriesLegend<Series, string>(series2, ResourceViews.CtlSkewness.DecodeText(8, 1281522194, null), 'Ͳ', 'Ϳ');
			PriceViews.CtlPriceLevelsView.SetElementName<ChartNamedElement, string>(series2, ResourceViews.CtlSkewness.DecodeText(8, 1281523424, null), '̩', 847);
			ChartHelpers.SetSeriesXValueType<Series>(series2, ChartValueType.Date, 263, 260);
			// AxisType.Secondary is passed from here on for every remaining series.
			ResourceViews.ctlStockVolatility2.SetSeriesAxisType<Series>(series2, AxisType.Secondary, 325, 372);
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(series3, PriceViews.CtlSkewnessSimplifiedView.MakeArgbColor(192, 50, 247, 247, 601, 600), 210, 248);
			ResourceViews.ctlImpliedRealTime.SetSeriesValue<DataPointCustomProperties>(series3, 2, 298, 257);
			ChartViews.IVCompareDataSerializationSupport.SetSeriesText<Series, string>(series3, ChartViews.ctlVolatilityCone.DecodeText(null, 1377525614, 7), 'ͷ', 853);
			ImpliedVolatilityChartPanel.SetSeriesChartType<Series>(series3, SeriesChartType.Line, 'Ņ', 324);
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(series3, PriceViews.CtlSkewnessSimplifiedView.MakeArgbColor(192, 50, 247, 247, 524, 525), 621, 580);
			ChartStyleHelpers.SetXValueIndexed<Series>(series3, true, 536, 618);
			ImpliedVolatilityChartPanel.SetSeriesLegend<Series, string>(series3, ResourceViews.CtlSkewness.DecodeText(5, 1281522207, null), '̥', '̨');
			PriceViews.CtlPriceLevelsView.SetElementName<ChartNamedElement, string>(series3, ResourceViews.CtlSkewness.DecodeText(0, 1281523453, null), 'ˮ', 648);
			ChartHelpers.SetSeriesXValueType<Series>(series3, ChartValueType.Date, 591, 588);
			ResourceViews.ctlStockVolatility2.SetSeriesAxisType<Series>(series3, AxisType.Secondary, 624, 577);
			// series4 passes the same SetSeriesText DecodeText arguments as series1, and the same
			// SetSeriesLegend arguments as series3 and series5.
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(series4, PriceViews.CtlSkewnessSimplifiedView.MakeArgbColor(192, 247, 247, 50, 596, 597), 693, 671);
			ResourceViews.ctlImpliedRealTime.SetSeriesValue<DataPointCustomProperties>(series4, 2, 343, 380);
			ChartViews.IVCompareDataSerializationSupport.SetSeriesText<Series, string>(series4, ChartViews.ctlVolatilityCone.DecodeText(null, 1377525615, 6), 'Ɏ', 620);
			ImpliedVolatilityChartPanel.SetSeriesChartType<Series>(series4, SeriesChartType.Line, 'ˎ', 719);
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(series4, PriceViews.CtlSkewnessSimplifiedView.MakeArgbColor(192, 247, 247, 50, 318, 319), 286, 311);
			ChartStyleHelpers.SetXValueIndexed<Series>(series4, true, 705, 691);
			ImpliedVolatilityChartPanel.SetSeriesLegend<Series, string>(series4, ResourceViews.CtlSkewness.DecodeText(5, 1281522207, null), 'ƥ', 'ƨ');
			PriceViews.CtlPriceLevelsView.SetElementName<ChartNamedElement, string>(series4, ResourceViews.CtlSkewness.DecodeText(0, 1281523446, null), 'ʄ', 738);
			ChartHelpers.SetSeriesXValueType<Series>(series4, ChartValueType.Date, 930, 929);
			ResourceViews.ctlStockVolatility2.SetSeriesAxisType<Series>(series4, AxisType.Secondary, 61, 12);
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(series5, PriceViews.CtlSkewnessSimplifiedView.MakeArgbColor(192, 247, 50, 247, 314, 315), 529, 571);
			ResourceViews.ctlImpliedRealTime.SetSeriesValue<DataPointCustomProperties>(series5, 2, 793, 818);
			ChartViews.IVCompareDataSerializationSupport.SetSeriesText<Series, string>(series5, ChartViews.ctlVolatilityCone.DecodeText(null, 1377525614, 7), '%', 7);
			ImpliedVolatilityChartPanel.SetSeriesChartType<Series>(series5, SeriesChartType.Line, '͂', 835);
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(series5, PriceViews.CtlSkewnessSimplifiedView.MakeArgbColor(192, 247, 50, 247, 633, 632), 252, 213);
			ChartStyleHelpers.SetXValueIndexed<Series>(series5, true, 470, 420);
			ImpliedVolatilityChartPanel.SetSeriesLegend<Series, string>(series5, ResourceViews.CtlSkewness.DecodeText(5, 1281522207, null), '̷', '̺');
			PriceViews.CtlPriceLevelsView.SetElementName<ChartNamedElement, string>(series5, ResourceViews.CtlSkewness.DecodeText(5, 1281523406, null), 'ĉ', 367);
			ChartHelpers.SetSeriesXValueType<Series>(series5, ChartValueType.Date, 939, 936);
			ResourceViews.ctlStockVolatility2.SetSeriesAxisType<Series>(series5, AxisType.Secondary, 527, 574);
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(series6, PriceViews.CtlSkewnessSimplifiedView.MakeArgbColor(192, 50, 247, 70, 700, 701), 63, 21);
			ResourceViews.ctlImpliedRealTime.SetSeriesValue<DataPointCustomProperties>(series6, 2, 672, 651);
			ChartViews.IVCompareDataSerializationSupport.SetSeriesText<Series, string>(series6, ChartViews.ctlVolatilityCone.DecodeText(null, 1377525611, 2), 'Ʀ', 388);
			ImpliedVolatilityChartPanel.SetSeriesChartType<Series>(series6, SeriesChartType.Line, 'Ŧ', 359);
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(series6, PriceViews.CtlSkewnessSimplifiedView.MakeArgbColor(192, 50, 247, 70, 291, 290), 98, 75);
			ChartStyleHelpers.SetXValueIndexed<Series>(series6, true, 601, 555);
			ImpliedVolatilityChartPanel.SetSeriesLegend<Series, string>(series6, ResourceViews.CtlSkewness.DecodeText(1, 1281522203, null), 'T', 'Y');
			PriceViews.CtlPriceLevelsView.SetElementName<ChartNamedElement, string>(series6, ResourceViews.CtlSkewness.DecodeText(5, 1281523416, null), 'ϲ', 916);
			ChartHelpers.SetSeriesXValueType<Series>(series6, ChartValueType.Date, 221, 222);
			ResourceViews.ctlStockVolatility2.SetSeriesAxisType<Series>(series6, AxisType.Secondary, 703, 654);
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(series7, PriceViews.CtlSkewnessSimplifiedView.MakeArgbColor(192, 247, 50, 70, 747, 746), 856, 882);
			ResourceViews.ctlImpliedRealTime.SetSeriesValue<DataPointCustomProperties>(series7, 2, 608, 587);
			ChartViews.IVCompareDataSerializationSupport.SetSeriesText<Series, string>(series7, ChartViews.ctlVolatilityCone.DecodeText(null, 1377525614, 7), 'ȑ', 563);
			ImpliedVolatilityChartPanel.SetSeriesChartType<Series>(series7, SeriesChartType.Line, 'Ȋ', 523);
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(series7, PriceViews.CtlSkewnessSimplifiedView.MakeArgbColor(192, 247, 50, 70, 596, 597), 928, 905);
			ChartStyleHelpers.SetXValueIndexed<Series>(series7, true, 934, 980);
			ImpliedVolatilityChartPanel.SetSeriesLegend<Series, string>(series7, ResourceViews.CtlSkewness.DecodeText(1, 1281522203, null), 'į', 'Ģ');
			PriceViews.CtlPriceLevelsView.SetElementName<ChartNamedElement, string>(series7, ResourceViews.CtlSkewness.DecodeText(8, 1281523423, null), 'í', 139);
			ChartHelpers.SetSeriesXValueType<Series>(series7, ChartValueType.Date, 539, 536);
			ResourceViews.ctlStockVolatility2.SetSeriesAxisType<Series>(series7, AxisType.Secondary, 820, 773);
			// series8 takes its colors from VolatilityProperties.Resources.MakeColor instead of
			// MakeArgbColor, and it is the first series whose SetSeriesValue argument is 3 rather
			// than 2.
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(series8, VolatilityProperties.Resources.MakeColor(253, 158, 38, '˕', '˳'), 613, 591);
			ResourceViews.ctlImpliedRealTime.SetSeriesValue<DataPointCustomProperties>(series8, 3, 807, 780);
			ChartViews.IVCompareDataSerializationSupport.SetSeriesText<Series, string>(series8, ChartViews.ctlVolatilityCone.DecodeText(null, 1377525613, 4), '\u008E', 172);
			ImpliedVolatilityChartPanel.SetSeriesChartType<Series>(series8, SeriesChartType.Line, 'ǲ', 499);
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(series8, VolatilityProperties.Resources.MakeColor(253, 158, 38, '\u008C', 'ª'), 825, 784);
			ChartStyleHelpers.SetXValueIndexed<Series>(series8, true, 312, 330);
			ImpliedVolatilityChartPanel.SetSeriesLegend<Series, string>(series8, ResourceViews.CtlSkewness.DecodeText(8, 1281522194, null), '̉', '̄');
			PriceViews.CtlPriceLevelsView.SetElementName<ChartNamedElement, string>(series8, ChartViews.ctlHistoryProbabilityVolatilityCone.DecodeText(5, 96587525, 11L), '͇', 801);
			ChartHelpers.SetSeriesXValueType<Series>(series8, ChartValueType.Date, 944, 947);
			ResourceViews.ctlStockVolatility2.SetSeriesAxisType<Series>(series8, AxisType.Secondary, 654, 703);
			// Series9 to series15 are Area series. Each starts with a MakeColor color and then
			// gets a MakeArgbColor color whose leading value is 64, except series11 and series13,
			// which use 32.
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(series9, VolatilityProperties.Resources.MakeColor(158, 38, 38, 'ʸ', 'ʞ'), 922, 944);
			ResourceViews.ctlImpliedRealTime.SetSeriesValue<DataPointCustomProperties>(series9, 2, 332, 359);
			ChartViews.IVCompareDataSerializationSupport.SetSeriesText<Series, string>(series9, ResourceViews.CtlSkewness.DecodeText(1, 1281523348, null), '\u00A0', 130);
			// series9 passes the same SetSeriesText DecodeText arguments as series13 and as
			// title5's DockedToChartArea, which ties these three to one shared string.
			ImpliedVolatilityChartPanel.SetSeriesChartType<Series>(series9, SeriesChartType.Area, 'Ȣ', 547);
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(series9, PriceViews.CtlSkewnessSimplifiedView.MakeArgbColor(64, 158, 38, 38, 375, 374), 1000, 961);
			ChartStyleHelpers.SetXValueIndexed<Series>(series9, true, 309, 327);
			ImpliedVolatilityChartPanel.SetSeriesLegend<Series, string>(series9, ChartViews.ctlVolatilityCone.DecodeText(null, 1377524906, 5), 'ĳ', 'ľ');
			PriceViews.CtlPriceLevelsView.SetElementName<ChartNamedElement, string>(series9, ResourceViews.CtlRealTimeImpliedVolatility.DecodeText(5, 1387050777, null, '\u0007'), 'Y', 63);
			ChartHelpers.SetSeriesXValueType<Series>(series9, ChartValueType.Date, 283, 280);
			ResourceViews.ctlStockVolatility2.SetSeriesAxisType<Series>(series9, AxisType.Secondary, 1002, 987);
			// series10 follows the series9 pattern with its own color values, 50, 247, 247, and a
			// leading 64 on the second color.
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(series10, VolatilityProperties.Resources.MakeColor(50, 247, 247, '>', '\u0018'), 712, 738);
			ResourceViews.ctlImpliedRealTime.SetSeriesValue<DataPointCustomProperties>(series10, 2, 921, 946);
			ChartViews.IVCompareDataSerializationSupport.SetSeriesText<Series, string>(series10, ResourceViews.CtlSkewness.DecodeText(6, 1281523347, null), 'Á', 227);
			ImpliedVolatilityChartPanel.SetSeriesChartType<Series>(series10, SeriesChartType.Area, 'ũ', 360);
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(series10, PriceViews.CtlSkewnessSimplifiedView.MakeArgbColor(64, 50, 247, 247, 982, 983), 224, 201);
			ChartStyleHelpers.SetXValueIndexed<Series>(series10, true, 444, 462);
			ImpliedVolatilityChartPanel.SetSeriesLegend<Series, string>(series10, ChartViews.ctlVolatilityCone.DecodeText(null, 1377524904, 7), 'Ȥ', 'ȩ');
			PriceViews.CtlPriceLevelsView.SetElementName<ChartNamedElement, string>(series10, ResourceViews.CtlSkewness.DecodeText(4, 1281523501, null), 'ͫ', 781);
			ChartHelpers.SetSeriesXValueType<Series>(series10, ChartValueType.Date, 657, 658);
			ResourceViews.ctlStockVolatility2.SetSeriesAxisType<Series>(series10, AxisType.Secondary, 768, 817);
			// series11 and series12 pass identical SetSeriesText arguments, the same ones given to
			// title3's DockedToChartArea.
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(series11, VolatilityProperties.Resources.MakeColor(247, 247, 50, 'ǝ', 'ǻ'), 950, 924);
			ResourceViews.ctlImpliedRealTime.SetSeriesValue<DataPointCustomProperties>(series11, 2, 56, 19);
			ChartViews.IVCompareDataSerializationSupport.SetSeriesText<Series, string>(series11, ResourceViews.CtlSkewness.DecodeText(0, 1281523349, null), '\u038B', 937);
			ImpliedVolatilityChartPanel.SetSeriesChartType<Series>(series11, SeriesChartType.Area, '¹', 184);
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(series11, PriceViews.CtlSkewnessSimplifiedView.MakeArgbColor(32, 247, 247, 50, 914, 915), 949, 924);
			ChartStyleHelpers.SetXValueIndexed<Series>(series11, true, 977, 931);
			ImpliedVolatilityChartPanel.SetSeriesLegend<Series, string>(series11, ChartViews.ctlVolatilityCone.DecodeText(null, 1377524907, 4), 'Χ', 'Ϊ');
			PriceViews.CtlPriceLevelsView.SetElementName<ChartNamedElement, string>(series11, ChartViews.ctlVolatilityCone.DecodeText(null, 1377524708, 4), 'ϒ', 948);
			ChartHelpers.SetSeriesXValueType<Series>(series11, ChartValueType.Date, 917, 918);
			ResourceViews.ctlStockVolatility2.SetSeriesAxisType<Series>(series11, AxisType.Secondary, 624, 577);
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(series12, VolatilityProperties.Resources.MakeColor(247, 50, 247, 'ġ', 'ć'), 798, 820);
			ResourceViews.ctlImpliedRealTime.SetSeriesValue<DataPointCustomProperties>(series12, 2, 434, 409);
			ChartViews.IVCompareDataSerializationSupport.SetSeriesText<Series, string>(series12, ResourceViews.CtlSkewness.DecodeText(0, 1281523349, null), 'Κ', 952);
			ImpliedVolatilityChartPanel.SetSeriesChartType<Series>(series12, SeriesChartType.Area, 'Ą', 261);
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(series12, PriceViews.CtlSkewnessSimplifiedView.MakeArgbColor(64, 247, 50, 247, 211, 210), 512, 553);
			ChartStyleHelpers.SetXValueIndexed<Series>(series12, true, 747, 665);
			ImpliedVolatilityChartPanel.SetSeriesLegend<Series, string>(series12, ChartViews.ctlVolatilityCone.DecodeText(null, 1377524909, 2), 'ŉ', 'ń');
			PriceViews.CtlPriceLevelsView.SetElementName<ChartNamedElement, string>(series12, ChartViews.ctlHistoryProbabilityVolatilityCone.DecodeText(6, 96587538, 13L), '̼', 858);
			ChartHelpers.SetSeriesXValueType<Series>(series12, ChartValueType.Date, 147, 144);
			ResourceViews.ctlStockVolatility2.SetSeriesAxisType<Series>(series12, AxisType.Secondary, 809, 792);
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(series13, VolatilityProperties.Resources.MakeColor(50, 247, 70, 'ķ', 'đ'), 598, 636);
			ResourceViews.ctlImpliedRealTime.SetSeriesValue<DataPointCustomProperties>(series13, 2, 993, 970);
			ChartViews.IVCompareDataSerializationSupport.SetSeriesText<Series, string>(series13, ResourceViews.CtlSkewness.DecodeText(1, 1281523348, null), '̑', 819);
			ImpliedVolatilityChartPanel.SetSeriesChartType<Series>(series13, SeriesChartType.Area, 'ɧ', 614);
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(series13, PriceViews.CtlSkewnessSimplifiedView.MakeArgbColor(32, 50, 247, 70, 481, 480), 106, 67);
			ChartStyleHelpers.SetXValueIndexed<Series>(series13, true, 832, 818);
			ImpliedVolatilityChartPanel.SetSeriesLegend<Series, string>(series13, ChartViews.ctlVolatilityCone.DecodeText(null, 1377524909, 2), 'ĉ', 'Ą');
			PriceViews.CtlPriceLevelsView.SetElementName<ChartNamedElement, string>(series13, ResourceViews.CtlRealTimeImpliedVolatility.DecodeText(6, 1387050762, null, 'É'), 'ɋ', 557);
			ChartHelpers.SetSeriesXValueType<Series>(series13, ChartValueType.Date, 646, 645);
			ResourceViews.ctlStockVolatility2.SetSeriesAxisType<Series>(series13, AxisType.Secondary, 620, 605);
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(series14, VolatilityProperties.Resources.MakeColor(247, 50, 70, 'Ę', 'ľ'), 63, 21);
			ResourceViews.ctlImpliedRealTime.SetSeriesValue<DataPointCustomProperties>(series14, 2, 142, 165);
			ChartViews.IVCompareDataSerializationSupport.SetSeriesText<Series, string>(series14, ResourceViews.CtlSkewness.DecodeText(7, 1281523346, null), 'ƃ', 417);
			ImpliedVolatilityChartPanel.SetSeriesChartType<Series>(series14, SeriesChartType.Area, '¤', 165);
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(series14, PriceViews.CtlSkewnessSimplifiedView.MakeArgbColor(64, 247, 50, 70, 376, 377), 67, 106);
			ChartStyleHelpers.SetXValueIndexed<Series>(series14, true, 52, 70);
			ImpliedVolatilityChartPanel.SetSeriesLegend<Series, string>(series14, ChartViews.ctlVolatilityCone.DecodeText(null, 1377524906, 5), '̳', '̾');
			PriceViews.CtlPriceLevelsView.SetElementName<ChartNamedElement, string>(series14, ResourceViews.CtlSkewness.DecodeText(6, 1281523519, null), 'ĩ', 335);
			ChartHelpers.SetSeriesXValueType<Series>(series14, ChartValueType.Date, 987, 984);
			ResourceViews.ctlStockVolatility2.SetSeriesAxisType<Series>(series14, AxisType.Secondary, 586, 635);
			// series15 passes the same SetSeriesText arguments as series17, so whatever that
			// string selects is shared by the last Area series and the last Line series.
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(series15, VolatilityProperties.Resources.MakeColor(253, 158, 38, 'Ȃ', 'Ȥ'), 295, 269);
			ResourceViews.ctlImpliedRealTime.SetSeriesValue<DataPointCustomProperties>(series15, 2, 202, 225);
			ChartViews.IVCompareDataSerializationSupport.SetSeriesText<Series, string>(series15, ResourceViews.CtlSkewness.DecodeText(3, 1281523350, null), 'Ų', 336);
			ImpliedVolatilityChartPanel.SetSeriesChartType<Series>(series15, SeriesChartType.Area, 'ū', 362);
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(series15, PriceViews.CtlSkewnessSimplifiedView.MakeArgbColor(64, 253, 158, 38, 1015, 1014), 438, 415);
			ChartStyleHelpers.SetXValueIndexed<Series>(series15, true, 717, 703);
			ImpliedVolatilityChartPanel.SetSeriesLegend<Series, string>(series15, ChartViews.ctlVolatilityCone.DecodeText(null, 1377524910, 1), '̢', '̯');
			PriceViews.CtlPriceLevelsView.SetElementName<ChartNamedElement, string>(series15, ChartViews.ctlVolatilityCone.DecodeText(null, 1377524722, 2), 'ď', 361);
			ChartHelpers.SetSeriesXValueType<Series>(series15, ChartValueType.Date, 664, 667);
			ResourceViews.ctlStockVolatility2.SetSeriesAxisType<Series>(series15, AxisType.Secondary, 610, 595);
			// series16 is a Line series with a value of 3, like series8, and it uses the same
			// MakeColor values as series8 and series15. It is one of the two series typed
			// DateTime.
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(series16, VolatilityProperties.Resources.MakeColor(253, 158, 38, 'Ζ', 'ΰ'), 130, 168);
			ResourceViews.ctlImpliedRealTime.SetSeriesValue<DataPointCustomProperties>(series16, 3, 315, 272);
			ChartViews.IVCompareDataSerializationSupport.SetSeriesText<Series, string>(series16, ResourceViews.CtlSkewness.DecodeText(4, 1281523345, null), 'Ǥ', 454);
			ImpliedVolatilityChartPanel.SetSeriesChartType<Series>(series16, SeriesChartType.Line, 'ͧ', 870);
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(series16, VolatilityProperties.Resources.MakeColor(253, 158, 38, 'D', 'b'), 359, 334);
			ChartStyleHelpers.SetXValueIndexed<Series>(series16, true, 713, 699);
			ImpliedVolatilityChartPanel.SetSeriesLegend<Series, string>(series16, ChartViews.ctlVolatilityCone.DecodeText(null, 1377524911, 0), '\u0097', '\u009A');
			PriceViews.CtlPriceLevelsView.SetElementName<ChartNamedElement, string>(series16, ResourceViews.CtlRealTimeImpliedVolatility.DecodeText(4, 1387050875, null, 'É'), '͆', 800);
			// DateTime here, Date for series1 to series15; data added to this series may carry a
			// time of day that the Date-typed series do not expect.
			ChartHelpers.SetSeriesXValueType<Series>(series16, ChartValueType.DateTime, 634, 633);
			ResourceViews.ctlStockVolatility2.SetSeriesAxisType<Series>(series16, AxisType.Secondary, 196, 245);
			// series17 is the only series given a dash style (ChartDashStyle.Dot). Both of its
			// color calls use ctlHistoryProbabilityVolatilityCone.GetColor rather than a numeric
			// color constructor.
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(series17, ChartViews.ctlHistoryProbabilityVolatilityCone.GetColor(69, 113), 95, 117);
			LayoutAccessor.SetSeriesDashStyle<DataPointCustomProperties>(series17, ChartDashStyle.Dot, 'ǵ', 467);
			ResourceViews.ctlImpliedRealTime.SetSeriesValue<DataPointCustomProperties>(series17, 2, 977, 1018);
			ChartViews.IVCompareDataSerializationSupport.SetSeriesText<Series, string>(series17, ResourceViews.CtlSkewness.DecodeText(3, 1281523350, null), '˛', 761);
			ImpliedVolatilityChartPanel.SetSeriesChartType<Series>(series17, SeriesChartType.Line, 'L', 77);
			ChartHelpers.ApplyPointColors<DataPointCustomProperties>(series17, ChartViews.ctlHistoryProbabilityVolatilityCone.GetColor(1014, 962), 999, 974);
			ChartStyleHelpers.SetXValueIndexed<Series>(series17, true, 520, 634);
			ImpliedVolatilityChartPanel.SetSeriesLegend<Series, string>(series17, ChartViews.ctlVolatilityCone.DecodeText(null, 1377524904, 7), 'Ɨ', 'ƚ');
			PriceViews.CtlPriceLevelsView.SetElementName<ChartNamedElement, string>(series17, ChartViews.ctlVolatilityCone.DecodeText(null, 1377524615, 3), 'Ď', 360);
			ChartHelpers.SetSeriesXValueType<Series>(series17, ChartValueType.DateTime, 320, 323);
			// The Add statements that follow put series1 at index 0 through series17 at index 16.
			// The chart draws series in collection order, so later series paint over earlier ones
			// where they overlap.
			ResourceViews.ctlStockVolatility2.SetSeriesAxisType<Series>(series17, AxisType.Secondary, 278, 295);
			((Collection<Series>)PriceViews.CtlPriceLevelsView.GetSeries<Chart>(this.chartControls.Chart, 794, 858)).Add(series1);
			((Collection<Series>)PriceViews.CtlPriceLevelsView.GetSeries<Chart>(this.chartControls.Chart, 455, 391)).Add(series2);
			((Collection<Series>)PriceViews.CtlPriceLevelsView.GetSeries<Chart>(this.chartControls.Chart, 273, 337)).Add(series3);
			((Collection<Series>)PriceViews.CtlPriceLevelsView.GetSeries<Chart>(this.chartControls.Chart, 148, 212)).Add(series4);
			((Collection<Series>)PriceViews.CtlPriceLevelsView.GetSeries<Chart>(this.chartControls.Chart, 967, 903)).Add(series5);
			((Collection<Series>)PriceViews.CtlPriceLevelsView.GetSeries<Chart>(this.chartControls.Chart, 841, 777)).Add(series6);
			((Collection<Series>)PriceViews.CtlPriceLevelsView.GetSeries<Chart>(this.chartControls.Chart, 47, 111)).Add(series7);
			((Collection<Series>)PriceViews.CtlPriceLevelsView.GetSeries<Chart>(this.chartControls.Chart, 423, 487)).Add(series8);
			((Collection<Series>)PriceViews.CtlPriceLevelsView.GetSeries<Chart>(this.chartControls.Chart, 555, 619)).Add(series9);
			((Collection<Series>)PriceViews.CtlPriceLevelsView.GetSeries<Chart>(this.chartControls.Chart, 496, 432)).Add(series10);
			((Collection<Series>)PriceViews.CtlPriceLevelsView.GetSeries<Chart>(this.chartControls.Chart, 33, 97)).Add(series11);
			((Collection<Series>)PriceViews.CtlPriceLevelsView.GetSeries<Chart>(this.chartControls.Chart, 60, 124)).Add(series12);
			((Collection<Series>)PriceViews.CtlPriceLevelsView.GetSeries<Chart>(this.chartControls.Chart, 637, 573)).Add(series13);
			((Collection<Series>)PriceViews.CtlPriceLevelsView.GetSeries<Chart>(this.chartControls.Chart, 223, 159)).Add(series14);
			((Collection<Series>)PriceViews.CtlPriceLevelsView.GetSeries<Chart>(this.chartControls.Chart, 721, 657)).Add(series15);
			((Collection<Series>)PriceViews.CtlPriceLevelsView.GetSeries<Chart>(this.chartControls.Chart, 961, 897)).Add(series16);
			((Collection<Series>)PriceViews.CtlPriceLevelsView.GetSeries<Chart>(this.chartControls.Chart, 288, 352)).Add(series17);
			// title1 is styled through helpers: BottomLeft alignment, Docking.Bottom, an 11.25 pt
			// regular font (15 pixels at 96 DPI, 11.25 × 96 / 72) and a PickColor color.
			VolatilityProperties.Resources.SetTitleAlignment<Title>(title1, ContentAlignment.BottomLeft, 472, 434);
			PriceViews.CtlPriceLevelsView.SetTitleText<Title, string>(title1, ChartViews.ctlVolatilityCone.DecodeText(null, 1377525614, 7), 733, 'ʎ');
			ResourceViews.CtlHistoricalImpliedComparison.SetTitleDocking<Title>(title1, Docking.Bottom, 684, '˯');
			ChartHelpers.SetTitleFont<Font, Title>(title1, new Font(ChartViews.ctlVolatilityCone.DecodeText(null, 1377525718, 7), 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0))), '\u0005', 83);
			VolatilityControls.ctlVolatility.SetTitleColor<Title>(title1, PriceLevelBook.PickColor('ċ', 272), 267, 'Ż');
			// These direct assignments run after the helper calls above, so any property that both
			// touch ends up with the values set here.
			title1.Name = ResourceViews.CtlSkewness.DecodeText(1, 1281522285, null);
			title1.Text = ChartViews.ctlVolatilityCone.DecodeText(null, 1377525519, 6);
			// title2 is set with plain properties. DockedToChartArea has to equal the Name of an
			// area in ChartAreas for the title to sit inside that area, and Docking.Bottom puts it
			// at the area's lower edge.
			title2.DockedToChartArea = ChartViews.ctlVolatilityCone.DecodeText(null, 1377525610, 3);
			title2.Docking = Docking.Bottom;
			// A 36 pt bold font is 48 pixels at 96 DPI. With an alpha of 32 out of 255, about 12.5
			// percent opacity, the white text shows only as a faint overlay on the area beneath
			// it.
			title2.Font = new Font(ChartViews.ctlVolatilityCone.DecodeText(null, 1377525715, 2), 36F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			title2.ForeColor = Color.FromArgb(32, 255, 255, 255);
			title2.Name = ResourceViews.CtlRealTimeImpliedVolatility.DecodeText(5, 1387049977, null, 'C');
			title2.Text = ResourceViews.CtlRealTimeImpliedVolatility.DecodeText(7, 1387049749, null, '%');
			// title3 is an opaque white, 11.25 pt regular title at BottomLeft, docked Bottom. Its
			// DockedToChartArea call uses the same arguments as the SetSeriesText calls of
			// series11 and series12.
			title3.Alignment = ContentAlignment.BottomLeft;
			title3.DockedToChartArea = ResourceViews.CtlSkewness.DecodeText(0, 1281523349, null);
			title3.Docking = Docking.Bottom;
			title3.Font = new Font(ChartViews.ctlVolatilityCone.DecodeText(null, 1377525714, 3), 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			title3.ForeColor = Color.White;
			title3.Name = ChartViews.ctlVolatilityCone.DecodeText(null, 1377525534, 1);
			title3.Text = ChartViews.ctlVolatilityCone.DecodeText(null, 1377525516, 5);
			// title4 is aligned MiddleLeft with no Docking set here, so it uses the chart
			// library's default docking. It uses an 18 pt bold font (24 pixels at 96 DPI) and the
			// same faint alpha-32 white as title2.
			title4.Alignment = ContentAlignment.MiddleLeft;
			title4.DockedToChartArea = ResourceViews.CtlSkewness.DecodeText(8, 1281523357, null);
			title4.Font = new Font(ChartViews.ctlVolatilityCone.DecodeText(null, 1377525717, 4), 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			title4.ForeColor = Color.FromArgb(32, 255, 255, 255);
			title4.Name = ChartViews.ctlHistoryProbabilityVolatilityCone.DecodeText(7, 96586853, 11L);
			title4.Text = ResourceViews.CtlSkewness.DecodeText(7, 1281523465, null);
			// title5 matches title4's 18 pt bold, alpha-32 styling. Its DockedToChartArea shares
			// arguments with the text calls of series9 and series13.
			title5.DockedToChartArea = ResourceViews.CtlSkewness.DecodeText(1, 1281523348, null);
			title5.Font = new Font(ChartViews.ctlVolatilityCone.DecodeText(null, 1377525719, 6), 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			title5.ForeColor = Color.FromArgb(32, 255, 255, 255);
			title5.Name = ResourceViews.CtlRealTimeImpliedVolatility.DecodeText(1, 1387050860, null, 'û');
			title5.Text = ChartViews.ctlVolatilityCone.DecodeText(null, 1377524638, 0);
			// title5 is built and added but stays hidden until something sets Visible back to
			// true; its text and docking are already in place for that moment.
			title5.Visible = false;
			// Titles are added directly through the Titles property, with no helper in between, in
			// the same order they were created.
			this.chartControls.Chart.Titles.Add(title1);
			this.chartControls.Chart.Titles.Add(title2);
			this.chartControls.Chart.Titles.Add(title3);
			this.chartControls.Chart.Titles.Add(title4);
			this.chartControls.Chart.Titles.Add(title5);
			// 
			// layoutPanel
			// 
			this.layoutPanel.BackColor = Color.Transparent;
			// Column and row counts are not set in this method. The cells used below reach column
			// 15 and row 2, so the grid needs at least 16 columns and 3 rows for them to land
			// where given.
			resources.ApplyResources(this.layoutPanel, ResourceViews.CtlSkewness.DecodeText(7, 1281523461, null));
			// Controls.Add takes the column first, then the row. Row 0 fills all sixteen columns,
			// 0 to 15; row 1 holds four labels and row 2 holds twelve, leaving columns 0 to 2 of
			// row 2 empty.
			this.layoutPanel.Controls.Add(this.labelBidValue, 0, 0);
			this.layoutPanel.Controls.Add(this.labelAskValue, 2, 0);
			this.layoutPanel.Controls.Add(this.hv100Label, 4, 0);
			this.layoutPanel.Controls.Add(this.hv50LabelCaption, 6, 0);
			this.layoutPanel.Controls.Add(this.headerLabel, 8, 0);
			this.layoutPanel.Controls.Add(this.chartControls.InfoLabel1, 10, 0);
			this.layoutPanel.Controls.Add(this.chartControls.InfoLabel2, 12, 0);
			this.layoutPanel.Controls.Add(this.footerLabel2, 14, 0);
			// labelIvValue sits at column 2 of row 1, and its span of 3, set further down, covers
			// columns 2 to 4. That is why dateLabel, the next label in that row, goes to column 5.
			this.layoutPanel.Controls.Add(this.labelIvValue, 2, 1);
			// axisLabel at column 8 of row 1 is later given a span of 3, covering columns 8 to 10,
			// which leaves column 11 for labelHistoricalCaption.
			this.layoutPanel.Controls.Add(this.axisLabel, 8, 1);
			// InfoLabel3 starts row 2 at column 3. With its later span of 2 it fills columns 3 and
			// 4, and InfoLabel9 follows at column 5.
			this.layoutPanel.Controls.Add(this.chartControls.InfoLabel3, 3, 2);
			this.layoutPanel.Controls.Add(this.footerLabel, 6, 2);
			this.layoutPanel.Controls.Add(this.indexValueLabel, 8, 2);
			this.layoutPanel.Controls.Add(this.chartControls.InfoLabel4, 10, 2);
			this.layoutPanel.Controls.Add(this.hv75LabelValue, 12, 2);
			this.layoutPanel.Controls.Add(this.chartControls.InfoLabel5, 14, 2);
			// The remaining adds fill the odd columns. Position comes only from the column and row
			// arguments, so mixing even and odd columns in this order does not change where a
			// label appears.
			this.layoutPanel.Controls.Add(this.chartControls.InfoLabel6, 1, 0);
			this.layoutPanel.Controls.Add(this.chartControls.InfoLabel7, 3, 0);
			this.layoutPanel.Controls.Add(this.hv30LabelValue, 5, 0);
			this.layoutPanel.Controls.Add(this.valueLabel, 7, 0);
			this.layoutPanel.Controls.Add(this.dateLabel2, 9, 0);
			this.layoutPanel.Controls.Add(this.chartControls.InfoLabel8, 11, 0);
			this.layoutPanel.Controls.Add(this.hv75Label, 13, 0);
			this.layoutPanel.Controls.Add(this.hv150Label, 15, 0);
			this.layoutPanel.Controls.Add(this.dateLabel, 5, 1);
			this.layoutPanel.Controls.Add(this.labelHistoricalCaption, 11, 1);
			this.layoutPanel.Controls.Add(this.chartControls.InfoLabel9, 5, 2);
			this.layoutPanel.Controls.Add(this.chartControls.InfoLabel10, 7, 2);
			this.layoutPanel.Controls.Add(this.chartControls.InfoLabel11, 9, 2);
			this.layoutPanel.Controls.Add(this.chartControls.InfoLabel12, 11, 2);
			this.layoutPanel.Controls.Add(this.hv75Chart, 13, 2);
			this.layoutPanel.Controls.Add(this.hv150Chart, 15, 2);
			// The layout panel's name is set after all thirty-two labels are added; none of the
			// adds above depend on it.
			this.layoutPanel.Name = ResourceViews.CtlSkewness.DecodeText(3, 1281523457, null);
			// 
			// labelBidValue
			// 
			resources.ApplyResources(this.labelBidValue, ResourceViews.CtlRealTimeImpliedVolatility.DecodeText(2, 1387049819, null, '\u008F'));
			// Each label gets the same two steps: resources applied under a key, then its Name
			// assigned. For labelAskValue and InfoLabel5, both calls receive identical DecodeText
			// arguments; for the other labels the two arguments differ.
			this.labelBidValue.Name = ResourceViews.CtlRealTimeImpliedVolatility.DecodeText(6, 1387049823, null, '_');
			// 
			// labelAskValue
			// 
			resources.ApplyResources(this.labelAskValue, ResourceViews.CtlSkewness.DecodeText(6, 1281522383, null));
			this.labelAskValue.Name = ResourceViews.CtlSkewness.DecodeText(6, 1281522383, null);
			// 
			// hv100Label
			// 
			resources.ApplyResources(this.hv100Label, ChartViews.ctlHistoryProbabilityVolatilityCone.DecodeText(5, 96586808, 2L));
			this.hv100Label.Name = ChartViews.ctlHistoryProbabilityVolatilityCone.DecodeText(1, 96586812, 8L);
			// 
			// hv50LabelCaption
			// 
			resources.ApplyResources(this.hv50LabelCaption, ResourceViews.CtlRealTimeImpliedVolatility.DecodeText(4, 1387049814, null, '"'));
			this.hv50LabelCaption.Name = ResourceViews.CtlRealTimeImpliedVolatility.DecodeText(7, 1387049813, null, '\u0012');
			// 
			// headerLabel
			// 
			resources.ApplyResources(this.headerLabel, ResourceViews.CtlRealTimeImpliedVolatility.DecodeText(0, 1387049591, null, '\u0086'));
			this.headerLabel.Name = ResourceViews.CtlRealTimeImpliedVolatility.DecodeText(8, 1387049599, null, 's');
			// 
			// InfoLabel1
			// 
			resources.ApplyResources(this.chartControls.InfoLabel1, ChartViews.ctlHistoryProbabilityVolatilityCone.DecodeText(6, 96586814, 0L));
			this.chartControls.InfoLabel1.Name = ChartViews.ctlHistoryProbabilityVolatilityCone.DecodeText(0, 96586808, 10L);
			// 
			// InfoLabel2
			// 
			resources.ApplyResources(this.chartControls.InfoLabel2, ResourceViews.CtlRealTimeImpliedVolatility.DecodeText(4, 1387049816, null, '\u0093'));
			this.chartControls.InfoLabel2.Name = ResourceViews.CtlRealTimeImpliedVolatility.DecodeText(6, 1387049818, null, '\u0013');
			// 
			// footerLabel2
			// 
			resources.ApplyResources(this.footerLabel2, ChartViews.ctlHistoryProbabilityVolatilityCone.DecodeText(4, 96586905, 10L));
			this.footerLabel2.Name = ChartViews.ctlHistoryProbabilityVolatilityCone.DecodeText(5, 96586904, 11L);
			// 
			// labelIvValue
			// 
			resources.ApplyResources(this.labelIvValue, ResourceViews.CtlSkewness.DecodeText(7, 1281521952, null));
			// The span is set after the label is already in its cell, and 2 + 3 = 5 means it stops
			// just before dateLabel at column 5. A wider span would overlap that label.
			this.layoutPanel.SetColumnSpan(this.labelIvValue, 3);
			this.labelIvValue.Name = ResourceViews.CtlSkewness.DecodeText(0, 1281521959, null);
			// 
			// axisLabel
			// 
			resources.ApplyResources(this.axisLabel, ChartViews.ctlVolatilityCone.DecodeText(null, 1377525271, 7));
			// 8 + 3 = 11, so axisLabel ends just before labelHistoricalCaption, which starts at
			// column 11 of the same row.
			this.layoutPanel.SetColumnSpan(this.axisLabel, 3);
			this.axisLabel.Name = ChartViews.ctlVolatilityCone.DecodeText(null, 1377525272, 8);
			// 
			// InfoLabel3
			// 
			resources.ApplyResources(this.chartControls.InfoLabel3, ChartViews.ctlHistoryProbabilityVolatilityCone.DecodeText(8, 96587085, 1L));
			// 3 + 2 = 5, so InfoLabel3 ends just before InfoLabel9 at column 5 of row 2.
			this.layoutPanel.SetColumnSpan(this.chartControls.InfoLabel3, 2);
			this.chartControls.InfoLabel3.Name = ChartViews.ctlHistoryProbabilityVolatilityCone.DecodeText(5, 96587072, 7L);
			// 
			// footerLabel
			// 
			resources.ApplyResources(this.footerLabel, ResourceViews.CtlSkewness.DecodeText(3, 1281522652, null));
			this.footerLabel.Name = ResourceViews.CtlSkewness.DecodeText(2, 1281522653, null);
			// 
			// indexValueLabel
			// 
			resources.ApplyResources(this.indexValueLabel, ResourceViews.CtlRealTimeImpliedVolatility.DecodeText(6, 1387049709, null, 'ú'));
			this.indexValueLabel.Name = ResourceViews.CtlRealTimeImpliedVolatility.DecodeText(3, 1387049704, null, 'f');
			// 
			// InfoLabel4
			// 
			resources.ApplyResources(this.chartControls.InfoLabel4, ResourceViews.CtlSkewness.DecodeText(8, 1281522637, null));
			this.chartControls.InfoLabel4.Name = ResourceViews.CtlSkewness.DecodeText(6, 1281522627, null);
			// 
			// hv75LabelValue
			// 
			resources.ApplyResources(this.hv75LabelValue, ChartViews.ctlVolatilityCone.DecodeText(null, 1377525266, 8));
			this.hv75LabelValue.Name = ChartViews.ctlVolatilityCone.DecodeText(null, 1377525276, 6);
			// 
			// InfoLabel5
			// 
			resources.ApplyResources(this.chartControls.InfoLabel5, ResourceViews.CtlSkewness.DecodeText(1, 1281522625, null));
			this.chartControls.InfoLabel5.Name = ResourceViews.CtlSkewness.DecodeText(1, 1281522625, null);
			// 
			// InfoLabel6
			// 
			resources.ApplyResources(this.chartControls.InfoLabel6, ChartViews.ctlVolatilityCone.DecodeText(null, 1377525276, 1));
			this.chartControls.InfoLabel6.Name = ChartViews.ctlVolatilityCone.DecodeText(null, 1377525273, 4);
			// 
			// InfoLabel7
			// 
			resources.ApplyResources(this.chartControls.InfoLabel7, ResourceViews.CtlRealTimeImpliedVolatility.DecodeText(3, 1387049703, null, 'Â'));
			this.chartControls.InfoLabel7.Name = ResourceViews.CtlRealTimeImpliedVolatility.DecodeText(2, 1387049702, null, '¦');
			// 
			// hv30LabelValue
			// 
			resources.ApplyResources(this.hv30LabelValue, ChartViews.ctlVolatilityCone.DecodeText(null, 1377525287, 0));
			this.hv30LabelValue.Name = ChartViews.ctlVolatilityCone.DecodeText(null, 1377525286, 1);
			// 
			// valueLabel
			// 
			resources.ApplyResources(this.valueLabel, ChartViews.ctlVolatilityCone.DecodeText(null, 1377525009, 6));
			this.valueLabel.Name = ChartViews.ctlVolatilityCone.DecodeText(null, 1377525010, 5);
			// 
			// dateLabel2
			// 
			resources.ApplyResources(this.dateLabel2, ResourceViews.CtlRealTimeImpliedVolatility.DecodeText(1, 1387049264, null, 'ù'));
			this.dateLabel2.Name = ResourceViews.CtlRealTimeImpliedVolatility.DecodeText(4, 1387049269, null, '\u0085');
			// 
			// InfoLabel8
			// 
			resources.ApplyResources(this.chartControls.InfoLabel8, ChartViews.ctlVolatilityCone.DecodeText(null, 1377525002, 6));
			this.chartControls.InfoLabel8.Name = ChartViews.ctlVolatilityCone.DecodeText(null, 1377525000, 4);
			// 
			// hv75Label
			// 
			resources.ApplyResources(this.hv75Label, ChartViews.ctlVolatilityCone.DecodeText(null, 1377525112, 2));
			this.hv75Label.Name = ChartViews.ctlVolatilityCone.DecodeText(null, 1377525117, 7);
			// 
			// hv150Label
			// 
			resources.ApplyResources(this.hv150Label, ChartViews.ctlHistoryProbabilityVolatilityCone.DecodeText(1, 96587144, 0L));
			this.hv150Label.Name = ChartViews.ctlHistoryProbabilityVolatilityCone.DecodeText(8, 96587137, 7L);
			// 
			// dateLabel
			// 
			resources.ApplyResources(this.dateLabel, ChartViews.ctlHistoryProbabilityVolatilityCone.DecodeText(0, 96587140, 6L));
			this.dateLabel.Name = ChartViews.ctlHistoryProbabilityVolatilityCone.DecodeText(3, 96587143, 1L);
			// 
			// labelHistoricalCaption
			// 
			resources.ApplyResources(this.labelHistoricalCaption, ChartViews.ctlHistoryProbabilityVolatilityCone.DecodeText(2, 96587248, 2L));
			this.labelHistoricalCaption.Name = ChartViews.ctlHistoryProbabilityVolatilityCone.DecodeText(5, 96587255, 15L);
			// 
			// InfoLabel9
			// 
			resources.ApplyResources(this.chartControls.InfoLabel9, ChartViews.ctlVolatilityCone.DecodeText(null, 1377524998, 1));
			this.chartControls.InfoLabel9.Name = ChartViews.ctlVolatilityCone.DecodeText(null, 1377524992, 7);
			// 
			// InfoLabel10
			// 
			resources.ApplyResources(this.chartControls.InfoLabel10, ResourceViews.CtlSkewness.DecodeText(4, 1281521958, null));
			this.chartControls.InfoLabel10.Name = ResourceViews.CtlSkewness.DecodeText(3, 1281521953, null);
			// 
			// InfoLabel11
			// 
			resources.ApplyResources(this.chartControls.InfoLabel11, ResourceViews.CtlRealTimeImpliedVolatility.DecodeText(4, 1387049262, null, 'I'));
			this.chartControls.InfoLabel11.Name = ResourceViews.CtlRealTimeImpliedVolatility.DecodeText(6, 1387049260, null, '\u001C');
			// 
			// InfoLabel12
			// 
			resources.ApplyResources(this.chartControls.InfoLabel12, ResourceViews.CtlSkewness.DecodeText(5, 1281523484, null));
			this.chartControls.InfoLabel12.Name = ResourceViews.CtlSkewness.DecodeText(2, 1281523483, null);
			// 
			// hv75Chart
			// 
			resources.ApplyResources(this.hv75Chart, ResourceViews.CtlSkewness.DecodeText(0, 1281523476, null));
			this.hv75Chart.Name = ResourceViews.CtlSkewness.DecodeText(4, 1281523472, null);
			// 
			// hv150Chart
			// 
			resources.ApplyResources(this.hv150Chart, ResourceViews.CtlSkewness.DecodeText(7, 1281521915, null));
			this.hv150Chart.Name = ResourceViews.CtlSkewness.DecodeText(6, 1281521914, null);
			// 
			// RangeSlider
			// 
			resources.ApplyResources(this.chartControls.RangeSlider, ResourceViews.CtlRealTimeImpliedVolatility.DecodeText(0, 1387049048, null, '¼'));
			// LargeChange 10 is one tenth of the 0 to 100 span and SmallChange 1 is one hundredth,
			// so a large step moves ten times as far as a small one.
			this.chartControls.RangeSlider.LargeChange = 10D;
			this.chartControls.RangeSlider.Maximum = 100D;
			this.chartControls.RangeSlider.Minimum = 0D;
			this.chartControls.RangeSlider.Name = ResourceViews.CtlRealTimeImpliedVolatility.DecodeText(4, 1387049052, null, 'â');
			// Range is read with GetObject and cast to Nevron's NRange1DD; a resource of any other
			// type makes this cast throw while the panel is being built.
			this.chartControls.RangeSlider.Range = ((Nevron.GraphicsCore.NRange1DD)(resources.GetObject(ChartViews.ctlVolatilityCone.DecodeText(null, 1377524554, 6))));
			this.chartControls.RangeSlider.SmallChange = 1D;
			this.chartControls.RangeSlider.Value = 0D;
			// RangeChanged is attached only after Range and Value have been set, so those initial
			// assignments run before HandleRangeSliderChanged is subscribed and so cannot trigger
			// it while the rest of the panel is still incomplete.
			this.chartControls.RangeSlider.RangeChanged += new Nevron.UI.WinForm.Controls.RangeSliderEventHandler(this.HandleRangeSliderChanged);
			// 
			// RefreshTimer
			// 
			this.chartControls.RefreshTimer.Enabled = true;
			// 150 ms between ticks is about 6.7 ticks per second (1000 / 150). Setting Interval on
			// an enabled timer restarts it with the new value.
			this.chartControls.RefreshTimer.Interval = 150;
			// A slow OnRefreshTick delays the next tick rather than stacking several up, because
			// pending timer messages are not queued one per interval.
			this.chartControls.RefreshTimer.Tick += new System.EventHandler(this.OnRefreshTick);
			// 
			// footerPanel
			// 
			this.footerPanel.CanvasColor = Color.Empty;
			this.footerPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// The add order, chart, then layoutPanel, then slider, gives indexes 0, 1 and 2.
			// Windows Forms docks children in reverse index order, so if the resources dock these
			// three, the slider and grid take their edges before the chart takes what remains.
			this.footerPanel.Controls.Add(this.chartControls.Chart);
			this.footerPanel.Controls.Add(this.layoutPanel);
			this.footerPanel.Controls.Add(this.chartControls.RangeSlider);
			this.footerPanel.DisabledBackColor = Color.Empty;
			// Resources are applied to the footer panel after its three children are in place, so
			// layout values read here act on a panel that already contains them.
			resources.ApplyResources(this.footerPanel, ChartViews.ctlHistoryProbabilityVolatilityCone.DecodeText(4, 96587055, 6L));
			this.footerPanel.Name = ChartViews.ctlHistoryProbabilityVolatilityCone.DecodeText(0, 96587051, 9L);
			// The style takes its background, border and text colors from the PanelBackground,
			// PanelBorder and PanelText scheme parts, with a single-line border and a gradient
			// angle of 90.
			this.footerPanel.Style.Alignment = StringAlignment.Center;
			this.footerPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.footerPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.footerPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.footerPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.footerPanel.Style.GradientAngle = 90;
			// 
			// VolatilityChartPanel
			// 
			resources.ApplyResources(this, ResourceViews.CtlSkewness.DecodeText(1, 1281522651, null));
			// Font scaling resizes children in proportion to the font size against
			// AutoScaleDimensions. That value is not set in this method, so it has to come from
			// elsewhere for scaling to behave as expected.
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.footerPanel);
			// After the name is set, the chart's EndInit closes the BeginInit batch opened at the
			// start, once every area, legend, series and title is in place.
			this.Name = ChartViews.ctlHistoryProbabilityVolatilityCone.DecodeText(2, 96587559, 11L);
			((ISupportInitialize)this.chartControls.Chart).EndInit();
			// ResumeLayout(false) ends a layout suspension without running a layout pass.
			// PerformLayout then lays out the label grid at once, so its cells and spans are
			// measured before its parents resume.
			this.layoutPanel.ResumeLayout(false);
			this.layoutPanel.PerformLayout();
			// The footer panel and the panel itself resume without an immediate layout pass; they
			// are laid out on their next layout event, such as when the panel is shown or resized.
			this.footerPanel.ResumeLayout(false);
			// Resumed in the same order the three controls were begun: label grid, then footer
			// panel, then this panel, from innermost to outermost.
			this.ResumeLayout(false);
		}
	}
}
