/*
 * Builds a modal dialog that edits one strategy context across eight tabs, each hosting its own
 * settings control. The constructor hands the same strategy object to every tab control. For the
 * general tab it creates one of two controls, chosen by whether the main underlying symbol is a
 * simple currency exchange. OK validates two tabs, has each tab save in a fixed order, raises the
 * settings-changed handlers and closes with OK; Cancel just closes. A one-second timer refreshes
 * two tabs while the dialog is open.
 */
using calneVo;
using galdaLio;
using galdaLio.Strategies;
using beeUI;
using DevComponents.DotNetBar;
using IxroLio.Strategy.Forms.Settings;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using SettingsTexts = IxroLio.Strategy.Resources.Forms.frmStrategySettings;

namespace StrategyPanels
{
    internal sealed partial class StrategySettingsForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        private IContainer components;
        private beeTableLayoutPanel tableLayoutPanel1;
        private SuperTabControl stiGeneral;
        private SuperTabControlPanel stpGlobal;
        private SuperTabItem stiGlobal;
        private StrategySettingsPanel2 ctlStrategySettingsGlobal1;
        private SuperTabControlPanel stpPayoff;
        private SuperTabItem stiPayoff;
        private BasketStrategyControl ctlStrategySettingsAdditionalPayoff1;
        private SuperTabControlPanel panel1;
        private SuperTabItem stiGeneralItem;
        private SuperTabControlPanel stpAdditional;
        private SuperTabItem stiAdditional;
        private StrategySettingsPanel3 ctlStrategySettingsAdditional1;
        private SuperTabControlPanel stpPreliminaryPairs;
        private SuperTabItem stiPreliminaryPairs;
        private StrategySettingsPanel ctlStrategySettingsAdditionalPreliminaryPairs1;
        private SuperTabControlPanel stpSpecific;
        private SuperTabItem stiSpecific;
        private StrategySummaryControl ctlStrategySettingsSpecific1;
        private SuperTabControlPanel stpAdvancedAlgo;
        private SuperTabItem stiAdvancedAlgo;
        private ExposureGridControl ctlStrategySettingsAdvancedAlgo1;
        private SuperTabControlPanel stpPriceFilters;
        private SuperTabItem stiPriceFilters;
        private ctlStrategySettingsPriceFilters ctlStrategySettingsPriceFilters;
        private ButtonX btnOk;
        private ButtonX btnCancel;
        private PanelEx panelEx1;
        private System.Windows.Forms.Timer refreshTimer;
        /// <summary>
        /// Backing delegate for the settings-changed notification. It is replaced only through the
        /// CompareExchange loops below and invoked once per successful OK.
        /// </summary>
        private EventHandler<EventArgs> settingsChanged;

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Wired to btnOk. Validation stops at the first failing tab and selects that tab so the
        /// problem is visible; only the payoff failure shows a message box from this method.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            if (!ctlStrategySettingsGlobal1.ValidateInputs())
            {
                stiGeneral.SelectedTab = stiGlobal;
                return;
            }
            if (!ctlStrategySettingsAdditionalPayoff1.ValidateInputs())
            {
                stiGeneral.SelectedTab = stiPayoff;
                MessageBox.Show(SettingsTexts.LocalizedText15, SettingsTexts.LocalizedText16, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Moving focus to the form before saving lets the previously focused editor inside a
            // tab finish its leave handling before the tabs read their values.
            Focus();
            ctlStrategySettingsGlobal1.SaveSettings();
            ctlStrategySettingsSpecific1.UpdateMarginPercent();
            ctlStrategySettingsAdditionalPreliminaryPairs1.SaveToContext();
            ctlStrategySettingsAdditionalPayoff1.ApplyChanges();
            ctlStrategySettingsAdditional1.SaveSettings();
            // Same permission check that hides the advanced tab in the constructor, so exposure is
            // saved only when that tab could be shown.
            if (UserInfo.HasPermission(UserPermissions.AccessToCurrency))
            {
                ctlStrategySettingsAdvancedAlgo1.SaveExposure();
            }
            ctlStrategySettingsPriceFilters.ApplySettings();
            // After the constructor exactly one of the two general-tab fields is non-null, so
            // these null checks select the control that was actually created.
            StrategySettingsControl settingsGeneral = ctlStrategySettingsGeneral1;
            if (settingsGeneral != null)
            {
                settingsGeneral.InitializeBindings();
            }
            ctlStrategySettingsCurrencySimple settingsCurrencySimple = ctlStrategySettingsCurrencySimple;
            if (settingsCurrencySimple != null)
            {
                settingsCurrencySimple.ApplySettings();
            }
            // Copying to a local first means a handler removed on another thread between the check
            // and the call cannot leave a null delegate to invoke.
            EventHandler<EventArgs> e2 = this.settingsChanged;
            if (e2 != null)
            {
                e2(this, EventArgs.Empty);
            }
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        #region Costructor
        /// <summary>
        /// The strategy may be null or lack a symbol; isSimpleExchange then stays false and the
        /// general StrategySettingsControl is built with that context. Every tab control receives
        /// the strategy here, before the form is shown.
        /// </summary>
        public StrategySettingsForm(StrategyContext strategy)
        {
            InitializeComponent();
            // The icon is replaced only when the file exists; otherwise the icon set by the
            // resources in InitializeComponent stays.
            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ICON_FOLDER", "ICON_FILE");
            if (File.Exists(iconPath))
            {
                Icon = new Icon(iconPath);
            }

            bool isSimpleExchange = false;
            if (strategy != null && strategy.MainUnderlying != null && strategy.MainUnderlying.Symbol != null)
            {
                isSimpleExchange = strategy.MainUnderlying.Symbol.IsSimpleCurrencyExchange;
            }

            if (isSimpleExchange)
            {
                ctlStrategySettingsCurrencySimple = new ctlStrategySettingsCurrencySimple() { Dock = DockStyle.Fill };
                ctlStrategySettingsCurrencySimple.Strategy = strategy;
                panel1.Controls.Add(ctlStrategySettingsCurrencySimple);
            }
            else
            {
                ctlStrategySettingsGeneral1 = new StrategySettingsControl() { Dock = DockStyle.Fill };
                ctlStrategySettingsGeneral1.Context = strategy;
                panel1.Controls.Add(ctlStrategySettingsGeneral1);
            }
            ctlStrategySettingsGlobal1.Context2 = strategy;
            ctlStrategySettingsSpecific1.Strategy = strategy;
            ctlStrategySettingsAdditionalPreliminaryPairs1.Strategy = strategy;
            ctlStrategySettingsAdditionalPayoff1.Context = strategy;
            ctlStrategySettingsAdditional1.Context = strategy;
            ctlStrategySettingsAdvancedAlgo1.Context = strategy;
            ctlStrategySettingsPriceFilters.Strategy = strategy;
            // Users without the currency permission never see the advanced tab, and btnApply_Click
            // skips saving it for them.
            stiAdvancedAlgo.Visible = UserInfo.HasPermission(UserPermissions.AccessToCurrency);

            stiGeneral.TabStripColor.Background.Colors = new System.Drawing.Color[] { StyleManager.MetroColorGeneratorParameters.CanvasColor };
            // The control-box glyph contrasts with the canvas: a canvas luminance of 200 gives
            // black, 100 gives white.
            stiGeneral.TabStripColor.ControlBoxDefault.Image = StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > 127 ? Color.Black : Color.White;
            stiGeneral.SelectedTabIndex = 0;
        }

        /// <summary>
        /// Created at runtime rather than in InitializeComponent, so they are not tracked by
        /// components and Dispose handles them itself.
        /// </summary>
        private StrategySettingsControl ctlStrategySettingsGeneral1;
        private ctlStrategySettingsCurrencySimple ctlStrategySettingsCurrencySimple;
        #endregion



        #region Event SettingsChanged
        /// <summary>
        /// Lock-free subscribe: it builds a combined delegate from the value read and swaps it in
        /// only if the field still holds that value. If another thread changed the field meanwhile,
        /// CompareExchange returns the newer delegate and the loop retries with it.
        /// </summary>
        public void AddSettingsChangedHandler(EventHandler<EventArgs> value)
        {
            EventHandler<EventArgs> eventHandler = this.settingsChanged;
            EventHandler<EventArgs> right;
            do
            {
                right = eventHandler;
                eventHandler = Interlocked.CompareExchange<EventHandler<EventArgs>>(ref this.settingsChanged, (EventHandler<EventArgs>)Delegate.Combine(right, value), right);
            }
            while (eventHandler != right);
        }

        /// <summary>
        /// Same retry pattern using Delegate.Remove; removing a handler that is not subscribed
        /// leaves the list unchanged, and the loop ends after one pass.
        /// </summary>
        public void RemoveSettingsChangedHandler(EventHandler<EventArgs> value)
        {
            EventHandler<EventArgs> eventHandler = this.settingsChanged;
            EventHandler<EventArgs> right;
            do
            {
                right = eventHandler;
                eventHandler = Interlocked.CompareExchange<EventHandler<EventArgs>>(ref this.settingsChanged, (EventHandler<EventArgs>)Delegate.Remove(right, value), right);
            }
            while (eventHandler != right);
        }
        #endregion

        /// <summary>
        /// The runtime-created general control is detached from panel1 and disposed explicitly;
        /// disposing components also disposes refreshTimer, which stops further ticks.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (ctlStrategySettingsGeneral1 != null)
                {
                    panel1.Controls.Remove(ctlStrategySettingsGeneral1);
                    ctlStrategySettingsGeneral1.Dispose();
                    ctlStrategySettingsGeneral1 = null;
                }
                if (ctlStrategySettingsCurrencySimple != null)
                {
                    panel1.Controls.Remove(ctlStrategySettingsCurrencySimple);
                    ctlStrategySettingsCurrencySimple.Dispose();
                    ctlStrategySettingsCurrencySimple = null;
                }
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
            }
            base.Dispose(disposing);
        }

