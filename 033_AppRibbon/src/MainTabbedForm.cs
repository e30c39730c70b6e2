/*
 * Builds a modal settings dialog with six tabs and applies the hosted settings controls when OK is
 * pressed. The constructor first runs the designer-style layout. It then creates one settings
 * control per host panel and docks it there; the admin tab's control is created only for admin
 * users. OnOkClick calls each existing control's apply or save method, saves the application
 * settings and closes with DialogResult.OK. Dispose detaches and disposes those same controls. The
 * static helpers at the end forward single property writes or calls to other types, and two of
 * them choose their action from a key and selector pair.
 */
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.Rendering;
using IxroLio.Chain.Controls;
using IxroLio.Chain.Forms;
using IxroLio.Strategy.Controls;
using IxroLio.Volatility.Controls.Comparison;
using IxroLio.WhatIf.Forms;
using beeExpertGenerator.Forms;
using galdaLio;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace App.Ribbon
{
    /// <summary>
    /// Sealed metro-styled dialog; the fields below hold the tab items, their panels and host
    /// panels, the footer buttons, and the hosted settings controls.
    /// </summary>
    internal sealed class MainTabbedForm : MetroForm
    {
        private ThemeSettingsControl themeSettings;

        private SettingsView settingsView;

        /// <summary>
        /// Stays null unless the current user is an admin, so every use of it checks for null
        /// first.
        /// </summary>
        private IntervalSettingsPanel resourceLookup;

        private OrderConfirmationOptions orderConfirmation;

        private WatchlistSettingsPanel watchlistSettings;

        private IcebergSettingsPanel icebergSettings;

        private IContainer components;

        private SuperTabControl tabControl;

        private SuperTabControlPanel optionsPanel;

        private SuperTabItem optionsTab;

        private SuperTabControlPanel infoPanel;

        private SuperTabItem infoTab;

        private ButtonX okButton;

        private SuperTabItem usageTab;

        private PanelEx usageHost;

        private SuperTabControlPanel listErrorPanel;

        private SuperTabItem listErrorTab;

        private PanelEx listErrorHost;

        private PanelEx infoHost;

        private SuperTabControlPanel ordersPanel;

        private PanelEx ordersHost;

        private SuperTabItem ordersTab;

        private SuperTabControlPanel adminPanel;

        private SuperTabItem adminTab;

        private PanelEx optionsHost;

        private SuperTabControlPanel usagePanel;

        private ButtonX cancelButton;

        private PanelEx footerPanel;

        private beeTableLayoutPanel buttonLayout;

        public MainTabbedForm()
        {
            // Must run first, because it creates every tab, panel and button the rest of the
            // constructor touches.
            InitializeComponent();
            brameDor.Forms.FrmNotifyFeatureTriggerLevels.PrepareControl(this, 975, 932);
            // Forces the window handle to exist so Handle can be read before the form is shown.
            if (!IsHandleCreated)
            {
                CreateHandle();
            }
            IntPtr handle = Handle;
            object iconPath = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.CombinePath(OrderConfirmationOptions.GetBaseDirectory(brameDor.Resources.Forms.Ribbon.RibbonWindow.GetCurrentDomain(84, 'Y'), 262, 284), brameDor.Resources.Forms.frmMain.DecodeString('«', 869900181, 5), brameDor.Resources.Forms.frmMainImages.DecodeString(7, 10, 323201183, 2), 328, 'ŗ');
            // The icon is replaced only when the composed path names an existing file; otherwise
            // the form keeps its default icon.
            if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyPlanning.FileExists(iconPath as string, 'ʥ', '˰'))
            {
                Icon = new Icon(iconPath as string);
            }
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.SetItemState(adminTab, brameDor.Resources.Forms.Ribbon.RibbonWindow.GetItemState('h', 45), 'Ȩ', 517);
            // Sets the tab strip background gradient to a single color taken from the metro color
            // parameters.
            SuperTabLinearGradientColorTable background = WelcomeView.GetGradientColorTable(OrderConfirmationOptions.GetTabStripColorTable(tabControl, 525, 'ɸ'), 613, 611);
            Color[] colors = new Color[1];
            MetroColorGeneratorParameters parameters = brameDor.Resources.Forms.Ribbon.RibbonFile.GetMetroParameters('ř', 'Ğ');
            colors[0] = ControlLookup.GetBaseColor(ref parameters, 146, '×');
            background.Colors = colors;
            SuperTabControlBoxStateColorTable controlBoxColors = brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.GetControlBoxColors(OrderConfirmationOptions.GetTabStripColorTable(tabControl, 751, 'ʚ'), 740, 708);
            parameters = brameDor.Resources.Forms.Ribbon.RibbonFile.GetMetroParameters('˭', 'ʪ');
            // Picks one of two control box colors by comparing the level computed from the base
            // color with 127: levels 128 and up take the first color, 0 to 127 the second.
            ControlLookup.SetStateColor(controlBoxColors, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.GetColorLevel(ControlLookup.GetBaseColor(ref parameters, 144, 'Õ'), 920, 'ϋ') > 127 ? brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.GetColor(122, 121) : brameDor.MainWindowWorkspace.GetColor(826, 'ͻ'), 'Ȩ', 577);
            StreamExtensions.SetSelectedTabIndex(tabControl, 0, 761, 'ʷ');
            // Attached after the initial selection, so that selection cannot call into
            // themeSettings, which is created only below.
            tabControl.SelectedTabChanged += OnSelectedTabChanged;
            themeSettings = new ThemeSettingsControl
            {
                Dock = DockStyle.Fill
            };
            settingsView = new SettingsView
            {
                Dock = DockStyle.Fill
            };
            icebergSettings = new IcebergSettingsPanel
            {
                Dock = DockStyle.Fill
            };
            watchlistSettings = new WatchlistSettingsPanel
            {
                Dock = DockStyle.Fill
            };
            orderConfirmation = new OrderConfirmationOptions
            {
                Dock = DockStyle.Fill
            };
            // Each control is docked to fill its host panel; adminPanel has no host panel, so the
            // admin control is added to the tab panel directly.
            optionsHost.Controls.Add(themeSettings);
            infoHost.Controls.Add(settingsView);
            usageHost.Controls.Add(icebergSettings);
            listErrorHost.Controls.Add(watchlistSettings);
            ordersHost.Controls.Add(orderConfirmation);
            if (calneVo.UserInfo.Admin)
            {
                resourceLookup = new IntervalSettingsPanel
                {
                    Dock = DockStyle.Fill
                };
                adminPanel.Controls.Add(resourceLookup);
            }
        }

        /// <summary>
        /// Each hosted control is removed from its parent before it is disposed, and its field is
        /// set to null, so a second call skips it; nothing is released when disposing is false.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && resourceLookup != null)
            {
                adminPanel.Controls.Remove(resourceLookup);
                resourceLookup.Dispose();
                resourceLookup = null;
            }
            if (disposing && themeSettings != null)
            {
                optionsHost.Controls.Remove(themeSettings);
                themeSettings.Dispose();
                themeSettings = null;
            }
            if (disposing && settingsView != null)
            {
                infoHost.Controls.Remove(settingsView);
                settingsView.Dispose();
                settingsView = null;
            }
            if (disposing && icebergSettings != null)
            {
                usageHost.Controls.Remove(icebergSettings);
                icebergSettings.Dispose();
                icebergSettings = null;
            }
            if (disposing && watchlistSettings != null)
            {
                listErrorHost.Controls.Remove(watchlistSettings);
                watchlistSettings.Dispose();
                watchlistSettings = null;
            }
            if (disposing && orderConfirmation != null)
            {
                ordersHost.Controls.Remove(orderConfirmation);
                orderConfirmation.Dispose();
                orderConfirmation = null;
            }
            if (disposing && components != null)
            {
                components.Dispose();
                components = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Applies the controls in a fixed order; any control that is null is skipped. The cancel
        /// button has no handler here and only carries DialogResult.Cancel, so it applies nothing.
        /// </summary>
        private void OnOkClick(object sender, EventArgs e)
        {
            if (resourceLookup != null)
            {
                resourceLookup.ApplyActionInterval();
            }
            if (themeSettings != null)
            {
                themeSettings.ApplyTheme();
            }
            if (settingsView != null)
            {
                settingsView.RefreshSettings();
            }
            if (icebergSettings != null)
            {
                icebergSettings.SaveSettings();
            }
            if (watchlistSettings != null)
            {
                watchlistSettings.SaveHighlightSetting();
            }
            if (orderConfirmation != null)
            {
                orderConfirmation.DisableOrderConfirmations();
            }
            // Runs after every panel's apply or save call and before the dialog result is set.
            brameDor.Resources.UserControls.Sidebar.ctlSidebarAlerts.SaveSettings(brameDor.Properties.Settings.Default, 842, 869);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void OnSelectedTabChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e)
        {
            // A selection change with no new tab ends here.
            if (e == null || e.NewValue == null)
            {
                return;
            }
            SuperTabItem item = e.NewValue as SuperTabItem;
            // Only selecting the options tab refreshes themeSettings; every other tab is ignored.
            if (item != null && item == optionsTab)
            {
                themeSettings.RefreshAppControl();
            }
        }

        /// <summary>
        /// Creates all child components, suspends layout on each container, applies the resource
        /// values and styling, and resumes layout in the same set at the end. The Tabs collection
        /// fixes the visible order: info, orders, listError, usage, options, admin. OK sits in
        /// column 1 of the button layout and Cancel in column 2.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainTabbedForm));
            tabControl = new SuperTabControl();
            listErrorPanel = new SuperTabControlPanel();
            listErrorHost = new PanelEx();
            listErrorTab = new SuperTabItem();
            infoPanel = new SuperTabControlPanel();
            infoHost = new PanelEx();
            infoTab = new SuperTabItem();
            ordersPanel = new SuperTabControlPanel();
            ordersHost = new PanelEx();
            ordersTab = new SuperTabItem();
            adminPanel = new SuperTabControlPanel();
            adminTab = new SuperTabItem();
            optionsPanel = new SuperTabControlPanel();
            optionsHost = new PanelEx();
            optionsTab = new SuperTabItem();
            usagePanel = new SuperTabControlPanel();
            usageHost = new PanelEx();
            usageTab = new SuperTabItem();
            okButton = new ButtonX();
            cancelButton = new ButtonX();
            footerPanel = new PanelEx();
            buttonLayout = new beeTableLayoutPanel();
            ((ISupportInitialize)tabControl).BeginInit();
            tabControl.SuspendLayout();
            listErrorPanel.SuspendLayout();
            infoPanel.SuspendLayout();
            ordersPanel.SuspendLayout();
            optionsPanel.SuspendLayout();
            usagePanel.SuspendLayout();
            footerPanel.SuspendLayout();
            buttonLayout.SuspendLayout();
            SuspendLayout();
            resources.ApplyResources(tabControl, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.DecodeString(493963796, 0, 'Ý'));
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyPlanning.SetControlColor(tabControl, brameDor.MainWindowWorkspace.GetColor(814, 'ͯ'), 33, 28);
            brameDor.frmAbout.SetItemText(tabControl.ControlBox, resources.GetString(brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(265561551, null, 4)), 159, 196);
            brameDor.frmAbout.SetItemText(tabControl.ControlBox.CloseBox, resources.GetString(brameDor.Resources.Forms.frmMain.DecodeString('l', 869899422, 6)), 440, 483);
            AlertSettingsPanel.SetItemCommandParameter(tabControl.ControlBox.CloseBox, resources.GetObject(brameDor.Resources.Forms.frmMainImages.DecodeString(6, 1137877057, null)), 335, 285);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.SetItemText(tabControl.ControlBox.CloseBox, resources.GetString(ResourceLookup.DecodeString(3, typeof(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts), 2, 1178899279)), 751, 641);
            tabControl.ControlBox.CloseBox.Name = brameDor.Resources.UserControls.ctlWelcome.DecodeString(844014587, null, 0, 7);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.SetItemValue(tabControl.ControlBox.CloseBox, resources.GetObject(brameDor.Resources.Forms.frmMainImages.DecodeString(5, 10, 323201660, 21)), 233, 144);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.SetItemText(tabControl.ControlBox.CloseBox, resources.GetString(brameDor.Resources.Forms.Ribbon.RibbonWindow.DecodeString(typeof(MainRibbonForm.WatchlistPanel.ExpiryFilter), 2043846476, 2)), 264, 359);
            brameDor.Resources.Forms.Ribbon.RibbonChart.SetItemText(tabControl.ControlBox.CloseBox, resources.GetString(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.DecodeString(493963421, 7, '\u0086')), 978, 1020);
            AlertSettingsPanel.SetItemCommandParameter(tabControl.ControlBox, resources.GetObject(brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(265561521, null, 2)), 642, 720);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.SetItemText(tabControl.ControlBox, resources.GetString(PowerSavingsPanel.DecodeString(25442447, 0, 2, 2)), 219, 181);
            brameDor.frmAbout.SetItemText(tabControl.ControlBox.MenuBox, resources.GetString(brameDor.Resources.Forms.frmMainImages.DecodeString(7, 9, 323201634, 9)), 527, 596);
            AlertSettingsPanel.SetItemCommandParameter(tabControl.ControlBox.MenuBox, resources.GetObject(brameDor.Resources.Forms.Ribbon.RibbonWindow.DecodeString(typeof(MainRibbonForm.ButtonIconAnchor), 2043846506, 7)), 161, 243);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.SetItemText(tabControl.ControlBox.MenuBox, resources.GetString(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.DecodeString(493963451, 1, 'j')), 382, 272);
            tabControl.ControlBox.MenuBox.Name = brameDor.Resources.UserControls.ctlWelcome.DecodeString(844014579, null, 8, 4);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.SetItemValue(tabControl.ControlBox.MenuBox, resources.GetObject(ResourceLookup.DecodeString(13, typeof(MainForm.ControlFocuser), 0, 1178899305)), 73, 48);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.SetItemText(tabControl.ControlBox.MenuBox, resources.GetString(brameDor.Resources.UserControls.ctlWelcome.DecodeString(844013861, null, 8, 2)), 592, 575);
            brameDor.Resources.Forms.Ribbon.RibbonChart.SetItemText(tabControl.ControlBox.MenuBox, resources.GetString(brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(265561499, null, 8)), 114, 92);
            tabControl.ControlBox.Name = brameDor.Resources.UserControls.ctlWelcome.DecodeString(844014584, null, 3, 9);
            tabControl.ControlBox.SubItems.AddRange(new BaseItem[2]
            {
                tabControl.ControlBox.MenuBox,
                tabControl.ControlBox.CloseBox
            });
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.SetItemValue(tabControl.ControlBox, resources.GetObject(PowerSavingsPanel.DecodeString(25442477, 6, 11, 5)), 1007, 918);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.SetItemText(tabControl.ControlBox, resources.GetString(brameDor.Resources.Forms.frmMainImages.DecodeString(8, 1137877112, null)), 18, 125);
            brameDor.Resources.Forms.Ribbon.RibbonChart.SetItemText(tabControl.ControlBox, resources.GetString(brameDor.Resources.Forms.Ribbon.RibbonWindow.DecodeString(typeof(MainRibbonForm.ChartMode), 2043846551, 2)), 509, 467);
            tabControl.Controls.Add(infoPanel);
            tabControl.Controls.Add(listErrorPanel);
            tabControl.Controls.Add(ordersPanel);
            tabControl.Controls.Add(adminPanel);
            tabControl.Controls.Add(optionsPanel);
            tabControl.Controls.Add(usagePanel);
            brameDor.frmConnectDataFeed.SetControlColor(tabControl, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.GetColor(168, 171), 500, 488);
            tabControl.Name = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.DecodeString(493963793, 5, 'Ê');
            brameDor.FormGlobalLayout.SetTabOption(tabControl, true, 'ñ', 128);
            StreamExtensions.SetSelectedTabIndex(tabControl, 0, 97, '/');
            tabControl.Tabs.AddRange(new BaseItem[6]
            {
                infoTab,
                ordersTab,
                listErrorTab,
                usageTab,
                optionsTab,
                adminTab
            });
            tabControl.TabStyle = eSuperTabStyle.VisualStudio2008Dock;
            resources.ApplyResources(listErrorPanel, brameDor.Resources.Forms.Ribbon.RibbonWindow.DecodeString(typeof(ColumnLayoutForm), 2043845768, 4));
            listErrorPanel.Controls.Add(listErrorHost);
            listErrorPanel.Name = brameDor.Resources.Forms.Ribbon.RibbonWindow.DecodeString(typeof(Program), 2043845775, 3);
            listErrorPanel.TabItem = listErrorTab;
            resources.ApplyResources(listErrorHost, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(265561433, null, 1));
            listErrorHost.CanvasColor = Color.Empty;
            listErrorHost.ColorSchemeStyle = eDotNetBarStyle.Metro;
            listErrorHost.DisabledBackColor = Color.Empty;
            listErrorHost.Name = brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(265561437, null, 5);
            listErrorHost.Style.Alignment = StringAlignment.Center;
            listErrorHost.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            listErrorHost.Style.Border = eBorderType.SingleLine;
            listErrorHost.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            listErrorHost.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            listErrorHost.Style.GradientAngle = 90;
            listErrorTab.AttachedControl = listErrorPanel;
            resources.ApplyResources(listErrorTab, ResourceLookup.DecodeString(0, typeof(SettingsView), 2, 1178898973));
            listErrorTab.GlobalItem = false;
            listErrorTab.Name = brameDor.Resources.Forms.Ribbon.RibbonWindow.DecodeString(typeof(brameDor.Forms.Subviews.CtlSettingsSpeech), 2043846562, 0);
            listErrorTab.PredefinedColor = eTabItemColor.Yellow;
            resources.ApplyResources(infoPanel, ResourceLookup.DecodeString(9, typeof(MainRibbonForm.SettingsGroup), 4, 1178898443));
            infoPanel.Controls.Add(infoHost);
            infoPanel.Name = ResourceLookup.DecodeString(12, typeof(brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it), 0, 1178898447);
            infoPanel.TabItem = infoTab;
            resources.ApplyResources(infoHost, brameDor.Resources.Forms.frmMainImages.DecodeString(6, 1137876994, null));
            infoHost.CanvasColor = Color.Empty;
            infoHost.ColorSchemeStyle = eDotNetBarStyle.Metro;
            infoHost.DisabledBackColor = Color.Empty;
            infoHost.Name = brameDor.Resources.Forms.frmMainImages.DecodeString(3, 1137876999, null);
            infoHost.Style.Alignment = StringAlignment.Center;
            infoHost.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            infoHost.Style.Border = eBorderType.SingleLine;
            infoHost.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            infoHost.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            infoHost.Style.GradientAngle = 90;
            infoTab.AttachedControl = infoPanel;
            resources.ApplyResources(infoTab, PowerSavingsPanel.DecodeString(25442925, 10, 11, 7));
            infoTab.GlobalItem = false;
            infoTab.Name = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.DecodeString(6, 1, 1871525645);
            infoTab.PredefinedColor = eTabItemColor.Maroon;
            resources.ApplyResources(ordersPanel, brameDor.Resources.Forms.frmMain.DecodeString('ð', 869899766, 4));
            ordersPanel.Controls.Add(ordersHost);
            ordersPanel.Name = brameDor.Resources.Forms.frmMain.DecodeString('ä', 869899767, 5);
            ordersPanel.TabItem = ordersTab;
            resources.ApplyResources(ordersHost, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.DecodeString(493964212, 2, ';'));
            ordersHost.CanvasColor = Color.Empty;
            ordersHost.ColorSchemeStyle = eDotNetBarStyle.Metro;
            ordersHost.DisabledBackColor = Color.Empty;
            ordersHost.Name = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.DecodeString(493964210, 4, 'a');
            ordersHost.Style.Alignment = StringAlignment.Center;
            ordersHost.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            ordersHost.Style.Border = eBorderType.SingleLine;
            ordersHost.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            ordersHost.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            ordersHost.Style.GradientAngle = 90;
            ordersTab.AttachedControl = ordersPanel;
            resources.ApplyResources(ordersTab, brameDor.Resources.Forms.frmMainImages.DecodeString(5, 1137877817, null));
            ordersTab.GlobalItem = false;
            ordersTab.Name = brameDor.Resources.Forms.frmMainImages.DecodeString(0, 2, 323201605, 3);
            ordersTab.PredefinedColor = eTabItemColor.DarkBlue;
            resources.ApplyResources(adminPanel, brameDor.Resources.Forms.frmMain.DecodeString('E', 869900187, 0));
            adminPanel.Name = brameDor.Resources.Forms.frmMain.DecodeString('\u0082', 869900186, 1);
            adminPanel.TabItem = adminTab;
            adminTab.AttachedControl = adminPanel;
            resources.ApplyResources(adminTab, brameDor.Resources.UserControls.ctlWelcome.DecodeString(844014058, null, 4, 15));
            adminTab.GlobalItem = false;
            adminTab.Name = brameDor.Resources.Forms.Ribbon.RibbonWindow.DecodeString(typeof(MainRibbonForm.AboutGroup), 2043846585, 0);
            adminTab.PredefinedColor = eTabItemColor.Purple;
            resources.ApplyResources(optionsPanel, brameDor.Resources.Forms.frmMain.DecodeString('ä', 869900036, 8));
            optionsPanel.Controls.Add(optionsHost);
            optionsPanel.Name = brameDor.Resources.Forms.frmMain.DecodeString('~', 869900036, 8);
            optionsPanel.TabItem = optionsTab;
            resources.ApplyResources(optionsHost, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.DecodeString(30, 3, 1871525256));
            optionsHost.CanvasColor = Color.Empty;
            optionsHost.ColorSchemeStyle = eDotNetBarStyle.Metro;
            optionsHost.DisabledBackColor = Color.Empty;
            optionsHost.Name = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.DecodeString(19, 0, 1871525259);
            optionsHost.Style.Alignment = StringAlignment.Center;
            optionsHost.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            optionsHost.Style.Border = eBorderType.SingleLine;
            optionsHost.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            optionsHost.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            optionsHost.Style.GradientAngle = 90;
            optionsTab.AttachedControl = optionsPanel;
            resources.ApplyResources(optionsTab, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(265561914, null, 7));
            optionsTab.GlobalItem = false;
            optionsTab.Name = brameDor.Resources.Forms.frmMainImages.DecodeString(7, 2, 323201593, 23);
            optionsTab.PredefinedColor = eTabItemColor.DarkBlue;
            resources.ApplyResources(usagePanel, ResourceLookup.DecodeString(2, typeof(MainRibbonForm.AccountSection), 8, 1178898954));
            usagePanel.Controls.Add(usageHost);
            usagePanel.Name = ResourceLookup.DecodeString(15, typeof(MainRibbonForm.PeriodicityOptions), 1, 1178898947);
            usagePanel.TabItem = usageTab;
            resources.ApplyResources(usageHost, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(265561427, null, 6));
            usageHost.CanvasColor = Color.Empty;
            usageHost.ColorSchemeStyle = eDotNetBarStyle.Metro;
            usageHost.DisabledBackColor = Color.Empty;
            usageHost.Name = brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(265561427, null, 6);
            usageHost.Style.Alignment = StringAlignment.Center;
            usageHost.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            usageHost.Style.Border = eBorderType.SingleLine;
            usageHost.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            usageHost.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            usageHost.Style.GradientAngle = 90;
            usageTab.AttachedControl = usagePanel;
            resources.ApplyResources(usageTab, brameDor.Resources.Forms.frmMain.DecodeString('\u008E', 869899761, 4));
            usageTab.GlobalItem = false;
            usageTab.Name = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.DecodeString(17, 7, 1871525649);
            usageTab.PredefinedColor = eTabItemColor.CadetBlue;
            resources.ApplyResources(okButton, brameDor.Resources.Forms.frmMainImages.DecodeString(8, 15, 323201187, 23));
            okButton.AccessibleRole = AccessibleRole.PushButton;
            okButton.Name = brameDor.Resources.Forms.frmMainImages.DecodeString(5, 8, 323201198, 28);
            okButton.Style = eDotNetBarStyle.Metro;
            okButton.Click += OnOkClick;
            resources.ApplyResources(cancelButton, brameDor.Resources.UserControls.ctlWelcome.DecodeString(844014555, null, 2, 10));
            cancelButton.AccessibleRole = AccessibleRole.PushButton;
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Name = brameDor.Resources.UserControls.ctlWelcome.DecodeString(844014559, null, 6, 0);
            cancelButton.Style = eDotNetBarStyle.Metro;
            resources.ApplyResources(footerPanel, ResourceLookup.DecodeString(9, typeof(ThemeSettingsControl.SortKeyCache), 2, 1178898438));
            footerPanel.CanvasColor = Color.Empty;
            footerPanel.ColorSchemeStyle = eDotNetBarStyle.Metro;
            footerPanel.Controls.Add(buttonLayout);
            footerPanel.DisabledBackColor = Color.Empty;
            footerPanel.Name = ResourceLookup.DecodeString(8, typeof(MainRibbonForm.ImageButtonHandler), 1, 1178898437);
            footerPanel.Style.Alignment = StringAlignment.Center;
            footerPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            footerPanel.Style.Border = eBorderType.SingleLine;
            footerPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            footerPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            footerPanel.Style.GradientAngle = 90;
            resources.ApplyResources(buttonLayout, brameDor.Resources.Forms.frmMainImages.DecodeString(1, 14, 323201199, 18));
            buttonLayout.Controls.Add(cancelButton, 2, 1);
            buttonLayout.Controls.Add(okButton, 1, 1);
            buttonLayout.Name = brameDor.Resources.Forms.frmMainImages.DecodeString(7, 14, 323201193, 14);
            resources.ApplyResources(this, brameDor.Resources.Forms.frmMain.DecodeString('â', 869900087, 1));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tabControl);
            Controls.Add(footerPanel);
            DoubleBuffered = true;
            Name = brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(265562110, null, 0);
            ((ISupportInitialize)tabControl).EndInit();
            tabControl.ResumeLayout(false);
            listErrorPanel.ResumeLayout(false);
            infoPanel.ResumeLayout(false);
            ordersPanel.ResumeLayout(false);
            optionsPanel.ResumeLayout(false);
            usagePanel.ResumeLayout(false);
            footerPanel.ResumeLayout(false);
            buttonLayout.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Returns the strategy's comparison crosshair flag; key and selector are not read.
        /// </summary>
        internal static bool ReadCrosshairFlag<T0>(T0 strategy, char key, short selector) where T0 : ctlStrategy
        {
            return strategy.HasComparisonCrosshair;
        }

        /// <summary>
        /// Chooses an action from key XOR selector minus 39: 0 disposes the context, 1 and 2 close
        /// it through the two strategy-bound windows, and any other value does nothing. For
        /// example, key 'A' (65) XOR selector 'f' (102) is 39, which gives case 0.
        /// </summary>
        internal static void DisposeStrategy<T0>(T0 context, char key, char selector) where T0 : StrategyContext
        {
            switch ((key ^ selector) - 39)
            {
                case 0:
                    context.Dispose();
                    break;
                case 1:
                    frmSimulation.CloseByStrategy(context);
                    break;
                case 2:
                    frmWhatIfPlanner.CloseByStrategy(context);
                    break;
            }
        }

        /// <summary>
        /// Writes value to PriceChange; key and selector are not read.
        /// </summary>
        internal static void SetPriceChange<T0>(T0 settings, double value, int key, char selector) where T0 : WhatIfSettings
        {
            settings.PriceChange = value;
        }

        /// <summary>
        /// The "as string" cast passes null when fileName is not a string.
        /// </summary>
        internal static void SetChartImageFileName<T0, T1>(T0 args, T1 fileName, short key, int selector) where T0 : CreateChartImageEventArgs where T1 : class
        {
            args.FileName = fileName as string;
        }

        /// <summary>
        /// Sets one of two flags chosen by selector XOR key minus 86: 86 sets CloseSingleTab, 87
        /// sets Stretch, and any other value changes nothing. For example, key 0 and selector 86
        /// give case 0.
        /// </summary>
        internal static void ApplyBarSettings<T0>(T0 bar, bool value, short key, int selector) where T0 : Bar
        {
            switch ((selector ^ key) - 86)
            {
                case 0:
                    bar.CloseSingleTab = value;
                    break;
                case 1:
                    bar.Stretch = value;
                    break;
            }
        }

        /// <summary>
        /// Takes the rectangle by reference so the struct is not copied; Contains only reads it.
        /// </summary>
        internal static bool RectangleContainsPoint(ref Rectangle rectangle, Point point, char key, char selector)
        {
            return rectangle.Contains(point);
        }

        /// <summary>
        /// A non-string indicator reaches AddIndicator as null through the "as string" cast.
        /// </summary>
        internal static void AddChartIndicator<T0, T1>(T0 chart, T1 indicator, int parameter, char key, int selector) where T0 : miraFen.ctlChart where T1 : class
        {
            chart.AddIndicator(indicator as string, parameter);
        }

        /// <summary>
        /// Writes style to the ribbon; key and selector are not read.
        /// </summary>
        internal static void ApplyRibbonStyle<T0>(T0 ribbon, eDotNetBarStyle style, char key, int selector) where T0 : RibbonControl
        {
            ribbon.Style = style;
        }

        /// <summary>
        /// Sets the item's menu visibility; the extra parameters are not read.
        /// </summary>
        internal static void ApplyMenuVisibility<T0>(T0 item, eMenuVisibility visibility, int key, short selector) where T0 : ControlContainerItem
        {
            item.MenuVisibility = visibility;
        }

        /// <summary>
        /// Calls SaveDefaultTemplate on the chart; key and selector are not read.
        /// </summary>
        internal static void SaveChartTemplate<T0>(T0 chart, int key, short selector) where T0 : miraFen.ctlChart
        {
            chart.SaveDefaultTemplate();
        }

        /// <summary>
        /// Returns the comparison control's IsEmpty result unchanged.
        /// </summary>
        internal static bool IsComparisonEmpty<T0>(T0 comparison, short key, short selector) where T0 : CtlHistoricalImpliedComparison
        {
            return comparison.IsEmpty();
        }

        /// <summary>
        /// Auto layout lets the runtime choose the field order, so this struct's memory layout must
        /// not be relied on.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct LabelPair
        {
            internal System.Windows.Forms.Label First;

            internal System.Windows.Forms.Label Second;
        }
    }
}
