using System.ComponentModel;

namespace beeAnalyzer
{
    // Not in the source: the obfuscated holders of fields that the pieces reach through a nested type no piece
    // declares (like BackTestReport_AGGREGATE_SingleNewMeasure.ab), written from their uses: each field has
    // the type of the member that wraps it.
    public partial class BackTestReport_Time
    {
        // BackTestReport_Aggregate_Summary.designerContainer: Ⴐ is the designer's component container.
        internal class j
        {
            internal IContainer Ⴐ;
        }
    }

    public partial class BackTestReport_AGGREGATE_Monthly
    {
        internal sealed partial class ႣႷႨႨ
        {
            // BackTestReport_Summary._sharedLabels: the labels its GetSharedLabel*/SetSharedLabel* wrap.
            internal class ႳႣ
            {
                internal MyNRichTextLabel Ⴀ;
                internal MyNRichTextLabel Ⴃ;
                internal MyNRichTextLabel Ⴄ;
                internal MyNRichTextLabel Ⴅ;
                internal MyNRichTextLabel Ⴈ;
                internal MyNRichTextLabel Ⴍ;
                internal MyNRichTextLabel ႭႠ;
                internal MyNRichTextLabel ႭႣ;
                internal MyNRichTextLabel ႭႤ;
                internal MyNRichTextLabel ႭႥ;
                internal MyNRichTextLabel ႭႨ;
                internal MyNRichTextLabel ႭႭ;
                internal MyNRichTextLabel ႭႰ;
                internal MyNRichTextLabel ႭႳ;
                internal MyNRichTextLabel ႭႷ;
                internal MyNRichTextLabel Ⴐ;
                internal MyNRichTextLabel Ⴓ;
                internal MyNRichTextLabel Ⴗ;
                internal MyNRichTextLabel Ⴜ;
            }
        }
    }

    public partial class controller
    {
        internal class ႣႷႼႰ
        {
            // BackTestReport_ChartDotNet_SingleNewMeasure.TagPerPoints._MonthData: Ⴄ is its MonthNumber.
            internal class Ⴓ
            {
                internal int Ⴄ;
            }
        }
    }

    public partial class MyCommand
    {
        // MyNTreeNode_RootAggregate.My_Command: My_Parameter is the report bar its Open_Report_* hand on.
        public class MyCommandData
        {
            public DevComponents.DotNetBar.Bar My_Parameter;
        }
    }

    public partial class MyNTreeNode_AGGREGATE
    {
        // BackTestReport_ChartDotNet_SingleNewMeasure.mMeasureNode: the node of one measure's chart.
        public class NTreeNodeMeasure : MyNTreeNode
        {
        }
    }
    public partial class MyCommand
    {
        // BackTestReport_AGGREGATE_SingleNewMeasure.designerControls: Ⴐ its component container, Ⴗ its action
        // button, Ⴄ its report chart.
        internal class ႠႷ
        {
            internal IContainer Ⴐ;
            internal DevComponents.DotNetBar.ButtonX Ⴗ;
            internal MyChart Ⴄ;
        }
    }

    public partial class BackTestReport_OrdersStats
    {
        // BackTestReport_AGGREGATE_SingleNewMeasure.TagPerPoints.Tag: the values its properties read and write.
        public class TagData
        {
            public int MonthNumber;
            public string Testo;
            public bool OpenTrade;
        }
    }
    public partial class BackTestReport_ChartDotNet
    {
        // typeof() key of the string decoder, and BackTestReport_Monthly.chart (declared, never read).
        internal class ႣႷႨႭ
        {
            internal class Ⴗ
            {
            }
        }
    }

    public partial class BackTestReport_AGGREGATE_ChartDotNet_Equity
    {
        public partial class TagPerPoints
        {
            // MyNTreeNode_RootSignal.MyTagPerPoints: the window, report bar and report its Open_Report_* use.
            public class ReportHost
            {
                public beeAnalyzerUI MybeeAnalyzerUI;
                public DevComponents.DotNetBar.Bar MyBarraDeiReport;
                public StrategyPerformanceReport MyStrategyPerformanceReportDALLAGGREGAZIONINEMU;
            }
        }

        public partial class TagPerLegendAggregateChart
        {
            // what a legend cell does when clicked (BackTestReport_AGGREGATE_ChartDotNet_Equity.EquityCurve.cs makes one per cell)
            public enum TipoDiAzione
            {
                Visualizza,
                Solo,
                VisualizzaTUTTO
            }
        }
    }
}

namespace beeAnalyzer.My.Resources
{
    internal sealed partial class AggregateComparisonColumns
    {
        // BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.designerComponents: the designer's component container.
        internal sealed class DesignerComponents
        {
            internal System.ComponentModel.IContainer Components;
        }
    }
}

namespace beeAnalyzer.My
{
    // The VB My.Computer object (MyProject.Computer); the VB project template generates this class.
    internal partial class MyComputer : Microsoft.VisualBasic.Devices.Computer
    {
    }
}
