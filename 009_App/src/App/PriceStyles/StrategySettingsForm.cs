/*
 * Shows a modal tabbed dialog for editing a strategy settings object, with a strategy tab always
 * present and broker-cost and order tabs built only when extra tabs are not hidden. Each child
 * control receives the settings object directly and edits it. On OK, CollectSettings asks every
 * child that exists to write its edits back, and the same object stays in Settings for the caller.
 * Cancel only closes the form. The constructor relies on InitializeComponent having created the
 * tab panels before any child control is added to them.
 */
#nullable disable
namespace App.PriceStyles
{
  internal sealed class StrategySettingsForm : DevComponents.DotNetBar.RibbonForm
  {
    /// <summary>
    /// Stays null when hideExtraTabs is true, which is why CollectSettings calls it with the
    /// null-conditional operator.
    /// </summary>
    private readonly miraFen.ctlStrategySettingsBrokerCosts brokerCostsControl;
    private readonly StrategySettingsControl strategySettingsControl;
    /// <summary>
    /// Holds the object passed to the constructor. After OK it holds whatever CollectSettings
    /// returned, which is that same object, or null if it was null.
    /// </summary>
    public calneVo.StrategySettings Settings;
    private System.ComponentModel.IContainer components;
    private beeUI.beeTableLayoutPanel tableLayoutPanel;
    private DevComponents.DotNetBar.SuperTabControl tabControl;
    private DevComponents.DotNetBar.SuperTabControlPanel strategyTabPanel;
    private DevComponents.DotNetBar.SuperTabItem strategyTabItem;
    private DevComponents.DotNetBar.SuperTabControlPanel orderTabPanel;
    private DevComponents.DotNetBar.SuperTabControlPanel brokerCostsTabPanel;
    private DevComponents.DotNetBar.ButtonX okButton;
    private DevComponents.DotNetBar.PanelEx mainPanel;
    private DevComponents.DotNetBar.ButtonX cancelButton;
    /// <summary>
    /// Groups the order tab item, the broker-cost tab item, the ribbon and the order panel. Its
    /// Source stays null when the extra tabs are hidden.
    /// </summary>
    private VolumeByPriceSettingsForm.ControlSet extraItems;

