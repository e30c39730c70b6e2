using System;
using System.Collections.Generic;
using System.Security;
using fenviLin.TradingObjects;
using zalneBex;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Primitives;
using DevComponents.DotNetBar.SuperGrid.Style;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;


namespace beeAnalyzer;

public partial class BackTestReport_Monthly : BackTestReportBase_Signal
{
	[SecuritySafeCritical]
	static BackTestReport_Monthly()
	{
		BackTestReport_Annual.Ⴀ();
	}

	private void Cella_Comparision_New(object e, GridCellValueChangedEventArgs s)
	{
		GridPanel grdThisPanel = (GridPanel)InformativaPersonalizzata.Ⴈ<GridEventArgs>(s, 901, 902);
		if (BackTestReport_ChartDotNet_SingleNewMeasure.ႤႣ<GridPanel>(grdThisPanel, 'ΰ', 953).Equals(Informative.Ⴈ(3, 1284034194, null)))
		{
			ႨႨႣ(grdThisPanel);
		}
	}

	private void grd_RowClick(object e, GridRowHeaderClickEventArgs s)
	{
		try
		{
			if (BackTestReport_AGGREGATE_Monthly.ႣႷႨႨ.GetIndex<GridContainer>(BackTestReport_AGGREGATE_Weekly.ႷႣ<GridRowEventArgs>(s, 303, 'ċ'), 734, '˾') > -1
				&& a.Count >= BackTestReport_AGGREGATE_Monthly.ႣႷႨႨ.GetIndex<GridContainer>(BackTestReport_AGGREGATE_Weekly.ႷႣ<GridRowEventArgs>(s, 210, 'ö'), 53, '\u0015'))
			{
				Monthly_PeriodAnalysis_MarketToMarket dtMonthly_Period_MarketToMarket = (Monthly_PeriodAnalysis_MarketToMarket)((CustomCollection<GridElement>)BackTestReport_AGGREGATE_SingleNewMeasure.GetRows<GridContainer>(BackTestReport_Monthly.ႣႷႨႳ.GetPrimaryGrid<SuperGridControl>(ႥႳ(), 569, 577), 34, 26))[BackTestReport_AGGREGATE_Monthly.ႣႷႨႨ.GetIndex<GridContainer>(BackTestReport_AGGREGATE_Weekly.ႷႣ<GridRowEventArgs>(s, 415, 'ƻ'), 344, 'Ÿ')].Tag;
				AssegnaMicrochart((eMicroChartType)3, Informative.Ⴈ(3, 1284034288, null), (eMicroChartTextPosition)3, (IList<double>)dtMonthly_Period_MarketToMarket._EquityPoint, dtMonthly_Period_MarketToMarket._EquityPoint_tootlTip);
			}
		}
		catch (Exception projectError)
		{
			ProjectData.SetProjectError(projectError);
			ProjectData.ClearProjectError();
		}
	}

	private void grd_RowHeaderDoubleClick(object e, GridRowHeaderDoubleClickEventArgs s)
	{
		try
		{
			if (BackTestReport_AGGREGATE_Monthly.ႣႷႨႨ.GetIndex<GridContainer>(BackTestReport_AGGREGATE_Weekly.ႷႣ<GridRowEventArgs>(s, 157, '¹'), 676, 'ʄ') > -1
				&& b.Count >= BackTestReport_AGGREGATE_Monthly.ႣႷႨႨ.GetIndex<GridContainer>(BackTestReport_AGGREGATE_Weekly.ႷႣ<GridRowEventArgs>(s, 825, '̝'), 295, 'ć'))
			{
				object proprieta = BackTestReport_ChartDotNet_SingleNewMeasure.Split<string>(BackTestReport_ChartDotNet_SingleNewMeasure.TagPerPoints.ႨႰ<Monthly_PeriodAnalysis_MarketToMarket>((Monthly_PeriodAnalysis_MarketToMarket)BackTestReport_Settings.GetTag<GridElement>(((CustomCollection<GridElement>)BackTestReport_AGGREGATE_SingleNewMeasure.GetRows<GridContainer>(BackTestReport_Monthly.ႣႷႨႳ.GetPrimaryGrid<SuperGridControl>(ႥႳ(), 955, 963), 972, 1012))[BackTestReport_AGGREGATE_Monthly.ႣႷႨႨ.GetIndex<GridContainer>(BackTestReport_AGGREGATE_Weekly.ႷႣ<GridRowEventArgs>(s, 303, 'ċ'), 21, '5')], 'ɸ', 587), 242, 182), new char[1] { '/' }, 134, 151);
				DateTime range1 = new DateTime(controller.Graphs.ToInteger<string>(((string[])proprieta)[2], 793, 815), controller.Graphs.ToInteger<string>(((string[])proprieta)[0], 119, 65), controller.Graphs.ToInteger<string>(((string[])proprieta)[1], 796, 810));
				DateTime range2 = MyGridPanel.AddMonths(ref range1, 1, 'ɑ', 'Ɏ');
				DateTime range = BackTestReport_ChartDotNet.ႣႷႨႥ.AddSeconds(ref range2, -1d, 1006, 942);
				if (!BackTestReport_Weekly.ႨႳ<object>(base.MyNode, 794, '͒') && base.MyNode is MyNTreeNode_Signal)
				{
					BackTestReport_Trades trades = (BackTestReport_Trades)((MyNTreeNode_Signal)(object)base.MyNode)._MyNTreeNode_RootSignal.Open_Report_Trades();
					if (!BackTestReport_Weekly.ႨႳ<object>(trades, 772, '͌'))
					{
						GridPanel tradesPanel = null;
						List<int> listaTradeClosed = null;
						trades.GetRowIndexOfSpecificDateRange(range1, range, ref tradesPanel, ref listaTradeClosed);
						System.Windows.Forms.Application.DoEvents();
						if (!Information.IsNothing((object)tradesPanel) && !Information.IsNothing((object)listaTradeClosed) && listaTradeClosed.Count > 0)
						{
							tradesPanel.CollapseAll();
							tradesPanel.InvalidateRender();
							tradesPanel.SetSelectedRows(listaTradeClosed[0], listaTradeClosed.Count, true);
							tradesPanel.Rows[listaTradeClosed[0]].EnsureVisible(true);
						}
					}
				}
			}
		}
		catch (Exception projectError)
		{
			ProjectData.SetProjectError(projectError);
			Exception proprietrara = projectError;
			Logger.Main.Error(proprietrara);
			ProjectData.ClearProjectError();
		}
	}

	private void InitializeGridColumns(GridPanel grdThisPanel)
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

	[SecuritySafeCritical]
	internal static void SetSubItemsExpandWidth<T0>(T0 @this, int buttonWidth, int itemCount, char Modalita) where T0 : ButtonItem
	{
		@this.SubItemsExpandWidth = buttonWidth;
	}
}
