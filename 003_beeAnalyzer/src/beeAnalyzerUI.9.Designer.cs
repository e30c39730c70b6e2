using System;
using System.Drawing;
using fenviLin;
using DevComponents.DotNetBar;
using Nevron.UI.WinForm.Controls;

namespace beeAnalyzer
{
	public partial class beeAnalyzerUI : RibbonForm
	{
		private const CommonIndicator ReportNodeIndicator = (CommonIndicator)8;

		private MyNTreeNode CreateStrategyReportNode(StrategyPerformanceReport A_0)
		{
			MyNTreeNode_RootSignal TreeNodeRoot = new MyNTreeNode_RootSignal(this, GetNewNodeId(), A_0);
			if (A_0.BackTestResult != null)
			{
				string asset = string.Empty;
				if (A_0.BackTestResult.MyEquityData != null)
				{
					asset = A_0.BackTestResult.MyEquityData.Asset_01;
				}
				if (string.IsNullOrEmpty(asset))
				{
					asset = A_0.SettingsSymbolName;
				}
				TreeNodeRoot.Text = string.Concat(new string[]
				{
					asset,
					" (",
					A_0.BackTestResult._TS_ID,
					") ",
					A_0.BackTestResult._TimeFrame_min.ToTimeFrameDescription(this.Lingua),
					" - "
				});
			}
			TreeNodeRoot.My_Normal_Image_NAME = "goto2";
			TreeNodeRoot.My_Hot_Image_NAME = null;
			TreeNodeRoot.Image = _MyImageManager.MyImagesCollection["goto2"];
			TreeNodeRoot.CommonIndicator = ReportNodeIndicator;
			MyNTreeNode_Signal myNTreeNode_Signal = new MyNTreeNode_Signal(this, A_0, TreeNodeRoot);
			myNTreeNode_Signal.Text = "Summary";
			myNTreeNode_Signal.My_Normal_Image_NAME = "goto13";
			myNTreeNode_Signal.My_Hot_Image_NAME = "goto13";
			myNTreeNode_Signal.Image = _MyImageManager.MyImagesCollection["goto13"];
			myNTreeNode_Signal.CommonIndicator = ReportNodeIndicator;
			myNTreeNode_Signal.Tag = new Lazy<BackTestReport_Summary>(() => new BackTestReport_Summary(A_0, this.Lingua, Color.Empty), true);
			myNTreeNode_Signal.myreporttipe = typeof(BackTestReport_Summary);
			MyNTreeNode_Signal myNTreeNode_Signal2 = new MyNTreeNode_Signal(this, A_0, TreeNodeRoot);
			myNTreeNode_Signal2.My_Normal_Image_NAME = "goto16";
			myNTreeNode_Signal2.My_Hot_Image_NAME = "goto16";
			myNTreeNode_Signal2.Image = _MyImageManager.MyImagesCollection["goto16"];
			myNTreeNode_Signal2.Text = "Win/Loss";
			myNTreeNode_Signal2.CommonIndicator = ReportNodeIndicator;
			myNTreeNode_Signal2.Tag = new Lazy<BackTestReport_WinLoss>(() => new BackTestReport_WinLoss(A_0, this.Lingua, Color.Empty), true);
			myNTreeNode_Signal2.myreporttipe = typeof(BackTestReport_WinLoss);
			MyNTreeNode_Signal myNTreeNode_Signal3 = new MyNTreeNode_Signal(this, A_0, TreeNodeRoot);
			myNTreeNode_Signal3.My_Normal_Image_NAME = "goto5";
			myNTreeNode_Signal3.My_Hot_Image_NAME = "goto5";
			myNTreeNode_Signal3.Image = _MyImageManager.MyImagesCollection["goto5"];
			myNTreeNode_Signal3.Text = "Trades";
			myNTreeNode_Signal3.CommonIndicator = ReportNodeIndicator;
			myNTreeNode_Signal3.Tag = new Lazy<BackTestReport_Trades>(() => new BackTestReport_Trades(A_0, this.Lingua, Color.Empty), true);
			myNTreeNode_Signal3.myreporttipe = typeof(BackTestReport_Trades);
			MyNTreeNode_Signal myNTreeNode_Signal4 = new MyNTreeNode_Signal(this, A_0, TreeNodeRoot);
			myNTreeNode_Signal4.My_Normal_Image_NAME = "goto17";
			myNTreeNode_Signal4.My_Hot_Image_NAME = "goto17";
			myNTreeNode_Signal4.Image = _MyImageManager.MyImagesCollection["goto17"];
			myNTreeNode_Signal4.Text = "Orders Stats";
			myNTreeNode_Signal4.CommonIndicator = ReportNodeIndicator;
			myNTreeNode_Signal4.Tag = new Lazy<BackTestReport_OrdersStats>(() => new BackTestReport_OrdersStats(A_0, this.Lingua, Color.Empty), true);
			myNTreeNode_Signal4.myreporttipe = typeof(BackTestReport_OrdersStats);
			MyNTreeNode_Signal myNTreeNode_1 = new MyNTreeNode_Signal(this, A_0, TreeNodeRoot);
			myNTreeNode_1.My_Normal_Image_NAME = "goto7";
			myNTreeNode_1.My_Hot_Image_NAME = "IconStatistiche";
			myNTreeNode_1.Image = _MyImageManager.MyImagesCollection["goto7"];
			myNTreeNode_1.Text = "Analysis";
			myNTreeNode_1.CommonIndicator = ReportNodeIndicator;
			myNTreeNode_1.Tag = new Lazy<BackTestReport_Analysis>(() => new BackTestReport_Analysis(A_0, this.Lingua, Color.Empty), true);
			myNTreeNode_1.myreporttipe = typeof(BackTestReport_Analysis);
			MyNTreeNode_Signal myNTreeNode_2 = new MyNTreeNode_Signal(this, A_0, TreeNodeRoot);
			myNTreeNode_2.My_Normal_Image_NAME = "goto6";
			myNTreeNode_2.My_Hot_Image_NAME = "goto7";
			myNTreeNode_2.Image = _MyImageManager.MyImagesCollection["goto6"];
			myNTreeNode_2.Text = "Annual";
			myNTreeNode_2.CommonIndicator = ReportNodeIndicator;
			myNTreeNode_2.Tag = new Lazy<BackTestReport_Annual>(() => new BackTestReport_Annual(A_0, this.Lingua, Color.Empty), true);
			myNTreeNode_2.myreporttipe = typeof(BackTestReport_Annual);
			MyNTreeNode_Signal myNTreeNode_3 = new MyNTreeNode_Signal(this, A_0, TreeNodeRoot);
			myNTreeNode_3.My_Normal_Image_NAME = "goto8";
			myNTreeNode_3.My_Hot_Image_NAME = "goto6";
			myNTreeNode_3.Image = _MyImageManager.MyImagesCollection["goto8"];
			myNTreeNode_3.Text = "Monthly";
			myNTreeNode_3.CommonIndicator = ReportNodeIndicator;
			myNTreeNode_3.Tag = new Lazy<BackTestReport_Monthly>(() => new BackTestReport_Monthly(A_0, this.Lingua, Color.Empty), true);
			myNTreeNode_3.myreporttipe = typeof(BackTestReport_Monthly);
			MyNTreeNode_Signal myNTreeNode_4 = new MyNTreeNode_Signal(this, A_0, TreeNodeRoot);
			myNTreeNode_4.My_Normal_Image_NAME = "goto3";
			myNTreeNode_4.My_Hot_Image_NAME = "goto6";
			myNTreeNode_4.Image = _MyImageManager.MyImagesCollection["goto3"];
			myNTreeNode_4.Text = "Weekly";
			myNTreeNode_4.CommonIndicator = ReportNodeIndicator;
			myNTreeNode_4.Tag = new Lazy<BackTestReport_Weekly>(() => new BackTestReport_Weekly(A_0, this.Lingua, Color.Empty), true);
			myNTreeNode_4.myreporttipe = typeof(BackTestReport_Weekly);
			MyNTreeNode_Signal myNTreeNode_5 = new MyNTreeNode_Signal(this, A_0, TreeNodeRoot);
			myNTreeNode_5.My_Normal_Image_NAME = "goto4";
			myNTreeNode_5.My_Hot_Image_NAME = "Icon1";
			myNTreeNode_5.Image = _MyImageManager.MyImagesCollection["goto4"];
			myNTreeNode_5.Text = "Daily";
			myNTreeNode_5.CommonIndicator = ReportNodeIndicator;
			myNTreeNode_5.Tag = new Lazy<BackTestReport_Daily>(() => new BackTestReport_Daily(A_0, this.Lingua, Color.Empty), true);
			myNTreeNode_5.myreporttipe = typeof(BackTestReport_Daily);
			MyNTreeNode_Signal myNTreeNode_6 = new MyNTreeNode_Signal(this, A_0, TreeNodeRoot);
			myNTreeNode_6.My_Normal_Image_NAME = "goto18";
			myNTreeNode_6.My_Hot_Image_NAME = "goto9";
			myNTreeNode_6.Text = "Piramiding";
			myNTreeNode_6.CommonIndicator = ReportNodeIndicator;
			myNTreeNode_6.Tag = new Lazy<BackTestReport_Summary_Piramiding>(() => new BackTestReport_Summary_Piramiding(A_0, this.Lingua, Color.Empty), true);
			myNTreeNode_6.myreporttipe = typeof(BackTestReport_Summary_Piramiding);
			MyNTreeNode_Signal myNTreeNode_7 = new MyNTreeNode_Signal(this, A_0, TreeNodeRoot);
			myNTreeNode_7.My_Normal_Image_NAME = "goto12";
			myNTreeNode_7.My_Hot_Image_NAME = "goto4";
			myNTreeNode_7.Image = _MyImageManager.MyImagesCollection["goto12"];
			myNTreeNode_7.Text = "Time";
			myNTreeNode_7.CommonIndicator = ReportNodeIndicator;
			myNTreeNode_7.Tag = new Lazy<BackTestReport_Time>(() => new BackTestReport_Time(A_0, this.Lingua, Color.Empty), true);
			myNTreeNode_7.myreporttipe = typeof(BackTestReport_Time);
			MyNTreeNode_Signal myNTreeNode_8 = new MyNTreeNode_Signal(this, A_0, TreeNodeRoot);
			myNTreeNode_8.My_Normal_Image_NAME = "goto24";
			myNTreeNode_8.My_Hot_Image_NAME = "goto10";
			myNTreeNode_8.Image = _MyImageManager.MyImagesCollection["goto24"];
			myNTreeNode_8.Text = "Settings";
			myNTreeNode_8.CommonIndicator = ReportNodeIndicator;
			myNTreeNode_8.Tag = new Lazy<BackTestReport_Settings>(() => new BackTestReport_Settings(A_0, this.Lingua, Color.Empty), true);
			myNTreeNode_8.myreporttipe = typeof(BackTestReport_Settings);
			MyNTreeNode_Signal myNTreeNode_9 = new MyNTreeNode_Signal(this, A_0, TreeNodeRoot);
			myNTreeNode_9.My_Normal_Image_NAME = "goto0";
			myNTreeNode_9.My_Hot_Image_NAME = "IconSegnaliCanvasSettings";
			myNTreeNode_9.Image = _MyImageManager.MyImagesCollection["goto0"];
			myNTreeNode_9.Text = "Params";
			myNTreeNode_9.CommonIndicator = ReportNodeIndicator;
			myNTreeNode_9.Tag = new Lazy<BackTestReport_Params>(() => new BackTestReport_Params(A_0, this.Lingua, Color.Empty), true);
			myNTreeNode_9.myreporttipe = typeof(BackTestReport_Params);
			MyNTreeNode_Signal myNTreeNode_10 = new MyNTreeNode_Signal(this, A_0, TreeNodeRoot);
			myNTreeNode_10.My_Normal_Image_NAME = "goto1";
			myNTreeNode_10.My_Hot_Image_NAME = "IconChartDotNet";
			myNTreeNode_10.Image = _MyImageManager.MyImagesCollection["goto1"];
			myNTreeNode_10.Text = "Chart";
			myNTreeNode_10.Tag = new Lazy<BackTestReport_ChartDotNet>(() => new BackTestReport_ChartDotNet(A_0, this.Lingua, Color.Empty), true);
			myNTreeNode_10.myreporttipe = typeof(BackTestReport_ChartDotNet);
			TreeNodeRoot.Nodes.Add(myNTreeNode_Signal);
			TreeNodeRoot.Nodes.Add(myNTreeNode_Signal2);
			TreeNodeRoot.Nodes.Add(myNTreeNode_Signal3);
			TreeNodeRoot.Nodes.Add(myNTreeNode_Signal4);
			TreeNodeRoot.Nodes.Add(myNTreeNode_1);
			TreeNodeRoot.Nodes.Add(myNTreeNode_2);
			TreeNodeRoot.Nodes.Add(myNTreeNode_3);
			TreeNodeRoot.Nodes.Add(myNTreeNode_4);
			TreeNodeRoot.Nodes.Add(myNTreeNode_5);
			TreeNodeRoot.Nodes.Add(myNTreeNode_6);
			TreeNodeRoot.Nodes.Add(myNTreeNode_7);
			TreeNodeRoot.Nodes.Add(myNTreeNode_8);
			TreeNodeRoot.Nodes.Add(myNTreeNode_9);
			TreeNodeRoot.Nodes.Add(myNTreeNode_10);
			return TreeNodeRoot;
		}
	}
}
