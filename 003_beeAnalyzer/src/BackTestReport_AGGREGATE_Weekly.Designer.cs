using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using beeAnalyzer.My.Resources;
using fenviLin;
using fenviLin.TradingObjects;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors.DateTimeAdv;
using Microsoft.VisualBasic.CompilerServices;
namespace beeAnalyzer
{
	[DesignerGenerated]
	public partial class BackTestReport_AGGREGATE_Weekly : BackTestReportBase_Aggregate
	{
		private IContainer components;

		private MyNRichTextLabel summaryLabel;

		private MySuperGrid weeklyGrid;

		private MySuperGrid detailGrid;

		private ReflectionLabel titleLabel;

		private SuperTabControlPanel tabControlPanel;

		private SuperTabItem tabItem;

		private PanelEx mainPanel;

		private beeTableLayoutPanel tableLayout;

		public List<WeeklyAnalysisMarketToMarket> WeeklyAnalysisList;

		private Resources.ႨႠ resourceItem;

		private static readonly object eventKey1;

		private static readonly object eventKey2;

		private static readonly object eventKey3;

		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
	}
}
