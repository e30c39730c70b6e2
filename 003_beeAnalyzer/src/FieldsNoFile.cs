using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;
using fenviLin;

// The fields that the classes' own accessors wrap (a getter or property returning
// the field, a setter storing its value, or a `new` assigned to it) and that no piece declares. Each field has
// the type its accessor gives.
namespace beeAnalyzer
{
    public partial class BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari
    {
        internal GraphDimensions GraphDimension;
        internal System.Windows.Forms.Button Ⴄ;
        internal MyChart Ⴈ;
        internal ChartType Ⴐ;
    }
}

namespace beeAnalyzer
{
    public partial class BackTestReport_AGGREGATE_ChartDotNet_Equity
    {
        internal List<List<Annotation>> RedoAnnotationList;
        internal GraphDimensions Ⴐ;
    }
}

namespace beeAnalyzer
{
    public partial class BackTestReport_AGGREGATE_GANTT
    {
        internal List<List<Annotation>> RedoAnnotationList;
        internal System.Windows.Forms.Button buttonChartSettings;
        internal DevComponents.DotNetBar.ButtonX buttonExportSeries;
        internal DevComponents.DotNetBar.ButtonX buttonGenerator;
        internal ButtonX Ⴈ;
        internal List<string> ႨႨ;
        internal MyChart Ⴍ;
        internal Button Ⴗ;
    }
}

namespace beeAnalyzer
{
    public partial class BackTestReport_AGGREGATE_Monthly
    {
        internal beeTableLayoutPanel ႠႤ;
        internal SuperTabItem Ⴜ;
    }
}

namespace beeAnalyzer
{
    public partial class BackTestReport_AGGREGATE_Weekly
    {
        internal PanelEx et;
        internal ReflectionLabel Ⴀ;
        internal MySuperGrid Ⴃ;
        internal MyNRichTextLabel Ⴈ;
        internal SuperTabControlPanel ႨႠ;
        internal SuperTabItem ႨႣ;
        internal SuperTabControlPanel ႨႤ;
        internal SuperTabItem ႨႨ;
        internal PanelEx ႨႭ;
        internal beeUI.beeTableLayoutPanel ႨႰ;
        internal PanelEx ႨႳ;
        internal beeUI.beeTableLayoutPanel ႨႼ;
    }
}

