/*
 * Builds a tabbed settings dialog. The constructor lays out six tabs and fills each host panel
 * with a settings control. The strategy tab and its interval panel appear only for admin users. On
 * OK, every hosted control that still exists applies or saves its values, the application settings
 * are saved once, and the dialog closes with an OK result; the other bottom button closes it with
 * a Cancel result. Selecting the theme tab refreshes the theme control, and Dispose detaches and
 * disposes the hosted controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using calneVo;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.Rendering;

namespace App.Ribbon
{
    internal sealed partial class StrategyForm : MetroForm
    {
        private IContainer Components = null;

        private ThemeSettingsControl themeSelector;
        private WorkspacePanel workspacePanel;
        private OrderConfirmationControl orderConfirmation;
        private IcebergStrategyPanel ViewState;
        private WatchlistSettingsPanel ResultSet;
        private IntervalSettingsPanel DataHolder;

        private SuperTabControl MainTabs;
        private SuperTabControlPanel SecondTabPanel;
        private PanelEx RightPanel;
        private SuperTabItem FirstTab;
        private SuperTabControlPanel OrderTabPanel;
        private PanelEx HeaderPanel;
        private SuperTabItem OrderTab;
        private SuperTabControlPanel confirmationTabPanel;
        private PanelEx confirmationHostPanel;
        private SuperTabItem confirmationTab;
        private SuperTabControlPanel StrategyTabPanel;
        private SuperTabItem StrategyTab;
        private SuperTabControlPanel MainTabPanel;
        private PanelEx LeftPanel;
        private SuperTabItem themeTab;
        private SuperTabControlPanel SignalTabPanel;
        private PanelEx icebergHostPanel;
        private SuperTabItem SignalTab;
        private ButtonX okButton;
        private ButtonX ActionButton;
        private PanelEx BottomPanel;
        private beeUI.beeTableLayoutPanel LayoutPanel;

        public StrategyForm()
        {
            // The designer controls must exist here, because every later step in this constructor
            // reads them.
            InitializeComponent();
            RibbonIcebergStrategyVolatilityIndex.RefreshControl(this, '.', 65);
            // Reading Handle creates the native window if it is still missing, so the form has a
            // handle before its icon and colors are set.
            if (!IsHandleCreated)
                CreateHandle();
            _ = Handle;

            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null),
                RibbonNew.DecodeString(6, null, 6, 1391151926));
            // If no file is at the built path, the form keeps its default icon.
            if (File.Exists(iconPath))
                Icon = new Icon(iconPath);

            // Non-admin users never see this tab, and for them DataHolder stays null further down;
            // OnOkClick and Dispose both allow for that null.
            StrategyTab.Visible = UserInfo.Admin;

            MetroColorGeneratorParameters metroParameters = RibbonBroker.GetMetroColorParameters('Ǣ', 428);
            MainTabs.TabStripColorTable.Background.Colors = new Color[] { metroParameters.CanvasColor };
            SuperTabControlBoxStateColorTable controlBoxColors = RibbonIcebergOptionsEvaluator3D.GetControlBoxStateColors(MainTabs.TabStripColorTable, '͚', 889);
            metroParameters = RibbonBroker.GetMetroColorParameters('ǃ', 397);
            // The control-box image color depends on how bright the canvas color is: a luminance
            // above 127 picks the first color and anything else picks the second.
            controlBoxColors.Image = Aphorisms.GetLuminanceIndex(metroParameters.CanvasColor, 715, 673) > 127
                ? brameDor.frmConnectDataFeed.ResolveColor('Ⱦ', 'ɯ')
                : frmOldFileFormatNotification.ResolveStatusColor('Ǘ', 472);

            // The first tab is selected before the handler is attached, so this initial selection
            // does not trigger OnSelectedTabChanged.
            MainTabs.SelectedTabIndex = 0;
            MainTabs.SelectedTabChanged += OnSelectedTabChanged;

            // Each child control fills its host panel and is created in code, not in
            // InitializeComponent, so Dispose releases it explicitly.
            themeSelector = new ThemeSettingsControl { Dock = DockStyle.Fill };
            workspacePanel = new WorkspacePanel { Dock = DockStyle.Fill };
            ViewState = new IcebergStrategyPanel { Dock = DockStyle.Fill };
            ResultSet = new WatchlistSettingsPanel { Dock = DockStyle.Fill };
            orderConfirmation = new OrderConfirmationControl { Dock = DockStyle.Fill };

            LeftPanel.Controls.Add(themeSelector);
            RightPanel.Controls.Add(workspacePanel);
            icebergHostPanel.Controls.Add(ViewState);
            HeaderPanel.Controls.Add(ResultSet);
            confirmationHostPanel.Controls.Add(orderConfirmation);

            if (UserInfo.Admin)
            {
                DataHolder = new IntervalSettingsPanel { Dock = DockStyle.Fill };
                StrategyTabPanel.Controls.Add(DataHolder);
            }
        }

        /// <summary>
        /// Each hosted control is removed from its panel before it is disposed, then nulled, so a
        /// later null check skips it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (DataHolder != null)
                {
                    StrategyTabPanel.Controls.Remove(DataHolder);
                    DataHolder.Dispose();
                    DataHolder = null;
                }
                if (themeSelector != null)
                {
                    LeftPanel.Controls.Remove(themeSelector);
                    themeSelector.Dispose();
                    themeSelector = null;
                }
                if (workspacePanel != null)
                {
                    RightPanel.Controls.Remove(workspacePanel);
                    workspacePanel.Dispose();
                    workspacePanel = null;
                }
                if (ViewState != null)
                {
                    icebergHostPanel.Controls.Remove(ViewState);
                    ViewState.Dispose();
                    ViewState = null;
                }
                if (ResultSet != null)
                {
                    HeaderPanel.Controls.Remove(ResultSet);
                    ResultSet.Dispose();
                    ResultSet = null;
                }
                if (orderConfirmation != null)
                {
                    confirmationHostPanel.Controls.Remove(orderConfirmation);
                    orderConfirmation.Dispose();
                    orderConfirmation = null;
                }
                if (Components != null)
                {
                    Components.Dispose();
                    Components = null;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The settings are saved only after every present panel has applied its values, and then
        /// the dialog closes with an OK result.
        /// </summary>
        private void OnOkClick(object sender, EventArgs e)
        {
            if (DataHolder != null)
                DataHolder.ApplyActionInterval();
            if (themeSelector != null)
                themeSelector.ApplyTheme();
            if (workspacePanel != null)
                workspacePanel.RefreshPanels();
            if (ViewState != null)
                ViewState.SaveSettings();
            if (ResultSet != null)
                ResultSet.SaveHighlightSetting();
            if (orderConfirmation != null)
                orderConfirmation.DisableOrderConfirmations();

            brameDor.Properties.Settings.Default.Save();
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Only the theme tab has selection-time work: each time it is selected, its control
        /// reloads its state.
        /// </summary>
        private void OnSelectedTabChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e)
        {
            if (e == null || e.NewValue == null)
                return;

            SuperTabItem tab = e.NewValue as SuperTabItem;
            if (tab == null)
                return;

            if (tab == themeTab)
                themeSelector.RefreshAppControl();
        }

        /// <summary>
        /// Creates the tab strip, its panels, and the two bottom buttons inside a suspended layout.
        /// Each tab and its panel point to each other, through AttachedControl and TabItem.
        /// Resources are applied to each control by key. The OK button sits in column 1 and the
        /// cancel button in column 2 of row 1 of the bottom layout panel.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(StrategyForm));
            MainTabs = new SuperTabControl();
            SecondTabPanel = new SuperTabControlPanel();
            RightPanel = new PanelEx();
            FirstTab = new SuperTabItem();
            OrderTabPanel = new SuperTabControlPanel();
            HeaderPanel = new PanelEx();
            OrderTab = new SuperTabItem();
            confirmationTabPanel = new SuperTabControlPanel();
            confirmationHostPanel = new PanelEx();
            confirmationTab = new SuperTabItem();
            StrategyTabPanel = new SuperTabControlPanel();
            StrategyTab = new SuperTabItem();
            MainTabPanel = new SuperTabControlPanel();
            LeftPanel = new PanelEx();
            themeTab = new SuperTabItem();
            SignalTabPanel = new SuperTabControlPanel();
            icebergHostPanel = new PanelEx();
            SignalTab = new SuperTabItem();
            okButton = new ButtonX();
            ActionButton = new ButtonX();
            BottomPanel = new PanelEx();
            LayoutPanel = new beeUI.beeTableLayoutPanel();
            ((ISupportInitialize)MainTabs).BeginInit();
            MainTabs.SuspendLayout();
            SecondTabPanel.SuspendLayout();
            OrderTabPanel.SuspendLayout();
            confirmationTabPanel.SuspendLayout();
            MainTabPanel.SuspendLayout();
            SignalTabPanel.SuspendLayout();
            BottomPanel.SuspendLayout();
            LayoutPanel.SuspendLayout();
            SuspendLayout();
            //
            // MainTabs
            //
            MainTabs.BackColor = frmOldFileFormatNotification.ResolveStatusColor('1', 62);
            MainTabs.ControlBox.CloseBox.Name = brameDor.frmCalcoliRapidi.ႣႰ(3, 1569610254, 7);
            MainTabs.ControlBox.MenuBox.Name = brameDor.frmCalcoliRapidi.ႣႰ(8, 1569610245, 13);
            MainTabs.ControlBox.Name = brameDor.frmCalcoliRapidi.ႣႰ(7, 1569610250, 9);
            MainTabs.ControlBox.SubItems.AddRange(new BaseItem[] { MainTabs.ControlBox.MenuBox, MainTabs.ControlBox.CloseBox });
            MainTabs.Controls.Add(SecondTabPanel);
            MainTabs.Controls.Add(OrderTabPanel);
            MainTabs.Controls.Add(confirmationTabPanel);
            MainTabs.Controls.Add(StrategyTabPanel);
            MainTabs.Controls.Add(MainTabPanel);
            MainTabs.Controls.Add(SignalTabPanel);
            resources.ApplyResources(MainTabs, ThemeSelectorControl.ResolveText('\u001B', 4, 387665512, 2));
            MainTabs.ForeColor = brameDor.frmConnectDataFeed.ResolveColor('ˠ', 'ʱ');
            MainTabs.Name = ThemeSelectorControl.ResolveText('ó', 18, 387665516, 6);
            MainTabs.ReorderTabsEnabled = true;
            MainTabs.SelectedTabIndex = 0;
            MainTabs.Tabs.AddRange(new BaseItem[] { FirstTab, confirmationTab, OrderTab, SignalTab, themeTab, StrategyTab });
            MainTabs.TabStyle = eSuperTabStyle.VisualStudio2008Dock;
            //
            // SecondTabPanel
            //
            SecondTabPanel.Controls.Add(RightPanel);
            resources.ApplyResources(SecondTabPanel, RibbonNew.DecodeString(1, null, 6, 1391151851));
            SecondTabPanel.Name = RibbonNew.DecodeString(13, null, 5, 1391151848);
            SecondTabPanel.TabItem = FirstTab;
            //
            // RightPanel
            //
            RightPanel.CanvasColor = Color.Empty;
            RightPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            RightPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(RightPanel, SplashForm.DecodeString(3L, '6', 3, 727892699));
            RightPanel.Name = SplashForm.DecodeString(2L, '²', 1, 727892697);
            RightPanel.Style.Alignment = StringAlignment.Center;
            RightPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            RightPanel.Style.Border = eBorderType.SingleLine;
            RightPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            RightPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            RightPanel.Style.GradientAngle = 90;
            //
            // FirstTab
            //
            FirstTab.AttachedControl = SecondTabPanel;
            FirstTab.GlobalItem = false;
            FirstTab.Name = RibbonIcebergStrategyGeneral.DecodeResourceKey(31, 17, 1925661406, 8);
            FirstTab.PredefinedColor = (eTabItemColor)16;
            resources.ApplyResources(FirstTab, RibbonNew.DecodeString(15, null, 7, 1391151833));
            //
            // OrderTabPanel
            //
            OrderTabPanel.Controls.Add(HeaderPanel);
            resources.ApplyResources(OrderTabPanel, SplashForm.DecodeString(8L, 'Ø', 6, 727892903));
            OrderTabPanel.Name = SplashForm.DecodeString(5L, 'n', 2, 727892899);
            OrderTabPanel.TabItem = OrderTab;
            //
            // HeaderPanel
            //
            HeaderPanel.CanvasColor = Color.Empty;
            HeaderPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            HeaderPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(HeaderPanel, frmUIPreview.DecodeString(30, 14, 3, 1081817928));
            HeaderPanel.Name = frmUIPreview.DecodeString(30, 8, 3, 1081817928);
            HeaderPanel.Style.Alignment = StringAlignment.Center;
            HeaderPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            HeaderPanel.Style.Border = eBorderType.SingleLine;
            HeaderPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            HeaderPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            HeaderPanel.Style.GradientAngle = 90;
            //
            // OrderTab
            //
            OrderTab.AttachedControl = OrderTabPanel;
            OrderTab.GlobalItem = false;
            OrderTab.Name = ThemeSelectorControl.ResolveText('Õ', 3, 387665916, 8);
            OrderTab.PredefinedColor = (eTabItemColor)18;
            resources.ApplyResources(OrderTab, ThemeSelectorControl.ResolveText('E', 14, 387665455, 0));
            //
            // confirmationTabPanel
            //
            confirmationTabPanel.Controls.Add(confirmationHostPanel);
            resources.ApplyResources(confirmationTabPanel, DataFeedGridForm.DecryptString(24, 470646713, 8, 'Þ'));
            confirmationTabPanel.Name = DataFeedGridForm.DecryptString(0, 470646704, 1, 'ë');
            confirmationTabPanel.TabItem = confirmationTab;
            //
            // confirmationHostPanel
            //
            confirmationHostPanel.CanvasColor = Color.Empty;
            confirmationHostPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            confirmationHostPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(confirmationHostPanel, RibbonIcebergStrategyGeneral.DecodeResourceKey(23, 18, 1925660762, 0));
            confirmationHostPanel.Name = RibbonIcebergStrategyGeneral.DecodeResourceKey(22, 9, 1925660760, 2);
            confirmationHostPanel.Style.Alignment = StringAlignment.Center;
            confirmationHostPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            confirmationHostPanel.Style.Border = eBorderType.SingleLine;
            confirmationHostPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            confirmationHostPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            confirmationHostPanel.Style.GradientAngle = 90;
            //
            // confirmationTab
            //
            confirmationTab.AttachedControl = confirmationTabPanel;
            confirmationTab.GlobalItem = false;
            confirmationTab.Name = RibbonOverSpreadWatchlist.DecodeString(96012865, 8, null);
            confirmationTab.PredefinedColor = (eTabItemColor)17;
            resources.ApplyResources(confirmationTab, frmUIPreview.DecodeString(29, 5, 8, 1081817602));
            //
            // StrategyTabPanel
            //
            resources.ApplyResources(StrategyTabPanel, ThemeSelectorControl.ResolveText('\u0097', 9, 387665440, 5));
            StrategyTabPanel.Name = ThemeSelectorControl.ResolveText('\u009A', 4, 387665441, 4);
            StrategyTabPanel.TabItem = StrategyTab;
            //
            // StrategyTab
            //
            StrategyTab.AttachedControl = StrategyTabPanel;
            StrategyTab.GlobalItem = false;
            StrategyTab.Name = brameDor.frmCalcoliRapidi.ႣႰ(3, 1569610587, 5);
            StrategyTab.PredefinedColor = (eTabItemColor)21;
            resources.ApplyResources(StrategyTab, DataFeedGridForm.DecryptString(16, 470646639, 5, 'o'));
            //
            // MainTabPanel
            //
            MainTabPanel.Controls.Add(LeftPanel);
            resources.ApplyResources(MainTabPanel, RibbonIcebergStrategyHedgingSettings.DecodeString(1214040285, 'N', typeof(MainRibbonForm.FuturesPaletteHandler), 5));
            MainTabPanel.Name = RibbonIcebergStrategyHedgingSettings.DecodeString(1214040280, '¨', typeof(AppStartup), 0);
            MainTabPanel.TabItem = themeTab;
            //
            // LeftPanel
            //
            LeftPanel.CanvasColor = Color.Empty;
            LeftPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            LeftPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(LeftPanel, SplashForm.DecodeString(9L, '\u001F', 4, 727892697));
            LeftPanel.Name = SplashForm.DecodeString(7L, '}', 1, 727892700);
            LeftPanel.Style.Alignment = StringAlignment.Center;
            LeftPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            LeftPanel.Style.Border = eBorderType.SingleLine;
            LeftPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            LeftPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            LeftPanel.Style.GradientAngle = 90;
            //
            // themeTab
            //
            themeTab.AttachedControl = MainTabPanel;
            themeTab.GlobalItem = false;
            themeTab.Name = ThemeSelectorControl.ResolveText(')', 19, 387665865, 8);
            themeTab.PredefinedColor = (eTabItemColor)20;
            resources.ApplyResources(themeTab, brameDor.frmCalcoliRapidi.ႣႰ(7, 1569610601, 3));
            //
            // SignalTabPanel
            //
            SignalTabPanel.Controls.Add(icebergHostPanel);
            resources.ApplyResources(SignalTabPanel, frmUIPreview.DecodeString(19, 6, 2, 1081817603));
            SignalTabPanel.Name = frmUIPreview.DecodeString(19, 9, 0, 1081817601);
            SignalTabPanel.TabItem = SignalTab;
            //
            // icebergHostPanel
            //
            icebergHostPanel.CanvasColor = Color.Empty;
            icebergHostPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            icebergHostPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(icebergHostPanel, ThemeSelectorControl.ResolveText('\u0086', 23, 387665450, 2));
            icebergHostPanel.Name = ThemeSelectorControl.ResolveText('Ö', 24, 387665455, 7);
            icebergHostPanel.Style.Alignment = StringAlignment.Center;
            icebergHostPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            icebergHostPanel.Style.Border = eBorderType.SingleLine;
            icebergHostPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            icebergHostPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            icebergHostPanel.Style.GradientAngle = 90;
            //
            // SignalTab
            //
            SignalTab.AttachedControl = SignalTabPanel;
            SignalTab.GlobalItem = false;
            SignalTab.Name = RibbonIcebergStrategyGeneral.DecodeResourceKey(22, 17, 1925661391, 3);
            SignalTab.PredefinedColor = (eTabItemColor)19;
            resources.ApplyResources(SignalTab, RibbonNew.DecodeString(7, null, 4, 1391151929));
            //
            // okButton
            //
            okButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(okButton, DataFeedGridForm.DecryptString(13, 470646057, 3, 'E'));
            okButton.Name = DataFeedGridForm.DecryptString(1, 470646056, 2, '\u009E');
            okButton.Style = eDotNetBarStyle.StyleManagerControlled;
            okButton.Click += OnOkClick;
            //
            // ActionButton
            //
            ActionButton.AccessibleRole = AccessibleRole.PushButton;
            ActionButton.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(ActionButton, ThemeSelectorControl.ResolveText('F', 25, 387665836, 3));
            ActionButton.Name = ThemeSelectorControl.ResolveText('\u0018', 3, 387665838, 1);
            ActionButton.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // BottomPanel
            //
            BottomPanel.CanvasColor = Color.Empty;
            BottomPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            BottomPanel.Controls.Add(LayoutPanel);
            BottomPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(BottomPanel, RibbonOverSpreadWatchlist.DecodeString(96013100, 3, null));
            BottomPanel.Name = RibbonOverSpreadWatchlist.DecodeString(96013101, 2, null);
            BottomPanel.Style.Alignment = StringAlignment.Center;
            BottomPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            BottomPanel.Style.Border = eBorderType.SingleLine;
            BottomPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            BottomPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            BottomPanel.Style.GradientAngle = 90;
            //
            // LayoutPanel
            //
            resources.ApplyResources(LayoutPanel, RibbonNew.DecodeString(4, null, 8, 1391151837));
            LayoutPanel.Controls.Add(ActionButton, 2, 1);
            LayoutPanel.Controls.Add(okButton, 1, 1);
            LayoutPanel.Name = RibbonNew.DecodeString(14, null, 2, 1391151831);
            //
            // StrategyForm
            //
            resources.ApplyResources(this, RibbonOverSpreadWatchlist.DecodeString(96013185, 0, null));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(MainTabs);
            Controls.Add(BottomPanel);
            DoubleBuffered = true;
            ForeColor = Color.Black;
            Name = RibbonNew.DecodeString(5, null, 0, 1391151816);
            ((ISupportInitialize)MainTabs).EndInit();
            MainTabs.ResumeLayout(false);
            SecondTabPanel.ResumeLayout(false);
            OrderTabPanel.ResumeLayout(false);
            confirmationTabPanel.ResumeLayout(false);
            MainTabPanel.ResumeLayout(false);
            SignalTabPanel.ResumeLayout(false);
            BottomPanel.ResumeLayout(false);
            LayoutPanel.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Returns the managed id of the given thread. T must be a Thread, because any other object
        /// gives null from the cast and reading its property then throws.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static int ConnectWorkerThread<T>(T thread, int key, int salt) where T : class
        {
            return (thread as System.Threading.Thread).ManagedThreadId;
        }

        /// <summary>
        /// Extracts the zip archive at the given path into the given folder. Both arguments are
        /// passed on as strings, so an argument that is not a string reaches
        /// ZipFile.ExtractToDirectory as null.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void ExtractArchive<T0, T1>(T0 archiveFile, T1 folder, int key, int salt) where T0 : class where T1 : class
        {
            System.IO.Compression.ZipFile.ExtractToDirectory(archiveFile as string, folder as string);
        }
    }
}
