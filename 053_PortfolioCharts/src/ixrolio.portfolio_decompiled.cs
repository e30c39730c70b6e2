/*
 * Writes a fixed-width text summary of the portfolio's strategies to a file, and forwards several
 * click events to the AlertGridPanel held in activeBinding. ExportStrategySummary checks the
 * portfolio, gets a target path from ReplaceOrSave using the desktop folder and a name built from
 * the portfolio name, and collects one BarSummary per main-underlying symbol in a
 * SortedDictionary. It then writes a header block, a column header, dashed rules and one row per
 * symbol to the file in a single call. Only the symbol column width is computed at run time; the
 * other widths are literals that must match between the header and the rows. Each alert handler
 * reads activeBinding, calls ResetState, and then calls one AlertGridPanel method on the value it
 * read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Views;
using IxroLio.UI;
using galdaLio;
using galdaLio.Portfolio;
using galdaLio.Underlyings;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Resources.Forms;
using galdaLio.Strategies;

namespace PortfolioCharts;

internal sealed partial class GridPartControl : AbstractPartControl
{
	/// <summary>
	/// Any exception raised inside is logged and swallowed, so a failure before File.WriteAllText
	/// leaves no file and shows the user no dialog.
	/// </summary>
	private void ExportStrategySummary(object sender, EventArgs e)
	{
		try
		{
			ResetState();
			// With no portfolio, a null strategy map or zero strategies there is nothing to
			// export, so an error dialog is shown and the method returns.
			if (controls.Portfolio == null || controls.Portfolio.Strategies == null || controls.Portfolio.Strategies.Count < 1)
			{
				BloombergImportForm.ShowTaskErrorDialog<string, string, IWin32Window>(ChartPartControl2.DecodeString(3, 1813049458, typeof(CashFlowChartPart.ChartState), 2L), TextDecoder.LookupString(1020529155, 4, 5), true, null, 'Ǎ', 482);
				return;
			}
			// text holds the portfolio's main symbol; it appears in the header and picks the row
			// whose High is replaced by the portfolio value.
			string text = FormRenameStrategy.GetMainSymbol<PortfolioData>(controls.Portfolio, 'ʹ', 'ͣ');
			if (ctlExpositionByExpiryHistogram.IsNullOrEmpty<string>(text, 'ʀ', '˕'))
			{
				BloombergImportForm.ShowTaskErrorDialog<string, string, IWin32Window>(ChartPartControl2.DecodeString(2, 1813049459, typeof(ChartPartControl.OffsetCalculator), 11L), ChartPartControl2.DecodeString(6, 1813049455, typeof(PortfolioChartControl2.DateFilter), 1L), true, null, 'ϐ', 1023);
				return;
			}
			if (!frmHedgeSettings.IsPortfolioReady<PortfolioData>(controls.Portfolio, 211, 163))
			{
				BloombergImportForm.ShowTaskErrorDialog<string, string, IWin32Window>(ChartPartControl2.DecodeString(7, 1813049462, typeof(StrategyChartPart), 5L), ChartElementHelper.DecodeString(3, 6, typeof(ChartViewPart), 27349673), true, null, 'ȣ', 524);
				return;
			}
			string text2 = CorrelationSettingsControl.BuildFileName<string, string>(ExecutionHelper.FormatText<string, object>(ctlGreeksHistogram.DecodeString(11, 6, 456479187), BackgroundHelpers.GetPortfolioName<PortfolioData>(controls.Portfolio, 146, 234), 'Ƒ', 'ǐ'), IxroLio.Portfolio.Properties.Resources.DecodeString(6, 1854806485, 6L), 'Ȼ', 'ȗ');
			string path = TextDecoder.ReplaceOrSave<string, string, string>(BloombergSecurityImporter.DecodeString('à', 790973316, null, 4), PortfolioSettingsPanel4.GetSpecialFolderPath(Environment.SpecialFolder.Desktop, '˓', 748), text2, 69, 18);
			// An empty or null path means no destination was chosen, so the export stops before
			// any data is gathered.
			if (ctlExpositionByExpiryHistogram.IsNullOrEmpty<string>(path, 'Ġ', 'ŵ'))
			{
				return;
			}
			// num is printed in the header line and also overrides High in the main symbol's row.
			double num = ctlCommitmentPieChart.GetPortfolioValue<PortfolioData>(controls.Portfolio, 'ό', 986);
			// num2 tracks the longest symbol length among kept strategies and stays 0 if every
			// strategy is skipped.
			int num2 = 0;
			SortedDictionary<string, BarSummary> sortedDictionary = new SortedDictionary<string, BarSummary>();
			foreach (KeyValuePair<string, StrategyContext> item in controls.Portfolio.Strategies)
			{
				// A strategy with no value, no main underlying or no historical data for that
				// underlying cannot give a row, so it is skipped.
				if (item.Value == null || SimulationSettingsPanel.GetMainUnderlying<StrategyContext>(item.Value, 'Ƅ', 450) == null || HedgeChartControl.GetHistoricalData<Underlying>(SimulationSettingsPanel.GetMainUnderlying<StrategyContext>(item.Value, 'ǀ', 390), '9', 'Y') == null)
				{
					continue;
				}
				// The summary starts from the underlying's historical data; the start and end
				// dates, bar count and last close printed later come from that object, while the
				// fields set below come from the strategy and portfolio.
				BarSummary summary = new BarSummary(HedgeChartControl.GetHistoricalData<Underlying>(SimulationSettingsPanel.GetMainUnderlying<StrategyContext>(item.Value, '\u008A', 204), 'ʕ', '˵'));
				summary.Low = SecurityPricer.GetRiskMeasure<StrategyContext>(item.Value, 48, 'S');
				summary.Volume = TextDecoder.GetValueAtRisk<StrategyContext>(item.Value, 681, 'ʄ');
				summary.High = ctlStrategiesGrid.GetSymbolPrice<string, PortfolioData>(controls.Portfolio, ctlViewHistoryMesh.GetSecuritySymbol<Security>(SimulationSettingsPanel.GetMainUnderlying<StrategyContext>(item.Value, 'Ğ', 344), 'ʷ', 681), 718, 653);
				summary.Multiplier = ctlStrategiesGrid.GetSymbolPrice<string, PortfolioData>(controls.Portfolio, ctlViewHistoryMesh.GetSecuritySymbol<Security>(SimulationSettingsPanel.GetMainUnderlying<StrategyContext>(item.Value, '͉', 783), 'À', 222), 233, 173);
				summary.Divisor = StrategyHelpers.GetSymbolQuantity<string, PortfolioData>(controls.Portfolio, ctlViewHistoryMesh.GetSecuritySymbol<Security>(SimulationSettingsPanel.GetMainUnderlying<StrategyContext>(item.Value, 'Ŗ', 272), 'Œ', 332), 'Ͼ', 901);
				summary.Label = ComparisonHelper.GetStrategyLabel<StrategyContext>(item.Value, 'ɺ', 'ɳ');
				// When this underlying's symbol matches the portfolio's main symbol, High becomes
				// the portfolio value num instead of the symbol price.
				if (PortfolioTabsControl.AreStringsEqual<string, string>(ctlViewHistoryMesh.GetSecuritySymbol<Security>(SimulationSettingsPanel.GetMainUnderlying<StrategyContext>(item.Value, 'ƥ', 483), '·', 921), text, 178, 223))
				{
					summary.High = num;
				}
				summary.Total = summary.Volume * summary.Divisor;
				// Removing an existing key before Add keeps Add from throwing on a duplicate
				// symbol, so when two strategies share an underlying, the one enumerated last
				// supplies the row.
				if (sortedDictionary.ContainsKey(ctlViewHistoryMesh.GetSecuritySymbol<Security>(SimulationSettingsPanel.GetMainUnderlying<StrategyContext>(item.Value, 'Ɣ', 466), '̺', 804)))
				{
					sortedDictionary.Remove(ctlViewHistoryMesh.GetSecuritySymbol<Security>(SimulationSettingsPanel.GetMainUnderlying<StrategyContext>(item.Value, '˻', 701), '-', 51));
				}
				sortedDictionary.Add(ctlViewHistoryMesh.GetSecuritySymbol<Security>(SimulationSettingsPanel.GetMainUnderlying<StrategyContext>(item.Value, 'q', 55), '̞', 768), summary);
				// num2 becomes the larger of its current value and this symbol's length.
				num2 = RateRow.MaxOf(OptionPanelState.GetLengthOrDefault<string>(ctlViewHistoryMesh.GetSecuritySymbol<Security>(SimulationSettingsPanel.GetMainUnderlying<StrategyContext>(item.Value, 'ˈ', 654), '̃', 797), 251, 217), num2, 355, 'ł');
			}
			// num3 is the symbol column width used to pad the main symbol in the header, the first
			// column header and each row key.
			int num3 = ChartPartControl3.ComputeNextPowerOfTwo(num2, 'Ƽ', 'ǒ');
			StringBuilder stringBuilder = new StringBuilder();
			// First header line: a label, the padded main symbol, a second label and the portfolio
			// value formatted with the invariant culture, followed by two line breaks that leave a
			// blank line before the column header.
			PortfolioSettingsPanel2.AppendNewLine<StringBuilder>(PortfolioSettingsPanel2.AppendNewLine<StringBuilder>(PortfolioColorSettingsControl2.AppendText<string, StringBuilder>(PortfolioColorSettingsControl2.AppendText<string, StringBuilder>(PortfolioColorSettingsControl2.AppendText<string, StringBuilder>(PortfolioColorSettingsControl2.AppendText<string, StringBuilder>(stringBuilder, ChartPartControl4.DecodeString(1, null, 1202620926, null), 'ˮ', '˻'), ctlCommitmentPieChart.PadRightText<string>(text, num3, 937, 1013), '¸', '\u00AD'), frmHedgeSettings.DecodeString(1, 1271192665, null, typeof(SimulationAnalysisView.ChartSnapshot)), 'Ϧ', 'ϳ'), num.ToString(IxroLio.Portfolio.Properties.Resources.DecodeString(0, 1854806933, 11L), PortfolioChartControl2.GetInvariantCulture('µ', 133)), 'ɽ', 'ɨ'), 732, '˓'), 565, 'Ⱥ');
			// Header widths mirror the row widths in the loop below: num3, 12 and 12 left-aligned,
			// then 12, 16, 20, 16 and 24 right-aligned, so changing one side needs the same change
			// on the other.
			PortfolioColorSettingsControl2.AppendText<string, StringBuilder>(stringBuilder, StyleHelper.PadRightText<string>(ChartPartControl3.DecodeString(1, typeof(PortfolioChartControl.ChartDataState), typeof(PortfolioChartControl.PriceOffsets), 1105043850), num3, 460, 'ǉ'), 'ͫ', ';');
			PortfolioColorSettingsControl2.AppendText<string, StringBuilder>(stringBuilder, StyleHelper.PadRightText<string>(ChartPartControl2.DecodeString(1, 1813049416, typeof(PortfolioChartControl2.DelegateCache), 1L), 12, 564, 'ȱ'), 'Ⱥ', 'ȯ');
			PortfolioColorSettingsControl2.AppendText<string, StringBuilder>(stringBuilder, StyleHelper.PadRightText<string>(TextDecoder.LookupString(1020529185, 12, 5), 12, 327, 'ł'), 'ˊ', '˟');
			PortfolioColorSettingsControl2.AppendText<string, StringBuilder>(stringBuilder, ChartHelper.PadLeftText<string>(ChartPartControl2.DecodeString(4, 1813049530, typeof(PayoffAnalysisControl.DelegateCache), 1L), 12, 'Ų', 'Ķ'), 'ϗ', 'ς');
			PortfolioColorSettingsControl2.AppendText<string, StringBuilder>(stringBuilder, ChartHelper.PadLeftText<string>(TextDecoder.LookupString(1020529198, 9, 1), 16, 'ʁ', '˅'), '½', '¨');
			PortfolioColorSettingsControl2.AppendText<string, StringBuilder>(stringBuilder, ChartHelper.PadLeftText<string>(ChartPartControl2.DecodeString(3, 1813049522, typeof(ColumnGridPanel), 5L), 20, '\u001D', 'Y'), 'ȑ', 'Ȅ');
			PortfolioColorSettingsControl2.AppendText<string, StringBuilder>(stringBuilder, ChartHelper.PadLeftText<string>(TextDecoder.LookupString(1020529202, 7, 4), 16, '\n', 'N'), 'Ț', 'ȏ');
			stringBuilder.Append(ChartPartControl2.DecodeString(2, 1813049505, typeof(CommitmentPieChartPart.StrategyHolder), 1L).PadLeft(24));
			stringBuilder.AppendLine();
			// tab is the full line width, num3 plus 112 fixed characters; for example, num3 of 8
			// gives rules of 120 dashes.
			int tab = num3 + 12 + 12 + 12 + 16 + 20 + 16 + 24;
			stringBuilder.Append(new string('-', tab)).AppendLine();
			using SortedDictionary<string, BarSummary>.Enumerator enumerator = sortedDictionary.GetEnumerator();
			// The loop leaves only through the break after the closing rule, and File.WriteAllText
			// writes the whole text at once, replacing any existing file at that path.
			while (true)
			{
				if (!enumerator.MoveNext())
				{
					stringBuilder.Append(new string('-', tab)).AppendLine();
					File.WriteAllText(path, stringBuilder.ToString());
					break;
				}
				KeyValuePair<string, BarSummary> keyValuePair = enumerator.Current;
				// Rows come out in the SortedDictionary's key order, which sorts symbols with the
				// default string comparer; PadRight and PadLeft never truncate, so a value longer
				// than its width pushes later columns to the right.
				stringBuilder.Append(keyValuePair.Key.PadRight(num3));
				// The dates use the given format with the current culture, while the numeric
				// columns below pass CultureInfo.InvariantCulture so their separators do not
				// depend on the user's locale.
				stringBuilder.Append(keyValuePair.Value.StartDate.ToString(TextDecoder.LookupString(1020528882, 7, 7)).PadRight(12));
				stringBuilder.Append(keyValuePair.Value.EndDate.ToString(TextDecoder.LookupString(1020528881, 11, 4)).PadRight(12));
				stringBuilder.Append(keyValuePair.Value.BarCount.ToString().PadLeft(12));
				stringBuilder.Append(keyValuePair.Value.LastClose.ToString(frmHedgeSettings.DecodeString(4, 1271192854, null, typeof(AlertGridPanel.ItemHolderFourteen)), CultureInfo.InvariantCulture).PadLeft(16));
				stringBuilder.Append(keyValuePair.Value.High.ToString(IxroLio.Portfolio.Properties.Resources.DecodeString(8, 1854806941, 14L), CultureInfo.InvariantCulture).PadLeft(20));
				stringBuilder.Append(keyValuePair.Value.Multiplier.ToString(IxroLio.Portfolio.Properties.Resources.DecodeString(8, 1854806941, 7L), CultureInfo.InvariantCulture).PadLeft(16));
				stringBuilder.Append(keyValuePair.Value.Divisor.ToString(IxroLio.Portfolio.Properties.Resources.DecodeString(3, 1854806934, 3L), CultureInfo.InvariantCulture).PadLeft(24));
				stringBuilder.AppendLine();
			}
		}
		catch (Exception ex)
		{
			zalneBex.Logger.Iceberg.Error(ex);
		}
	}

	private void OnRefreshClick(object sender, EventArgs e)
	{
		// activeBinding is read before ResetState runs, so the call goes to the binding held when
		// the click arrived, and nothing happens when it is null.
		AlertGridPanel obj = activeBinding;
		ResetState();
		obj?.SaveAlerts(sender, e);
	}

	private void OnSettingsClick(object sender, EventArgs e)
	{
		AlertGridPanel obj = activeBinding;
		ResetState();
		obj?.EditSelectedAlerts(sender, e);
	}

	private void OnGridClick(object sender, EventArgs e)
	{
		AlertGridPanel obj = activeBinding;
		ResetState();
		obj?.DeleteSelectedAlerts(sender, e);
	}

	private void OnSelectionClick(object sender, EventArgs e)
	{
		AlertGridPanel obj = activeBinding;
		ResetState();
		obj?.ClearAllAlerts(sender, e);
	}

	private void OnSortClick(object sender, EventArgs e)
	{
		AlertGridPanel obj = activeBinding;
		ResetState();
		obj?.SaveAlert(sender, e);
	}

	private void OnDetailsClick(object sender, EventArgs e)
	{
		// The as cast yields null when the value is not an AlertGridPanel or is null, and then
		// RunAlertWorkflow is not called.
		object obj = activeBinding;
		ResetState();
		(obj as AlertGridPanel)?.RunAlertWorkflow(sender, e);
	}
}
