/*
 * Dialog for editing a cointegration monitor's per-pair settings and per-symbol order settings,
 * which reach the monitor only when OK is pressed. The constructor builds two working dictionaries
 * from the monitor: a PairSettings for each non-null pair in result.Ⴅ, and a new
 * OrdersSymbolSettings for each entry of monitor.Ⴗ. Switching tabs passes those dictionaries by
 * reference to the pairs grid or the symbols grid. OK checks order amounts and may show a warning
 * dialog. It then replaces the monitor's symbol map with the form's, re-subscribes data feeds and
 * calls Apply on each pair with the mode set through ApplyState. Cancel closes without changing
 * the monitor.
 */
using calneVo;
using lorriTix;
using lorriTix.Properties;
using lorriTix.RealMarket;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Security;
using System.Windows.Forms;

namespace Cointegration
{
    internal sealed partial class CointegrationMonitorForm : MetroForm
    {
        /// <summary>
        /// Holds references to buttons, labels, panels and a StyleManagerAmbient; its constructor
        /// sets none of them, so every field starts null.
        /// </summary>
        internal sealed class FormControls
        {
            internal FormControls()
            {
            }

            internal ButtonX OkButton;

            internal ButtonX CancelButton;

            internal ButtonX HelpButton;

            internal Label TitleLabel;

            internal Label MessageLabel;

            internal ButtonX CloseButton;

            internal PanelEx ContentPanel;

            internal PanelEx FooterPanel;

            internal StyleManagerAmbient StyleAmbient;
        }

        /// <summary>
        /// Starts as RealMarket and is replaced by ApplyState; OkButton_Click passes it to every
        /// PairSettings.Apply.
        /// </summary>
        private GridSettings gridSettings;
        private readonly ctlCointegrationMonitor monitor;
        /// <summary>
        /// The form's own symbol entries, keyed like monitor.Ⴗ; OkButton_Click later copies them
        /// into the monitor.
        /// </summary>
        private Dictionary<string, OrdersSymbolSettings> symbolSettings;
        /// <summary>
        /// One entry per non-null pair; a pair that appears twice in result.Ⴅ makes Dictionary.Add
        /// throw ArgumentException.
        /// </summary>
        private Dictionary<CointegrationPair, PairSettings> pairSettings;
        private IContainer components;
        private PanelEx panelEx;
        private beeTableLayoutPanel tableLayoutPanel;
        private SuperTabControl tabControl;
        private SuperTabControlPanel settingsTabPanel;
        private PairsGridControl pairsGrid;
        private SuperTabItem settingsTab;
        private SuperTabControlPanel symbolsTabPanel;
        private SpreadGridPanel2 symbolsGrid;
        private SuperTabItem symbolsTab;
        private ButtonX okButton;
        private ButtonX cancelButton;