    public StrategySettingsForm(
      calneVo.StrategySettings settings,
      DataFeed.SymbolSelection symbolSelection,
      bool enabled,
      bool hideExtraTabs)
    {
      // Must run first, because the tab panels that the child controls are added to are created
      // here.
      this.InitializeComponent();
      string iconPath = ParameterRangeDialog.CombinePath<string, string, string>(ChartGroupForm.GetBaseDirectory<System.AppDomain>(ResourceLookup.GetCurrentDomain('ƞ', 390), 840, 820), miraFen.Resources.beeAnalyzerDialogManager.GetString(null, 2, 736735223, 8L), RenkoSettingsControl.GetString(5, 4L, 1868265519), 'Å', 174);
      // The icon is set only when the file exists, so a missing file keeps the default form icon.
      if (ChartSelectionPanel.IsExistingFile<string>(iconPath, 706, 741))
        miraFen.Resources.ctlChartRibbon.SetIcon<System.Windows.Forms.Form, System.Drawing.Icon>(this, new System.Drawing.Icon(iconPath), 115, 79);
      StrategySettingsControl settingsControl = new StrategySettingsControl(settings, enabled);
      KagiStyleSettingsForm.SetControlDock<System.Windows.Forms.Control>(settingsControl, System.Windows.Forms.DockStyle.Fill, 467, 'Ǐ');
      this.strategySettingsControl = settingsControl;
      ObjectPropertiesPanel.GetControlCollection<System.Windows.Forms.Control>(this.strategyTabPanel, 863, '\u035A').Add(this.strategySettingsControl);
      // When hidden, both extra panels and their tab items are hidden and neither the broker-cost
      // control nor the order panel is created.
      if (hideExtraTabs)
      {
        PriceStyleSettingsForm3.SetControlVisible<System.Windows.Forms.Control>(this.brokerCostsTabPanel, false, 439, 429);
        PriceStyleSettingsForm3.SetControlVisible<System.Windows.Forms.Control>(this.orderTabPanel, false, 975, 981);
        this.extraItems.RibbonPanelTab.Visible = false;
        this.extraItems.RibbonTab.Visible = false;
      }
      else
      {
        miraFen.ctlStrategySettingsBrokerCosts costsControl = new miraFen.ctlStrategySettingsBrokerCosts(ControllerSelectDialog.GetBrokerCosts<calneVo.StrategySettings>(settings, 458, 396), enabled);
        KagiStyleSettingsForm.SetControlDock<System.Windows.Forms.Control>(costsControl, System.Windows.Forms.DockStyle.Fill, 630, 'ɪ');
        this.brokerCostsControl = costsControl;
        ObjectPropertiesPanel.GetControlCollection<System.Windows.Forms.Control>(this.brokerCostsTabPanel, 439, 'Ʋ').Add(this.brokerCostsControl);
        StrategyOrderPanel orderPanel = new StrategyOrderPanel(settings, symbolSelection, enabled);
        KagiStyleSettingsForm.SetControlDock<System.Windows.Forms.Control>(orderPanel, System.Windows.Forms.DockStyle.Fill, 694, 'ʪ');
        this.extraItems.Source = orderPanel;
        ObjectPropertiesPanel.GetControlCollection<System.Windows.Forms.Control>(this.orderTabPanel, 23, '\u0012').Add(this.extraItems.Source);
      }
      // Even when it was built, the order tab item is hidden if the order panel reports no order
      // parameters.
      if (this.extraItems.Source != null && !this.extraItems.Source.HasOrderParameters())
        SignalColorPanel.SetVisible<DevComponents.DotNetBar.BaseItem>(this.extraItems.RibbonTab, false, 607, 518);
      this.Settings = settings;
      this.extraItems.IsEnabled = enabled;
      this.tabControl.TabStripColor.Background.Colors = new System.Drawing.Color[1]
      {
        DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor
      };
      // Picks the close-box colour from the canvas luminance. A luminance of 40 (a dark canvas)
      // gives white, and 200 gives black. Exactly 127 still gives white.
      this.tabControl.TabStripColor.ControlBoxDefault.Image = calneVo.Extensions.Luminance(this.tabControl.TabStripColor.Background.Colors[0]) <= 127 ? System.Drawing.Color.White : System.Drawing.Color.Black;
      this.tabControl.SelectedTabIndex = 0;
    }

    /// <summary>
    /// True only once the strategy control exists and reports itself initialized.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public bool IsValid() => this.strategySettingsControl != null && this.strategySettingsControl.IsInitialized();

    /// <summary>
    /// With no settings it returns null without touching any control. Otherwise each present child
    /// writes back in turn (strategy, broker costs, order), and the original object is returned.
    /// </summary>
    private calneVo.StrategySettings CollectSettings()
    {
      if (this.Settings == null)
        return null;
      this.strategySettingsControl.RefreshState();
      this.brokerCostsControl?.ApplySettings();
      this.extraItems.Source?.RefreshSettings();
      return this.Settings;
    }

    private void OkButtonClick(object sender, System.EventArgs e)
    {
      this.Settings = this.CollectSettings();
      this.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.Close();
    }

