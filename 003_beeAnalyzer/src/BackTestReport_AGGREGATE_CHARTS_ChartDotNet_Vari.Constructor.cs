using System.Collections.Generic;
using fenviLin;

namespace beeAnalyzer
{
    // The constructor the report window calls (beeAnalyzerUI.TreeNodes.cs, ႣႷႤႼ.cl: the window,
    // the charts node, the aggregate report, the window's documents bar, its help viewer, the backtests, the language),
    // in its plainest form, as the sibling aggregate reports' constructors: the designer first, then the window (Ⴀ.Ⴅ,
    // which the ribbon code reads), the report and the bar into the fields this class declares for them. No field
    // of this class takes the backtests or the language.
    public partial class BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari
    {
        public BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari(beeAnalyzerUI AnalyzerUI, Nevron.UI.WinForm.Controls.NTreeNode MyNode, AggregatePerfomanceReport MyAggregatePerfomanceReport, DevComponents.DotNetBar.Bar barraDeiDocumentiCheContieneIReport, controller VisualizzatoreDynamicHelp, List<BackTestResults> results_NonEspansi, Lingua Lingua)
            : base((MyNTreeNode)MyNode, VisualizzatoreDynamicHelp)
        {
            InitializeComponent();
            Ⴀ.Ⴅ = AnalyzerUI;
            aggregateReport = MyAggregatePerfomanceReport;
            toolBar = barraDeiDocumentiCheContieneIReport;
        }
    }
}
