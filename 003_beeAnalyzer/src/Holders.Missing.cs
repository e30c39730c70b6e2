// Holders of report fields that the pieces reach through a field no piece declares
// (the holder's own type is in no file); each member is typed by the accessor that wraps it (its getter's type,
// its setter's parameter, the control created into it, or, for the members listed first, the local, property or
// constructor parameter they are read into or set from).
namespace beeAnalyzer
{
    public partial class BackTestReport_Summary
    {
        // the summary report's tab panels and labels
        internal FieldsHolder ႨႳ = new FieldsHolder();

        internal class FieldsHolder
        {
            internal MyNRichTextLabel ႠႠ;
            internal MyNRichTextLabel ႠႣ;
            internal MyNRichTextLabel ႠႤ;
            internal MyNRichTextLabel ႠႥ;
            internal MyNRichTextLabel ႠႨ;
            internal MyNRichTextLabel ႠႭ;
            internal MyNRichTextLabel ႠႰ;
            internal MyNRichTextLabel ႠႳ;
            internal MyNRichTextLabel ႠႷ;
            internal MyNRichTextLabel ႠႼ;
            internal MyNRichTextLabel ႣႠ;
            internal DevComponents.DotNetBar.SuperTabControlPanel ႣႤ;
            internal MyNRichTextLabel ႣႭ;
            internal DevComponents.DotNetBar.SuperTabControlPanel ႣႰ;
            internal MyNRichTextLabel ႣႳ;
            internal MyNRichTextLabel ႤႠ;
            internal MyNRichTextLabel ႤႣ;
            internal MyNRichTextLabel ႤႤ;
            internal MyNRichTextLabel ႤႥ;
            internal MyNRichTextLabel ႤႨ;
            internal MyNRichTextLabel ႤႭ;
            internal MyNRichTextLabel ႤႰ;
            internal MyNRichTextLabel ႤႳ;
            internal MyNRichTextLabel ႤႷ;
            internal MyNRichTextLabel ႤႼ;
            internal MyNRichTextLabel ႭႼ;
            internal MyNRichTextLabel ႰႠ;
            internal MyNRichTextLabel ႰႣ;
            internal MyNRichTextLabel ႰႤ;
            internal MyNRichTextLabel ႰႥ;
            internal MyNRichTextLabel ႰႨ;
            internal MyNRichTextLabel ႰႭ;
            internal MyNRichTextLabel ႰႰ;
            internal MyNRichTextLabel ႰႳ;
            internal MyNRichTextLabel ႰႷ;
            internal MyNRichTextLabel ႰႼ;
        }
    }

    public partial class BackTestReport_Monthly
    {
        // the monthly report's labels, grids, panels and tab
        internal FieldsHolder ff = new FieldsHolder();

        internal class FieldsHolder
        {
            internal MyNRichTextLabel vg;
            internal MyNRichTextLabel Ⴀ;
            internal beeUI.beeTableLayoutPanel ႠႷ;
            internal DevComponents.DotNetBar.SuperTabControlPanel Ⴃ;
            internal DevComponents.DotNetBar.PanelEx Ⴄ;
            internal DevComponents.DotNetBar.SuperTabItem Ⴅ;
            internal MySuperGrid Ⴈ;
            internal MySuperGrid Ⴍ;
            internal DevComponents.DotNetBar.PanelEx Ⴐ;
            internal MySuperGrid Ⴓ;
            internal beeUI.beeTableLayoutPanel Ⴜ;
        }
    }

    public partial class BackTestReport_Aggregate_Summary
    {
        // the aggregate summary's labels and tab panels
        internal FieldsHolder Ⴃ = new FieldsHolder();

        internal class FieldsHolder
        {
            internal MyNRichTextLabel ႨႷ;
            internal MyNRichTextLabel ႨႼ;
            internal MyNRichTextLabel ႳႼ;
            internal MyNRichTextLabel Ⴀ;
            internal MyNRichTextLabel ႠႠ;
            internal MyNRichTextLabel ႠႣ;
            internal MyNRichTextLabel ႠႤ;
            internal MyNRichTextLabel ႠႥ;
            internal MyNRichTextLabel ႠႨ;
            internal MyNRichTextLabel ႠႭ;
            internal MyNRichTextLabel ႠႰ;
            internal MyNRichTextLabel ႠႳ;
            internal MyNRichTextLabel ႠႷ;
            internal MyNRichTextLabel ႠႼ;
            internal MyNRichTextLabel Ⴃ;
            internal MyNRichTextLabel Ⴄ;
            internal MyNRichTextLabel Ⴅ;
            internal MyNRichTextLabel Ⴈ;
            internal MyNRichTextLabel Ⴍ;
            internal MyNRichTextLabel ႭႰ;
            internal DevComponents.DotNetBar.SuperTabControlPanel ႭႳ;
            internal beeUI.beeTableLayoutPanel Ⴓ;
            internal beeUI.beeTableLayoutPanel ႳႠ;
            internal MyNRichTextLabel ႳႣ;
            internal MyNRichTextLabel ႳႤ;
            internal MyNRichTextLabel ႳႥ;
            internal MyNRichTextLabel ႳႨ;
            internal MyNRichTextLabel ႳႭ;
            internal MyNRichTextLabel ႳႰ;
            internal MyNRichTextLabel ႳႳ;
            internal MyNRichTextLabel ႳႷ;
            internal MyNRichTextLabel Ⴗ;
            internal MyNRichTextLabel Ⴜ;
        }
    }

