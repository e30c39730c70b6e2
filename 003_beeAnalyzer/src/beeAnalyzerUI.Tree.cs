// The report window's tree builder. The window opens a report with
// controller.Apri_Load_AssegnaReportAForm; the builder's body (GeneraALberoSottostanti, CreaNodoReport) is in no file
// of this build. It is written from what pins it:
//  - the display class of its signal nodes, beeAnalyzerUI.ႣႷႨႷ (beeAnalyzerUI.TreeNodes.cs): one strategy's performance
//    report, the window and thirteen report nodes, each report built on its own node (the orders report on the
//    trades node, as ႣႷႨႷ.cr does, so the orders node is not one of them); the reports' constructors built here;
//  - the node classes: MyNTreeNode_RootSignal (the window, the report bar, the performance report) opens child 0 as
//    the summary, child 2 as the trades and child 12 as the chart report; ApriUnReportSpecifico builds a node's report
//    from the Lazy in its Tag, chosen by its myreporttipe; the tree whose item notifications open the nodes is ႳႨႤ();
//  - the other build's pieces left out (beeAnalyzerUI.3.cs GeneraALberoSottostanti, beeAnalyzerUI.9.Designer.cs
//    CreateStrategyReportNode): the order of the nodes (summary, win/loss, trades, orders, analysis, annual, monthly,
//    weekly, daily, piramiding, time, settings, params, chart, as ႣႷႨႷ's fields follow it; the piramiding node is not
//    added to the tree, so it is not made here and ႣႷႨႷ.Ⴐ stays unset), a performance report per result kept in
//    _BackTestResults_StrategyPerformanceReport, a root node per result, and for a single result its node expanded,
//    its summary and chart opened and the first tab selected.
// Not written: the nodes' texts and image names (decoder texts in this build; their tables are not in the source),
// the aggregate node of several results (the window's aggregate worker builds it, and it needs
// BackTester_AGGREGATE_Vectors_Engine.CalcolaAsink, in no file), and the time node's report (the time report has no
// constructor in this build: its node opens nothing).
using System;
using System.Collections.Generic;
using System.Linq;
using fenviLin;

namespace beeAnalyzer
{
    public partial class beeAnalyzerUI
    {
        // the report tree built from the report's results (the other build's body: beeAnalyzerUI.3.cs)
        public void GeneraALberoSottostanti(List<BackTestResults> BTE_ResultNonEspansi, string WorkspaceName)
        {
            if (BTE_ResultNonEspansi == null)
                return;

            ႳႨႤ().Suspend();
            ႳႨႤ().Nodes.Clear();
            _BackTestResults_StrategyPerformanceReport.Clear();

            MyNTreeNode nodeToOpen = null;
            bool multipleResults = BTE_ResultNonEspansi.Count > 1;
            foreach (BackTestResults Risultato in BTE_ResultNonEspansi.Where(r => r != null))
            {
                StrategyPerformanceReport PerfR = Tools.CreateStrategyPerformanceReport(Risultato);
                _BackTestResults_StrategyPerformanceReport.Add(Risultato, PerfR);
                MyNTreeNode resultNode = CreaNodoReport(PerfR);
                ႳႨႤ().Nodes.Add(resultNode);

                if (!multipleResults && nodeToOpen == null)
                {
                    resultNode.Expand();
                    nodeToOpen = resultNode;
                }
            }

            if (!multipleResults)
            {
                if (nodeToOpen != null)
                {
                    foreach (MyNTreeNode child in nodeToOpen.Nodes)
                    {
                        if (child.Tag is Lazy<BackTestReport_Summary>)
                            ApriUnReportSpecifico(child, ႳႣႳ(), true);

                        if (child.Tag is Lazy<BackTestReport_ChartDotNet>)
                            ApriUnReportSpecifico(child, ႳႣႳ(), true);
                    }
                }

                ႳႣႳ().SelectedDockTab = 0;
            }

            ႳႨႤ().Resume(true);
        }

