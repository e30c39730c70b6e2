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
        internal MyChart _vdoDaFare;
        internal ChartType _CurrentChartType;
    }
}

namespace beeAnalyzer
{
    public partial class BackTestReport_AGGREGATE_ChartDotNet_Equity
    {
        internal List<List<Annotation>> RedoAnnotationList;
        internal GraphDimensions _CurrentChartDimension;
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
        internal ButtonX _PrintPreviewButton;
        internal List<string> ႨႨ;
        internal MyChart Ⴍ;
        internal Button _Save_Button;
    }
}

namespace beeAnalyzer
{
    public partial class BackTestReport_AGGREGATE_Monthly
    {
        internal beeTableLayoutPanel _PanelEx1;
        internal SuperTabItem _STabItem_Summary;
    }
}

namespace beeAnalyzer
{
    public partial class BackTestReport_AGGREGATE_Weekly
    {
        internal PanelEx et;
        internal ReflectionLabel _lblTotalWinning;
        internal MySuperGrid _tableAggregate_1min;
        internal MyNRichTextLabel _lblViewRicco_LastXYears;
        internal SuperTabControlPanel _SuperTabControlPanel3;
        internal SuperTabItem _SuperTabItem1;
        internal SuperTabControlPanel _SuperTabControlPanel1;
        internal SuperTabItem ႨႨ;
        internal PanelEx _PanelEx2;
        internal beeUI.beeTableLayoutPanel _TopTablePanel;
        internal PanelEx _PanelEx1;
        internal beeUI.beeTableLayoutPanel _TablePanelContainer;
    }
}

namespace beeAnalyzer
{
    public partial class BackTestReport_Aggregate_Summary
    {
        internal MyNRichTextLabel _SummaryLabel01;
        internal MyNRichTextLabel _SummaryLabel21;
        internal MyNRichTextLabel _SummaryLabel26;
        internal MyNRichTextLabel _SummaryLabel22;
        internal MyNRichTextLabel _SummaryLabel27;
        internal MyNRichTextLabel _SummaryLabel20;
        internal MyNRichTextLabel _SummaryLabel24;
        internal MyNRichTextLabel _SummaryLabel25;
        internal MyNRichTextLabel _SummaryLabel19;
        internal MyNRichTextLabel _SummaryLabel32;
        internal MyNRichTextLabel _SummaryLabel36;
        internal MyNRichTextLabel _SummaryLabel33;
        internal MyNRichTextLabel _SummaryLabel34;
        internal MyNRichTextLabel _SummaryLabel29;
        internal MyNRichTextLabel _SummaryLabel37;
        internal MyNRichTextLabel _SummaryLabel11;
        internal MyNRichTextLabel _FooterLabel;
        internal MyNRichTextLabel _SummaryLabel;
        internal MyNRichTextLabel _CaptionLabel;
        internal MyNRichTextLabel _CommentLabel;
        internal MyNRichTextLabel _HintLabel;
        internal MyNRichTextLabel _SubtitleLabel;
        internal MyNRichTextLabel _RemarkLabel;
        internal MyNRichTextLabel _SummaryLabel16;
        internal MyNRichTextLabel _SummaryLabel12;
        internal BindingSource _DataBindingSource;
        internal MyNRichTextLabel _ExtraLabel;
        internal MyNRichTextLabel _DrawdownLabel;
        internal MyNRichTextLabel _ToolTipLabel;
        internal MyNRichTextLabel _TotalLabel;
        internal MyNRichTextLabel _LossLabel;
        internal MyNRichTextLabel _RatioLabel;
        internal MyNRichTextLabel _SummaryLabel17;
        internal MyNRichTextLabel _ScaleLabel;
        internal MyNRichTextLabel _ZoneLabel;
        internal MyNRichTextLabel _ShiftLabel;
        internal MyNRichTextLabel _GridLabel;
        internal MyNRichTextLabel _AxisLabel;
        internal MyNRichTextLabel _OffsetLabel;
        internal MyNRichTextLabel _ValueLabel;
        internal MyNRichTextLabel _MarkerLabel;
        internal MyNRichTextLabel _MedianLabel;
        internal MyNRichTextLabel _HighLabel;
        internal MyNRichTextLabel _SharpeLabel;
        internal MyNRichTextLabel _AverageLabel;
        internal MyNRichTextLabel _LowLabel;
        internal MyNRichTextLabel _VolumeLabel;
        internal MyNRichTextLabel _ReturnLabel;
        internal MyNRichTextLabel _CountLabel;
        internal MyNRichTextLabel _SortinoLabel;
        internal MyNRichTextLabel _SummaryLabel14;
        internal SuperTabControl _TabControl;
        internal PanelEx _FooterPanel;
        internal PanelEx _HeaderPanel;
        internal SuperTabItem _SummaryTab;
        internal SuperTabControlPanel _ContentPanel;
        internal MyNRichTextLabel _CalmarLabel;
        internal MyNRichTextLabel _SummaryLabel15;
        internal MyNRichTextLabel _SecondaryChart;
        internal MyNRichTextLabel _SummaryLabel18;
        internal MyNRichTextLabel _SummaryLabel40;
        internal MyNRichTextLabel _SummaryLabel45;
        internal MyNRichTextLabel _SummaryLabel41;
        internal MyNRichTextLabel _SummaryLabel46;
        internal MyNRichTextLabel _SummaryLabel42;
        internal MyNRichTextLabel _SummaryLabel38;
        internal MyNRichTextLabel _SummaryLabel47;
        internal MyNRichTextLabel _SummaryLabel04;
        internal MyNRichTextLabel _SummaryLabel50;
        internal MyNRichTextLabel _SummaryLabel51;
        internal MyNRichTextLabel _SummaryLabel49;
        internal MyNRichTextLabel _SummaryLabel48;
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
        internal ChartType _CurrentChartType;
    }
}