    public partial class BackTestReport_Summary_Piramiding
    {
        // the pyramiding summary's labels and panels
        internal FieldsHolder ႳႤ = new FieldsHolder();

        internal class FieldsHolder
        {
            internal MyNRichTextLabel ႠႰ;
            internal MyNRichTextLabel Ⴃ;
            internal MyNRichTextLabel Ⴓ;
            internal MyNRichTextLabel Ⴀ;
            internal MyNRichTextLabel ႠႠ;
            internal DevComponents.DotNetBar.PanelEx ႠႣ;
            internal MyNRichTextLabel ႠႤ;
            internal MyNRichTextLabel ႠႨ;
            internal MyNRichTextLabel ႠႭ;
            internal MyNRichTextLabel Ⴅ;
            internal MyNRichTextLabel Ⴈ;
            internal MyNRichTextLabel Ⴍ;
            internal MyNRichTextLabel Ⴐ;
            internal beeUI.beeTableLayoutPanel Ⴗ;
            internal MyNRichTextLabel Ⴜ;
        }
    }

    public partial class BackTestReport_Trades
    {
        // the trades report's buttons, pages, label and panels
        internal FieldsHolder ႤႠ = new FieldsHolder();

        internal class FieldsHolder
        {
            internal bool AccettaEventiTesti;
            internal bool ChartTabRemoved;
            internal StrategyPerformanceReport MyStrategyPerformanceReport;
            internal System.Windows.Forms.Timer Timer;
            internal System.Windows.Forms.Button ButtonShowTradeChart;
            internal System.Windows.Forms.Button ButtonShowTradeGrid;
            internal DevComponents.DotNetBar.PanelEx Panel3;
            internal DevComponents.DotNetBar.Controls.ReflectionLabel ReflectionLabel1;
            internal Nevron.UI.WinForm.Controls.NTabPage StrategyConfigPage;
            internal Nevron.UI.WinForm.Controls.NTabPage SummarizedReturnPage;
            internal DevComponents.DotNetBar.SuperTabControlPanel TreeGridContainerPanel;
            internal System.Windows.Forms.Button _Button_8;
        }
    }

    // Fields no piece declares, typed by what the constructors and designers assign to them (a parameter or local
    // of known type or a bool literal).
    public partial class BackTestReport_AGGREGATE_ChartDotNet_Equity
    {
        // drawing buttons and colour picker its ribbon code creates
        internal DevComponents.DotNetBar.ColorPickerDropDown ႭႣ;
        internal DevComponents.DotNetBar.ButtonItem ey;
        internal DevComponents.DotNetBar.ButtonItem ႭႭ;
        internal DevComponents.DotNetBar.ButtonItem ႭႠ;
        internal beeAnalyzerUI _AnalyzerUI;
        internal fenviLin.AggregatePerfomanceReport ႷႠ;
        internal Lingua _Lingua;
        internal MyNTreeNode _AggreateSummaryNode;
        internal System.Collections.Generic.Dictionary<fenviLin.BackTestResults, MyNTreeNode> _ListaNodiDeireport;
        internal bool ႷႰ;
    }

    public partial class BackTestReport_AGGREGATE_GANTT
    {
        // drawing buttons and colour picker its ribbon code creates
        internal DevComponents.DotNetBar.ButtonItem _DrawSeriePolylineToolStripMenuItem;
        internal DevComponents.DotNetBar.ColorPickerDropDown _RedColorPicker;
        internal DevComponents.DotNetBar.ButtonItem ႷႼ;
        internal DevComponents.DotNetBar.ButtonItem ew;
        internal beeAnalyzerUI _Controlli_Agg_;
        internal DevComponents.DotNetBar.Bar _barraDeiDocumentiCheContieneIReport;
        internal Lingua eu;
        internal bool ev;
    }

    public partial class BackTestReport_AGGREGATE_Weekly
    {
        internal bool ႤႨ;
    }

    public partial class BackTestReport_ChartDotNet_SingleNewMeasure
    {
        internal bool ႰႥ;
        // the drawing buttons and colour picker its ribbon bar creates (BackTestReport_ChartDotNet_SingleNewMeasure.RibbonBars.Designer.cs)
        internal DevComponents.DotNetBar.ButtonItem ႰႣ;
        internal DevComponents.DotNetBar.ButtonItem ႰႳ;
        internal DevComponents.DotNetBar.ButtonItem ႰႠ;
        internal DevComponents.DotNetBar.ButtonItem ႰႤ;
        internal DevComponents.DotNetBar.ColorPickerDropDown ႭႨ;
    }

    public partial class BackTestReport_Trades
    {
        internal bool ႣႨ;
    }

    public partial class BackTestReport_AGGREGATE_SingleNewMeasure
    {
        // drawing buttons and colour picker its ribbon code creates
        internal DevComponents.DotNetBar.ColorPickerDropDown _AnnotationColorPicker;
        internal DevComponents.DotNetBar.ButtonItem ႠႨ;
        internal DevComponents.DotNetBar.ButtonItem ႠႤ;
        internal DevComponents.DotNetBar.ButtonItem ႠႼ;
    }
}