        // one strategy's report node and its child report nodes (ႣႷႨႷ holds the nodes its reports are built on)
        private MyNTreeNode_RootSignal CreaNodoReport(StrategyPerformanceReport SPR)
        {
            ႣႷႨႷ nodi = new ႣႷႨႷ();
            nodi.cn = this;
            nodi.cm = SPR;
            MyNTreeNode_RootSignal TreeNodeRoot = new MyNTreeNode_RootSignal(this, ႳႣႳ(), SPR);
            TreeNodeRoot.Indicator = IndicatoreNodoReport;

            nodi.Ⴍ = NuovoNodoSegnale(TreeNodeRoot, SPR);
            nodi.Ⴄ = NuovoNodoSegnale(TreeNodeRoot, SPR);
            nodi.Ⴃ = NuovoNodoSegnale(TreeNodeRoot, SPR);
            MyNTreeNode_Signal ordersNode = NuovoNodoSegnale(TreeNodeRoot, SPR);
            nodi.Ⴀ = NuovoNodoSegnale(TreeNodeRoot, SPR);
            nodi.Ⴓ = NuovoNodoSegnale(TreeNodeRoot, SPR);
            nodi.Ⴗ = NuovoNodoSegnale(TreeNodeRoot, SPR);
            nodi.Ⴈ = NuovoNodoSegnale(TreeNodeRoot, SPR);
            nodi.Ⴅ = NuovoNodoSegnale(TreeNodeRoot, SPR);
            nodi.Ⴜ = NuovoNodoSegnale(TreeNodeRoot, SPR);
            nodi.ႤႭ = NuovoNodoSegnale(TreeNodeRoot, SPR);
            nodi.ႤႤ = NuovoNodoSegnale(TreeNodeRoot, SPR);
            nodi.ႤႣ = NuovoNodoSegnale(TreeNodeRoot, SPR);

            AssegnaReport(nodi.Ⴍ, new Lazy<BackTestReport_Summary>(nodi.co, true));
            AssegnaReport(nodi.Ⴄ, new Lazy<BackTestReport_WinLoss>(nodi.cp, true));
            AssegnaReport(nodi.Ⴃ, new Lazy<BackTestReport_Trades>(nodi.cq, true));
            AssegnaReport(ordersNode, new Lazy<BackTestReport_OrdersStats>(nodi.cr, true));
            AssegnaReport(nodi.Ⴀ, new Lazy<BackTestReport_Analysis>(nodi.cs, true));
            AssegnaReport(nodi.Ⴓ, new Lazy<BackTestReport_Annual>(nodi.ct, true));
            AssegnaReport(nodi.Ⴗ, new Lazy<BackTestReport_Monthly>(nodi.cu, true));
            AssegnaReport(nodi.Ⴈ, new Lazy<BackTestReport_Weekly>(nodi.cv, true));
            AssegnaReport(nodi.Ⴅ, new Lazy<BackTestReport_Daily>(nodi.cw, true));
            AssegnaReport(nodi.ႤႭ, new Lazy<BackTestReport_Settings>(nodi.cy, true));
            AssegnaReport(nodi.ႤႤ, new Lazy<BackTestReport_Params>(nodi.cz, true));
            AssegnaReport(nodi.ႤႣ, new Lazy<BackTestReport_ChartDotNet>(nodi.da, true));

            TreeNodeRoot.Nodes.Add(nodi.Ⴍ);
            TreeNodeRoot.Nodes.Add(nodi.Ⴄ);
            TreeNodeRoot.Nodes.Add(nodi.Ⴃ);
            TreeNodeRoot.Nodes.Add(ordersNode);
            TreeNodeRoot.Nodes.Add(nodi.Ⴀ);
            TreeNodeRoot.Nodes.Add(nodi.Ⴓ);
            TreeNodeRoot.Nodes.Add(nodi.Ⴗ);
            TreeNodeRoot.Nodes.Add(nodi.Ⴈ);
            TreeNodeRoot.Nodes.Add(nodi.Ⴅ);
            TreeNodeRoot.Nodes.Add(nodi.Ⴜ);
            TreeNodeRoot.Nodes.Add(nodi.ႤႭ);
            TreeNodeRoot.Nodes.Add(nodi.ႤႤ);
            TreeNodeRoot.Nodes.Add(nodi.ႤႣ);
            return TreeNodeRoot;
        }

        private MyNTreeNode_Signal NuovoNodoSegnale(MyNTreeNode_RootSignal root, StrategyPerformanceReport SPR)
        {
            MyNTreeNode_Signal nodo = new MyNTreeNode_Signal(this, SPR, root);
            nodo.Indicator = IndicatoreNodoReport;
            return nodo;
        }

        private static void AssegnaReport<T>(MyNTreeNode nodo, Lazy<T> report) where T : BackTestReportBase
        {
            nodo.Tag = report;
            nodo.myreporttipe = typeof(T);
        }

        // the reports of the nodes ႣႷႨႷ holds that beeAnalyzerUI.TreeNodes.cs does not build, each with its constructor here
        // and the node the other build gives it
        internal sealed partial class ႣႷႨႷ
        {
            internal BackTestReport_Annual ct()
            {
                IDynamicHelpViewer viewer = cn._myUiController;
                BackTestReport_Annual report = new BackTestReport_Annual(Ⴓ, cm, ref viewer, cn._MyImageManager);
                cn._myUiController = (controller)viewer;
                return report;
            }

            internal BackTestReport_Monthly cu()
            {
                IDynamicHelpViewer viewer = cn._myUiController;
                BackTestReport_Monthly report = new BackTestReport_Monthly(Ⴗ, cm, ref viewer, cn._MyImageManager);
                cn._myUiController = (controller)viewer;
                return report;
            }

            internal BackTestReport_Weekly cv()
            {
                IDynamicHelpViewer viewer = cn._myUiController;
                BackTestReport_Weekly report = new BackTestReport_Weekly(Ⴈ, cm, ref viewer, cn._MyImageManager);
                cn._myUiController = (controller)viewer;
                return report;
            }

            internal BackTestReport_Daily cw()
            {
                IDynamicHelpViewer viewer = cn._myUiController;
                BackTestReport_Daily report = new BackTestReport_Daily(Ⴅ, cm, ref viewer, cn._MyImageManager);
                cn._myUiController = (controller)viewer;
                return report;
            }

            internal BackTestReport_Settings cy()
            {
                IDynamicHelpViewer viewer = cn._myUiController;
                BackTestReport_Settings report = new BackTestReport_Settings(ႤႭ, cm, ref viewer, cn._MyImageManager);
                cn._myUiController = (controller)viewer;
                return report;
            }

            internal BackTestReport_Params cz()
            {
                IDynamicHelpViewer viewer = cn._myUiController;
                BackTestReport_Params report = new BackTestReport_Params(ႤႤ, cm, ref viewer, cn._MyImageManager);
                cn._myUiController = (controller)viewer;
                return report;
            }

            internal BackTestReport_ChartDotNet da()
            {
                return new BackTestReport_ChartDotNet(ႤႣ, cm, cn._myUiController, cn);
            }
        }
    }
}
