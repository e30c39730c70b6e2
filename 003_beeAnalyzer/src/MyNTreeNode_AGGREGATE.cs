/*
 * A tree node that links the analyzer UI, one aggregate performance report and the root aggregate
 * node it sits under, so code holding the node can reach all three without searching for them.
 */
using calneVo;
using System.Resources;
using Nevron.UI.WinForm.Controls;
using fenviLin;
using System.Windows.Forms;
using Nevron.GraphicsCore;
using Nevron.UI;
using beeScripts;
using Nevron.Chart.WinForm;
using beeUI;
using beeHistoricalData;

namespace beeAnalyzer
{
    public partial class MyNTreeNode_AGGREGATE:MyNTreeNode
	{
        public MyNTreeNode_RootAggregate _MyNTreeNode_RootAGGREGATE;
        public beeAnalyzerUI _MybeeAnalyzerUI;
        public fenviLin.AggregatePerfomanceReport _MyAggregatePerfomanceReport;

        /// <summary>
        /// Only stores the three references as given, with no null checks, so a null argument
        /// surfaces later where the field is used.
        /// </summary>
        public MyNTreeNode_AGGREGATE(beeAnalyzerUI MybeeAnalyzerUI, fenviLin.AggregatePerfomanceReport MyAggregatePerfomanceReport, MyNTreeNode_RootAggregate MyNTreeNode_RootAGGREGATE)
        {
            this._MybeeAnalyzerUI = MybeeAnalyzerUI;
            this._MyAggregatePerfomanceReport = MyAggregatePerfomanceReport;
            this._MyNTreeNode_RootAGGREGATE = MyNTreeNode_RootAGGREGATE;
        }
	}
}