    private void CancelButtonClick(object sender, System.EventArgs e)
    {
      this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.Close();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds and lays out every control with layout suspended until the end. The broker-cost panel
    /// is paired with extraItems.RibbonPanelTab and the order panel with extraItems.RibbonTab. Tab
    /// order follows the item list: strategy, broker costs, then order.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (StrategySettingsForm));
      DevComponents.DotNetBar.Rendering.SuperTabColorTable tabColorTable = new DevComponents.DotNetBar.Rendering.SuperTabColorTable();
      DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable gradientColorTable = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
      this.tableLayoutPanel = new beeUI.beeTableLayoutPanel();
      this.tabControl = new DevComponents.DotNetBar.SuperTabControl();
      this.strategyTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
      this.strategyTabItem = new DevComponents.DotNetBar.SuperTabItem();
      this.brokerCostsTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
      this.extraItems.RibbonPanelTab = new DevComponents.DotNetBar.SuperTabItem();
      this.orderTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
      this.extraItems.RibbonTab = new DevComponents.DotNetBar.SuperTabItem();
      this.okButton = new DevComponents.DotNetBar.ButtonX();
      this.cancelButton = new DevComponents.DotNetBar.ButtonX();
      this.extraItems.Ribbon = new DevComponents.DotNetBar.RibbonControl();
      this.extraItems.QatItem = new DevComponents.DotNetBar.QatCustomizeItem();
      this.mainPanel = new DevComponents.DotNetBar.PanelEx();
      FootprintSettingsForm.ShowControl<System.Windows.Forms.Control>(this.tableLayoutPanel, 'Ⱥ', 537);
      ((System.ComponentModel.ISupportInitialize) this.tabControl).BeginInit();
      FootprintSettingsForm.ShowControl<System.Windows.Forms.Control>(this.tabControl, 'ǹ', 474);
      FootprintSettingsForm.ShowControl<System.Windows.Forms.Control>(this.mainPanel, '\u0017', 52);
      FootprintSettingsForm.SuspendAndRefresh<System.Windows.Forms.Control>(this, 392, 463);

      PriceStyleSettingsForm3.SetControlColor<System.Windows.Forms.Control>(this.tableLayoutPanel, miraFen.Resources.frmStrategySettings.GetBackColor(146, 185), 467, 503);
      VolumeOverlayOptionsPanel.ApplyResourceText<string, System.ComponentModel.ComponentResourceManager, object>(resources, this.tableLayoutPanel, miraFen.Resources.beeAnalyzerDialogManager.GetString(null, 4, 736734935, 13L), 964, 953);
      miraFen.Resources.ctlSidebarExpert.AddToTable<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(ControlLayoutHelper.GetTableControls<System.Windows.Forms.TableLayoutPanel>(this.tableLayoutPanel, 877, ';'), this.tabControl, 0, 0, ':', 125);
      miraFen.Resources.ctlSidebarExpert.AddToTable<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(ControlLayoutHelper.GetTableControls<System.Windows.Forms.TableLayoutPanel>(this.tableLayoutPanel, 516, 'ȗ'), this.okButton, 1, 2, '¬', 235);
      miraFen.Resources.ctlSidebarExpert.AddToTable<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(ControlLayoutHelper.GetTableControls<System.Windows.Forms.TableLayoutPanel>(this.tableLayoutPanel, 847, '\u035C'), this.cancelButton, 3, 2, '\u0002', 69);
      PriceStyleOptionsPanel.SetControlName<System.Windows.Forms.Control, string>(this.tableLayoutPanel, miraFen.Resources.beeAnalyzerDialogManager.GetString(null, 3, 736734928, 6L), 232, 156);

      PriceStyleSettingsForm3.SetControlColor<System.Windows.Forms.Control>(this.tabControl, ImbalanceSettingsPanel.ResolveSystemColor(67, 124), 833, 869);
      ArgsHelpers.SetCloseButtonOnTabsVisible<DevComponents.DotNetBar.SuperTabControl>(this.tabControl, false, 685, 'ʿ');
      ComboCell.SetColumnSpan<System.Windows.Forms.TableLayoutPanel, System.Windows.Forms.Control>(this.tableLayoutPanel, this.tabControl, 5, 'Ȅ', 'Ȁ');
      LineOnCloseSettingsForm.SetItemName<DevComponents.DotNetBar.BaseItem, string>(StrategySettingsPanel3.GetCloseBox<DevComponents.DotNetBar.SuperTabControlBox>(TpoSettingsForm.GetControlBox<DevComponents.DotNetBar.SuperTabControl>(this.tabControl, 474, 430), 147, 'ö'), miraFen.Resources.Images.GetString(3L, 1376436952, 3), 'ȴ', 546);
      LineOnCloseSettingsForm.SetItemName<DevComponents.DotNetBar.BaseItem, string>(ControlHelper.GetMenuBox<DevComponents.DotNetBar.SuperTabControlBox>(TpoSettingsForm.GetControlBox<DevComponents.DotNetBar.SuperTabControl>(this.tabControl, 515, 631), 576, 566), miraFen.Resources.Images.GetString(1L, 1376436953, 2), 'Ƈ', 401);
      LineOnCloseSettingsForm.SetItemName<DevComponents.DotNetBar.BaseItem, string>(TpoSettingsForm.GetControlBox<DevComponents.DotNetBar.SuperTabControl>(this.tabControl, 126, 10), miraFen.Resources.Images.GetString(9L, 1376436956, 7), 'ʫ', 701);
      miraFen.Resources.frmObjectProperties.AddRange<DevComponents.DotNetBar.SubItemsCollection>(miraFen.Resources.frmObjectProperties.GetSubItems<DevComponents.DotNetBar.BaseItem>(TpoSettingsForm.GetControlBox<DevComponents.DotNetBar.SuperTabControl>(this.tabControl, 298, 350), 'Ö', 160), new DevComponents.DotNetBar.BaseItem[]
      {
        ControlHelper.GetMenuBox<DevComponents.DotNetBar.SuperTabControlBox>(TpoSettingsForm.GetControlBox<DevComponents.DotNetBar.SuperTabControl>(this.tabControl, 265, 381), 801, 855),
        StrategySettingsPanel3.GetCloseBox<DevComponents.DotNetBar.SuperTabControlBox>(TpoSettingsForm.GetControlBox<DevComponents.DotNetBar.SuperTabControl>(this.tabControl, 825, 845), 475, 'ƾ')
      }, 'ɻ', 547);
      ObjectPropertiesPanel.GetControlCollection<System.Windows.Forms.Control>(this.tabControl, 435, 'ƶ').Add(this.strategyTabPanel);
      ObjectPropertiesPanel.GetControlCollection<System.Windows.Forms.Control>(this.tabControl, 201, 'Ì').Add(this.orderTabPanel);
      ObjectPropertiesPanel.GetControlCollection<System.Windows.Forms.Control>(this.tabControl, 758, '˳').Add(this.brokerCostsTabPanel);
      VolumeOverlayOptionsPanel.ApplyResourceText<string, System.ComponentModel.ComponentResourceManager, object>(resources, this.tabControl, miraFen.Resources.ctlChart.GetString(7, 1009522254, null, null), 501, 392);
      PriceStyleSettingsForm3.SetControlColor<System.Windows.Forms.Control>(this.tabControl, PriceStyleSettingsForm3.GetNamedColor('ȏ', 631), 209, 244);
      PriceStyleOptionsPanel.SetControlName<System.Windows.Forms.Control, string>(this.tabControl, miraFen.Resources.ctlChart.GetString(7, 1009522254, null, null), 328, 316);
      miraFen.Resources.ctlSidebarStrategy.SetReorderTabsEnabled<DevComponents.DotNetBar.SuperTabControl>(this.tabControl, true, 227, 245);
      PriceStyleSettingsForm3.SetSelectedTabIndex<DevComponents.DotNetBar.SuperTabControl>(this.tabControl, 0, '\u0367', 832);
      NodeEventArgs.SetTabLayoutType<DevComponents.DotNetBar.SuperTabControl>(this.tabControl, DevComponents.DotNetBar.eSuperTabLayoutType.MultiLine, 114, '\u0014');
      miraFen.Resources.frmObjectProperties.AddRange<DevComponents.DotNetBar.SubItemsCollection>(ChartStyleSettings.GetSubItems<DevComponents.DotNetBar.SuperTabControl>(this.tabControl, 956, 964), new DevComponents.DotNetBar.BaseItem[]
      {
        this.strategyTabItem,
        this.extraItems.RibbonPanelTab,
        this.extraItems.RibbonTab
      }, '˪', 690);
      RenkoSettingsControl.SetGradientColors<DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable>(gradientColorTable, new System.Drawing.Color[]
      {
        ParameterRangeDialog.FromArgbColor(90, 90, 90, 'ɑ', 524)
      }, 978, 1007);
      StrategySettingsPanel3.SetBackground<DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable, DevComponents.DotNetBar.Rendering.SuperTabColorTable>(tabColorTable, gradientColorTable, 'ĭ', 358);
      GridExtensions.SetTabStripColor<DevComponents.DotNetBar.Rendering.SuperTabColorTable, DevComponents.DotNetBar.SuperTabControl>(this.tabControl, tabColorTable, 563, 'Ȓ');
      PriceStyleSettingsForm2.SetTabStyle<DevComponents.DotNetBar.SuperTabControl>(this.tabControl, (DevComponents.DotNetBar.eSuperTabStyle) 3, 564, 594);

      VolumeOverlayOptionsPanel.ApplyResourceText<string, System.ComponentModel.ComponentResourceManager, object>(resources, this.strategyTabPanel, miraFen.Forms.FormOpenPositionSettings.GetString(15L, 1112379441, 8), 116, 9);
      PriceStyleOptionsPanel.SetControlName<System.Windows.Forms.Control, string>(this.strategyTabPanel, miraFen.Forms.FormOpenPositionSettings.GetString(0L, 1112379451, 2), 611, 535);
      miraFen.beeOptimizationDialogManager.SetTabItem<DevComponents.DotNetBar.SuperTabItem, DevComponents.DotNetBar.SuperTabControlPanel>(this.strategyTabPanel, this.strategyTabItem, 88, 29);
      ControlLayoutHelper.SetAttachedControl<System.Windows.Forms.Control, DevComponents.DotNetBar.SuperTabItem>(this.strategyTabItem, this.strategyTabPanel, 662, 640);
      miraFen.Resources.ctlChart.SetGlobalItem<DevComponents.DotNetBar.BaseItem>(this.strategyTabItem, false, 86, 24);
      LineOnCloseSettingsForm.SetItemName<DevComponents.DotNetBar.BaseItem, string>(this.strategyTabItem, miraFen.Forms.FormOpenPositionSettings.GetString(3L, 1112380169, 2), '\u03A2', 948);
      BarDataGridForm.ApplyTabColor<DevComponents.DotNetBar.SuperTabItem>(this.strategyTabItem, (DevComponents.DotNetBar.eTabItemColor) 16, 932, 1010);
      VolumeOverlayOptionsPanel.ApplyResourceText<string, System.ComponentModel.ComponentResourceManager, object>(resources, this.strategyTabItem, miraFen.Forms.FormOpenPositionSettings.GetString(5L, 1112379500, 6), 721, 684);

      VolumeOverlayOptionsPanel.ApplyResourceText<string, System.ComponentModel.ComponentResourceManager, object>(resources, this.brokerCostsTabPanel, TypeHelpers.GetString(7, 1553595013, typeof (miraFen.ctlChart.ChartMenuState), 0), 259, 382);
      PriceStyleOptionsPanel.SetControlName<System.Windows.Forms.Control, string>(this.brokerCostsTabPanel, TypeHelpers.GetString(5, 1553595015, typeof (miraFen.ctlChart.ChartToolState), 21), 403, 487);
      miraFen.beeOptimizationDialogManager.SetTabItem<DevComponents.DotNetBar.SuperTabItem, DevComponents.DotNetBar.SuperTabControlPanel>(this.brokerCostsTabPanel, this.extraItems.RibbonPanelTab, 153, 220);
      ControlLayoutHelper.SetAttachedControl<System.Windows.Forms.Control, DevComponents.DotNetBar.SuperTabItem>(this.extraItems.RibbonPanelTab, this.brokerCostsTabPanel, 793, 783);
      miraFen.Resources.ctlChart.SetGlobalItem<DevComponents.DotNetBar.BaseItem>(this.extraItems.RibbonPanelTab, false, 590, 512);
      LineOnCloseSettingsForm.SetItemName<DevComponents.DotNetBar.BaseItem, string>(this.extraItems.RibbonPanelTab, miraFen.Resources.ctlChartRibbon.GetString(24, 1049562375, 4), 'ã', 245);
      BarDataGridForm.ApplyTabColor<DevComponents.DotNetBar.SuperTabItem>(this.extraItems.RibbonPanelTab, (DevComponents.DotNetBar.eTabItemColor) 17, 713, 671);
      VolumeOverlayOptionsPanel.ApplyResourceText<string, System.ComponentModel.ComponentResourceManager, object>(resources, this.extraItems.RibbonPanelTab, miraFen.Resources.ctlChart.GetString(6, 1009522378, null, null), 685, 720);

      VolumeOverlayOptionsPanel.ApplyResourceText<string, System.ComponentModel.ComponentResourceManager, object>(resources, this.orderTabPanel, RenkoSettingsControl.GetString(6, 6L, 1868265731), 325, 312);
      PriceStyleOptionsPanel.SetControlName<System.Windows.Forms.Control, string>(this.orderTabPanel, RenkoSettingsControl.GetString(7, 15L, 1868265730), 571, 591);
      miraFen.beeOptimizationDialogManager.SetTabItem<DevComponents.DotNetBar.SuperTabItem, DevComponents.DotNetBar.SuperTabControlPanel>(this.orderTabPanel, this.extraItems.RibbonTab, 979, 918);
      ControlLayoutHelper.SetAttachedControl<System.Windows.Forms.Control, DevComponents.DotNetBar.SuperTabItem>(this.extraItems.RibbonTab, this.orderTabPanel, 332, 346);
      miraFen.Resources.ctlChart.SetGlobalItem<DevComponents.DotNetBar.BaseItem>(this.extraItems.RibbonTab, false, 403, 477);
      LineOnCloseSettingsForm.SetItemName<DevComponents.DotNetBar.BaseItem, string>(this.extraItems.RibbonTab, miraFen.Resources.Images.GetString(11L, 1376437760, 6), '\u009E', 136);
      BarDataGridForm.ApplyTabColor<DevComponents.DotNetBar.SuperTabItem>(this.extraItems.RibbonTab, (DevComponents.DotNetBar.eTabItemColor) 18, 268, 346);
      VolumeOverlayOptionsPanel.ApplyResourceText<string, System.ComponentModel.ComponentResourceManager, object>(resources, this.extraItems.RibbonTab, RenkoSettingsControl.GetString(6, 2L, 1868265973), 15, 114);

      StrategySettingsForm.SetAccessibleRole<System.Windows.Forms.Control>(this.okButton, System.Windows.Forms.AccessibleRole.PushButton, 925, 'Θ');
      VolumeOverlayOptionsPanel.ApplyResourceText<string, System.ComponentModel.ComponentResourceManager, object>(resources, this.okButton, VolumeOverlayOptionsPanel.ResolveLookupString(1099424452, 13, 0, null), 688, 717);
      PriceStyleOptionsPanel.SetControlName<System.Windows.Forms.Control, string>(this.okButton, VolumeOverlayOptionsPanel.ResolveLookupString(1099424455, 10, 3, null), 534, 610);
      miraFen.Resources.FrmColoredAreas.SetButtonStyle<DevComponents.DotNetBar.PopupItemControl>(this.okButton, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 'ɺ', 'Ȣ');
      PriceStyleOptionsPanel.AddClickHandler<System.EventHandler, System.Windows.Forms.Control>(this.okButton, new System.EventHandler(this.OkButtonClick), 705, 724);

      StrategySettingsForm.SetAccessibleRole<System.Windows.Forms.Control>(this.cancelButton, System.Windows.Forms.AccessibleRole.PushButton, 440, 'ƽ');
      VolumeOverlayOptionsPanel.ApplyResourceText<string, System.ComponentModel.ComponentResourceManager, object>(resources, this.cancelButton, TypeHelpers.GetString(7, 1553595023, typeof (ChartLayoutState), 18), 677, 728);
      PriceStyleOptionsPanel.SetControlName<System.Windows.Forms.Control, string>(this.cancelButton, TypeHelpers.GetString(8, 1553595008, typeof (ChartColorState), 28), 69, 49);
      miraFen.Resources.FrmColoredAreas.SetButtonStyle<DevComponents.DotNetBar.PopupItemControl>(this.cancelButton, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 'ɬ', 'ȴ');
      PriceStyleOptionsPanel.AddClickHandler<System.EventHandler, System.Windows.Forms.Control>(this.cancelButton, new System.EventHandler(this.CancelButtonClick), 830, 811);

      PriceStyleSettingsForm3.SetControlColor<System.Windows.Forms.Control>(this.extraItems.Ribbon, ImbalanceSettingsPanel.ResolveSystemColor(845, 882), 274, 310);
      ChartGroupForm.ApplyCornerType<DevComponents.DotNetBar.ElementStyle>(SignalColorPanel.GetBackgroundStyle<DevComponents.DotNetBar.RibbonControl>(this.extraItems.Ribbon, 'ƃ', 'Ƶ'), DevComponents.DotNetBar.eCornerType.Square, '\u038D', 898);
      miraFen.Forms.FormOpenPositionSettings.SetCaptionVisible<DevComponents.DotNetBar.RibbonControl>(this.extraItems.Ribbon, true, 'Ǟ', 410);
      VolumeOverlayOptionsPanel.ApplyResourceText<string, System.ComponentModel.ComponentResourceManager, object>(resources, this.extraItems.Ribbon, TypeHelpers.GetString(6, 1553595109, typeof (ControlHelper), 28), 347, 294);
      PriceStyleSettingsForm3.SetControlColor<System.Windows.Forms.Control>(this.extraItems.Ribbon, PriceStyleSettingsForm3.GetNamedColor('\u0352', 810), 766, 731);
      ChartSettingsForm.SetFont<System.Drawing.Font, DevComponents.DotNetBar.RibbonControl>(this.extraItems.Ribbon, new System.Drawing.Font(miraFen.Resources.beeAnalyzerDialogManager.GetString(null, 6, 736734940, 1L), 7f), 144, 'Õ');
      PriceStyleOptionsPanel.SetControlName<System.Windows.Forms.Control, string>(this.extraItems.Ribbon, TypeHelpers.GetString(7, 1553595108, typeof (miraFen.ctlChart.ChartItemState), 15), 888, 780);
      miraFen.Resources.frmObjectProperties.AddRange<DevComponents.DotNetBar.SubItemsCollection>(StrategyOrderPanel.GetQuickToolbarItems<DevComponents.DotNetBar.RibbonControl>(this.extraItems.Ribbon, 162, '¤'), new DevComponents.DotNetBar.BaseItem[]
      {
        this.extraItems.QatItem
      }, 'Ƅ', 476);
      GridExtensions.SetRibbonStyle<DevComponents.DotNetBar.RibbonControl>(this.extraItems.Ribbon, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 'Œ', 358);
      ChartSettingsForm2.SetMaximizeRibbonText<string, DevComponents.DotNetBar.RibbonLocalization>(OrderChartHost.GetRibbonLocalization<DevComponents.DotNetBar.RibbonControl>(this.extraItems.Ribbon, 867, 817), BinaryExtensions.LookupResourceString<System.Resources.ResourceManager, string>(resources, miraFen.Resources.ctlChart.GetString(2, 1009521689, null, null), 204, 242), 993, 1022);
      ChartSelectionPanel.SetRibbonText<string, DevComponents.DotNetBar.RibbonLocalization>(OrderChartHost.GetRibbonLocalization<DevComponents.DotNetBar.RibbonControl>(this.extraItems.Ribbon, 330, 280), BinaryExtensions.LookupResourceString<System.Resources.ResourceManager, string>(resources, miraFen.Resources.ctlChartRibbon.GetString(24, 1049562346, 7), 445, 387), 'Ÿ', 345);
      OrderChartHost.GetRibbonLocalization<DevComponents.DotNetBar.RibbonControl>(this.extraItems.Ribbon, 180, 230).QatAddItemText = resources.GetString(TypeHelpers.GetString(2, 1553594866, typeof (miraFen.Resources.ctlSidebarAlerts), 21));
      this.extraItems.Ribbon.SystemText.QatCustomizeMenuLabel = resources.GetString(miraFen.Resources.beeAnalyzerDialogManager.GetString(null, 5, 736734364, 5L));
      this.extraItems.Ribbon.SystemText.QatCustomizeText = resources.GetString(VolumeOverlayOptionsPanel.ResolveLookupString(1099424165, 2, 1, null));
      this.extraItems.Ribbon.SystemText.QatDialogAddButton = resources.GetString(ResourceLookup.GetString(0, null, null, 2009570014));
      this.extraItems.Ribbon.SystemText.QatDialogCancelButton = resources.GetString(miraFen.Properties.Resources.GetString(null, 7, 1934102191));
      this.extraItems.Ribbon.SystemText.QatDialogCaption = resources.GetString(miraFen.Forms.FormOpenPositionSettings.GetString(4L, 1112380265, 2));
      this.extraItems.Ribbon.SystemText.QatDialogCategoriesLabel = resources.GetString(RenkoSettingsControl.GetString(5, 14L, 1868266363));
      this.extraItems.Ribbon.SystemText.QatDialogOkButton = resources.GetString(miraFen.Resources.Images.GetString(5L, 1376437860, 1));
      this.extraItems.Ribbon.SystemText.QatDialogPlacementCheckbox = resources.GetString(miraFen.Resources.ctlChart.GetString(2, 1009521723, null, null));
      this.extraItems.Ribbon.SystemText.QatDialogRemoveButton = resources.GetString(miraFen.Resources.ctlChartRibbon.GetString(0, 1049562313, 6));
      this.extraItems.Ribbon.SystemText.QatPlaceAboveRibbonText = resources.GetString(TypeHelpers.GetString(2, 1553594832, typeof (ChartFormState), 20));
      this.extraItems.Ribbon.SystemText.QatPlaceBelowRibbonText = resources.GetString(miraFen.Resources.beeAnalyzerDialogManager.GetString(null, 7, 736734389, 12L));
      this.extraItems.Ribbon.SystemText.QatRemoveItemText = resources.GetString(VolumeOverlayOptionsPanel.ResolveLookupString(1099424131, 8, 7, null));
      this.extraItems.Ribbon.TabGroupHeight = 14;
      this.extraItems.QatItem.Name = ResourceLookup.GetString(7, null, null, 2009569855);

      this.mainPanel.CanvasColor = System.Drawing.SystemColors.Control;
      this.mainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.mainPanel.Controls.Add(this.tableLayoutPanel);
      this.mainPanel.DisabledBackColor = System.Drawing.Color.Empty;
      resources.ApplyResources(this.mainPanel, RenkoSettingsControl.GetString(8, 5L, 1868265968));
      this.mainPanel.Name = RenkoSettingsControl.GetString(0, 11L, 1868265976);
      this.mainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.mainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.mainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.mainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.mainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.mainPanel.Style.GradientAngle = 90;

      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      resources.ApplyResources(this, ResourceLookup.GetString(1, null, null, 2009569452));
      this.Controls.Add(this.mainPanel);
      this.Controls.Add(this.extraItems.Ribbon);
      this.EnableGlass = false;
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MinimizeBox = false;
      this.Name = miraFen.Resources.beeAnalyzerDialogManager.GetString(null, 3, 736735032, 14L);
      this.tableLayoutPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize) this.tabControl).EndInit();
      this.tabControl.ResumeLayout(false);
      this.mainPanel.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    /// <summary>
    /// Runs once, before the first instance is created or any static member is used.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    static StrategySettingsForm() => miraFen.Resources.frmSelectChart.Initialize();

