/*
 * Builds a five-tab container whose tab pages each hold one scrolling PanelEx; at run time the
 * constructor docks one content control into each of those panels. The panel references live in
 * the shared ControlPanels object, which InitializeComponent fills, so it must run before the
 * constructor adds any content. Dispose detaches and disposes each content control it created. The
 * static helpers at the end perform one call or property access only when their two key arguments,
 * XORed together and reduced by a fixed constant, give zero; otherwise they do nothing or return a
 * fixed fallback value.
 */
using AxSTOCKCHARTXLib;
using calneVo;
using beeBook;
using DataFeed;
using DataFeedUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Instrumentation;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

#nullable disable
namespace Charting
{
  internal sealed class MainTabsControl : UserControl
  {
    public ctlBook2 BookView;
    public OptimizerPanel ChartPanel;
    public StrategyPanel OptionsPanel;
    public AlertsPanel StatusPanel;
    public ExpertListControl ContentPanel;
    private IContainer components;
    private SuperTabControlPanel chartTabPanel;
    private SuperTabControlPanel optionsTabPanel;
    private SuperTabControlPanel gridTabPanel;
    private SuperTabControlPanel overviewTabPanel;
    public SuperTabItem BookTab;
    public SuperTabItem ChartTab;
    public SuperTabItem OptionsTab;
    public SuperTabItem GridTab;
    public SuperTabItem OverviewTab;
    public SuperTabControl TabStrip;
    private PanelEx contentHostPanel;
    /// <summary>
    /// Created when the field is declared, so the object already exists when InitializeComponent
    /// assigns its panel members.
    /// </summary>
    private SeriesStyle.ControlPanels panels = new SeriesStyle.ControlPanels();

    public MainTabsControl()
    {
      this.InitializeComponent();
      // In the designer no content controls are created, so the five panels stay empty.
      if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
      {
        ctlBook2 book = new ctlBook2()
        {
          Dock = DockStyle.Fill
        };
        CodeEventArgs.ApplyBorderColor(book, beeChart.Resources.frmEditData.PickColor('ʴ', 721), 748, 642);
        beeChart.Resources.ctlSidebarBacktest.SetProfitLossPriceType(book, DataFeed.ProfitLossPrice.LAST, 428, 392);
        DataEditorControl.SetPricePopupSide(book, TextBoxPriceControl.PopupSide.Right, '\u0090', 235);
        this.BookView = book;
        // HeaderPanel sits in TabContentPanel, which is attached to BookTab. BookTab is the first
        // tab, so the book is what shows at startup.
        this.panels.HeaderPanel.Controls.Add(this.BookView);
        this.ChartPanel = new OptimizerPanel()
        {
          Dock = DockStyle.Fill,
          AutoScroll = true,
          MinimumSize = new Size(0, 380)
        };
        // FooterPanel is hosted by overviewTabPanel, so this panel appears under OverviewTab, not
        // ChartTab.
        this.panels.FooterPanel.Controls.Add(this.ChartPanel);
        this.OptionsPanel = new StrategyPanel()
        {
          Dock = DockStyle.Fill,
          AutoScroll = true,
          MinimumSize = new Size(0, 380)
        };
        // LeftPanel is hosted by gridTabPanel, so OptionsPanel appears under GridTab.
        this.panels.LeftPanel.Controls.Add(this.OptionsPanel);
        this.StatusPanel = new AlertsPanel()
        {
          Dock = DockStyle.Fill
        };
        // RightPanel is hosted by optionsTabPanel, so StatusPanel appears under OptionsTab.
        this.panels.RightPanel.Controls.Add(this.StatusPanel);
        this.ContentPanel = new ExpertListControl()
        {
          Dock = DockStyle.Fill
        };
        // contentHostPanel is hosted by chartTabPanel, so ContentPanel appears under ChartTab.
        this.contentHostPanel.Controls.Add(this.ContentPanel);
      }
      // Replaces the fixed gray background set in InitializeComponent with the style manager's
      // current canvas color.
      this.TabStrip.TabStripColor.Background.Colors = new Color[1]
      {
        StyleManager.MetroColorGeneratorParameters.CanvasColor
      };
      // Picks a control-box glyph color that contrasts with the canvas. A luminance of 200 gives
      // Black, and a luminance of 127 or less gives White.
      this.TabStrip.TabStripColor.ControlBoxDefault.Image = StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > 127 ? Color.Black : Color.White;
      this.TabStrip.SelectedTabIndex = 0;
    }