        public CointegrationMonitorForm(ctlCointegrationMonitor monitor)
        {
            this.gridSettings = GridSettings.RealMarket;
            this.symbolSettings = new Dictionary<string, OrdersSymbolSettings>();
            this.pairSettings = new Dictionary<CointegrationPair, PairSettings>();
            this.InitializeComponent();
            // The icon path comes from helper calls; the icon is set only when the check on the
            // next line returns true for that value as a string.
            object iconPath = lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.Ⴈ<string, string, string>(ColumnSetupHelper.ႠႭ<AppDomain>(lorriTix.Resources.Forms.frmInvalidData.Ⴄ('Û', 226), 93, '\u007F'), lorriTix.Resources.Forms.frmSpreadGridView_it.Ⴄ(null, '\u0097', 1133978660, 6), lorriTix.Resources.Controls.ctlSpreadViewStrategy_it.Ⴀ(0, 29, 1861652408, typeof(SpreadGridPanel.ColumnId)), 'Ȉ', 614);
            if (lorriTix.ctlSpreadViewComplete.ႥႨ<string>(iconPath as string, 841, 880))
            {
                this.Icon = new Icon((string)iconPath);
            }
            this.monitor = monitor;
            if (monitor != null)
            {
                // The cast requires the monitor to be a ctlCointegrationResult; any other type
                // throws InvalidCastException.
                ctlCointegrationResult result = (ctlCointegrationResult)monitor;
                if (result.Ⴅ != null)
                {
                    for (int i = 0; i < result.Ⴅ.Count; i++)
                    {
                        CointegrationPair cointegrationPair = result.Ⴅ[i];
                        if (cointegrationPair != null)
                        {
                            PairSettings settings = new PairSettings(ref cointegrationPair);
                            this.pairSettings.Add(cointegrationPair, settings);
                        }
                    }
                }
                if (monitor.Ⴗ != null)
                {
                    foreach (KeyValuePair<string, OrdersSymbolSettings> keyValuePair in monitor.Ⴗ)
                    {
                        // The form stores new OrdersSymbolSettings objects filled through CopyFrom
                        // rather than the monitor's own instances.
                        OrdersSymbolSettings ordersSymbolSettings = new OrdersSymbolSettings();
                        ordersSymbolSettings.CopyFrom(keyValuePair.Value);
                        this.symbolSettings.Add(keyValuePair.Key, ordersSymbolSettings);
                    }
                }
            }
            this.tabControl.TabStripColor.Background.Colors = new Color[]
            {
                StyleManager.MetroColorGeneratorParameters.CanvasColor
            };
            // Chooses the control box image colour by canvas brightness: a Luminance above 127
            // gives black, otherwise white.
            this.tabControl.TabStripColor.ControlBoxDefault.Image = ((StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > 127) ? Color.Black : Color.White);
            this.tabControl.SelectedTabIndex = 0;
            // InitializeComponent leaves tab 1 selected, so the handler is called directly after
            // selecting tab 0 to load pairSettings into the pairs grid; it never reads its event
            // argument, so null is accepted.
            this.TabControl_SelectedTabChanged(this, null);
        }

        /// <summary>
        /// Stores the mode for OkButton_Click and hands it to the pairs grid; Simulation hides the
        /// symbols tab, RealMarket shows it, and any other value leaves its visibility unchanged.
        /// </summary>
        public void ApplyState(GridSettings state)
        {
            this.gridSettings = state;
            this.pairsGrid.ႥႳ(state);
            if (state == GridSettings.Simulation)
            {
                this.symbolsTab.Visible = false;
                return;
            }
            if (state == GridSettings.RealMarket)
            {
                this.symbolsTab.Visible = true;
            }
        }