namespace beeAnalyzer
{
    public partial class BackTestReport_Aggregate_Summary
    {
        internal MyNRichTextLabel Ⴀ;
        internal MyNRichTextLabel ႠႠ;
        internal MyNRichTextLabel ႠႣ;
        internal MyNRichTextLabel ႠႤ;
        internal MyNRichTextLabel ႠႥ;
        internal MyNRichTextLabel ႠႨ;
        internal MyNRichTextLabel ႠႰ;
        internal MyNRichTextLabel ႠႳ;
        internal MyNRichTextLabel ႠႷ;
        internal MyNRichTextLabel ႤႤ;
        internal MyNRichTextLabel ႤႥ;
        internal MyNRichTextLabel ႤႭ;
        internal MyNRichTextLabel ႤႰ;
        internal MyNRichTextLabel ႤႷ;
        internal MyNRichTextLabel ႤႼ;
        internal MyNRichTextLabel ႨႠ;
        internal MyNRichTextLabel ႨႠႠ;
        internal MyNRichTextLabel ႨႠႣ;
        internal MyNRichTextLabel ႨႠႤ;
        internal MyNRichTextLabel ႨႠႥ;
        internal MyNRichTextLabel ႨႠႨ;
        internal MyNRichTextLabel ႨႠႭ;
        internal MyNRichTextLabel ႨႠႼ;
        internal MyNRichTextLabel ႨႣ;
        internal MyNRichTextLabel ႨႤ;
        internal BindingSource ႨႤႠ;
        internal MyNRichTextLabel ႨႤႤ;
        internal MyNRichTextLabel ႨႤႥ;
        internal MyNRichTextLabel ႨႤႨ;
        internal MyNRichTextLabel ႨႤႭ;
        internal MyNRichTextLabel ႨႤႳ;
        internal MyNRichTextLabel ႨႤႼ;
        internal MyNRichTextLabel ႨႥ;
        internal MyNRichTextLabel ႨႨႣ;
        internal MyNRichTextLabel ႨႨႤ;
        internal MyNRichTextLabel ႨႨႥ;
        internal MyNRichTextLabel ႨႨႭ;
        internal MyNRichTextLabel ႨႨႰ;
        internal MyNRichTextLabel ႨႨႳ;
        internal MyNRichTextLabel ႨႨႷ;
        internal MyNRichTextLabel ႨႨႼ;
        internal MyNRichTextLabel ႨႭႠ;
        internal MyNRichTextLabel ႨႭႤ;
        internal MyNRichTextLabel ႨႭႥ;
        internal MyNRichTextLabel ႨႭႨ;
        internal MyNRichTextLabel ႨႭႭ;
        internal MyNRichTextLabel ႨႭႰ;
        internal MyNRichTextLabel ႨႭႳ;
        internal MyNRichTextLabel ႨႭႷ;
        internal MyNRichTextLabel ႨႭႼ;
        internal MyNRichTextLabel ႨႰ;
        internal SuperTabControl ႨႰႠ;
        internal PanelEx ႨႰႣ;
        internal PanelEx ႨႰႭ;
        internal SuperTabItem ႨႰႰ;
        internal SuperTabControlPanel ႨႰႳ;
        internal MyNRichTextLabel ႨႰႷ;
        internal MyNRichTextLabel ႨႳ;
        internal MyNRichTextLabel ႨႷႥ;
        internal MyNRichTextLabel ႨႼ;
        internal MyNRichTextLabel ႭႠ;
        internal MyNRichTextLabel ႭႣ;
        internal MyNRichTextLabel ႭႤ;
        internal MyNRichTextLabel ႭႥ;
        internal MyNRichTextLabel ႭႭ;
        internal MyNRichTextLabel ႭႷ;
        internal MyNRichTextLabel ႭႼ;
        internal MyNRichTextLabel Ⴐ;
        internal MyNRichTextLabel ႰႠ;
        internal MyNRichTextLabel ႰႤ;
        internal MyNRichTextLabel ႰႨ;
        internal MyNRichTextLabel ႰႷ;
    }
}

namespace beeAnalyzer
{
    public partial class BackTestReport_ChartDotNet
    {
        internal Button Ⴃ;
        internal List<RibbonTabDrawingButton> ႣႣ;
        internal object ႣႰ;
        internal DevComponents.DotNetBar.ButtonX Ⴄ;
        internal MyChart Ⴅ;
        internal DevComponents.DotNetBar.ButtonX Ⴍ;
        internal ChartType Ⴗ;
    }
}

namespace beeAnalyzer
{
    public partial class BackTestReport_ChartDotNet_SingleNewMeasure
    {
        internal ButtonX xc;
        internal ButtonX xd;
        internal MyChart xe;
        internal Button Ⴐ;
        internal GraphDimensions Ⴗ;
    }
}

namespace beeAnalyzer
{
    public partial class BackTestReport_Monthly
    {
        internal DevComponents.DotNetBar.SuperTabControl Ⴃ;
        internal DevComponents.DotNetBar.SuperTabControlPanel Ⴄ;
        internal beeUI.beeTableLayoutPanel ႨႣ;
        internal DevComponents.DotNetBar.SuperTabControlPanel ႨႨ;
        internal DevComponents.DotNetBar.SuperTabItem ႨႳ;
        internal DevComponents.DotNetBar.SuperTabItem ႨႷ;
        internal MyNRichTextLabel Ⴍ;
        internal DevComponents.DotNetBar.PanelEx Ⴜ;
    }
}