    protected override void Dispose(bool disposing)
    {
      // Each content control is removed from its host panel and then disposed. The field is set to
      // null, so a second Dispose call skips it.
      if (disposing)
      {
        if (this.BookView != null)
        {
          this.panels.HeaderPanel.Controls.Remove(this.BookView);
          this.BookView.Dispose();
          this.BookView = null;
        }
        if (this.ChartPanel != null)
        {
          this.panels.FooterPanel.Controls.Remove(this.ChartPanel);
          this.ChartPanel.Dispose();
          this.ChartPanel = null;
        }
        if (this.OptionsPanel != null)
        {
          this.panels.LeftPanel.Controls.Remove(this.OptionsPanel);
          this.OptionsPanel.Dispose();
          this.OptionsPanel = null;
        }
        if (this.StatusPanel != null)
        {
          this.panels.RightPanel.Controls.Remove(this.StatusPanel);
          this.StatusPanel.Dispose();
          this.StatusPanel = null;
        }
        if (this.ContentPanel != null)
        {
          this.contentHostPanel.Controls.Remove(this.ContentPanel);
          this.ContentPanel.Dispose();
          this.ContentPanel = null;
        }
        if (this.components != null)
        {
          this.components.Dispose();
          this.components = null;
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Layout is suspended on every container before any properties are set and resumed only at the
    /// end. Each tab page is linked both ways: the panel's TabItem points to the tab, and the tab's
    /// AttachedControl points to the panel. The tabs are added in the order Book, Overview, Grid,
    /// Options, Chart.
    /// </summary>
    private void InitializeComponent()
    {
      SuperTabColorTable tabColorTable = new SuperTabColorTable();
      SuperTabLinearGradientColorTable backgroundTable = new SuperTabLinearGradientColorTable();
      this.TabStrip = new SuperTabControl();
      this.panels.TabContentPanel = new SuperTabControlPanel();
      this.panels.HeaderPanel = new PanelEx();
      this.BookTab = new SuperTabItem();
      this.chartTabPanel = new SuperTabControlPanel();
      this.contentHostPanel = new PanelEx();
      this.ChartTab = new SuperTabItem();
      this.optionsTabPanel = new SuperTabControlPanel();
      this.panels.RightPanel = new PanelEx();
      this.OptionsTab = new SuperTabItem();
      this.gridTabPanel = new SuperTabControlPanel();
      this.panels.LeftPanel = new PanelEx();
      this.GridTab = new SuperTabItem();
      this.overviewTabPanel = new SuperTabControlPanel();
      this.panels.FooterPanel = new PanelEx();
      this.OverviewTab = new SuperTabItem();
      this.panels.BodyPanel = new PanelEx();
      ((ISupportInitialize) this.TabStrip).BeginInit();
      this.TabStrip.SuspendLayout();
      this.panels.TabContentPanel.SuspendLayout();
      this.chartTabPanel.SuspendLayout();
      this.optionsTabPanel.SuspendLayout();
      this.gridTabPanel.SuspendLayout();
      this.overviewTabPanel.SuspendLayout();
      this.panels.BodyPanel.SuspendLayout();
      this.SuspendLayout();
      this.TabStrip.BackColor = MainTabsControl.PickColor('8', 67);
      StrategySettingsForm.ConfigureTabs(this.TabStrip, false, 874, '̖');
      this.TabStrip.ControlBox.CloseBox.Name = beeChart.Resources.frmEditData.DecodeString(typeof (OrderSignalHandler.ChartContext), 1554630097, 7);
      TimeFrameSettingsPanel.ApplyItemState<BaseItem>(this.TabStrip.ControlBox.CloseBox, true, 955, 985);
      this.TabStrip.ControlBox.MenuBox.Name = beeChart.Resources.frmEditData.DecodeString(typeof (ProgressPanel2), 1554630097, 7);
      this.TabStrip.ControlBox.Name = beeChart.Resources.frmEditData.DecodeString(typeof (ChartOrder), 1554630110, 8);
      this.TabStrip.ControlBox.SubItems.AddRange(new BaseItem[2]
      {
        (BaseItem) this.TabStrip.ControlBox.MenuBox,
        (BaseItem) this.TabStrip.ControlBox.CloseBox
      });
      this.TabStrip.Controls.Add((Control) this.panels.TabContentPanel);
      this.TabStrip.Controls.Add((Control) this.overviewTabPanel);
      this.TabStrip.Controls.Add((Control) this.gridTabPanel);
      this.TabStrip.Controls.Add((Control) this.optionsTabPanel);
      this.TabStrip.Controls.Add((Control) this.chartTabPanel);
      this.TabStrip.Dock = DockStyle.Fill;
      this.TabStrip.ForeColor = ChartOrder.PickColor(597, 'ȥ');
      this.TabStrip.HorizontalText = false;
      this.TabStrip.Location = new Point(0, 0);
      this.TabStrip.Name = beeChart.Resources.frmEditData.DecodeString(typeof (OptimizationEstimateControl.EstimateTimeState), 1554630314, 6);
      StrategySettingsForm.ConfigureTabs(this.TabStrip, true, 513, 'ɼ');
      this.TabStrip.SelectedTabFont = new Font(IndexRangeEventArgs.ResolveString(0, 5, 1836971060, 8L), 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
      this.TabStrip.SelectedTabIndex = 0;
      this.TabStrip.Size = new Size(387, 453);
      this.TabStrip.TabAlignment = eTabStripAlignment.Top;
      this.TabStrip.TabFont = new Font(IndexRangeEventArgs.ResolveString(14, 5, 1836971060, 1L), 9f);
      this.TabStrip.TabIndex = 18;
      this.TabStrip.TabLayoutType = eSuperTabLayoutType.MultiLine;
      this.TabStrip.Tabs.AddRange(new BaseItem[5]
      {
        (BaseItem) this.BookTab,
        (BaseItem) this.OverviewTab,
        (BaseItem) this.GridTab,
        (BaseItem) this.OptionsTab,
        (BaseItem) this.ChartTab
      });
      backgroundTable.Colors = new Color[1]
      {
        Color.FromArgb(90, 90, 90)
      };
      tabColorTable.Background = backgroundTable;
      this.TabStrip.TabStripColor = tabColorTable;
      this.TabStrip.TabStyle = eSuperTabStyle.VisualStudio2008Dock;
      this.TabStrip.Text = ControllerSelectionForm.LookupString('Ø', 6, 1681118838);
      this.panels.TabContentPanel.Controls.Add((Control) this.panels.HeaderPanel);
      this.panels.TabContentPanel.Dock = DockStyle.Fill;
      this.panels.TabContentPanel.Location = new Point(24, 0);
      this.panels.TabContentPanel.Name = beeChart.Resources.frmOrderCancelOrder.DecodeString(771366040, 1, 26);
      this.panels.TabContentPanel.Size = new Size(363, 453);
      this.panels.TabContentPanel.TabIndex = 0;
      this.panels.TabContentPanel.TabItem = this.BookTab;
      this.panels.HeaderPanel.AutoScroll = true;
      this.panels.HeaderPanel.AutoScrollMinSize = new Size(0, 600);
      this.panels.HeaderPanel.CanvasColor = SystemColors.Control;
      this.panels.HeaderPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
      this.panels.HeaderPanel.DisabledBackColor = Color.Empty;
      this.panels.HeaderPanel.Dock = DockStyle.Fill;
      this.panels.HeaderPanel.Location = new Point(0, 0);
      this.panels.HeaderPanel.Name = beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(11, 8L, 1442576606, 5);
      this.panels.HeaderPanel.Size = new Size(363, 453);
      this.panels.HeaderPanel.Style.Alignment = StringAlignment.Center;
      this.panels.HeaderPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
      this.panels.HeaderPanel.Style.Border = eBorderType.SingleLine;
      this.panels.HeaderPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
      this.panels.HeaderPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
      this.panels.HeaderPanel.Style.GradientAngle = 90;
      this.panels.HeaderPanel.TabIndex = 2;
      this.BookTab.AttachedControl = (Control) this.panels.TabContentPanel;
      this.BookTab.GlobalItem = false;
      this.BookTab.Name = ControllerSelectionForm.LookupString('ä', 8, 1681118821);
      this.BookTab.PredefinedColor = eTabItemColor.Apple;
      this.BookTab.Text = beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(3, 13L, 1442577954, 5);
      this.chartTabPanel.Controls.Add((Control) this.contentHostPanel);
      this.chartTabPanel.Dock = DockStyle.Fill;
      this.chartTabPanel.Location = new Point(24, 0);
      this.chartTabPanel.Name = beeChart.Resources.frmOrderCancelOrder.DecodeString(771366041, 4, 31);
      this.chartTabPanel.Size = new Size(363, 453);
      this.chartTabPanel.TabIndex = 0;
      this.chartTabPanel.TabItem = this.ChartTab;
      this.contentHostPanel.AutoScroll = true;
      this.contentHostPanel.AutoScrollMinSize = new Size(0, 450);
      this.contentHostPanel.CanvasColor = SystemColors.Control;
      this.contentHostPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
      this.contentHostPanel.DisabledBackColor = Color.Empty;
      this.contentHostPanel.Dock = DockStyle.Fill;
      this.contentHostPanel.Location = new Point(0, 0);
      this.contentHostPanel.Name = IndexRangeEventArgs.ResolveString(11, 4, 1836971477, 0L);
      this.contentHostPanel.Size = new Size(363, 453);
      this.contentHostPanel.Style.Alignment = StringAlignment.Center;
      this.contentHostPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
      this.contentHostPanel.Style.Border = eBorderType.SingleLine;
      this.contentHostPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
      this.contentHostPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
      this.contentHostPanel.Style.GradientAngle = 90;
      this.contentHostPanel.TabIndex = 0;
      this.ChartTab.AttachedControl = (Control) this.chartTabPanel;
      this.ChartTab.GlobalItem = false;
      this.ChartTab.Name = ControllerSelectionForm.LookupString('N', 3, 1681118807);
      this.ChartTab.PredefinedColor = eTabItemColor.MagentaMist;
      this.ChartTab.Text = beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(4, 7L, 1442577966, 7);
      this.optionsTabPanel.Controls.Add((Control) this.panels.RightPanel);
      this.optionsTabPanel.Dock = DockStyle.Fill;
      this.optionsTabPanel.Location = new Point(24, 0);
      this.optionsTabPanel.Name = beeChart.Resources.frmOrderCancelOrder.DecodeString(771366018, 7, 28);
      this.optionsTabPanel.Size = new Size(363, 453);
      this.optionsTabPanel.TabIndex = 0;
      this.optionsTabPanel.TabItem = this.OptionsTab;
      this.panels.RightPanel.AutoScroll = true;
      this.panels.RightPanel.AutoScrollMinSize = new Size(0, 450);
      this.panels.RightPanel.CanvasColor = SystemColors.Control;
      this.panels.RightPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
      this.panels.RightPanel.DisabledBackColor = Color.Empty;
      this.panels.RightPanel.Dock = DockStyle.Fill;
      this.panels.RightPanel.Location = new Point(0, 0);
      this.panels.RightPanel.Name = ControllerSelectionForm.LookupString('Ë', 7, 1681117560);
      this.panels.RightPanel.Size = new Size(363, 453);
      this.panels.RightPanel.Style.Alignment = StringAlignment.Center;
      this.panels.RightPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
      this.panels.RightPanel.Style.Border = eBorderType.SingleLine;
      this.panels.RightPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
      this.panels.RightPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
      this.panels.RightPanel.Style.GradientAngle = 90;
      this.panels.RightPanel.TabIndex = 0;
      this.OptionsTab.AttachedControl = (Control) this.optionsTabPanel;
      this.OptionsTab.GlobalItem = false;
      this.OptionsTab.Name = beeChart.Resources.frmOptimizeParameter.DecodeString(78270692, null, 4, 'B');
      this.OptionsTab.PredefinedColor = eTabItemColor.Silver;
      this.OptionsTab.Text = ControllerSelectionForm.LookupString('}', 6, 1681118814);
      this.gridTabPanel.Controls.Add((Control) this.panels.LeftPanel);
      this.gridTabPanel.Dock = DockStyle.Fill;
      this.gridTabPanel.Location = new Point(24, 0);
      this.gridTabPanel.Name = beeChart.Resources.frmEditData.DecodeString(typeof (beeChart.ctlChart2.BarListLoader), 1554630101, 0);
      this.gridTabPanel.Size = new Size(363, 453);
      this.gridTabPanel.TabIndex = 0;
      this.gridTabPanel.TabItem = this.GridTab;
      this.panels.LeftPanel.AutoScroll = true;
      this.panels.LeftPanel.AutoScrollMinSize = new Size(0, 450);
      this.panels.LeftPanel.CanvasColor = SystemColors.Control;
      this.panels.LeftPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
      this.panels.LeftPanel.DisabledBackColor = Color.Empty;
      this.panels.LeftPanel.Dock = DockStyle.Fill;
      this.panels.LeftPanel.Location = new Point(0, 0);
      this.panels.LeftPanel.Name = SignalColorEditor.DecodeString(4, 1637666065, 6, 4L);
      this.panels.LeftPanel.Size = new Size(363, 453);
      this.panels.LeftPanel.Style.Alignment = StringAlignment.Center;
      this.panels.LeftPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
      this.panels.LeftPanel.Style.Border = eBorderType.SingleLine;
      this.panels.LeftPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
      this.panels.LeftPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
      this.panels.LeftPanel.Style.GradientAngle = 90;
      this.panels.LeftPanel.TabIndex = 0;
      this.GridTab.AttachedControl = (Control) this.gridTabPanel;
      this.GridTab.GlobalItem = false;
      this.GridTab.Name = IndexRangeEventArgs.ResolveString(7, 5, 1836971705, 2L);
      this.GridTab.PredefinedColor = eTabItemColor.SilverMist;
      this.GridTab.Text = beeChart.Resources.frmOptimizeParameter.DecodeString(78270703, (string) null, 4, 'c');
      this.overviewTabPanel.Controls.Add((Control) this.panels.FooterPanel);
      this.overviewTabPanel.Dock = DockStyle.Fill;
      this.overviewTabPanel.Location = new Point(24, 0);
      this.overviewTabPanel.Name = beeChart.Resources.frmOrderCancelOrder.DecodeString(771366907, 2, 25);
      this.overviewTabPanel.Size = new Size(363, 453);
      this.overviewTabPanel.TabIndex = 0;
      this.overviewTabPanel.TabItem = this.OverviewTab;
      this.panels.FooterPanel.AutoScroll = true;
      this.panels.FooterPanel.AutoScrollMinSize = new Size(0, 450);
      this.panels.FooterPanel.CanvasColor = SystemColors.Control;
      this.panels.FooterPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
      this.panels.FooterPanel.DisabledBackColor = Color.Empty;
      this.panels.FooterPanel.Dock = DockStyle.Fill;
      this.panels.FooterPanel.Location = new Point(0, 0);
      this.panels.FooterPanel.Name = beeChart.Resources.frmOptimizeParameter.DecodeString(78272045, null, 5, '1');
      this.panels.FooterPanel.Size = new Size(363, 453);
      this.panels.FooterPanel.Style.Alignment = StringAlignment.Center;
      this.panels.FooterPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
      this.panels.FooterPanel.Style.Border = eBorderType.SingleLine;
      this.panels.FooterPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
      this.panels.FooterPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
      this.panels.FooterPanel.Style.GradientAngle = 90;
      this.panels.FooterPanel.TabIndex = 0;
      this.OverviewTab.AttachedControl = (Control) this.overviewTabPanel;
      this.OverviewTab.GlobalItem = false;
      this.OverviewTab.Name = SignalColorEditor.DecodeString(2, 1637666026, 2, 14L);
      this.OverviewTab.PredefinedColor = eTabItemColor.LemonLime;
      this.OverviewTab.Text = IndexRangeEventArgs.ResolveString(31, 7, 1836971684, 3L);
      this.panels.BodyPanel.CanvasColor = SystemColors.Control;
      this.panels.BodyPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
      this.panels.BodyPanel.Controls.Add((Control) this.TabStrip);
      this.panels.BodyPanel.DisabledBackColor = Color.Empty;
      this.panels.BodyPanel.Dock = DockStyle.Fill;
      this.panels.BodyPanel.Location = new Point(0, 0);
      this.panels.BodyPanel.Name = beeChart.Resources.frmOrderCancelOrder.DecodeString(771366911, 8, 5);
      this.panels.BodyPanel.Size = new Size(387, 453);
      this.panels.BodyPanel.Style.Alignment = StringAlignment.Center;
      this.panels.BodyPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
      this.panels.BodyPanel.Style.Border = eBorderType.SingleLine;
      this.panels.BodyPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
      this.panels.BodyPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
      this.panels.BodyPanel.Style.GradientAngle = 90;
      this.panels.BodyPanel.TabIndex = 0;
      this.AutoScaleDimensions = new SizeF(7f, 14f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add((Control) this.panels.BodyPanel);
      this.DoubleBuffered = true;
      this.Font = new Font(IndexRangeEventArgs.ResolveString(20, 3, 1836971058, 12L), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
      this.Name = beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(0, 4L, 1442577973, 2);
      this.Size = new Size(387, 453);
      ((ISupportInitialize) this.TabStrip).EndInit();
      this.TabStrip.ResumeLayout(false);
      this.panels.TabContentPanel.ResumeLayout(false);
      this.chartTabPanel.ResumeLayout(false);
      this.optionsTabPanel.ResumeLayout(false);
      this.gridTabPanel.ResumeLayout(false);
      this.overviewTabPanel.ResumeLayout(false);
      this.panels.BodyPanel.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    /// <summary>
    /// Returns Task.Delay only when key2 ^ key1 equals 124. For any other pair it returns null, not
    /// a completed task.
    /// </summary>
    internal static Task DelayAsync(int milliseconds, char key1, short key2)
    {
      return (key2 ^ key1) - 124 == 0 ? Task.Delay(milliseconds) : null;
    }

    internal static void ExitMonitor<T0>(T0 lockObject, int key1, short key2)
    {
      // Releases the monitor only when key1 ^ key2 equals 8. Any other pair leaves the lock held.
      if ((key1 ^ key2) - 8 == 0)
        Monitor.Exit(lockObject);
    }

    internal static string BuildPathText<T0, T1, T2>(
      T2 first,
      T1 second,
      T0 third,
      int key1,
      char key2)
      where T0 : class
      where T1 : class
      where T2 : class
    {
      // For example, if key1 ^ key2 is 30, the three strings are combined as path segments. If it
      // is 31, occurrences of second in first are replaced by third. Any other value returns null.
      switch ((key1 ^ key2) - 30)
      {
        case 0:
          return Path.Combine((string) (object) first, (string) (object) second, (string) (object) third);
        case 1:
          return ((string) (object) first).Replace((string) (object) second, (string) (object) third);
        default:
          return null;
      }
    }

    internal static void BeginGridUpdate<T0>(T0 panel, char key1, int key2) where T0 : GridPanel
    {
      if ((key2 ^ key1) - 122 == 0)
        panel.BeginDataUpdate();
    }

    internal static calneVo.BrokerCosts GetBrokerCosts<T0>(T0 settings, short key1, int key2) where T0 : calneVo.StrategySettings
    {
      // When the keys do not match, this returns null, not the settings' costs.
      return (key1 ^ key2) - 81 == 0 ? settings.BrokerCosts : null;
    }

    internal static Color PickColor(char key1, int key2)
    {
      // Traced for the call PickColor('8', 67): '8' is 56, 67 ^ 56 is 123, and 123 - 122 is 1, so
      // the result is Color.White. An unmatched offset returns the empty Color.
      switch ((key2 ^ key1) - 122)
      {
        case 0:
          return SystemColors.Control;
        case 1:
          return Color.White;
        case 2:
          return Color.Coral;
        case 3:
          return Color.DimGray;
        default:
          return new Color();
      }
    }

    internal static void SetPriceStyle<T0>(
      T0 chart,
      STOCKCHARTXLib.PriceStyle style,
      short key1,
      int key2)
      where T0 : AxStockChartX
    {
      if ((key2 ^ key1) - 22 == 0)
        chart.PriceStyle = style;
    }

    internal static Color GetGridColor<T0>(T0 chart, int key1, int key2) where T0 : AxStockChartX
    {
      // The chart's grid color is read only when both keys are equal.
      return (key1 ^ key2) == 0 ? chart.Gridcolor : new Color();
    }

    internal static double GetMaxPrice<T0, T1>(T0 chart, T1 seriesName, char key1, short key2) where T0 : AxStockChartX where T1 : class
    {
      return (key2 ^ key1) - 58 == 0 ? chart.GetMaxValue((string) (object) seriesName) : 0.08218714857388461;
    }

    internal static double GetMaxCost<T0>(T0 costs, int key1, short key2) where T0 : calneVo.BrokerCosts
    {
      return (key1 ^ key2) - 33 == 0 ? costs.Max : 0.9543067259540283;
    }

    internal static void ApplyElementStyle<T0>(T0 style, int value, short key1, int key2) where T0 : ElementStyle
    {
      // An offset of 0 sets the gradient angle and an offset of 1 sets the bottom border width.
      // Any other offset leaves the style unchanged.
      switch ((key2 ^ key1) - 22)
      {
        case 0:
          style.BackColorGradientAngle = value;
          break;
        case 1:
          style.BorderBottomWidth = value;
          break;
      }
    }

    internal static void LogInfo<T0, T1, T2, T3>(
      T3 logger,
      T2 format,
      T1 arg0,
      T0 arg1,
      int key1,
      int key2)
      where T2 : class
      where T3 : zalneBex.Logger
    {
      if ((key1 ^ key2) - 48 == 0)
        logger.InfoFormat((string) (object) format, arg0, arg1);
    }

    internal static bool SetFirstBar<T0>(T0 source, DateTime firstBar, char key1, short key2) where T0 : DataFeed.IChartSource
    {
      // Because && short-circuits, SetFirstBarDateTime is called only when the keys match;
      // otherwise the result is false without touching the source.
      return (key2 ^ key1) - 13 == 0 && source.SetFirstBarDateTime(firstBar);
    }

    internal static void SetDialogResult<T0>(T0 button, DialogResult result, int key1, int key2) where T0 : ButtonX
    {
      if ((key2 ^ key1) == 0)
        button.DialogResult = result;
    }

    internal static SuperTabControlBoxStateColorTable GetControlBoxColors<T0>(
      T0 colorTable,
      char key1,
      short key2)
      where T0 : SuperTabColorTable
    {
      return (key2 ^ key1) - 13 == 0 ? colorTable.ControlBoxDefault : (SuperTabControlBoxStateColorTable) null;
    }

    internal static double ToDouble<T0>(T0 value, char key1, char key2)
    {
      return (key1 ^ key2) - 73 == 0 ? calneVo.Extensions.ConvertToDouble(value) : 0.37803251224794254;
    }

    internal static bool CanSubmitSettings<T0>(T0 control, char key1, short key2) where T0 : DataFeed.IChartSourceAssetsSettingsControl
    {
      // When the keys do not match, this returns true without reading CanSubmit. Only a matching
      // pair defers to the control.
      return (key1 ^ key2) - 34 != 0 || control.CanSubmit;
    }

    internal static void ApplyGradientFill<T0>(
      T0 fillColor,
      GradientFillType fillType,
      int key1,
      char key2)
      where T0 : GradientFillColor
    {
      // The fill type is assigned only when key2 ^ key1 equals 36.
      if ((key2 ^ key1) - 36 == 0)
        fillColor.GradientFillType = fillType;
    }
  }
}