        /// <summary>
        /// Only tab indexes 0 and 1 do anything; the dictionaries are passed by ref, so the grids
        /// may replace them with new instances.
        /// </summary>
        private void TabControl_SelectedTabChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e)
        {
            int num = this.tabControl.SelectedTabIndex;
            if (num != 0)
            {
                if (num != 1)
                {
                    return;
                }
                this.symbolsGrid.SyncSymbolSettings(ref this.pairSettings, ref this.symbolSettings);
                return;
            }
            else
            {
                this.pairsGrid.ႥႣ(ref this.pairSettings);
                return;
            }
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            // With no monitor the click does nothing, and the dialog stays open.
            if (this.monitor == null)
            {
                return;
            }
            if (this.pairSettings != null)
            {
                foreach (KeyValuePair<CointegrationPair, PairSettings> entry in this.pairSettings)
                {
                    // Blocks OK when any active or real-market pair has an order amount below
                    // double.Epsilon, that is zero or negative; for example, IsActive with
                    // NextOrderAmount 0 shows the message and returns, while 0.5 passes.
                    if (entry.Value != null && (entry.Value.IsActive || entry.Value.RealMarketEnabled) && entry.Value.NextOrderAmount < double.Epsilon)
                    {
                        GridAccessor.ႥႭ<string, IWin32Window, string>(lorriTix.Resources.Forms.FrmRealMarketSettings.ႥႼ(), lorriTix.Resources.Forms.FrmRealMarketSettings.ႼႰ(), true, null, 'ǆ', 503);
                        return;
                    }
                }
            }
            // Stays true only while no pair has RealMarketEnabled; the warning dialog is shown
            // only when it turns false.
            bool flag = true;
            if (this.pairSettings != null)
            {
                using (IEnumerator<KeyValuePair<CointegrationPair, PairSettings>> enumerator = this.pairSettings.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        KeyValuePair<CointegrationPair, PairSettings> keyValuePair = enumerator.Current;
                        if (keyValuePair.Value != null && keyValuePair.Value.RealMarketEnabled)
                        {
                            flag = false;
                            break;
                        }
                    }
                }
            }
            if (!flag && Settings.Default.ShowRealMarketWarning)
            {
                HelpForm helpForm = new HelpForm();
                using (helpForm)
                {
                    // Any result other than OK aborts the whole save and leaves the dialog open;
                    // on OK the checkbox state is stored as the new setting and saved.
                    if (helpForm.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    Settings.Default.ShowRealMarketWarning = helpForm.IsCheckBoxCleared();
                    Settings.Default.Save();
                }
            }
            if (this.symbolSettings != null && this.monitor.Ⴗ != null)
            {
                // Each symbol the monitor currently holds is unsubscribed first, so symbols
                // dropped on the form stop receiving data.
                foreach (KeyValuePair<string, OrdersSymbolSettings> oldEntry in this.monitor.Ⴗ)
                {
                    if (oldEntry.Value != null && oldEntry.Value.OrdersSymbol != null)
                    {
                        IDataFeed oldFeed = lorriTix.Resources.Forms.frmSpreadGridView.Ⴃ<SymbolSelection>(oldEntry.Value.OrdersSymbol, 866, 876) as IDataFeed;
                        if (oldFeed != null)
                        {
                            oldFeed.UnSubscribe(oldEntry.Value.OrdersSymbol);
                        }
                    }
                }
                foreach (KeyValuePair<string, OrdersSymbolSettings> keyValuePair2 in this.symbolSettings)
                {
                    OrdersSymbolSettings item = keyValuePair2.Value;
                    if (item != null)
                    {
                        // The update delegate returns the form's object, so an existing key is
                        // overwritten instead of merged.
                        this.monitor.Ⴗ.AddOrUpdate(keyValuePair2.Key, item, (string key, OrdersSymbolSettings existing) => item);
                    }
                }
                // Keys missing from the form are collected first and removed after the loop,
                // keeping removal out of the enumeration; for example, monitor {A,B} and form
                // {B,C} end as {B,C}.
                List<string> list = new List<string>();
                foreach (KeyValuePair<string, OrdersSymbolSettings> keyValuePair3 in this.monitor.Ⴗ)
                {
                    if (!this.symbolSettings.ContainsKey(keyValuePair3.Key))
                    {
                        list.Add(keyValuePair3.Key);
                    }
                }
                foreach (string key in list)
                {
                    OrdersSymbolSettings item2;
                    this.monitor.Ⴗ.TryRemove(key, out item2);
                }
                // Every remaining symbol is subscribed again, but only when its DataFeed key is in
                // DataManager.ConnectedDataFeeds with a non-null feed.
                using (IEnumerator<KeyValuePair<string, OrdersSymbolSettings>> enumerator = this.monitor.Ⴗ.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        KeyValuePair<string, OrdersSymbolSettings> keyValuePair4 = enumerator.Current;
                        if (keyValuePair4.Value != null && keyValuePair4.Value.OrdersSymbol != null)
                        {
                            IDataFeed dataFeed;
                            if (DataManager.ConnectedDataFeeds.TryGetValue(keyValuePair4.Value.OrdersSymbol.DataFeed, out dataFeed) && dataFeed != null)
                            {
                                dataFeed.Subscribe(keyValuePair4.Value.OrdersSymbol, true, true, null);
                            }
                        }
                    }
                }
            }
            // Pair settings are applied last, after the symbol map is final, each with the mode
            // set through ApplyState.
            if (this.pairSettings != null)
            {
                using (IEnumerator<KeyValuePair<CointegrationPair, PairSettings>> enumerator3 = this.pairSettings.GetEnumerator())
                {
                    while (enumerator3.MoveNext())
                    {
                        KeyValuePair<CointegrationPair, PairSettings> keyValuePair5 = enumerator3.Current;
                        if (keyValuePair5.Value != null)
                        {
                            keyValuePair5.Value.Apply(keyValuePair5.Key, this.gridSettings);
                        }
                    }
                }
            }
            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        /// <summary>
        /// None of the OK steps run, so the monitor's symbol map stays as it was and no pair Apply
        /// is called.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, not from the finalizer
        /// path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the tab control sits in cell (1,1) spanning three columns, and OK and
        /// Cancel are in cells (2,2) and (3,2). The tab-change handler is attached here, and the
        /// selection of tab 1 made here is overridden by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(CointegrationMonitorForm));
            this.panelEx = new PanelEx();
            this.tableLayoutPanel = new beeTableLayoutPanel();
            this.tabControl = new SuperTabControl();
            this.settingsTabPanel = new SuperTabControlPanel();
            this.pairsGrid = new PairsGridControl();
            this.settingsTab = new SuperTabItem();
            this.symbolsTabPanel = new SuperTabControlPanel();
            this.symbolsGrid = new SpreadGridPanel2();
            this.symbolsTab = new SuperTabItem();
            this.okButton = new ButtonX();
            this.cancelButton = new ButtonX();
            this.panelEx.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            ((ISupportInitialize)this.tabControl).BeginInit();
            this.tabControl.SuspendLayout();
            this.settingsTabPanel.SuspendLayout();
            this.symbolsTabPanel.SuspendLayout();
            base.SuspendLayout();
            componentResourceManager.ApplyResources(this.panelEx, "_panelEx");
            this.panelEx.CanvasColor = Color.Empty;
            this.panelEx.ColorSchemeStyle = eDotNetBarStyle.OfficeMobile2014;
            this.panelEx.Controls.Add(this.tableLayoutPanel);
            this.panelEx.DisabledBackColor = Color.Empty;
            this.panelEx.Name = "_panelEx";
            this.panelEx.Style.Alignment = StringAlignment.Center;
            this.panelEx.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panelEx.Style.Border = eBorderType.SingleLine;
            this.panelEx.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelEx.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelEx.Style.GradientAngle = 90;
            componentResourceManager.ApplyResources(this.tableLayoutPanel, "tlpPanel");
            this.tableLayoutPanel.Controls.Add(this.tabControl, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.okButton, 2, 2);
            this.tableLayoutPanel.Controls.Add(this.cancelButton, 3, 2);
            this.tableLayoutPanel.Name = "tlpPanel";
            componentResourceManager.ApplyResources(this.tabControl, "tbMain");
            this.tabControl.BackColor = Color.Transparent;
            this.tableLayoutPanel.SetColumnSpan(this.tabControl, 3);
            lorriTix.Resources.Forms.frmManualPair.Ⴐ<string, BaseItem>(this.tabControl.ControlBox, componentResourceManager.GetString(lorriTix.Resources.Forms.frmSpreadGridView_it.Ⴄ(null, '¯', 1133978654, 4)), 425, 'Ǽ');
            lorriTix.Resources.Forms.frmManualPair.Ⴐ<string, BaseItem>(this.tabControl.ControlBox.CloseBox, componentResourceManager.GetString(lorriTix.Resources.Controls.ctlSpreadViewComplete.Ⴗ(typeof(CointegrationPair.OnGetCalculationTypeDelegate), 1357967976, 3, null)), 731, 'ʎ');
            PairPosition.SetItemTag<object, BaseItem>(this.tabControl.ControlBox.CloseBox, componentResourceManager.GetObject(lorriTix.frmSpreadGridView.ႭႥ(8, 24, 3L, 1198448626)), 446, 460);
            lorriTix.Resources.Forms.FrmRealMarketSettings.Ⴅ<string, BaseItem>(this.tabControl.ControlBox.CloseBox, componentResourceManager.GetString(lorriTix.Resources.Controls.ctlSpreadViewStatistical_it.Ⴅ(18, 3, 3L, 1467884528)), 'Ï', 'Ä');
            this.tabControl.ControlBox.CloseBox.Name = "";
            PairPosition.SetItemTag<object, BaseItem>(this.tabControl.ControlBox.CloseBox, componentResourceManager.GetObject(lorriTix.frmOverspreadNotification.ႣႭ(typeof(ctlCointegrationResult.ႠႨႼႥ), null, 7, 989391279)), 575, 588);
            lorriTix.Resources.Controls.ctlSpreadViewControl_it.Ⴅ<string, BaseItem>(this.tabControl.ControlBox.CloseBox, componentResourceManager.GetString(lorriTix.Resources.Controls.ctlSpreadViewStrategy_it.Ⴀ(3, 4, 1861652389, typeof(TCointergationView))), 'Ȯ', 'ɨ');
            lorriTix.Resources.Classes.CointegrationPair_it.Ⴓ<string, BaseItem>(this.tabControl.ControlBox.CloseBox, componentResourceManager.GetString(DateMath.ႭႰ(594285569, 15, null, 7)), '¹', 151);
            PairPosition.SetItemTag<object, BaseItem>(this.tabControl.ControlBox, componentResourceManager.GetObject(lorriTix.frmSpreadGridView.ႭႥ(2, 25, 12L, 1198448529)), 342, 292);
            lorriTix.Resources.Forms.FrmRealMarketSettings.Ⴅ<string, BaseItem>(this.tabControl.ControlBox, componentResourceManager.GetString(DateMath.Ⴅ(6, '#', 751132532)), '̾', '̵');
            lorriTix.Resources.Forms.frmManualPair.Ⴐ<string, BaseItem>(this.tabControl.ControlBox.MenuBox, componentResourceManager.GetString(lorriTix.frmOverspreadNotification.ႣႭ(typeof(Settings), null, 6, 989391282)), 746, 'ʿ');
            PairPosition.SetItemTag<object, BaseItem>(this.tabControl.ControlBox.MenuBox, componentResourceManager.GetObject(lorriTix.Resources.Controls.ctlSpreadViewStrategy_it.Ⴀ(6, 20, 1861652357, typeof(SpreadGridPanel))), 984, 938);
            lorriTix.Resources.Forms.FrmRealMarketSettings.Ⴅ<string, BaseItem>(this.tabControl.ControlBox.MenuBox, componentResourceManager.GetString(DateMath.ႭႰ(594285614, 2, null, 8)), 'Ì', 'Ç');
            this.tabControl.ControlBox.MenuBox.Name = "";
            PairPosition.SetItemTag<object, BaseItem>(this.tabControl.ControlBox.MenuBox, componentResourceManager.GetObject(lorriTix.frmSpreadGridView.ႭႥ(2, 26, 13L, 1198448561)), 633, 522);
            lorriTix.Resources.Controls.ctlSpreadViewControl_it.Ⴅ<string, BaseItem>(this.tabControl.ControlBox.MenuBox, componentResourceManager.GetString(lorriTix.Resources.Controls.ctlSpreadViewStatistical_it.Ⴅ(2, 4, 4L, 1467884496)), 'ʽ', '˻');
            lorriTix.Resources.Classes.CointegrationPair_it.Ⴓ<string, BaseItem>(this.tabControl.ControlBox.MenuBox, componentResourceManager.GetString(lorriTix.Resources.Forms.frmInvalidData_it.Ⴍ(2, '\u0091', 1877233354)), '\u0382', 940);
            this.tabControl.ControlBox.Name = "";
            this.tabControl.ControlBox.SubItems.AddRange(new BaseItem[]
            {
                this.tabControl.ControlBox.MenuBox,
                this.tabControl.ControlBox.CloseBox
            });
            PairPosition.SetItemTag<object, BaseItem>(this.tabControl.ControlBox, componentResourceManager.GetObject(DateMath.ႭႰ(594285645, 0, null, 8)), 647, 756);
            lorriTix.Resources.Controls.ctlSpreadViewControl_it.Ⴅ<string, BaseItem>(this.tabControl.ControlBox, componentResourceManager.GetString(lorriTix.frmSpreadGridView.ႭႥ(1, 23, 7L, 1198448471)), '\u0011', 'W');
            lorriTix.Resources.Classes.CointegrationPair_it.Ⴓ<string, BaseItem>(this.tabControl.ControlBox, componentResourceManager.GetString(DateMath.Ⴅ(4, '\u0099', 751132509)), '͞', 880);
            this.tabControl.Controls.Add(this.settingsTabPanel);
            this.tabControl.Controls.Add(this.symbolsTabPanel);
            this.tabControl.ForeColor = Color.Black;
            this.tabControl.Name = "tbMain";
            this.tabControl.ReorderTabsEnabled = true;
            this.tabControl.SelectedTabIndex = 1;
            this.tabControl.Tabs.AddRange(new BaseItem[]
            {
                this.settingsTab,
                this.symbolsTab
            });
            this.tabControl.TabStyle = eSuperTabStyle.VisualStudio2008Dock;
            this.tabControl.SelectedTabChanged += new EventHandler<SuperTabStripSelectedTabChangedEventArgs>(this.TabControl_SelectedTabChanged);
            componentResourceManager.ApplyResources(this.settingsTabPanel, "SuperTabControlPanel1");
            this.settingsTabPanel.Controls.Add(this.pairsGrid);
            this.settingsTabPanel.Name = "SuperTabControlPanel1";
            this.settingsTabPanel.TabItem = this.settingsTab;
            componentResourceManager.ApplyResources(this.pairsGrid, "bpcManualPair");
            this.pairsGrid.Name = "bpcManualPair";
            this.settingsTab.AttachedControl = this.settingsTabPanel;
            componentResourceManager.ApplyResources(this.settingsTab, "tabSSettings");
            this.settingsTab.GlobalItem = false;
            this.settingsTab.Name = "tabSSettings";
            this.settingsTab.PredefinedColor = eTabItemColor.Orange;
            componentResourceManager.ApplyResources(this.symbolsTabPanel, "SuperTabControlPanel2");
            this.symbolsTabPanel.Controls.Add(this.symbolsGrid);
            this.symbolsTabPanel.Name = "SuperTabControlPanel2";
            this.symbolsTabPanel.TabItem = this.symbolsTab;
            componentResourceManager.ApplyResources(this.symbolsGrid, "bpcCointegrationsResults");
            this.symbolsGrid.Name = "bpcCointegrationsResults";
            this.symbolsTab.AttachedControl = this.symbolsTabPanel;
            componentResourceManager.ApplyResources(this.symbolsTab, "tabBaseSettings");
            this.symbolsTab.GlobalItem = false;
            this.symbolsTab.Name = "tabBaseSettings";
            this.symbolsTab.PredefinedColor = eTabItemColor.Orange;
            componentResourceManager.ApplyResources(this.okButton, "buttonX1");
            this.okButton.AccessibleRole = AccessibleRole.PushButton;
            this.okButton.Name = "buttonX1";
            this.okButton.Style = eDotNetBarStyle.OfficeMobile2014;
            this.okButton.Click += new EventHandler(this.OkButton_Click);
            componentResourceManager.ApplyResources(this.cancelButton, "btnCancelAndClose");
            this.cancelButton.AccessibleRole = AccessibleRole.PushButton;
            this.cancelButton.Name = "btnCancelAndClose";
            this.cancelButton.Style = eDotNetBarStyle.OfficeMobile2014;
            this.cancelButton.Click += new EventHandler(this.CancelButton_Click);
            componentResourceManager.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.panelEx);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRealMarketSettings";
            this.panelEx.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            ((ISupportInitialize)this.tabControl).EndInit();
            this.tabControl.ResumeLayout(false);
            this.settingsTabPanel.ResumeLayout(false);
            this.symbolsTabPanel.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// The CLR runs this once, before the type's first use.
        /// </summary>
        [SecuritySafeCritical]
        static CointegrationMonitorForm()
        {
            lorriTix.Resources.Forms.frmInvalidData_it.Ⴅ();
        }

        [SecuritySafeCritical]
        internal static CultureInfo ResolveCulture(int code, char key)
        {
            if ((key ^ code) - 105 == 0)
            {
                return CultureInfo.InvariantCulture;
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static void ForceControlRefresh<T0>(T0 control, short code, char key) where T0 : Control
        {
            // A mode of 0 forces creation of the control, 1 invalidates it so it repaints, and any
            // other value does nothing; for example, key 1 with code 32 gives 33 and mode 0.
            int mode = (key ^ code) - 33;
            if (mode == 0)
            {
                control.CreateControl();
            }
            else if (mode == 1)
            {
                control.Invalidate();
            }
        }

        [SecuritySafeCritical]
        internal static string ShowSaveDialog<T0, T1, T2>(T1 filter, T0 title, T2 fileName, char key, int code) where T0 : class where T1 : class where T2 : class
        {
            if ((key ^ code) - 82 != 0)
            {
                return null;
            }
            return Globals.SaveDialog((string)(object)filter, (string)(object)title, (string)(object)fileName);
        }
    }
}
