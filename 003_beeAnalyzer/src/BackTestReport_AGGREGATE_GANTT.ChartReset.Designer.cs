namespace beeAnalyzer
{
public partial class BackTestReport_AGGREGATE_GANTT : BackTestReportBase_Aggregate
{

	private void Chart_CursorSelectionChanged(object sender, System.Windows.Forms.DataVisualization.Charting.CursorEventArgs e)
	{
		if (BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.GetNewSelectionStart<System.Windows.Forms.DataVisualization.Charting.CursorEventArgs>(e, 980, 'Γ') != BackTestReport_Time.ႭႣ<System.Windows.Forms.DataVisualization.Charting.CursorEventArgs>(e, '˗', 'ˇ')) {
			((System.Windows.Forms.Control)GetBtnShareLinkHITO()).Visible = true;
		}
	}
	public void ResetChart()
	{
		ႭႳ();
		GetMyChart().Series.Clear();
		BackTestReport_Analysis.GetAxisY<System.Windows.Forms.DataVisualization.Charting.ChartArea>(GetMyChart().ChartAreas[0], 533, 'ɘ').StripLines.Clear();
		GetMyChart().ChartAreas[0].AxisX.StripLines.Clear();
		GetMyChart().Titles.Clear();
	}
	private void NoOp_Handler(object sender, System.EventArgs e)
	{
	}
	private void ResetButton_Click(object sender, System.EventArgs e)
	{
		ႭႳ();
	}

	[System.Security.SecuritySafeCritical]
	static BackTestReport_AGGREGATE_GANTT()
	{
		BackTestReport_Annual.Ⴀ();
	}

	[System.Security.SecuritySafeCritical]
	internal static System.Windows.Forms.DataVisualization.Charting.Grid GetMajorGrid(System.Windows.Forms.DataVisualization.Charting.Axis axis)
	{
		return axis.MajorGrid;
	}
	[System.Security.SecuritySafeCritical]
	internal static void SetSwitchValue(DevComponents.DotNetBar.SwitchButtonItem item, bool value)
	{
		item.Value = value;
	}
	[System.Security.SecuritySafeCritical]
	internal static bool CompareObjectEqual(object left, object right, bool textCompare)
	{
		return Microsoft.VisualBasic.CompilerServices.Operators.ConditionalCompareObjectEqual(left, right, textCompare);
	}
	[System.Security.SecuritySafeCritical]
	internal static bool CompareObjectLessEqual(object left, object right, bool textCompare)
	{
		return Microsoft.VisualBasic.CompilerServices.Operators.ConditionalCompareObjectLessEqual(left, right, textCompare);
	}
	[System.Security.SecuritySafeCritical]
	internal static void SetInitialDirectory(System.Windows.Forms.FileDialog dialog, string directory)
	{
		dialog.InitialDirectory = directory;
	}
	[System.Security.SecuritySafeCritical]
	internal static void SetDefaultExtension(System.Windows.Forms.FileDialog dialog, string extension)
	{
		dialog.DefaultExt = extension;
	}
	[System.Security.SecuritySafeCritical]
	internal static DevComponents.DotNetBar.SuperTabMenuBox GetMenuBox(DevComponents.DotNetBar.SuperTabControlBox box)
	{
		return (object)box.MenuBox as DevComponents.DotNetBar.SuperTabMenuBox;
	}
	[System.Security.SecuritySafeCritical]
	internal static double GetTradeCount(fenviLin.TradingObjects.WeeklyAnalysisMarketToMarket analysis)
	{
		return analysis.NumTrades;
	}
	[System.Security.SecuritySafeCritical]
	internal static double GetProfitFactor(fenviLin.TradingObjects.WeeklyAnalysisMarketToMarket analysis)
	{
		return analysis.ProfictFactor;
	}
	[System.Security.SecuritySafeCritical]
	internal static void SetMarkerStyle(System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties properties, System.Windows.Forms.DataVisualization.Charting.MarkerStyle style)
	{
		properties.MarkerStyle = style;
	}
	[System.Security.SecuritySafeCritical]
	internal static void SetTextOrientation(System.Windows.Forms.DataVisualization.Charting.Axis axis, System.Windows.Forms.DataVisualization.Charting.TextOrientation orientation)
	{
		axis.TextOrientation = orientation;
	}
	[System.Security.SecuritySafeCritical]
	internal static void SetLabelFormat(System.Windows.Forms.DataVisualization.Charting.LabelStyle labelStyle, string format)
	{
		labelStyle.Format = format;
	}
	[System.Security.SecuritySafeCritical]
	internal static fenviLin.Aggregate_Chart_GANTT_Settings GetDefaultGanttSettings()
	{
		object settings = fenviLin.Aggregate_Chart_GANTT_Settings.Default_Aggregate_Chart_GANTT_Settings;
		return settings as fenviLin.Aggregate_Chart_GANTT_Settings;
	}
	[System.Security.SecuritySafeCritical]
	internal static void SetQatDialogCategoriesLabel(DevComponents.DotNetBar.RibbonLocalization localization, string text)
	{
		localization.QatDialogCategoriesLabel = text;
	}
	[System.Security.SecuritySafeCritical]
	internal static void SetQatDialogPlacementCheckbox(DevComponents.DotNetBar.RibbonLocalization localization, string text)
	{
		localization.QatDialogPlacementCheckbox = text;
	}
	[System.Security.SecuritySafeCritical]
	internal static void SetQatDialogRemoveButton(DevComponents.DotNetBar.RibbonLocalization localization, string text)
	{
		localization.QatDialogRemoveButton = text;
	}
	[System.Security.SecuritySafeCritical]
	internal static void SetQatPlaceAboveRibbonText(DevComponents.DotNetBar.RibbonLocalization localization, string text)
	{
		localization.QatPlaceAboveRibbonText = text;
	}
	[System.Security.SecuritySafeCritical]
	internal static void SetItemText(Nevron.UI.WinForm.Controls.NLightUIItem item, string text)
	{
		item.Text = text;
	}
	[System.Security.SecuritySafeCritical]
	internal static int AddSubItem(DevComponents.DotNetBar.SubItemsCollection items, DevComponents.DotNetBar.BaseItem item)
	{
		return items.Add(item);
	}
	[System.Security.SecuritySafeCritical]
	internal static object InvokeOnItem(DevComponents.DotNetBar.BaseItem item, System.Delegate method)
	{
		return item.Invoke(method);
	}
}
}