    [System.Security.SecuritySafeCritical]
    internal static void SetAccessibleRole<T0>(T0 control, System.Windows.Forms.AccessibleRole role, short key1, char key2) where T0 : System.Windows.Forms.Control
    {
      control.AccessibleRole = role;
    }

    [System.Security.SecuritySafeCritical]
    internal static int ComputeLuminance(System.Drawing.Color color, short key1, int key2)
    {
      return calneVo.Extensions.Luminance(color);
    }

    [System.Security.SecuritySafeCritical]
    internal static void ArrangeControl<T0>(T0 control, int key1, int key2) where T0 : System.Windows.Forms.Control
    {
      control.BringToFront();
    }

    [System.Security.SecuritySafeCritical]
    internal static string GetSeriesNameOf<T0>(T0 chart, int index, int key1, int key2) where T0 : StockChartDX.StockChartControl
    {
      return chart.GetSeriesName(index);
    }

    [System.Security.SecuritySafeCritical]
    internal static object GetLineStudyParameter<T0, T1>(T1 chart, T0 name, int index, short key1, int key2)
      where T0 : class
      where T1 : StockChartDX.StockChartControl
    {
      // A name that is not a string reaches the chart as null because of the as cast.
      return chart.GetLineStudyParam(name as string, index);
    }

