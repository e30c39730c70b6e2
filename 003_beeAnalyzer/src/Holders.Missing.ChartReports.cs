using System.Collections.Generic;
using fenviLin;

namespace beeAnalyzer
{
    // The holder of the GANTT report's fields that its pieces reach through ww (the
    // holder's own type is in no file); each member is typed by the property that wraps it (CurrentChartDimension,
    // BtnShareLinkHITO), the constructor parameter set into it, or the local it is read into and set from
    // (SubButton2, InnerButton_Intervalli, BackTestReport_AGGREGATE_GANTT.cs).
    public partial class BackTestReport_AGGREGATE_GANTT
    {
        internal FieldsHolder ww = new FieldsHolder();

        internal partial class FieldsHolder
        {
            internal AggregatePerfomanceReport _MyBackTestResults;
            internal DevComponents.DotNetBar.ButtonX Ⴃ;
            internal GraphDimensions _GraphDimensions;
            internal Nevron.UI.WinForm.Controls.NTreeNode Ⴅ;
            internal DevComponents.DotNetBar.ButtonItem Ⴈ;
            internal Dictionary<BackTestResults, MyNTreeNode> Ⴍ;
            internal MyNTreeNode Ⴓ;
            internal DevComponents.DotNetBar.ButtonItem _DrawSeriesAnnotationToolStripMenuItem;
        }
    }

    // The holder ႣႷ of BackTestReport_AGGREGATE_SingleNewMeasure's chart state (its own
    // type is in no file); members typed by what is set into them: the chart the setter ႨႨ(MyChart) stores (Ⴄ), the
    // dimension CurrentChartDimension wraps (Ⴈ), the flag set true/false (Ⴃ), AssegnaGrafico_MisuraGenerica's X
    // values, labels and title (Ⴅ, Ⴀ, Ⴓ) and chart type (Ⴍ), the two chart-type sub-buttons the ribbon bar creates
    // (Ⴜ, ႷႰ) and the legend flag (displayLegend). lineAvvoDiOperazione and yearExtreme (.3.cs: only .Checked is
    // used) are not typed.
    public partial class BackTestReport_AGGREGATE_SingleNewMeasure
    {
        internal ChartStateHolder ႣႷ = new ChartStateHolder();

        internal class ChartStateHolder
        {
            internal List<string> Ⴀ;
            internal bool Ⴃ;
            internal MyChart Ⴄ;
            internal List<System.DateTime> Ⴅ;
            internal GraphDimensions Ⴈ;
            internal ChartType Ⴍ;
            internal string Ⴓ;
            internal DevComponents.DotNetBar.ButtonItem Ⴜ;
            internal DevComponents.DotNetBar.ButtonItem ႷႰ;
            internal bool displayLegend;
        }
    }
}
