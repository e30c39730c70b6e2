using System;
using System.Collections.Generic;
using fenviLin;
using Nevron.UI.WinForm.Controls;

namespace beeAnalyzer
{
	public partial class beeAnalyzerUI : global::DevComponents.DotNetBar.RibbonForm
	{
		private const CommonIndicator AggregateReportIndicator = (CommonIndicator)8;

		private MyNTreeNode CreateAggregateReportNode(AggregatePerfomanceReport report, List<BackTestResults> allBacktests, Dictionary<BackTestResults, MyNTreeNode> backtestNodeDictionary)
		{
			MyNTreeNode_RootAggregate rootNode = new MyNTreeNode_RootAggregate(this, ႳႣႳ());
			rootNode.Text = Informative.Ⴈ(0, 1284032991, null);
			if (report != null)
			{
				rootNode.Text = string.Concat(rootNode.Text, BackTestReport_Summary.ႳႳ(8, 1568490187, typeof(ISpecializedRibbonBar)), report._Name, BackTestReport_Summary.ႳႳ(0, 1568490180, typeof(BackTestresult_Example)));
			}
			rootNode.My_Normal_Image_NAME = BackTestReportBase_Aggregate.Ⴓ(null, 286985779, 2);
			rootNode.My_Hot_Image_NAME = BackTestReport_Summary.ႳႳ(8, 1568490824, typeof(FORM_AggregateChart_CHARTS_Settings));
			rootNode.Image = _MyImageManager.MyImagesCollection[BackTestReportBase_Aggregate.Ⴓ(null, 286985776, 1)];
			rootNode.CommonIndicator = AggregateReportIndicator;

			MyNTreeNode_AGGREGATE summaryNode = new MyNTreeNode_AGGREGATE(this, report, rootNode);
			summaryNode.Text = BackTestReport_Summary.ႳႷ(531610085, 4, 9L);
			summaryNode.My_Normal_Image_NAME = global::ႷႷ.ႼႠ.Ⴀ(1376382684, 4, typeof(BadColorMethod));
			summaryNode.My_Hot_Image_NAME = BackTestReportBase_Aggregate.Ⴓ(null, 286985768, 8);
			summaryNode.Image = _MyImageManager.MyImagesCollection[global::ႷႷ.ႼႠ.Ⴀ(1376382685, 5, typeof(BackTestReportBase))];
			summaryNode.CommonIndicator = AggregateReportIndicator;
			summaryNode.Tag = new Lazy<BackTestReport_Aggregate_Summary>(() => new BackTestReport_Aggregate_Summary(this, summaryNode, report, allBacktests, backtestNodeDictionary));
			summaryNode.myreporttipe = typeof(BackTestReport_Aggregate_Summary);

			MyNTreeNode_AGGREGATE comparisonNode = new MyNTreeNode_AGGREGATE(this, report, rootNode);
			comparisonNode.Text = BackTestReport_Summary.ႳႷ(531610088, 3, 14L);
			comparisonNode.My_Normal_Image_NAME = BackTestReportBase_Aggregate.Ⴓ(null, 286986053, 6);
			comparisonNode.My_Hot_Image_NAME = global::ႷႷ.ႼႠ.Ⴀ(1376382427, 7, typeof(global::ႷႷ.ႼႣ));
			comparisonNode.Image = _MyImageManager.MyImagesCollection[BackTestReportBase_Aggregate.Ⴓ(null, 286986054, 5)];
			comparisonNode.CommonIndicator = AggregateReportIndicator;
			comparisonNode.Tag = new Lazy<BackTestReport_AGGREGATE_Comparision>(() => new BackTestReport_AGGREGATE_Comparision(this, comparisonNode, report, allBacktests, backtestNodeDictionary));
			comparisonNode.myreporttipe = typeof(BackTestReport_AGGREGATE_Comparision);

			MyNTreeNode_AGGREGATE annualNode = new MyNTreeNode_AGGREGATE(this, report, rootNode);
			annualNode.My_Normal_Image_NAME = BackTestReport_AGGREGATE_Weekly.ႣႣ(2, null, 7, 1061734735);
			annualNode.My_Hot_Image_NAME = BackTestresult_Example.Ⴀ(1975284402, 20, 1, 14);
			annualNode.Image = _MyImageManager.MyImagesCollection[BackTestReport_AGGREGATE_Weekly.ႣႣ(7, null, 26, 1061734730)];
			annualNode.Text = BackTestresult_Example.Ⴀ(1975287656, 15, 6, 8);
			annualNode.CommonIndicator = AggregateReportIndicator;
			annualNode.Tag = new Lazy<BackTestReport_AGGREGATE_Annual>(() => new BackTestReport_AGGREGATE_Annual(this, annualNode, report, allBacktests, backtestNodeDictionary));
			annualNode.myreporttipe = typeof(BackTestReport_AGGREGATE_Annual);

			MyNTreeNode_AGGREGATE monthlyNode = new MyNTreeNode_AGGREGATE(this, report, rootNode);
			monthlyNode.My_Normal_Image_NAME = BackTestReport_Summary.ႳႳ(3, 1568490835, typeof(RichiestaSalvataggioSuChiusuraReport_ReturnValues));
			monthlyNode.My_Hot_Image_NAME = BackTestReport_AGGREGATE_Weekly.ႣႣ(0, null, 16, 1061734796);
			monthlyNode.Image = _MyImageManager.MyImagesCollection[BackTestReport_Summary.ႳႳ(5, 1568490837, typeof(RichiestaSalvataggioSuChiusuraReport_ReturnValues))];
			monthlyNode.Text = global::ႷႷ.ႼႠ.Ⴀ(1376381111, 7, typeof(SupportoGrafici));
			monthlyNode.CommonIndicator = AggregateReportIndicator;
			monthlyNode.Tag = new Lazy<BackTestReport_AGGREGATE_Monthly>(() => new BackTestReport_AGGREGATE_Monthly(this, monthlyNode, report, allBacktests, backtestNodeDictionary));
			monthlyNode.myreporttipe = typeof(BackTestReport_AGGREGATE_Monthly);

			MyNTreeNode_AGGREGATE weeklyNode = new MyNTreeNode_AGGREGATE(this, report, rootNode);
			weeklyNode.My_Normal_Image_NAME = Informative.Ⴈ(2, 1284033310, null);
			weeklyNode.My_Hot_Image_NAME = global::ႷႷ.ႼႠ.Ⴀ(1376382526, 8, typeof(beeAnalyzer.My.Resources.Resources));
			weeklyNode.Image = _MyImageManager.MyImagesCollection[Informative.Ⴈ(3, 1284033311, null)];
			weeklyNode.Text = Informative.Ⴈ(4, 1284033827, null);
			weeklyNode.CommonIndicator = AggregateReportIndicator;
			weeklyNode.Tag = new Lazy<BackTestReport_AGGREGATE_Weekly>(() => new BackTestReport_AGGREGATE_Weekly(this, weeklyNode, report, allBacktests, backtestNodeDictionary));
			weeklyNode.myreporttipe = typeof(BackTestReport_AGGREGATE_Weekly);

			MyNTreeNode_AGGREGATE dailyNode = new MyNTreeNode_AGGREGATE(this, report, rootNode);
			dailyNode.My_Normal_Image_NAME = global::ႷႷ.ႼႠ.Ⴀ(1376382715, 5, typeof(GeneralReportTemplateApplicationMode_Enum));
			dailyNode.My_Hot_Image_NAME = BackTestReportBase_Aggregate.Ⴓ(null, 286985728, 2);
			dailyNode.Image = _MyImageManager.MyImagesCollection[global::ႷႷ.ႼႠ.Ⴀ(1376382719, 1, typeof(InformativaPersonalizzata))];
			dailyNode.Text = BackTestReport_Summary.ႳႷ(531608467, 3, 6L);
			dailyNode.CommonIndicator = AggregateReportIndicator;
			dailyNode.Tag = new Lazy<BackTestReport_AGGREGATE_Daily>(() => new BackTestReport_AGGREGATE_Daily(this, dailyNode, report, allBacktests, backtestNodeDictionary));
			dailyNode.myreporttipe = typeof(BackTestReport_AGGREGATE_Daily);

			MyNTreeNode_AGGREGATE equityNode = new MyNTreeNode_AGGREGATE(this, report, rootNode);
			equityNode.Text = BackTestReport_Summary.ႳႷ(531610079, 6, 2L);
			equityNode.My_Normal_Image_NAME = BackTestReport_Summary.ႳႷ(531609323, 3, 7L);
			equityNode.My_Hot_Image_NAME = Informative.Ⴈ(6, 1284032724, null);
			equityNode.Image = _MyImageManager.MyImagesCollection[BackTestReport_Summary.ႳႷ(531609321, 1, 14L)];
			equityNode.CommonIndicator = AggregateReportIndicator;
			equityNode.Tag = new Lazy<BackTestReport_AGGREGATE_ChartDotNet_Equity>(() => new BackTestReport_AGGREGATE_ChartDotNet_Equity(this, equityNode, report, allBacktests, backtestNodeDictionary));
			equityNode.myreporttipe = typeof(BackTestReport_AGGREGATE_ChartDotNet_Equity);

			MyNTreeNode_AGGREGATE ganttNode = new MyNTreeNode_AGGREGATE(this, report, rootNode);
			ganttNode.Text = BackTestReport_Summary.ႳႷ(531610055, 7, 5L);
			ganttNode.My_Normal_Image_NAME = BackTestReport_Summary.ႳႳ(1, 1568490805, typeof(BackTestresult_Example));
			ganttNode.My_Hot_Image_NAME = BackTestReport_AGGREGATE_Weekly.ႣႣ(3, null, 0, 1061734744);
			ganttNode.Image = _MyImageManager.MyImagesCollection[BackTestReport_Summary.ႳႳ(0, 1568490804, typeof(TagPerChartAnnotation))];
			ganttNode.CommonIndicator = AggregateReportIndicator;
			ganttNode.Tag = new Lazy<BackTestReport_AGGREGATE_GANTT>(() => new BackTestReport_AGGREGATE_GANTT(this, ganttNode, report, allBacktests, backtestNodeDictionary));
			ganttNode.myreporttipe = typeof(BackTestReport_AGGREGATE_GANTT);

			MyNTreeNode_AGGREGATE chartsNode = new MyNTreeNode_AGGREGATE(this, report, rootNode);
			chartsNode.Text = BackTestReport_Summary.ႳႷ(531609906, 7, 14L);
			chartsNode.My_Normal_Image_NAME = BackTestresult_Example.Ⴀ(1975285074, 26, 0, 15);
			chartsNode.My_Hot_Image_NAME = BackTestReport_Summary.ႳႷ(531609349, 1, 15L);
			chartsNode.Image = _MyImageManager.MyImagesCollection[BackTestresult_Example.Ⴀ(1975285079, 31, 5, 8)];
			chartsNode.CommonIndicator = AggregateReportIndicator;
			chartsNode.Tag = new Lazy<BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari>(() => new BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari(this, chartsNode, report, allBacktests, backtestNodeDictionary));
			chartsNode.myreporttipe = typeof(BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari);

			rootNode.Nodes.Add(summaryNode);
			rootNode.Nodes.Add(comparisonNode);
			rootNode.Nodes.Add(annualNode);
			rootNode.Nodes.Add(monthlyNode);
			rootNode.Nodes.Add(weeklyNode);
			rootNode.Nodes.Add(dailyNode);
			rootNode.Nodes.Add(equityNode);
			rootNode.Nodes.Add(ganttNode);
			rootNode.Nodes.Add(chartsNode);
			return rootNode;
		}
	}
}