    [System.Security.SecuritySafeCritical]
    internal static StockChartDX.LineStyle GetObjectLineStyle<T0, T1>(T1 chart, T0 name, char key1, short key2)
      where T0 : class
      where T1 : StockChartDX.StockChartControl
    {
      // Uses the same as-cast conversion of the name as GetLineStudyParameter.
      return chart.GetObjectStyle(name as string);
    }

    [System.Security.SecuritySafeCritical]
    internal static DataFeed.Side GetOrderSide<T0>(T0 order, short key1, short key2) where T0 : DataFeed.RealMarketOrder
    {
      return order.RequestSide;
    }

    [System.Security.SecuritySafeCritical]
    internal static System.DateTime GetBarDateTime(System.Guid id, char key1, int key2)
    {
      return DataFeed.HistoryContextManager.GetNewBarDateTime(id);
    }

    /// <summary>
    /// DateTime is a value type and AddSeconds returns a new value, so the ref argument is left
    /// unchanged. For example, 10:00:00 with 90 seconds returns 10:01:30.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static System.DateTime AddSecondsTo(ref System.DateTime value, double seconds, char key1, int key2)
    {
      return value.AddSeconds(seconds);
    }

    /// <summary>
    /// Mutable holder for a single string reference.
    /// </summary>
    internal sealed class TextHolder
    {
      internal string Text;
    }
  }
}