namespace beeAnalyzer
{
    public partial class BackTestReport_Summary
    {
        internal MyNRichTextLabel xo;
        internal MyNRichTextLabel ႠႠ;
        internal MyNRichTextLabel ႠႣ;
        internal MyNRichTextLabel ႠႨ;
        internal MyNRichTextLabel ႠႳ;
        internal MyNRichTextLabel ႠႷ;
        internal MyNRichTextLabel ႠႼ;
        internal MyNRichTextLabel ႣႣ;
        internal MyNRichTextLabel ႣႥ;
        internal MyNRichTextLabel ႣႨ;
        internal MyNRichTextLabel ႣႭ;
        internal MyNRichTextLabel ႣႷ;
        internal MyNRichTextLabel ႣႼ;
        internal MyNRichTextLabel ႤႠ;
        internal MyNRichTextLabel ႤႣ;
        internal MyNRichTextLabel ႤႥ;
        internal MyNRichTextLabel ႤႨ;
        internal MyNRichTextLabel ႤႭ;
        internal MyNRichTextLabel ႤႰ;
        internal MyNRichTextLabel ႤႳ;
        internal MyNRichTextLabel ႤႼ;
        internal PanelEx ႥႣႠ;
        internal SuperTabItem ႥႣႣ;
        internal PanelEx ႥႣႤ;
        internal MyNRichTextLabel ႥႣႥ;
        internal SuperTabControl ႥႣႨ;
        internal SuperTabItem ႥႣႭ;
        internal MyNRichTextLabel ႥႣႳ;
        internal SuperTabControlPanel ႥႣႷ;
        internal MyNRichTextLabel ႥႤႠ;
        internal MyNRichTextLabel ႥႤႤ;
        internal MyNRichTextLabel ႥႤႨ;
        internal MyNRichTextLabel ႥႤႰ;
        internal MyNRichTextLabel ႥႤႳ;
        internal MyNRichTextLabel ႥႤႷ;
        internal MyNRichTextLabel ႥႥႠ;
        internal MyNRichTextLabel ႥႥႣ;
        internal MyNRichTextLabel ႥႥႥ;
        internal MyNRichTextLabel ႥႥႨ;
        internal MyNRichTextLabel ႥႥႰ;
        internal MyNRichTextLabel ႥႥႳ;
        internal MyNRichTextLabel ႥႥႷ;
        internal MyNRichTextLabel ႥႥႼ;
        internal MyNRichTextLabel ႥႨႠ;
        internal MyNRichTextLabel ႥႨႣ;
        internal MyNRichTextLabel ႥႨႥ;
        internal MyNRichTextLabel ႥႨႭ;
        internal MyNRichTextLabel ႥႨႰ;
        internal MyNRichTextLabel ႥႨႳ;
        internal MyNRichTextLabel ႥႨႼ;
        internal SuperTabItem ႥႰႥ;
        internal PanelEx ႥႰႳ;
        internal MyNRichTextLabel ႥႳႣ;
        internal MyNRichTextLabel ႥႳႤ;
        internal MyNRichTextLabel ႥႳႨ;
        internal MyNRichTextLabel ႥႳႭ;
        internal MyNRichTextLabel ႥႳႷ;
        internal MyNRichTextLabel ႥႳႼ;
        internal MyNRichTextLabel ႥႷႠ;
        internal MyNRichTextLabel ႥႷႣ;
        internal MyNRichTextLabel ႥႷႤ;
        internal BindingSource ႥႷႨ;
        internal MyNRichTextLabel ႥႷႭ;
        internal MyNRichTextLabel ႥႷႰ;
        internal MyNRichTextLabel ႥႷႳ;
        internal MyNRichTextLabel ႥႷႷ;
        internal MyNRichTextLabel ႥႷႼ;
        internal MyNRichTextLabel ႭႠ;
        internal MyNRichTextLabel ႭႣ;
        internal beeUI.beeTableLayoutPanel ႭႤ;
        internal MyNRichTextLabel ႭႨ;
        internal MyNRichTextLabel ႭႭ;
        internal MyNRichTextLabel ႭႼ;
        internal MyNRichTextLabel ႰႤ;
        internal MyNRichTextLabel ႰႨ;
        internal MyNRichTextLabel ႰႰ;
        internal MyNRichTextLabel ႰႷ;
        internal MyNRichTextLabel ႷႣ;
        internal MyNRichTextLabel ႼႠ;
        internal MyNRichTextLabel ႼႣ;
        internal MyNRichTextLabel ႼႤ;
        internal MyNRichTextLabel ႼႥ;
        internal MyNRichTextLabel ႼႭ;
        internal MyNRichTextLabel ႼႰ;
        internal MyNRichTextLabel ႼႼ;
    }
}

