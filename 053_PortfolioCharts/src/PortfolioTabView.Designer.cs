using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using galdaLio;
using galdaLio.Portfolio;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    partial class PortfolioTabView
    {
        private const DevComponents.DotNetBar.eSuperTabStyle TabStripStyle = (DevComponents.DotNetBar.eSuperTabStyle)3;
        private const DevComponents.DotNetBar.eTabItemColor FirstTabColor = (DevComponents.DotNetBar.eTabItemColor)16;
        private const DevComponents.DotNetBar.eTabItemColor SecondTabColor = (DevComponents.DotNetBar.eTabItemColor)18;
        private const DevComponents.DotNetBar.eTabItemColor ThirdTabColor = (DevComponents.DotNetBar.eTabItemColor)17;
        private const DevComponents.DotNetBar.eDotNetBarStyle PanelColorSchemeStyle = (DevComponents.DotNetBar.eDotNetBarStyle)9;

        private DevComponents.DotNetBar.SuperTabControl superTabControl1;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel2;
        private DevComponents.DotNetBar.SuperTabItem superTabItem2;
        private IxroLio.Portfolio.Import.GallalorImportPhysical.ႣႼ tabParts = new IxroLio.Portfolio.Import.GallalorImportPhysical.ႣႼ();

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PortfolioTabView));
            this.superTabControl1 = new DevComponents.DotNetBar.SuperTabControl();
            this.tabParts.Ⴐ = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.tabParts.Ⴀ = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabControlPanel2 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.superTabItem2 = new DevComponents.DotNetBar.SuperTabItem();
            this.tabParts.Ⴅ = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.tabParts.Ⴍ = new DevComponents.DotNetBar.SuperTabItem();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            ((System.ComponentModel.ISupportInitialize)(this.superTabControl1)).BeginInit();
            this.superTabControl1.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // superTabControl1
            // 
            resources.ApplyResources(this.superTabControl1, "superTabControl1");
            this.superTabControl1.BackColor = PortfolioColorPanel.PickColor('\u008D', 'é');
            IxroLio.Portfolio.Import.CsvImport.SetName<DevComponents.DotNetBar.BaseItem, string>(this.superTabControl1.ControlBox, resources.GetString(IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.Ⴓ(634197261, 2, 13, 5)), 'ͭ', '͖');
            // 
            // 
            // 
            IxroLio.Portfolio.Import.CsvImport.SetName<DevComponents.DotNetBar.BaseItem, string>(this.superTabControl1.ControlBox.CloseBox, resources.GetString(IxroLio.Portfolio.Resources.Import.Ⴓ(null, 4, 375083416, null)), 'U', 'n');
            PortfolioForm.SetCommandParameter<DevComponents.DotNetBar.BaseItem, object>(this.superTabControl1.ControlBox.CloseBox, resources.GetObject(PortfolioChartControl2.DecodeText(8, 975718992, null)), 576, 581);
            LoggerHelper.SetDescription<string, DevComponents.DotNetBar.BaseItem>(this.superTabControl1.ControlBox.CloseBox, resources.GetString(ChartTextHelper.ႨႨ(19, 141279554, 3)), 949, 914);
            BloombergStrategyImporter.ApplyItemNameAndTooltip<string, DevComponents.DotNetBar.BaseItem>(this.superTabControl1.ControlBox.CloseBox, "", 564, 'ȷ');
            CurrencyRateEditor.SetItemTag<object, DevComponents.DotNetBar.BaseItem>(this.superTabControl1.ControlBox.CloseBox, resources.GetObject(KeyHelpers.ႨႨ(8, 10L, 7, 1133358399)), 971, 985);
            IxroLio.Portfolio.Properties.Resources.SetName<string, DevComponents.DotNetBar.BaseItem>(this.superTabControl1.ControlBox.CloseBox, resources.GetString(IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.ႳႨ(1085295879, null, 7, typeof(RegionNameMap.Callbacks))), 344, 302);
            BloombergStrategyImporter.ApplyItemNameAndTooltip<string, DevComponents.DotNetBar.BaseItem>(this.superTabControl1.ControlBox.CloseBox, resources.GetString(IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.DecodeString(1864663026, 4, null)), 957, 'ι');
            PortfolioForm.SetCommandParameter<DevComponents.DotNetBar.BaseItem, object>(this.superTabControl1.ControlBox, resources.GetObject(IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.Ⴓ(634197284, 3, 13, 14)), 882, 887);
            LoggerHelper.SetDescription<string, DevComponents.DotNetBar.BaseItem>(this.superTabControl1.ControlBox, resources.GetString(PortfolioTabView2.LookupString(1879562920, typeof(ႳႥႭ), 3, '!')), 530, 565);
            // 
            // 
            // 
            IxroLio.Portfolio.Import.CsvImport.SetName<DevComponents.DotNetBar.BaseItem, string>(this.superTabControl1.ControlBox.MenuBox, resources.GetString(KeyHelpers.ႨႨ(4, 1L, 10, 1133358359)), 'Ζ', 'έ');
            PortfolioForm.SetCommandParameter<DevComponents.DotNetBar.BaseItem, object>(this.superTabControl1.ControlBox.MenuBox, resources.GetObject(IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.ႳႨ(1085295910, null, 1, typeof(PortfolioAnalysisControl2.StrategyMarginAccumulator))), 575, 570);
            LoggerHelper.SetDescription<string, DevComponents.DotNetBar.BaseItem>(this.superTabControl1.ControlBox.MenuBox, resources.GetString(IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.DecodeString(1864662992, 6, null)), 947, 916);
            BloombergStrategyImporter.ApplyItemNameAndTooltip<string, DevComponents.DotNetBar.BaseItem>(this.superTabControl1.ControlBox.MenuBox, "", 826, '̹');
            CurrencyRateEditor.SetItemTag<object, DevComponents.DotNetBar.BaseItem>(this.superTabControl1.ControlBox.MenuBox, resources.GetObject(ChartTextHelper.ႨႨ(6, 141279672, 5)), 528, 514);
            IxroLio.Portfolio.Properties.Resources.SetName<string, DevComponents.DotNetBar.BaseItem>(this.superTabControl1.ControlBox.MenuBox, resources.GetString(LabelStyleSetter.Ⴐ(424911904, 15L, 8)), 193, 183);
            BloombergStrategyImporter.ApplyItemNameAndTooltip<string, DevComponents.DotNetBar.BaseItem>(this.superTabControl1.ControlBox.MenuBox, resources.GetString(IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.Ⴓ(634197315, 4, 12, 1)), 533, 'ȑ');
            BloombergStrategyImporter.ApplyItemNameAndTooltip<string, DevComponents.DotNetBar.BaseItem>(this.superTabControl1.ControlBox, PortfolioChartControl2.DecodeText(5, 975719438, null), 474, 'Ǚ');
            this.superTabControl1.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.superTabControl1.ControlBox.MenuBox,
            this.superTabControl1.ControlBox.CloseBox});
            CurrencyRateEditor.SetItemTag<object, DevComponents.DotNetBar.BaseItem>(this.superTabControl1.ControlBox, resources.GetObject(PortfolioTabView2.LookupString(1879562837, typeof(PortfolioGridControl2.AlertGridPanel.ItemHolderGamma), 5, '&')), 774, 788);
            IxroLio.Portfolio.Properties.Resources.SetName<string, DevComponents.DotNetBar.BaseItem>(this.superTabControl1.ControlBox, resources.GetString(PortfolioChartControl2.DecodeText(7, 975719030, null)), 804, 850);
            BloombergStrategyImporter.ApplyItemNameAndTooltip<string, DevComponents.DotNetBar.BaseItem>(this.superTabControl1.ControlBox, resources.GetString(IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.ႳႨ(1085295944, null, 7, typeof(IxroLio.Portfolio.Import.CsvImport))), 330, 'Ŏ');
            this.superTabControl1.Controls.Add(this.tabParts.Ⴅ);
            this.superTabControl1.Controls.Add(this.tabParts.Ⴐ);
            this.superTabControl1.Controls.Add(this.superTabControlPanel2);
            IxroLio.Portfolio.Resources.Controls.CtlAnalysis.SetBackColor<System.Windows.Forms.Control>(this.superTabControl1, QuickAlertsPanel.GetColorOrDefault('\u0083', '\u008D'), 51, '\u000E');
            CashFlowValueResolver.SetName<string, System.Windows.Forms.Control>(this.superTabControl1, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴈ(3, 205945642, 1), 'ϐ', 'Ϋ');
            this.superTabControl1.ReorderTabsEnabled = true;
            this.superTabControl1.SelectedTabIndex = 0;
            this.superTabControl1.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tabParts.Ⴀ,
            this.tabParts.Ⴍ,
            this.superTabItem2});
            this.superTabControl1.TabStyle = TabStripStyle;
            // 
            // superTabControlPanel1
            // 
            resources.ApplyResources(this.tabParts.Ⴐ, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.ႳႨ(1085295506, null, 7, typeof(PortfolioGridControl2.AlertGridPanel.ItemHolderEpsilon)));
            this.tabParts.Ⴐ.Name = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.ႳႨ(1085295508, null, 1, typeof(ႳႥႭ));
            this.tabParts.Ⴐ.TabItem = this.tabParts.Ⴀ;
            // 
            // superTabItem1
            // 
            this.tabParts.Ⴀ.AttachedControl = this.tabParts.Ⴐ;
            resources.ApplyResources(this.tabParts.Ⴀ, "superTabItem1");
            this.tabParts.Ⴀ.GlobalItem = false;
            this.tabParts.Ⴀ.Name = PortfolioChartControl2.DecodeText(7, 975719879, null);
            this.tabParts.Ⴀ.PredefinedColor = FirstTabColor;
            // 
            // superTabControlPanel2
            // 
            resources.ApplyResources(this.superTabControlPanel2, "superTabControlPanel2");
            this.superTabControlPanel2.Name = KeyHelpers.ႨႨ(0, 10L, 2, 1133357697);
            this.superTabControlPanel2.TabItem = this.superTabItem2;
            // 
            // superTabItem2
            // 
            this.superTabItem2.AttachedControl = this.superTabControlPanel2;
            resources.ApplyResources(this.superTabItem2, "superTabItem2");
            this.superTabItem2.GlobalItem = false;
            this.superTabItem2.Name = IxroLio.Portfolio.Resources.Import.Ⴓ(null, 1, 375084467, null);
            this.superTabItem2.PredefinedColor = SecondTabColor;
            // 
            // superTabControlPanel3
            // 
            resources.ApplyResources(this.tabParts.Ⴅ, "superTabControlPanel3");
            this.tabParts.Ⴅ.Name = LabelStyleSetter.Ⴐ(424911480, 0L, 5);
            this.tabParts.Ⴅ.TabItem = this.tabParts.Ⴍ;
            // 
            // superTabItem3
            // 
            this.tabParts.Ⴍ.AttachedControl = this.tabParts.Ⴅ;
            resources.ApplyResources(this.tabParts.Ⴍ, "superTabItem3");
            this.tabParts.Ⴍ.GlobalItem = false;
            this.tabParts.Ⴍ.Name = LabelStyleSetter.Ⴐ(424911473, 0L, 8);
            this.tabParts.Ⴍ.PredefinedColor = ThirdTabColor;
            // 
            // panelEx1
            // 
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.CanvasColor = System.Drawing.Color.Empty;
            this.panelEx1.ColorSchemeStyle = PanelColorSchemeStyle;
            this.panelEx1.Controls.Add(this.superTabControl1);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Name = LabelStyleSetter.Ⴐ(424911791, 4L, 6);
            // 
            // 
            // 
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // uctlPortfolio
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.Name = "uctlPortfolio";
            ((System.ComponentModel.ISupportInitialize)(this.superTabControl1)).EndInit();
            this.superTabControl1.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        internal sealed partial class AnalysisState
        {
            internal System.Runtime.InteropServices.HandleRef handle;
            internal PortfolioData portfolio;
            internal OptionEvaluatorInput evaluatorInput;
            internal OptionEvaluatorInput referenceInput;
            internal Chart3DTool chart3DTool;
            internal System.Collections.Generic.List<AnalysisPointData> points;
            internal PayoffRange xRange;
            internal PayoffRange yRange;
            internal System.Windows.Forms.Label statusLabel;
            internal DevComponents.DotNetBar.Controls.ProgressBarX progressBar;
            internal DevComponents.DotNetBar.ButtonX cancelButton;
            internal Nevron.Chart.WinForm.NChartControl chartControl;

            internal AnalysisState()
            {
            }
        }

        internal sealed partial class ViewControls
        {
            internal DataFeed.PeriodicityPair periodicity;
            internal System.Windows.Forms.DataVisualization.Charting.StripLine stripLine;
            internal System.Threading.ManualResetEvent readyEvent;
            internal Color color;
            internal System.Windows.Forms.DataVisualization.Charting.LegendCell legendCell;
            internal System.DateTime date;
            internal System.Collections.Generic.Dictionary<StrategyContext, IxroLio.UI.Forms.Portfolio.frmPortfolioHistoryDataEditor> editors;
            internal beeUI.beeTableLayoutPanel layoutPanel;
            internal System.Windows.Forms.Label label1;
            internal System.Windows.Forms.Label label2;
            internal System.Windows.Forms.Label label3;
            internal System.Windows.Forms.Label label4;
            internal System.Windows.Forms.Label label5;
            internal System.Windows.Forms.Label label6;
            internal System.Windows.Forms.Label label7;
            internal System.Windows.Forms.Timer timer;
            internal System.Windows.Forms.SaveFileDialog saveFileDialog;
            internal System.Windows.Forms.ToolStripMenuItem menuItem1;
            internal System.Windows.Forms.ToolStripMenuItem menuItem2;
            internal System.Windows.Forms.ToolStripMenuItem menuItem3;
            internal System.Windows.Forms.ToolStripMenuItem menuItem4;
            internal System.Windows.Forms.ToolStripMenuItem menuItem5;
            internal System.Windows.Forms.ToolStripMenuItem menuItem6;
            internal System.Windows.Forms.ToolStripMenuItem menuItem7;
            internal DevComponents.DotNetBar.PanelEx panel;
            internal System.Windows.Forms.ToolStripMenuItem menuItem8;

            internal ViewControls()
            {
            }
        }

        internal sealed class TabPanels
        {
            internal IxroLio.UI.Forms.Portfolio.frmPortfolioHistoryDataEditor editor;
            internal DevComponents.DotNetBar.SuperTabControlPanel panel1;
            internal DevComponents.DotNetBar.SuperTabControlPanel panel2;
            internal DevComponents.DotNetBar.SuperTabControlPanel panel3;

            internal TabPanels()
            {
            }
        }

        internal sealed class ChartState
        {
            internal PortfolioData portfolio;
            internal int index;
            internal System.Collections.Generic.List<HistoryChartForm> charts;
            internal Color color1;
            internal Color color2;
            internal System.ComponentModel.IContainer components;
            internal IxroLio.UI.Controls.CtlPortfolioHistoryDataInfoPanel infoPanel;

            internal ChartState()
            {
            }
        }

        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct WizardControls
        {
            internal PortfolioSimulationParameters parameters;
            internal System.ComponentModel.IContainer components;
            internal DevComponents.DotNetBar.PanelEx panel;
            internal DevComponents.DotNetBar.Wizard wizard;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx comboBox;
            internal DevComponents.DotNetBar.WizardPage page1;
            internal beeUI.beeTableLayoutPanel layout1;
            internal DevComponents.DotNetBar.Controls.CheckBoxX checkBox1;
            internal DevComponents.DotNetBar.Controls.CheckBoxX checkBox2;
            internal DevComponents.DotNetBar.WizardPage page2;
            internal beeUI.beeTableLayoutPanel layout2;
            internal DevComponents.DotNetBar.WizardPage page3;
            internal DevComponents.DotNetBar.WizardPage page4;
            internal System.Windows.Forms.Label label1;
            internal DevComponents.DotNetBar.StyleManagerAmbient styleManagerAmbient;
            internal DevComponents.DotNetBar.PanelEx panel2;
            internal beeUI.beeTableLayoutPanel layout3;
            internal beeUI.beeTableLayoutPanel layout4;
            internal System.Windows.Forms.Label label2;
            internal DevComponents.DotNetBar.PanelEx panel3;
            internal DevComponents.DotNetBar.PanelEx panel4;
            internal DevComponents.DotNetBar.PanelEx panel5;
            internal DevComponents.DotNetBar.Controls.Slider slider;
            internal System.Windows.Forms.Label label3;
            internal System.Windows.Forms.Label label4;
        }
    }
}
