using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using Nevron.UI.WinForm.Controls;

namespace beeAnalyzer
{
	public partial class beeAnalyzerUI : DevComponents.DotNetBar.RibbonForm
	{

		public BackTestReportBase ApriUnReportSpecifico( MyNTreeNode Nod_, DevComponents.DotNetBar.Bar BAR, bool SelezionaIlReportAppenaAperto )
		{
			BackTestReportBase UnPanel = null;
			DockContainerItem NewItem;
			PanelDockContainer Er;
			DockContainerItem Trans;
			object RibbonBarReport = null;
			MyNTreeNode_AGGREGATE nAggregatePerInterval;
			MyNTreeNode_Signal nSignal;
			DevComponents.DotNetBar.Bar MyOwnerBar;

			if ( Nod_.myreporttipe == typeof( BackTestReport_Aggregate_Summary ) )
				RibbonBarReport = ( ( Lazy<BackTestReport_Aggregate_Summary> )Nod_.Tag ).Value;
			if ( Nod_.myreporttipe == typeof( BackTestReport_AGGREGATE_Comparision ) )
				RibbonBarReport = ( ( Lazy<BackTestReport_AGGREGATE_Comparision> )Nod_.Tag ).Value;
			if ( Nod_.myreporttipe == typeof( BackTestReport_AGGREGATE_Annual ) )
				RibbonBarReport = ( ( Lazy<BackTestReport_AGGREGATE_Annual> )Nod_.Tag ).Value;
			if ( Nod_.myreporttipe == typeof( BackTestReport_AGGREGATE_Monthly ) )
				RibbonBarReport = ( ( Lazy<BackTestReport_AGGREGATE_Monthly> )Nod_.Tag ).Value;
			if ( Nod_.myreporttipe == typeof( BackTestReport_AGGREGATE_Weekly ) )
				RibbonBarReport = ( ( Lazy<BackTestReport_AGGREGATE_Weekly> )Nod_.Tag ).Value;
			if ( Nod_.myreporttipe == typeof( BackTestReport_AGGREGATE_Daily ) )
				RibbonBarReport = ( ( Lazy<BackTestReport_AGGREGATE_Daily> )Nod_.Tag ).Value;
			if ( Nod_.myreporttipe == typeof( BackTestReport_AGGREGATE_ChartDotNet_Equity ) )
				RibbonBarReport = ( ( Lazy<BackTestReport_AGGREGATE_ChartDotNet_Equity> )Nod_.Tag ).Value;
			if ( Nod_.myreporttipe == typeof( BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari ) )
				RibbonBarReport = ( ( Lazy<BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari> )Nod_.Tag ).Value;
			if ( Nod_.myreporttipe == typeof( BackTestReport_AGGREGATE_SingleNewMeasure ) )
				RibbonBarReport = ( ( Lazy<BackTestReport_AGGREGATE_SingleNewMeasure> )Nod_.Tag ).Value;
			if ( Nod_.myreporttipe == typeof( BackTestReport_AGGREGATE_GANTT ) )
				RibbonBarReport = ( ( Lazy<BackTestReport_AGGREGATE_GANTT> )Nod_.Tag ).Value;
			if ( Nod_.myreporttipe == typeof( BackTestReport_Analysis ) )
				RibbonBarReport = ( ( Lazy<BackTestReport_Analysis> )Nod_.Tag ).Value;
			if ( Nod_.myreporttipe == typeof( BackTestReport_Annual ) )
				RibbonBarReport = ( ( Lazy<BackTestReport_Annual> )Nod_.Tag ).Value;
			if ( Nod_.myreporttipe == typeof( BackTestReport_ChartDotNet ) )
				RibbonBarReport = ( ( Lazy<BackTestReport_ChartDotNet> )Nod_.Tag ).Value;
			if ( Nod_.myreporttipe == typeof( BackTestReport_ChartDotNet_SingleNewMeasure ) )
				RibbonBarReport = ( ( Lazy<BackTestReport_ChartDotNet_SingleNewMeasure> )Nod_.Tag ).Value;
			if ( Nod_.myreporttipe == typeof( BackTestReport_Daily ) )
				RibbonBarReport = ( ( Lazy<BackTestReport_Daily> )Nod_.Tag ).Value;
			if ( Nod_.myreporttipe == typeof( BackTestReport_Monthly ) )
				RibbonBarReport = ( ( Lazy<BackTestReport_Monthly> )Nod_.Tag ).Value;
			if ( Nod_.myreporttipe == typeof( BackTestReport_Settings ) )
				RibbonBarReport = ( ( Lazy<BackTestReport_Settings> )Nod_.Tag ).Value;
			if ( Nod_.myreporttipe == typeof( BackTestReport_Params ) )
				RibbonBarReport = ( ( Lazy<BackTestReport_Params> )Nod_.Tag ).Value;
			if ( Nod_.myreporttipe == typeof( BackTestReport_Summary ) )
				RibbonBarReport = ( ( Lazy<BackTestReport_Summary> )Nod_.Tag ).Value;
			if ( Nod_.myreporttipe == typeof( BackTestReport_Summary_Piramiding ) )
				RibbonBarReport = ( ( Lazy<BackTestReport_Summary_Piramiding> )Nod_.Tag ).Value;
			if ( Nod_.myreporttipe == typeof( BackTestReport_Time ) )
				RibbonBarReport = ( ( Lazy<BackTestReport_Time> )Nod_.Tag ).Value;
			if ( Nod_.myreporttipe == typeof( BackTestReport_Trades ) )
				RibbonBarReport = ( ( Lazy<BackTestReport_Trades> )Nod_.Tag ).Value;
			if ( Nod_.myreporttipe == typeof( BackTestReport_OrdersStats ) )
				RibbonBarReport = ( ( Lazy<BackTestReport_OrdersStats> )Nod_.Tag ).Value;
			if ( Nod_.myreporttipe == typeof( BackTestReport_Weekly ) )
				RibbonBarReport = ( ( Lazy<BackTestReport_Weekly> )Nod_.Tag ).Value;
			if ( Nod_.myreporttipe == typeof( BackTestReport_WinLoss ) )
				RibbonBarReport = ( ( Lazy<BackTestReport_WinLoss> )Nod_.Tag ).Value;
			if ( Nod_.myreporttipe == typeof( BackTestresult_Example ) )
				RibbonBarReport = ( ( Lazy<BackTestresult_Example> )Nod_.Tag ).Value;
			if ( Nod_.myreporttipe == typeof( BackTestReportBase ) )
				RibbonBarReport = ( ( Lazy<BackTestReportBase> )Nod_.Tag ).Value;

			BackTestReport_AGGREGATE_Daily.ClearProjectError( 354, 285 );

			if ( RibbonBarReport == null )
				return UnPanel;
			if ( !( RibbonBarReport is BackTestReportBase ) )
				return UnPanel;

			UnPanel = RibbonBarReport as BackTestReportBase;
			Current_BackTestReportBase = UnPanel;
			NewItem = FindDockContainerItem( UnPanel );

			if ( NewItem == null )
			{
				Er = new PanelDockContainer();
				Er.Controls.Add( UnPanel );

				Trans = new DockContainerItem();
				Trans.Text = Nod_.Text + " [ " + Nod_.Parent.Text + " ]";

				UnPanel.Dock = DockStyle.Fill;
				Trans.Control = Er;
				Trans.CanClose = eDockContainerClose.Yes;
				UnPanel.ShowReport();

				BAR.Items.Add( Trans );
				BAR.SelectedDockTab = BAR.Items.IndexOf( Trans );

				if ( UnPanel is BackTestReport_AGGREGATE_SingleNewMeasure )
				{
					BackTestReport_AGGREGATE_SingleNewMeasure AggregateMeasureReport = ( BackTestReport_AGGREGATE_SingleNewMeasure )UnPanel;
					if ( Nod_ is MyNTreeNode_AGGREGATE )
					{
						nAggregatePerInterval = ( MyNTreeNode_AGGREGATE )Nod_;
						Trans.Text = "Aggregate Interval: " + Nod_.Text + " - [ " + ( ( NLightUIItem )nAggregatePerInterval._MyNTreeNode_RootAGGREGATE ).Text + " ]";
					}
					AggregateMeasureReport.RedrawChart();
				}

				if ( UnPanel is BackTestReport_ChartDotNet_SingleNewMeasure )
				{
					BackTestReport_ChartDotNet_SingleNewMeasure SignalMeasureReport = ( BackTestReport_ChartDotNet_SingleNewMeasure )UnPanel;
					if ( Nod_ is MyNTreeNode_Signal )
					{
						nSignal = ( MyNTreeNode_Signal )Nod_;
						Trans.Text = "Signal: " + Nod_.Text + " - [ " + ( ( NLightUIItem )nSignal._MyNTreeNode_RootSignal ).Text + " ]";
					}
					SignalMeasureReport.RedrawChart( SeriesChartType.Line );
				}

				if ( UnPanel is BackTestReport_ChartDotNet )
				{
					controller.Graphs.MostraGraps_PL_LINE( ( ( BackTestReport_ChartDotNet )UnPanel ).MyUiController );
				}

				if ( UnPanel is BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari )
				{
					( ( BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari )UnPanel ).ShowSpecificChart( ChartType.Aggregate_Monthly_Standard );
					ButtonMonthlyStandard.Checked = true;
					ButtonMonthlyAlternative.Checked = false;
				}

				if ( UnPanel is BackTestReport_AGGREGATE_GANTT )
				{
					ButtonGanttShowAtMarket.Checked = MyReportCompleto.MyReportGeneralTemplate._GANTT_MyGanttFunctions.ShowAtMarket;
				}

				try
				{
					Icon NodeIcon = Icon.FromHandle( ( ( Bitmap )( object )Nod_.Image ).GetHicon() );
					Trans.Icon = NodeIcon;
				}
				catch ( Exception )
				{
				}

				if ( !BAR.Visible )
				{
					BAR.Visible = true;
				}
				else
				{
					BAR.RecalcLayout();
				}
				return UnPanel;
			}

			MyOwnerBar = null;
			foreach ( DevComponents.DotNetBar.Bar ABar in DotNetBarManager1.Bars )
			{
				foreach ( object SubRepItem in ABar.Items )
				{
					if ( SubRepItem == NewItem )
					{
						MyOwnerBar = ABar;
						break;
					}
				}
			}

			if ( !( Microsoft.VisualBasic.Information.IsNothing( MyOwnerBar ) ) )
			{
				MyOwnerBar.SelectedDockTab = MyOwnerBar.Items.IndexOf( NewItem );
				if ( MyOwnerBar.Visible )
				{
					MyOwnerBar.RecalcLayout();
				}
				else
				{
					MyOwnerBar.Visible = true;
				}
				NewItem.Visible = true;
			}
			return UnPanel;
		}
	}
}