namespace beeAnalyzer
{
    public partial class BackTestReport_Summary_Piramiding
    {
        internal MyNRichTextLabel Ⴃ;
        internal MyNRichTextLabel Ⴄ;
        internal MyNRichTextLabel Ⴅ;
        internal MyNRichTextLabel Ⴈ;
        internal MyNRichTextLabel ႰႠ;
        internal MyNRichTextLabel ႰႤ;
        internal MyNRichTextLabel ႰႨ;
        internal MyNRichTextLabel ႰႭ;
        internal MyNRichTextLabel ႰႰ;
        internal MyNRichTextLabel ႰႼ;
        internal System.Windows.Forms.BindingSource ႳႨ;
        internal MyNRichTextLabel ႳႷ;
        internal MyNRichTextLabel Ⴗ;
        internal DevComponents.DotNetBar.SuperTabControl ႷႠ;
        internal DevComponents.DotNetBar.SuperTabControlPanel ႷႳ;
        internal DevComponents.DotNetBar.SuperTabItem ႷႷ;
        internal MyNRichTextLabel Ⴜ;
    }
}

namespace beeAnalyzer
{
    public partial class BackTestReport_Trades
    {
        internal SuperTabControlPanel _ChartContainerPanel;
        internal PanelEx _ContainerPanel;
        internal System.Windows.Forms.Button _ReflectionLabel5;
        internal SuperTabControl _SuperTabControl1;
        internal SuperTabItem _SuperTabItem2;
        internal SuperTabItem _tabPageContainerItem;
        internal MySuperGrid Ⴀ;
        internal ProgressBarX ႣႤ;
        internal MyNRichTextLabel Ⴅ;
        internal ReflectionLabel ႥႤ;
        internal System.Windows.Forms.Button Ⴈ;
        internal Nevron.UI.WinForm.Controls.NTabControl Ⴓ;
    }
}

namespace beeAnalyzer
{
    public partial class beeAnalyzerUI
    {
        internal Informative ReportAsyncForm;
        internal System.Windows.Forms.Timer _LoginTimer;
        internal DevComponents.DotNetBar.ButtonItem ႣႠ;
        internal DevComponents.DotNetBar.ButtonItem ႣႣ;
        internal DevComponents.DotNetBar.ButtonItem ႣႥ;
        internal DevComponents.DotNetBar.ButtonItem ႣႨ;
        internal DevComponents.DotNetBar.ButtonItem ႣႭ;
        internal DevComponents.DotNetBar.ButtonItem ႣႰ;
        internal GalleryContainer ႤႣ;
        internal RibbonBar ႤႥ;
        internal SwitchButtonItem ႤႨ;
        internal ButtonItem ႤႰ;
        internal ButtonItem ႥႠ;
        internal DevComponents.DotNetBar.ButtonItem ႥႥ;
        internal DevComponents.DotNetBar.ButtonItem ႥႨ;
        internal DevComponents.DotNetBar.ButtonItem ႥႭ;
        internal ButtonItem ႥႰ;
        internal DevComponents.DotNetBar.RibbonBar ႥႷ;
        internal DevComponents.DotNetBar.ButtonItem ႥႼ;
        internal LabelItem ႨႤ;
        internal LabelItem ႨႥ;
        internal ButtonItem ႨႳ;
        internal RibbonBar ႨႷ;
        internal ButtonItem ႭႣ;
        internal RibbonBar ႰႠႠ;
        internal ButtonItem ႰႠႣ;
        internal ButtonItem ႰႠႥ;
        internal RibbonTabItem ႰႠႰ;
        internal DevComponents.DotNetBar.ButtonItem ႰႤႥ;
        internal DevComponents.DotNetBar.ButtonItem ႰႤႷ;
        internal BackTestReportBase ႰႥႥ;
        internal controller ႰႥႭ;
        internal string ႰႨႣ;
        internal DevComponents.Editors.ComboItem ႰႨႳ;
        internal string ႰႨႼ;
        internal ButtonItem ႰႭႤ;
        internal RibbonTabItem ႰႭႨ;
        internal ButtonItem ႰႭႭ;
        internal ButtonItem ႰႭႷ;
        internal OpenFileDialog ႰႰႤ;
        internal RibbonBar ႰႰႨ;
        internal SaveFileDialog ႰႰႭ;
        internal RibbonBar ႰႰႰ;
        internal ButtonItem ႰႰႳ;
        internal ButtonItem ႰႰႷ;
        internal RibbonTabItem ႰႳႣ;
        internal RibbonBar ႰႳႨ;
        internal ButtonItem ႰႷႥ;
        internal SwitchButtonItem ႰႷႳ;
    }
}
