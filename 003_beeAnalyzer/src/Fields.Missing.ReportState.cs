// Fields the report classes' pieces set and read and no piece declares, each typed by the
// value assigned to it (the monthly report's report from its constructor, the equity and GANTT reports' result lists
// from their constructors, the equity report's first toolbar button) or by the class's own accessors that wrap it (the
// summary report's label, ႣႷႥ/ႣႷႷ; the aggregate monthly report's main label and grid, MyNRichTextLabel_MainLabel and
// MySuperGrid1), and the holder Ⴅ of the two toolbar buttons the measure chart's designer creates on first use.
using System.Collections.Generic;
using DevComponents.DotNetBar;
using fenviLin;

namespace beeAnalyzer
{
    public partial class BackTestReport_Summary
    {
        internal MyNRichTextLabel ႭႷ;
    }

    public partial class BackTestReport_Monthly
    {
        internal StrategyPerformanceReport ႭႷ;
    }

    public partial class BackTestReport_AGGREGATE_ChartDotNet_Equity
    {
        internal ButtonItem ႭႷ;
        internal List<BackTestResults> _ListaVarTest;
    }

    public partial class BackTestReport_AGGREGATE_GANTT
    {
        internal List<BackTestResults> _MyBackTestResultsCollection;
    }

    public partial class BackTestReport_AGGREGATE_Monthly
    {
        internal MyNRichTextLabel _MyNRichTextLabel_MainLabel;
        internal MySuperGrid Ⴅ;
    }

    public partial class BackTestReport_ChartDotNet_SingleNewMeasure
    {
        internal ButtonsHolder Ⴅ = new ButtonsHolder();

        internal class ButtonsHolder
        {
            internal ButtonItem Ⴗ;
            internal ButtonItem Ⴓ;
        }
    }
}
