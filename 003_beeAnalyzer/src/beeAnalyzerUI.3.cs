/*
 * Builds the tree of back-test result nodes for a workspace, with one report node per non-null
 * result, and wires the reports panel and micro-chart to it. Performance reports are computed
 * first and cached in a dictionary keyed by result, and the tree construction then reads that
 * cache. With more than one result, an "Aggregate Analysis" root is inserted at the top and
 * further sub-nodes are built asynchronously while a loading timer runs. With a single result, its
 * node is expanded and its summary and chart reports are opened at once.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using fenviLin;
using DevComponents.DotNetBar;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;

namespace beeAnalyzer
{
    public partial class beeAnalyzerUI
    {
        // definizione degli alberi sottostanti
        public void GeneraALberoSottostanti(List<BackTestResults> BTE_ResultNonEspansi, string WorkspaceName)
        {
            if (BTE_ResultNonEspansi == null)
                return;

            // RESET TOTALE degli alberi e del DICTIONARY
            GroupsNetTrees.Suspend();
            GroupsNetTrees.Nodes.Clear();
            _BackTestResults_StrategyPerformanceReport.Clear();
            AggregateSummary.Visible = false;

            // Reports are built for every non-null result before the tree, so the lookups by result below
            // always find an entry.
            foreach (var BTResult in BTE_ResultNonEspansi.Where(r => r != null))
                _BackTestResults_StrategyPerformanceReport.Add(BTResult, Tools.CreateStrategyPerformanceReport(BTResult) as StrategyPerformanceReport);

            GroupsNetTrees.BackgroundImage = null;
            GroupsNetTrees.AdornerVisibility = TreeViewAdornerVisibility.Always;
            GroupsNetTrees.Indent = 9;
            // The summary is shown whenever the list has any entries, even if they are all null.
            AggregateSummary.Visible = BTE_ResultNonEspansi.Count > 0;

            MyNTreeNode nodeToOpen = null;
            // The count includes null entries, so two entries with one null still take the
            // multi-result path.
            bool multipleResults = BTE_ResultNonEspansi.Count > 1;
            GroupsNetTrees.ImageSize = new NSize(24, 24);

            var treeWatch = new Stopwatch();
            treeWatch.Start();
            var subNodes = new Dictionary<BackTestResults, MyNTreeNode>();
            int index = 0;

            // Nodes are added in order of back-test name, not in list order.
            foreach (var Risultato in BTE_ResultNonEspansi.Where(r => r != null).OrderBy(r => r.Settings.BackTestName))
            {
                var PerfR = _BackTestResults_StrategyPerformanceReport[Risultato];
                var resultNode = (MyNTreeNode)CreaNodoReport(PerfR);
                // The first child of each report node is stored per result and handed to the
                // asynchronous sub-node build.
                subNodes.Add(Risultato, (MyNTreeNode)resultNode.Nodes[0]);
                GroupsNetTrees.Nodes.Add(resultNode);

                // Only a lone result is expanded and chosen for opening.
                if (!multipleResults && index == 0)
                {
                    resultNode.Expand();
                    nodeToOpen = resultNode;
                }
                index++;
            }

            treeWatch.Stop();
            Console.WriteLine(WorkspaceName + "" + treeWatch.ElapsedMilliseconds.ToString() + "");

            if (BTE_ResultNonEspansi.Count > 1)
            {
                // NEW ROOT DEL SET..
                var rootNode = new MyNTreeNode();
                rootNode.Text = "Aggregate Analysis";
                GroupsNetTrees.Nodes.Insert(0, rootNode);
                rootNode.My_Normal_Image_NAME = WorkspaceName + "|StandBy1.ico";
                rootNode.My_Hot_Image_NAME = "StandBy1";
                rootNode.Image = _MyImageManager.MyImagesCollection[WorkspaceName + "|StandBy1.ico"];
                rootNode.Indicator = CommonIndicator.Right;

                // BuildSubNodes runs through BeginInvoke, and the delegate itself is passed as the
                // callback state so BuildSubNodesCompleted can reach it.
                var buildSubNodes = new BuildSubNodesDelegate(BuildSubNodes);
                StatusLabel.Text = "";
                PrepareLoading();
                // The loading timer fires every 2000 ms while the asynchronous build is in
                // progress.
                LoadingTimer.Interval = 2000;
                ႳႣ.ႠႨ = true;
                LoadingTimer.Start();
                buildSubNodes.BeginInvoke(BTE_ResultNonEspansi, WorkspaceName, subNodes, new AsyncCallback(BuildSubNodesCompleted), new object[] { buildSubNodes });

                nodeToOpen = rootNode;
            }

            var openWatch = new Stopwatch();
            openWatch.Start();

            if (!multipleResults)
            {
                if (nodeToOpen != null)
                {
                    // Only children whose Tag holds a lazy summary or lazy chart report are
                    // opened. Any other report type stays closed until the user picks it.
                    foreach (MyNTreeNode child in nodeToOpen.Nodes)
                    {
                        if (child.Tag is Lazy<BackTestReport_Summary>)
                            ApriUnReportSpecifico(child, ReportsBar, true);

                        if (child.Tag is Lazy<BackTestReport_ChartDotNet>)
                            ApriUnReportSpecifico(child, ReportsBar, true);
                    }
                }

                // The first dock tab is selected so the opened summary is what the user sees.
                ReportsBar.SelectedDockTab = 0;
            }

            openWatch.Stop();
            Console.WriteLine("" + openWatch.ElapsedMilliseconds.ToString() + "");

            // The micro-chart is fed the total net profit series of the single result.
            if (!multipleResults && BTE_ResultNonEspansi.Count > 0)
            {
                var FIRSTOCCUR = BTE_ResultNonEspansi.First();
                var PerfR = _BackTestResults_StrategyPerformanceReport[FIRSTOCCUR];
                myUiController.MicroChart_MostraAggiornamentoMicroCharts(eMicroChartType.WinLose,
                    "Aggregate of : " + (PerfR as StrategyPerformanceReport).SettingsSymbolName + ":[TOTAL_PROFITS_NET]",
                    eMicroChartTextPosition.Bottom, FIRSTOCCUR._001_1_TotalNetProfit.ToList<double>(), null);
            }

            myUiController.ShowDynamicHelp("Loaded Workspace|" + WorkspaceName);
            GroupsNetTrees.Resume(true);

            // The dock site is reset to 150 pixels high while keeping its current width.
            MainDOCKSITE.Size = new Size(MainDOCKSITE.Size.Width, 150);
        }
    }
}
