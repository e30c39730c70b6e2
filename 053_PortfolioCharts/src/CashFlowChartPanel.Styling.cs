/*
 * Applies the colors held in the portfolio's cash-flow view settings to the panel's chart. The
 * single method looks up the settings and stops when the portfolio, its view settings or a
 * cash-flow settings object is absent. Otherwise it stores a few colors in fields and chartState,
 * then paints chart areas, axes, grids, series, data-point labels, custom labels and titles. Most
 * series colors come in pairs: an opaque border plus a fill whose alpha is the matching
 * transparency setting, and companion series copy the colors of their partner. The chart is
 * expected to hold at least two chart areas and two titles.
 */
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio;
using galdaLio.Portfolio;
using IxroLio.Portfolio.Import;
using IxroLio.UI;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts;

/// <summary>Control to analyze cash-flow</summary>
internal sealed partial class CashFlowChartPanel : AbstractPartControl
{
	/// <summary>Applies view colors</summary>
	public void ApplyChartStyling()
	{
		// With no portfolio or no view settings there is nothing to read, so the method returns
		// and leaves every chart color as it was.
		if (portfolio == null || StrategyHedgeForm.GetViewSettings<PortfolioData>(portfolio, 906, 954) == null)
		{
			return;
		}
		// The settings are held as object and type-tested on the next line, so a view whose
		// cash-flow settings are null or of another type skips all styling silently.
		object settings = PayoffChartControl.GetCashFlowSettings<PortfolioViewSettings>(StrategyHedgeForm.GetViewSettings<PortfolioData>(portfolio, 44, 28), 902, '\u038B');
		if (settings is PortfolioViewCashFlowSettings)
		{
			// These four values are kept in fields because the loops near the end read them.
			// borderColor and NegativeLabelColor color the difference labels by sign, and
			// LabelColor feeds series labels, custom labels and titles, so all of them must be set
			// before those loops run.
			borderColor = HedgeSettingsForm2.GetPositiveValueColor<PortfolioViewCashFlowSettings>(settings as PortfolioViewCashFlowSettings, 552, 'ȥ');
			chartState.NegativeLabelColor = PortfolioChartControl2.GetNegativeValueColor<PortfolioViewCashFlowSettings>(settings as PortfolioViewCashFlowSettings, '\u009A', 224);
			chartState.LabelColor = BackgroundHelpers.GetSettingsColor<PortfolioViewCashFlowSettings>(settings as PortfolioViewCashFlowSettings, 882, 872);
			accentColor = CashFlowValueResolver.GetAccentColor<PortfolioViewCashFlowSettings>(settings as PortfolioViewCashFlowSettings, 460, 408);
			// From here the calls style chart parts by index: area 0 and area 1, each with its X
			// axis, plus area 0's Y axis and area 1's Y2 axis. They cover axis lines, axis label
			// colors, major grids and axis titles, and each passes a color taken from the settings
			// object.
			CashFlowSettingsControl.SetBackColor<Control>(chart, BackgroundHelpers.GetSettingsColor<PortfolioViewCashFlowSettings>(settings as PortfolioViewCashFlowSettings, 842, 849), '\u0018', '(');
			BloombergStrategyImporter.SetChartSecondaryColor<Chart>(chart, BackgroundHelpers.GetSettingsColor<PortfolioViewCashFlowSettings>((PortfolioViewCashFlowSettings)settings, 385, 413), 348, 295);
			// The chart's first title and first legend get their text color from the settings;
			// every title is recolored again at the end of the method.
			OptionPanelState.SetTitleForeColor<Title>(ChartTextHelper.GetTitles<Chart>(chart, 404, 454)[0], BackgroundHelpers.GetSettingsColor<PortfolioViewCashFlowSettings>((PortfolioViewCashFlowSettings)settings, 594, 584), 127, 33);
			GallalorImport.SetLegendForeColor<Legend>(ChartTextHelper.GetLegends<Chart>(chart, 'ʼ', 'ʑ')[0], BackgroundHelpers.GetSettingsColor<PortfolioViewCashFlowSettings>(settings as PortfolioViewCashFlowSettings, 792, 770), 'Ǩ', 464);
			CashFlowSettingsControl.SetAxisLineColor<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(QuickAlertsPanel.GetChartAreas<Chart>(chart, 94, '{')[0], 549, 'Ȭ'), BackgroundHelpers.GetSettingsColor<PortfolioViewCashFlowSettings>(settings as PortfolioViewCashFlowSettings, 591, 597), 968, 944);
			Simulation.SetLabelForeColor<LabelStyle>(OptionPanelState.GetLabelStyle<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(QuickAlertsPanel.GetChartAreas<Chart>(chart, 507, 'Ǟ')[0], 249, 'ð'), 'ʶ', 'ʑ'), BackgroundHelpers.GetSettingsColor<PortfolioViewCashFlowSettings>(settings as PortfolioViewCashFlowSettings, 362, 368), 625, 587);
			ctlCashFlowByExpiryHistogram.SetGridLineColor<Grid>(ctlGreeksHistogram.GetMajorGrid<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(QuickAlertsPanel.GetChartAreas<Chart>(chart, 109, 'H')[0], 950, 'ο'), 'Œ', 322), BackgroundHelpers.GetSettingsColor<PortfolioViewCashFlowSettings>((PortfolioViewCashFlowSettings)settings, 223, 197), 56, '\u001F');
			CashFlowSettingsControl.SetAxisLineColor<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(QuickAlertsPanel.GetChartAreas<Chart>(chart, 461, 'Ǩ')[1], 906, '\u0383'), BackgroundHelpers.GetSettingsColor<PortfolioViewCashFlowSettings>((PortfolioViewCashFlowSettings)settings, 609, 635), 470, 430);
			Simulation.SetLabelForeColor<LabelStyle>(OptionPanelState.GetLabelStyle<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(QuickAlertsPanel.GetChartAreas<Chart>(chart, 737, '˄')[1], 431, 'Ʀ'), 'ƛ', 'Ƽ'), BackgroundHelpers.GetSettingsColor<PortfolioViewCashFlowSettings>((PortfolioViewCashFlowSettings)settings, 619, 625), 525, 567);
			ctlCashFlowByExpiryHistogram.SetGridLineColor<Grid>(ctlGreeksHistogram.GetMajorGrid<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(QuickAlertsPanel.GetChartAreas<Chart>(chart, 998, 'σ')[1], 190, '·'), '\u0017', 7), BackgroundHelpers.GetSettingsColor<PortfolioViewCashFlowSettings>((PortfolioViewCashFlowSettings)settings, 805, 831), 888, '\u035F');
			HistoryChartForm.SetTitleColor<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(QuickAlertsPanel.GetChartAreas<Chart>(chart, 451, 'Ǧ')[1], 278, 'ğ'), BackgroundHelpers.GetSettingsColor<PortfolioViewCashFlowSettings>(settings as PortfolioViewCashFlowSettings, 891, 865), 245, 175);
			CashFlowSettingsControl.SetAxisLineColor<Axis>(PortfolioLine.GetAxisY<ChartArea>(QuickAlertsPanel.GetChartAreas<Chart>(chart, 977, 'ϴ')[0], 477, 393), BackgroundHelpers.GetSettingsColor<PortfolioViewCashFlowSettings>(settings as PortfolioViewCashFlowSettings, 749, 759), 865, 793);
			Simulation.SetLabelForeColor<LabelStyle>(OptionPanelState.GetLabelStyle<Axis>(PortfolioLine.GetAxisY<ChartArea>(QuickAlertsPanel.GetChartAreas<Chart>(chart, 82, 'w')[0], 971, 927), 'Ʈ', 'Ɖ'), BackgroundHelpers.GetSettingsColor<PortfolioViewCashFlowSettings>(settings as PortfolioViewCashFlowSettings, 2, 24), 205, 247);
			ctlCashFlowByExpiryHistogram.SetGridLineColor<Grid>(ctlGreeksHistogram.GetMajorGrid<Axis>(PortfolioLine.GetAxisY<ChartArea>(QuickAlertsPanel.GetChartAreas<Chart>(chart, 677, 'ʀ')[0], 793, 845), '³', 163), BackgroundHelpers.GetSettingsColor<PortfolioViewCashFlowSettings>((PortfolioViewCashFlowSettings)settings, 907, 913), 742, 'ˁ');
			HistoryChartForm.SetTitleColor<Axis>(PortfolioLine.GetAxisY<ChartArea>(QuickAlertsPanel.GetChartAreas<Chart>(chart, 35, '\u0006')[0], 284, 328), BackgroundHelpers.GetSettingsColor<PortfolioViewCashFlowSettings>(settings as PortfolioViewCashFlowSettings, 911, 917), 586, 528);
			CashFlowSettingsControl.SetAxisLineColor<Axis>(RenameDialog.GetAxisY2<ChartArea>(QuickAlertsPanel.GetChartAreas<Chart>(chart, 1009, 'ϔ')[1], 681, 666), BackgroundHelpers.GetSettingsColor<PortfolioViewCashFlowSettings>(settings as PortfolioViewCashFlowSettings, 944, 938), 369, 265);
			Simulation.SetLabelForeColor<LabelStyle>(OptionPanelState.GetLabelStyle<Axis>(RenameDialog.GetAxisY2<ChartArea>(QuickAlertsPanel.GetChartAreas<Chart>(chart, 77, 'h')[1], 498, 449), 'ϴ', 'ϓ'), BackgroundHelpers.GetSettingsColor<PortfolioViewCashFlowSettings>((PortfolioViewCashFlowSettings)settings, 617, 627), 811, 785);
			ctlCashFlowByExpiryHistogram.SetGridLineColor<Grid>(ctlGreeksHistogram.GetMajorGrid<Axis>(RenameDialog.GetAxisY2<ChartArea>(QuickAlertsPanel.GetChartAreas<Chart>(chart, 499, 'ǖ')[1], 459, 504), '\u032E', 830), BackgroundHelpers.GetSettingsColor<PortfolioViewCashFlowSettings>((PortfolioViewCashFlowSettings)settings, 934, 956), 299, 'Č');
			// The minor grids of the same four axes use the accent color rather than a general
			// settings color.
			ctlCashFlowByExpiryHistogram.SetGridLineColor<Grid>(ctlGreeksHistogram.GetMinorGrid<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(QuickAlertsPanel.GetChartAreas<Chart>(chart, 242, '×')[0], 793, '\u0310'), 368, 381), CashFlowValueResolver.GetAccentColor<PortfolioViewCashFlowSettings>(settings as PortfolioViewCashFlowSettings, 286, 331), 619, 'Ɍ');
			ctlCashFlowByExpiryHistogram.SetGridLineColor<Grid>(ctlGreeksHistogram.GetMinorGrid<Axis>(PortfolioLine.GetAxisY<ChartArea>(QuickAlertsPanel.GetChartAreas<Chart>(chart, 816, '\u0315')[0], 661, 705), 39, 42), CashFlowValueResolver.GetAccentColor<PortfolioViewCashFlowSettings>(settings as PortfolioViewCashFlowSettings, 651, 734), 175, '\u0088');
			ctlCashFlowByExpiryHistogram.SetGridLineColor<Grid>(ctlGreeksHistogram.GetMinorGrid<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(QuickAlertsPanel.GetChartAreas<Chart>(chart, 758, '˓')[1], 791, '\u031E'), 403, 414), CashFlowValueResolver.GetAccentColor<PortfolioViewCashFlowSettings>(settings as PortfolioViewCashFlowSettings, 15, 90), 465, 'Ƕ');
			ctlCashFlowByExpiryHistogram.SetGridLineColor<Grid>(ctlGreeksHistogram.GetMinorGrid<Axis>(RenameDialog.GetAxisY2<ChartArea>(QuickAlertsPanel.GetChartAreas<Chart>(chart, 996, 'ρ')[1], 476, 495), 1000, 997), CashFlowValueResolver.GetAccentColor<PortfolioViewCashFlowSettings>(settings as PortfolioViewCashFlowSettings, 999, 946), 302, 'ĉ');
			// firstSeries gets a border color and a point color built from the cash-flow
			// transparency and a settings color.
			ExecutionHelper.SetBorderColor<DataPointCustomProperties>(firstSeries, BackgroundHelpers.GetSettingsColor<PortfolioViewCashFlowSettings>((PortfolioViewCashFlowSettings)settings, 254, 227), 'ɟ', 'ț');
			PortfolioChartControl2.SetPointColor<DataPointCustomProperties>(firstSeries, CashFlowSettingsPanel.MakeColor(ctlCashFlowByExpiryHistogram.GetCashflowTransparency<PortfolioViewCashFlowSettings>((PortfolioViewCashFlowSettings)settings, 945, 'Ϝ'), BackgroundHelpers.GetSettingsColor<PortfolioViewCashFlowSettings>(settings as PortfolioViewCashFlowSettings, 122, 103), 373, 'į'), 'Í', 202);
			// CashflowSeries reads its border and point colors back from firstSeries, so these two
			// calls must follow the two above; running them earlier would copy the previous
			// colors.
			ExecutionHelper.SetBorderColor<DataPointCustomProperties>(chartState.CashflowSeries, CtlAnalysis.GetBorderColor<DataPointCustomProperties>(firstSeries, 912, 1020), 'Ĥ', 'Š');
			PortfolioChartControl2.SetPointColor<DataPointCustomProperties>(chartState.CashflowSeries, HistoryChartForm.GetPointColor<DataPointCustomProperties>(firstSeries, 'ˠ', 715), 'į', 296);
			// IncomeCallSeries takes its border from the income-call color and its fill from that
			// color combined with the income-call transparency; eighthSeries then copies both.
			ExecutionHelper.SetBorderColor<DataPointCustomProperties>(chartState.IncomeCallSeries, frmHedgeSettings.GetIncomeCallColor<PortfolioViewCashFlowSettings>((PortfolioViewCashFlowSettings)settings, 527, 535), 'Ϯ', 'Ϊ');
			PortfolioChartControl2.SetPointColor<DataPointCustomProperties>(chartState.IncomeCallSeries, CashFlowSettingsPanel.MakeColor(PortfolioAnalysisControl.GetIncomeCallTransparency<PortfolioViewCashFlowSettings>(settings as PortfolioViewCashFlowSettings, 'ȳ', 588), frmHedgeSettings.GetIncomeCallColor<PortfolioViewCashFlowSettings>((PortfolioViewCashFlowSettings)settings, 108, 116), 167, 'ý'), '˶', 753);
			ExecutionHelper.SetBorderColor<DataPointCustomProperties>(eighthSeries, CtlAnalysis.GetBorderColor<DataPointCustomProperties>(chartState.IncomeCallSeries, 923, 1015), 'ü', '¸');
			eighthSeries.Color = chartState.IncomeCallSeries.Color;
			// The border keeps the stored put color, while the fill replaces its alpha with
			// IncomePutTransparency. For example, transparency 128 with a red put color gives a
			// half-opaque red fill inside a fully opaque red border. Color.FromArgb throws
			// ArgumentException when the alpha is outside 0 to 255.
			thirdSeries.BorderColor = ((PortfolioViewCashFlowSettings)settings).IncomePutColor;
			thirdSeries.Color = System.Drawing.Color.FromArgb((settings as PortfolioViewCashFlowSettings).IncomePutTransparency, (settings as PortfolioViewCashFlowSettings).IncomePutColor);
			// IncomePutSeries mirrors thirdSeries, so it must be assigned after thirdSeries.
			chartState.IncomePutSeries.BorderColor = thirdSeries.BorderColor;
			chartState.IncomePutSeries.Color = thirdSeries.Color;
			// Outcome colors follow the same border and fill rule, and OutcomeDetailSeries copies
			// both afterwards.
			chartState.OutcomeSeries.BorderColor = (settings as PortfolioViewCashFlowSettings).OutcomeColor;
			chartState.OutcomeSeries.Color = System.Drawing.Color.FromArgb((settings as PortfolioViewCashFlowSettings).OutcomeTransparency, ((PortfolioViewCashFlowSettings)settings).OutcomeColor);
			chartState.OutcomeDetailSeries.BorderColor = chartState.OutcomeSeries.BorderColor;
			chartState.OutcomeDetailSeries.Color = chartState.OutcomeSeries.Color;
			// Difference colors follow the same rule, and eleventhSeries copies them.
			chartState.DifferenceSeries.BorderColor = ((PortfolioViewCashFlowSettings)settings).DifferenceColor;
			chartState.DifferenceSeries.Color = System.Drawing.Color.FromArgb((settings as PortfolioViewCashFlowSettings).DifferenceTransparency, (settings as PortfolioViewCashFlowSettings).DifferenceColor);
			eleventhSeries.BorderColor = chartState.DifferenceSeries.BorderColor;
			eleventhSeries.Color = chartState.DifferenceSeries.Color;
			// Dividends colors follow the same rule, and secondarySeries copies them.
			chartState.DividendsSeries.BorderColor = (settings as PortfolioViewCashFlowSettings).DividendsColor;
			chartState.DividendsSeries.Color = System.Drawing.Color.FromArgb((settings as PortfolioViewCashFlowSettings).DividendsTransparency, (settings as PortfolioViewCashFlowSettings).DividendsColor);
			secondarySeries.BorderColor = chartState.DividendsSeries.BorderColor;
			secondarySeries.Color = chartState.DividendsSeries.Color;
			// These series labels use the shared label color; the income call and put series and
			// their companions are not given a label color here.
			firstSeries.LabelForeColor = chartState.LabelColor;
			chartState.OutcomeSeries.LabelForeColor = chartState.LabelColor;
			chartState.DifferenceSeries.LabelForeColor = chartState.LabelColor;
			chartState.DividendsSeries.LabelForeColor = chartState.LabelColor;
			chartState.CashflowSeries.LabelForeColor = chartState.LabelColor;
			chartState.OutcomeDetailSeries.LabelForeColor = chartState.LabelColor;
			eleventhSeries.LabelForeColor = chartState.LabelColor;
			secondarySeries.LabelForeColor = chartState.LabelColor;
			// This per-point pass runs after the series-level label color, so the sign-based color
			// wins on each difference point whose Tag holds a double. Points with a null Tag keep
			// the series label color.
			foreach (DataPoint point in chartState.DifferenceSeries.Points)
			{
				if (point == null || point.Tag == null)
				{
					continue;
				}
				double value = double.NaN;
				try
				{
					// Unboxing to double throws when Tag holds any other type, such as a boxed int
					// or a string. The catch turns that into NaN, so the point is left unchanged
					// instead of aborting the styling.
					value = (double)point.Tag;
				}
				catch
				{
					value = double.NaN;
				}
				if (!double.IsNaN(value))
				{
					// Zero counts as non-negative: a Tag of -2.5 gives NegativeLabelColor, while
					// 0.0 or 4.0 gives borderColor.
					if (value < 0.0)
					{
						point.LabelForeColor = chartState.NegativeLabelColor;
					}
					else
					{
						point.LabelForeColor = borderColor;
					}
				}
			}
			// Custom labels on both areas' X axes take the label color. The type test is false for
			// a null entry, so such entries are skipped.
			foreach (CustomLabel customLabel in chart.ChartAreas[0].AxisX.CustomLabels)
			{
				if (customLabel is CustomLabel)
				{
					customLabel.ForeColor = chartState.LabelColor;
				}
			}
			// ChartAreas[1] throws when the chart has only one area.
			foreach (CustomLabel secondaryLabel in chart.ChartAreas[1].AxisX.CustomLabels)
			{
				if (secondaryLabel is CustomLabel)
				{
					secondaryLabel.ForeColor = chartState.LabelColor;
				}
			}
			// All titles get the label color first, and the second title is then overridden.
			foreach (Title title in chart.Titles)
			{
				title.ForeColor = chartState.LabelColor;
			}
			// The second title keeps the label color's RGB but gets alpha 32, roughly one eighth
			// opaque, so it shows faintly. Titles[1] requires the chart to have at least two
			// titles.
			chart.Titles[1].ForeColor = System.Drawing.Color.FromArgb(32, chartState.LabelColor);
		}
	}
}
