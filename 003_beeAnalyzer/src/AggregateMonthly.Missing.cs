using System;
using System.Collections.Generic;
using fenviLin.TradingObjects;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace beeAnalyzer
{
public partial class BackTestReport_AGGREGATE_Monthly
{
	// The grid panels' column setup the constructor runs on its three grids before
	// styling them. Its twin, the monthly report's constructor, runs InitializeGridColumns (BackTestReport_Monthly.Grid.Designer.cs)
	// at the same step on its three grids (the same sequence: the panel's Name set between the first and second
	// call, then the grid styling and the period panel's fill), over the same rows (Monthly_PeriodAnalysis_MarketToMarket):
	// the body is that twin's.
	private void GridPanel_Init(GridPanel grdThisPanel)
	{
		MyPropertygridForm.Ⴍ<GridPanel>(grdThisPanel, false, 184, 183);
		BackTestReport_Trades.TagPerCell.Ⴅ<GridPanel>(grdThisPanel, true, '˾', 754);
		global::ႷႷ.ႼႠ.Ⴜ<GridPanel>(grdThisPanel, true, 'Ǥ', 'Ǜ');
		global::ႷႷ.ႼႠ.Ⴜ<GridPanel>(grdThisPanel, true, '̖', '͖');

		GridColumn column1 = new GridColumn();
		GridColumn column2 = new GridColumn();
		GridColumn column3 = new GridColumn();
		GridColumn column4 = new GridColumn();
		GridColumn column5 = new GridColumn();
		GridColumn column6 = new GridColumn();

		MyNTreeNode_RootAggregate.SetHeaderText<GridColumn, string>(column1, Informative.Ⴈ(5, 1284034548, null), 'ȸ', 633);
		BackTestReport_ChartDotNet.SetName<string, GridColumn>(column1, BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.ႤႷ<string>(Informative.Ⴈ(4, 1284034549, null), 604, 'Ȅ'), 227, 'Å');
		MyChart.SetWidth<GridColumn>(column1, 70, 'ͭ', 851);
		BackTestReport_OrdersStats.SetEditorType<GridColumn, Type>(column1, typeof(GridLabelXEditControl), 'Ǿ', 393);
		BackTestReport_Aggregate_Summary.ႷႰ<GridColumn>(column1, (ColumnAutoSizeMode)7, 'ϕ', 936);

		MyNTreeNode_RootAggregate.SetHeaderText<GridColumn, string>(column2, BackTestReport_Summary.ႳႳ(5, 1568489487, typeof(BackTestReport_AGGREGATE_SingleNewMeasure.TagPerPoints)), '̭', 876);
		BackTestReport_ChartDotNet.SetName<string, GridColumn>(column2, BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.ႤႷ<string>(Informative.Ⴈ(8, 1284034445, null), 712, 'ʐ'), 431, 'Ɖ');
		MyChart.SetWidth<GridColumn>(column2, 100, 'Ǡ', 478);
		BackTestReport_OrdersStats.SetEditorType<GridColumn, Type>(column2, typeof(GridLabelXEditControl), 'ȟ', 616);
		BackTestReport_Time.ႤႳ<CellVisualStyle>(((VisualStyles<CellVisualStyle>)Tools.GetCellStyles<GridColumn>(column2, 'ɛ', 'ɬ')).Default, (Alignment)5, 'ʽ', 'ˌ');
		BackTestReport_Aggregate_Summary.ႷႰ<GridColumn>(column2, (ColumnAutoSizeMode)7, '̉', 884);

		MyNTreeNode_RootAggregate.SetHeaderText<GridColumn, string>(column3, BackTestReportBase_Aggregate.Ⴓ(null, 286985416, 7), 'J', 11);
		BackTestReport_ChartDotNet.SetName<string, GridColumn>(column3, BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.ႤႷ<string>(BackTestReportBase_Aggregate.Ⴓ(null, 286985411, 1), 514, 'ɚ'), 863, '\u0379');
		MyChart.SetWidth<GridColumn>(column3, 70, 'ȁ', 575);
		BackTestReport_OrdersStats.SetEditorType<GridColumn, Type>(column3, typeof(GridProgressBarXEditControl), 'ɇ', 560);
		BackTestReport_Time.ႤႳ<CellVisualStyle>(((VisualStyles<CellVisualStyle>)Tools.GetCellStyles<GridColumn>(column3, 'ŕ', 'Ţ')).Default, (Alignment)5, '&', 'W');
		BackTestReport_Aggregate_Summary.ႷႰ<GridColumn>(column3, (ColumnAutoSizeMode)7, 'Ɗ', 503);

		MyNTreeNode_RootAggregate.SetHeaderText<GridColumn, string>(column4, global::ႷႷ.ႼႠ.Ⴀ(1376381644, 7, typeof(My.Resources.Resources)), '̱', 880);
		BackTestReport_ChartDotNet.SetName<string, GridColumn>(column4, BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.ႤႷ<string>(global::ႷႷ.ႼႠ.Ⴀ(1376381502, 5, typeof(BackTestReportBase.f)), 617, 'ȱ'), 606, 'ɸ');
		MyChart.SetWidth<GridColumn>(column4, 70, 'ļ', 258);
		BackTestReport_OrdersStats.SetEditorType<GridColumn, Type>(column4, typeof(GridLabelXEditControl), 'ʤ', 723);
		((VisualStyles<CellVisualStyle>)Tools.GetCellStyles<GridColumn>(column4, 'ə', 'ɮ')).Default.Alignment = (Alignment)5;
		column4.AutoSizeMode = (ColumnAutoSizeMode)7;

		column5.HeaderText = Informative.Ⴈ(4, 1284034538, null);
		column5.Name = Informative.Ⴈ(3, 1284034535, null).ToLower();
		column5.Width = 60;
		column5.EditorType = typeof(GridLabelXEditControl);
		column5.CellStyles.Default.Alignment = (Alignment)4;
		column5.AutoSizeMode = (ColumnAutoSizeMode)7;

		column6.HeaderText = BackTestReport_Summary.ႳႷ(531607827, 7, 14L);
		column6.Name = Informative.Ⴈ(7, 1284034451, null).ToLower();
		column6.Width = 90;
		column6.EditorType = typeof(GridProgressBarXEditControl);
		column6.CellStyles.Default.Alignment = (Alignment)5;
		column6.AutoSizeMode = (ColumnAutoSizeMode)7;

		grdThisPanel.Columns.Add(column1);
		grdThisPanel.Columns.Add(column2);
		grdThisPanel.Columns.Add(column3);
		grdThisPanel.Columns.Add(column4);
		grdThisPanel.Columns.Add(column5);
		grdThisPanel.Columns.Add(column6);
	}
}
}