        private void refreshTimer_Tick(object sender, EventArgs e)
        {
            // The timer is off while the two updates run and is re-enabled in finally, so an
            // exception from either update does not end the refreshes. Re-enabling restarts the
            // interval, so the next tick comes about 1000 ms after this one finishes.
            refreshTimer.Enabled = false;

            try
            {
                ctlStrategySettingsSpecific1.UpdatePriceChange();
                ctlStrategySettingsAdditionalPreliminaryPairs1.UpdateFormattedText();
            }
            finally
            {
                refreshTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Tab order follows Tabs.AddRange with Global first, which the constructor selects as
        /// index 0. panel1 is left empty here and filled by the constructor with the chosen general
        /// control. Sizes and texts come from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(StrategySettingsForm));
            this.tableLayoutPanel1 = new beeTableLayoutPanel();
            this.stiGeneral = new SuperTabControl();
            this.stpPriceFilters = new SuperTabControlPanel();
            this.stiPriceFilters = new SuperTabItem();
            this.stpGlobal = new SuperTabControlPanel();
            this.ctlStrategySettingsGlobal1 = new StrategySettingsPanel2();
            this.stiGlobal = new SuperTabItem();
            this.stpAdvancedAlgo = new SuperTabControlPanel();
            this.ctlStrategySettingsAdvancedAlgo1 = new ExposureGridControl();
            this.stiAdvancedAlgo = new SuperTabItem();
            this.stpSpecific = new SuperTabControlPanel();
            this.ctlStrategySettingsSpecific1 = new StrategySummaryControl();
            this.stiSpecific = new SuperTabItem();
            this.stpPreliminaryPairs = new SuperTabControlPanel();
            this.ctlStrategySettingsAdditionalPreliminaryPairs1 = new StrategySettingsPanel();
            this.stiPreliminaryPairs = new SuperTabItem();
            this.stpAdditional = new SuperTabControlPanel();
            this.ctlStrategySettingsAdditional1 = new StrategySettingsPanel3();
            this.stiAdditional = new SuperTabItem();
            this.panel1 = new SuperTabControlPanel();
            this.stiGeneralItem = new SuperTabItem();
            this.stpPayoff = new SuperTabControlPanel();
            this.ctlStrategySettingsAdditionalPayoff1 = new BasketStrategyControl();
            this.stiPayoff = new SuperTabItem();
            this.btnOk = new ButtonX();
            this.btnCancel = new ButtonX();
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.panelEx1 = new PanelEx();
            this.ctlStrategySettingsPriceFilters = new ctlStrategySettingsPriceFilters();
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)this.stiGeneral).BeginInit();
            this.stiGeneral.SuspendLayout();
            this.stpPriceFilters.SuspendLayout();
            this.stpGlobal.SuspendLayout();
            this.stpAdvancedAlgo.SuspendLayout();
            this.stpSpecific.SuspendLayout();
            this.stpPreliminaryPairs.SuspendLayout();
            this.stpAdditional.SuspendLayout();
            this.stpPayoff.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.stiGeneral, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnOk, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 2, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // stiGeneral
            // 
            this.stiGeneral.BackColor = Color.Transparent;
            this.stiGeneral.CloseButtonOnTabsVisible = false;
            this.tableLayoutPanel1.SetColumnSpan(this.stiGeneral, 4);
            this.stiGeneral.ControlBox.CloseBox.Name = "";
            this.stiGeneral.ControlBox.MenuBox.Name = "";
            this.stiGeneral.ControlBox.Name = "";
            this.stiGeneral.ControlBox.SubItems.AddRange(new BaseItem[] {
                this.stiGeneral.ControlBox.MenuBox,
                this.stiGeneral.ControlBox.CloseBox});
            this.stiGeneral.Controls.Add(this.stpGlobal);
            this.stiGeneral.Controls.Add(this.stpPriceFilters);
            this.stiGeneral.Controls.Add(this.stpAdvancedAlgo);
            this.stiGeneral.Controls.Add(this.stpSpecific);
            this.stiGeneral.Controls.Add(this.stpPreliminaryPairs);
            this.stiGeneral.Controls.Add(this.stpAdditional);
            this.stiGeneral.Controls.Add(this.panel1);
            this.stiGeneral.Controls.Add(this.stpPayoff);
            resources.ApplyResources(this.stiGeneral, "stiGeneral");
            this.stiGeneral.ForeColor = Color.Black;
            this.stiGeneral.HorizontalText = false;
            this.stiGeneral.Name = "stiGeneral";
            this.stiGeneral.ReorderTabsEnabled = true;
            this.stiGeneral.SelectedTabIndex = 0;
            this.stiGeneral.TabLayoutType = eSuperTabLayoutType.MultiLine;
            this.stiGeneral.Tabs.AddRange(new BaseItem[] {
                this.stiGlobal,
                this.stiPayoff,
                this.stiGeneralItem,
                this.stiAdditional,
                this.stiPreliminaryPairs,
                this.stiSpecific,
                this.stiAdvancedAlgo,
                this.stiPriceFilters});
            this.stiGeneral.TabStyle = eSuperTabStyle.VisualStudio2008Dock;
            // 
            // stpPriceFilters
            // 
            this.stpPriceFilters.Controls.Add(this.ctlStrategySettingsPriceFilters);
            resources.ApplyResources(this.stpPriceFilters, "stpPriceFilters");
            this.stpPriceFilters.Name = "stpPriceFilters";
            this.stpPriceFilters.TabItem = this.stiPriceFilters;
            // 
            // stiPriceFilters
            // 
            this.stiPriceFilters.AttachedControl = this.stpPriceFilters;
            this.stiPriceFilters.GlobalItem = false;
            this.stiPriceFilters.Name = "stiPriceFilters";
            resources.ApplyResources(this.stiPriceFilters, "stiPriceFilters");
            // 
            // stpGlobal
            // 
            this.stpGlobal.Controls.Add(this.ctlStrategySettingsGlobal1);
            resources.ApplyResources(this.stpGlobal, "stpGlobal");
            this.stpGlobal.Name = "stpGlobal";
            this.stpGlobal.TabItem = this.stiGlobal;
            // 
            // ctlStrategySettingsGlobal1
            // 
            resources.ApplyResources(this.ctlStrategySettingsGlobal1, "ctlStrategySettingsGlobal1");
            this.ctlStrategySettingsGlobal1.Name = "ctlStrategySettingsGlobal1";
            // 
            // stiGlobal
            // 
            this.stiGlobal.AttachedControl = this.stpGlobal;
            this.stiGlobal.GlobalItem = false;
            this.stiGlobal.Name = "stiGlobal";
            resources.ApplyResources(this.stiGlobal, "stiGlobal");
            // 
            // stpAdvancedAlgo
            // 
            this.stpAdvancedAlgo.Controls.Add(this.ctlStrategySettingsAdvancedAlgo1);
            resources.ApplyResources(this.stpAdvancedAlgo, "stpAdvancedAlgo");
            this.stpAdvancedAlgo.Name = "stpAdvancedAlgo";
            this.stpAdvancedAlgo.TabItem = this.stiAdvancedAlgo;
            // 
            // ctlStrategySettingsAdvancedAlgo1
            // 
            resources.ApplyResources(this.ctlStrategySettingsAdvancedAlgo1, "ctlStrategySettingsAdvancedAlgo1");
            this.ctlStrategySettingsAdvancedAlgo1.Name = "ctlStrategySettingsAdvancedAlgo1";
            // 
            // stiAdvancedAlgo
            // 
            this.stiAdvancedAlgo.AttachedControl = this.stpAdvancedAlgo;
            this.stiAdvancedAlgo.GlobalItem = false;
            this.stiAdvancedAlgo.Name = "stiAdvancedAlgo";
            resources.ApplyResources(this.stiAdvancedAlgo, "stiAdvancedAlgo");
            // 
            // stpSpecific
            // 
            this.stpSpecific.Controls.Add(this.ctlStrategySettingsSpecific1);
            resources.ApplyResources(this.stpSpecific, "stpSpecific");
            this.stpSpecific.Name = "stpSpecific";
            this.stpSpecific.TabItem = this.stiSpecific;
            // 
            // ctlStrategySettingsSpecific1
            // 
            resources.ApplyResources(this.ctlStrategySettingsSpecific1, "ctlStrategySettingsSpecific1");
            this.ctlStrategySettingsSpecific1.Name = "ctlStrategySettingsSpecific1";
            // 
            // stiSpecific
            // 
            this.stiSpecific.AttachedControl = this.stpSpecific;
            this.stiSpecific.GlobalItem = false;
            this.stiSpecific.Name = "stiSpecific";
            resources.ApplyResources(this.stiSpecific, "stiSpecific");
            // 
            // stpPreliminaryPairs
            // 
            this.stpPreliminaryPairs.Controls.Add(this.ctlStrategySettingsAdditionalPreliminaryPairs1);
            resources.ApplyResources(this.stpPreliminaryPairs, "stpPreliminaryPairs");
            this.stpPreliminaryPairs.Name = "stpPreliminaryPairs";
            this.stpPreliminaryPairs.TabItem = this.stiPreliminaryPairs;
            // 
            // ctlStrategySettingsAdditionalPreliminaryPairs1
            // 
            resources.ApplyResources(this.ctlStrategySettingsAdditionalPreliminaryPairs1, "ctlStrategySettingsAdditionalPreliminaryPairs1");
            this.ctlStrategySettingsAdditionalPreliminaryPairs1.Name = "ctlStrategySettingsAdditionalPreliminaryPairs1";
            // 
            // stiPreliminaryPairs
            // 
            this.stiPreliminaryPairs.AttachedControl = this.stpPreliminaryPairs;
            this.stiPreliminaryPairs.GlobalItem = false;
            this.stiPreliminaryPairs.Name = "stiPreliminaryPairs";
            resources.ApplyResources(this.stiPreliminaryPairs, "stiPreliminaryPairs");
            // 
            // stpAdditional
            // 
            this.stpAdditional.Controls.Add(this.ctlStrategySettingsAdditional1);
            resources.ApplyResources(this.stpAdditional, "stpAdditional");
            this.stpAdditional.Name = "stpAdditional";
            this.stpAdditional.TabItem = this.stiAdditional;
            // 
            // ctlStrategySettingsAdditional1
            // 
            resources.ApplyResources(this.ctlStrategySettingsAdditional1, "ctlStrategySettingsAdditional1");
            this.ctlStrategySettingsAdditional1.Name = "ctlStrategySettingsAdditional1";
            // 
            // stiAdditional
            // 
            this.stiAdditional.AttachedControl = this.stpAdditional;
            this.stiAdditional.GlobalItem = false;
            this.stiAdditional.Name = "stiAdditional";
            resources.ApplyResources(this.stiAdditional, "stiAdditional");
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.panel1.TabItem = this.stiGeneralItem;
            // 
            // stiGeneralItem
            // 
            this.stiGeneralItem.AttachedControl = this.panel1;
            this.stiGeneralItem.GlobalItem = false;
            this.stiGeneralItem.Name = "stiGeneralItem";
            resources.ApplyResources(this.stiGeneralItem, "stiGeneralItem");
            // 
            // stpPayoff
            // 
            this.stpPayoff.Controls.Add(this.ctlStrategySettingsAdditionalPayoff1);
            resources.ApplyResources(this.stpPayoff, "stpPayoff");
            this.stpPayoff.Name = "stpPayoff";
            this.stpPayoff.TabItem = this.stiPayoff;
            // 
            // ctlStrategySettingsAdditionalPayoff1
            // 
            resources.ApplyResources(this.ctlStrategySettingsAdditionalPayoff1, "ctlStrategySettingsAdditionalPayoff1");
            this.ctlStrategySettingsAdditionalPayoff1.Name = "ctlStrategySettingsAdditionalPayoff1";
            // 
            // stiPayoff
            // 
            this.stiPayoff.AttachedControl = this.stpPayoff;
            this.stiPayoff.GlobalItem = false;
            this.stiPayoff.Name = "stiPayoff";
            resources.ApplyResources(this.stiPayoff, "stiPayoff");
            // 
            // btnOk
            // 
            this.btnOk.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnOk.Click += new EventHandler(this.btnApply_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // refreshTimer
            // 
            this.refreshTimer.Enabled = true;
            this.refreshTimer.Interval = 1000;
            this.refreshTimer.Tick += new EventHandler(this.refreshTimer_Tick);
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = Color.Empty;
            this.panelEx1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.tableLayoutPanel1);
            this.panelEx1.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // ctlStrategySettingsPriceFilters
            // 
            resources.ApplyResources(this.ctlStrategySettingsPriceFilters, "ctlStrategySettingsPriceFilters");
            this.ctlStrategySettingsPriceFilters.Name = "ctlStrategySettingsPriceFilters";
            // 
            // StrategySettingsForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.Name = "StrategySettingsForm";
            this.tableLayoutPanel1.ResumeLayout(false);
            ((ISupportInitialize)this.stiGeneral).EndInit();
            this.stiGeneral.ResumeLayout(false);
            this.stpPriceFilters.ResumeLayout(false);
            this.stpGlobal.ResumeLayout(false);
            this.stpAdvancedAlgo.ResumeLayout(false);
            this.stpSpecific.ResumeLayout(false);
            this.stpPreliminaryPairs.ResumeLayout(false);
            this.stpAdditional.ResumeLayout(false);
            this.stpPayoff.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