namespace beeAnalyzer
{
    public partial class BackTestReport_ChartDotNet_SingleNewMeasure
    {
        internal ButtonX xc;
        internal ButtonX xd;
        internal MyChart xe;
        internal Button _BtnUpdateGraphSignal;
        internal GraphDimensions _CurrentChartDimension;
    }
}

namespace beeAnalyzer
{
    public partial class BackTestReport_Monthly
    {
        internal DevComponents.DotNetBar.SuperTabControl _tabStrip;
        internal DevComponents.DotNetBar.SuperTabControlPanel _SuperTabControlPanel3;
        internal beeUI.beeTableLayoutPanel _TableLayoutPanel2;
        internal DevComponents.DotNetBar.SuperTabControlPanel _SuperTabControlPanel1;
        internal DevComponents.DotNetBar.SuperTabItem _TabItem1;
        internal DevComponents.DotNetBar.SuperTabItem _superTabItem1;
        internal MyNRichTextLabel _MyTitleControl;
        internal DevComponents.DotNetBar.PanelEx _panelEx2;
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
        internal MySuperGrid _mtTradesGrid1;
        internal ProgressBarX _ProgressBarX1;
        internal MyNRichTextLabel _LabelName;
        internal ReflectionLabel ႥႤ;
        internal System.Windows.Forms.Button _ButtonShowTradeSummaryGrid;
        internal Nevron.UI.WinForm.Controls.NTabControl _ConfigurationTabcontrol;
    }
}

namespace beeAnalyzer
{
    public partial class beeAnalyzerUI
    {
        internal Informative ReportAsyncForm;
        internal System.Windows.Forms.Timer _LoginTimer;
        internal DevComponents.DotNetBar.ButtonItem _RibbonButton10;
        internal DevComponents.DotNetBar.ButtonItem _RibbonButton16;
        internal DevComponents.DotNetBar.ButtonItem _RibbonButton15;
        internal DevComponents.DotNetBar.ButtonItem _RibbonButton14;
        internal DevComponents.DotNetBar.ButtonItem _RibbonButton12;
        internal DevComponents.DotNetBar.ButtonItem _RibbonButton9;
        internal GalleryContainer ႤႣ;
        internal RibbonBar ႤႥ;
        internal SwitchButtonItem ႤႨ;
        internal ButtonItem ႤႰ;
        internal ButtonItem _RibbonButton1;
        internal DevComponents.DotNetBar.ButtonItem _RibbonButton5;
        internal DevComponents.DotNetBar.ButtonItem _RibbonButton4;
        internal DevComponents.DotNetBar.ButtonItem _RibbonButton2;
        internal ButtonItem ႥႰ;
        internal DevComponents.DotNetBar.RibbonBar _MainRibbonBar;
        internal DevComponents.DotNetBar.ButtonItem _RibbonButton7;
        internal LabelItem ႨႤ;
        internal LabelItem ႨႥ;
        internal ButtonItem ႨႳ;
        internal RibbonBar ႨႷ;
        internal ButtonItem ႭႣ;
        internal RibbonBar ႰႠႠ;
        internal ButtonItem _ButtonItem3;
        internal ButtonItem _ButtonItem2;
        internal RibbonTabItem ႰႠႰ;
        internal DevComponents.DotNetBar.ButtonItem _ButtonItem6;
        internal DevComponents.DotNetBar.ButtonItem _ButtonItem5;
        internal BackTestReportBase _Current_BackTestReportBase;
        internal controller _myUiController;
        internal string _DefaultSignalChartTemplateFolder;
        internal DevComponents.Editors.ComboItem _PreviewManyStrategySeparatrix;
        internal string _DefaultGeneralTemplateFolder;
        internal ButtonItem _ButtonItem13;
        internal RibbonTabItem _RibbonTabItem1;
        internal ButtonItem _ButtonItem12;
        internal ButtonItem _ButtonItem11;
        internal OpenFileDialog ႰႰႤ;
        internal RibbonBar ႰႰႨ;
        internal SaveFileDialog ႰႰႭ;
        internal RibbonBar ႰႰႰ;
        internal ButtonItem ႰႰႳ;
        internal ButtonItem ႰႰႷ;
        internal RibbonTabItem ႰႳႣ;
        internal RibbonBar ႰႳႨ;
        internal ButtonItem _ButtonItem8;
        internal SwitchButtonItem _SwitchButtonItem1;
    }
}
