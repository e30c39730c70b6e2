/*
 * Shows and edits a strategy's quote-verification settings: five on/off checks, a tick timeout and
 * a maximum option bid/ask spread percent. INT_FullRedraw loads the editors from strategy.Settings
 * while the monitor timer is stopped and isRunning is false, then replays each checkbox handler so
 * label colours and editor enabling match. Checkbox handlers write to strategy.Settings at once
 * and raise RaiseCompleted, but only when the value differs. The two numeric editors are instead
 * polled every 500 ms by tmrMonitor_Tick. Start copies the eight settings values from strategy
 * into strategyContext, and Stop copies them back the other way.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using calneVo;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.Editors;

namespace Hedging.Controls
{
    internal sealed partial class HedgingSettingsPanel2 : ControlHelpers
    {
        #region Constructor
        public HedgingSettingsPanel2()
        {
            // Must run first, because every line after it uses controls that it creates.
            InitializeComponent();

            // The timer stays off until INT_FullRedraw has loaded the editors, so no tick can copy
            // designer defaults into the settings.
            tmrMonitor.Enabled = false;
            // Each change of the timeout editor passes it to HedgeSettingsPanel.ResetInput with
            // fixed arguments.
            edtTickTimeout.ValueChanged += edtTickTimeout_ValueChanged;

            // The status colours depend on the canvas luminance. Above 127 they are the darker
            // Green and Red, otherwise the lighter PaleGreen and Coral, which keeps them readable
            // on a dark canvas.
            clrVerifyOn = calneVo.Extensions.Luminance(DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127 ? Color.Green : Color.PaleGreen;
            clrVerifyOff = calneVo.Extensions.Luminance(DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127 ? Color.Red : Color.Coral;
        }
        /// <summary>
        /// Does nothing until both strategy and its Settings exist.
        /// </summary>
        protected override void INT_FullRedraw()
        {
            if (strategy == null)
                return;

            if (strategy.Settings == null)
                return;

            // Stopping the timer and clearing isRunning keeps a tick from writing half-loaded
            // editor values back into the settings.
            tmrMonitor.Enabled = false;
            isRunning = false;

            // Setting Checked can fire the handlers, but each one finds the settings already equal
            // to the box and returns without raising an event.
            enableCheckBox.Checked = strategy.Settings.VerifyZeroTick;
            chkVerifyTickStale.Checked = strategy.Settings.VerifyTickTimeout;
            autoCheckBox.Checked = strategy.Settings.VerifyUnderlyingBidAsk;
            hedgeCheckBox.Checked = strategy.Settings.VerifyOptionLastPrice;
            reverseCheckBox.Checked = strategy.Settings.VerifyOptionBidAskSpread;

            edtTickTimeout.Value = (int)strategy.Settings.TickTimeout;
            edtMaximumSpreadLimit.Value = strategy.Settings.MaxOptionBidAskSpreadPercent;

            // CheckedChanged does not fire when a box keeps its value, so the handlers are called
            // directly to refresh label colours and the enabled state of the editors.
            chkVerifyZeroTick_CheckedChanged(null, null);
            chkVerifyTickStale_CheckedChanged(null, null);
            chkVerifyBidAsk_CheckedChanged(null, null);
            chkVerifyOptionLastPriceTest_CheckedChanged(null, null);
            chkVerifyOptionNBBOOutrightSpreadTest_CheckedChanged(null, null);

            isRunning = true;

            tmrMonitor.Enabled = true;
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Frees the components container, which owns the timer and the style manager.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Event Handlers

        #region chkVerifyZeroTick_CheckedChanged
        private void chkVerifyZeroTick_CheckedChanged(object sender, EventArgs e)
        {
            // The label colour is updated before the null checks, so it follows the box even when
            // no strategy is attached.
            lblVerifyZeroTick.BackColor = enableCheckBox.Checked ? clrVerifyOn : clrVerifyOff;

            if (strategy == null)
                return;

            if (strategy.Settings == null)
                return;

            // When the value is unchanged, for example during INT_FullRedraw, the handler returns
            // without raising an event.
            if (strategy.Settings.VerifyZeroTick == enableCheckBox.Checked)
                return;

            strategy.Settings.VerifyZeroTick = enableCheckBox.Checked;
            raiseStrategySettingsChanged();
        }
        #endregion

        #region chkVerifyBidAsk_CheckedChanged
        private void chkVerifyBidAsk_CheckedChanged(object sender, EventArgs e)
        {
            lblVerifyBidAsk.BackColor = autoCheckBox.Checked ? clrVerifyOn : clrVerifyOff;

            if (strategy == null)
                return;

            if (strategy.Settings == null)
                return;

            if (strategy.Settings.VerifyUnderlyingBidAsk == autoCheckBox.Checked)
                return;

            strategy.Settings.VerifyUnderlyingBidAsk = autoCheckBox.Checked;
            raiseStrategySettingsChanged();
        }
        #endregion

        #region chkVerifyTickStale_CheckedChanged
        private void chkVerifyTickStale_CheckedChanged(object sender, EventArgs e)
        {
            this.lblVerifyTickTimeout.BackColor = this.chkVerifyTickStale.Checked ? clrVerifyOn : clrVerifyOff;
            // The timeout editor and its unit label can be used only while this check is on.
            this.edtTickTimeout.Enabled = this.chkVerifyTickStale.Checked;
            this.lblVerifyTickTimeoutScale.Enabled = this.chkVerifyTickStale.Checked;

            if (strategy == null)
                return;

            if (strategy.Settings == null)
                return;

            if (strategy.Settings.VerifyTickTimeout == chkVerifyTickStale.Checked)
                return;

            // Writes the flag only. The timeout number itself is copied by tmrMonitor_Tick.
            strategy.Settings.VerifyTickTimeout = chkVerifyTickStale.Checked;
            raiseStrategySettingsChanged();
        }
        #endregion

        #region chkVerifyOptionLastPriceTest_CheckedChanged
        private void chkVerifyOptionLastPriceTest_CheckedChanged(object sender, EventArgs e)
        {
            this.lblVerifyOptionLastPrice.BackColor = this.hedgeCheckBox.Checked ? clrVerifyOn : clrVerifyOff;

            if (strategy == null)
                return;

            if (strategy.Settings == null)
                return;

            if (strategy.Settings.VerifyOptionLastPrice == hedgeCheckBox.Checked)
                return;

            strategy.Settings.VerifyOptionLastPrice = hedgeCheckBox.Checked;
            raiseStrategySettingsChanged();
        }
        #endregion

        #region chkVerifyOptionNBBOOutrightSpreadTest_CheckedChanged
        /// <summary>
        /// Follows the same pattern as the other checks. It also enables the spread limit editor
        /// and its unit label only while the box is checked.
        /// </summary>
        private void chkVerifyOptionNBBOOutrightSpreadTest_CheckedChanged(object sender, EventArgs e)
        {
            this.lblVerifyOptionSpread.BackColor = this.reverseCheckBox.Checked ? clrVerifyOn : clrVerifyOff;

            this.edtMaximumSpreadLimit.Enabled = this.reverseCheckBox.Checked;
            this.lblMaximumSpreadScale.Enabled = this.reverseCheckBox.Checked;

            if (strategy == null)
                return;

            if (strategy.Settings == null)
                return;

            if (strategy.Settings.VerifyOptionBidAskSpread == reverseCheckBox.Checked)
                return;

            strategy.Settings.VerifyOptionBidAskSpread = reverseCheckBox.Checked;
            raiseStrategySettingsChanged();
        }
        #endregion

        #region tmrMonitor_Tick
        /// <summary>
        /// Polls both numeric editors instead of reacting to their change events, and batches any
        /// changes into at most one settings event per tick.
        /// </summary>
        private void tmrMonitor_Tick(object sender, EventArgs e)
        {
            double value;
            long tickTimeout;
            bool somethingChanged;

            // The timer is paused while the handler runs and is always restarted at the end, even
            // when nothing is checked.
            this.tmrMonitor.Enabled = false;

            // isRunning is false during INT_FullRedraw, so editor values are not copied back while
            // they are being loaded.
            if (strategy != null && strategy.Settings != null && isRunning)
            {
                somethingChanged = false;
                tickTimeout = this.edtTickTimeout.Value;

                if (strategy.Settings.TickTimeout != tickTimeout)
                {
                    strategy.Settings.TickTimeout = tickTimeout;
                    somethingChanged = true;
                }

                value = this.edtMaximumSpreadLimit.Value;

                // double.Epsilon is the smallest positive double, so any real difference counts.
                // For example, 0.05 against 0.051 marks a change.
                if (Math.Abs(strategy.Settings.MaxOptionBidAskSpreadPercent - value) > double.Epsilon)
                {
                    strategy.Settings.MaxOptionBidAskSpreadPercent = value;
                    somethingChanged = true;
                }

                // If both values changed, only one event is raised.
                if (somethingChanged)
                    raiseStrategySettingsChanged();
            }

            this.tmrMonitor.Enabled = true;
        }
        #endregion

        #region Overrides

        #region Start
        /// <summary>
        /// Copies eight values from strategy.Settings into strategyContext.Settings. If either
        /// object or either Settings is null, nothing is copied.
        /// </summary>
        public override void Start()
        {
            if (strategyContext == null)
                return;

            if (strategy == null)
                return;

            if (strategyContext.Settings == null)
                return;

            if (strategy.Settings == null)
                return;

            strategyContext.Settings.HedgeFrequency = this.strategy.Settings.HedgeFrequency;
            strategyContext.Settings.VerifyZeroTick = this.strategy.Settings.VerifyZeroTick;
            strategyContext.Settings.VerifyTickTimeout = this.strategy.Settings.VerifyTickTimeout;
            strategyContext.Settings.VerifyUnderlyingBidAsk = this.strategy.Settings.VerifyUnderlyingBidAsk;
            strategyContext.Settings.VerifyOptionLastPrice = this.strategy.Settings.VerifyOptionLastPrice;
            strategyContext.Settings.VerifyOptionBidAskSpread = this.strategy.Settings.VerifyOptionBidAskSpread;
            strategyContext.Settings.TickTimeout = this.strategy.Settings.TickTimeout;
            strategyContext.Settings.MaxOptionBidAskSpreadPercent = this.strategy.Settings.MaxOptionBidAskSpreadPercent;
        }
        #endregion

        #region Stop
        /// <summary>
        /// Mirrors Start in the opposite direction, so values changed in the context settings
        /// during the run come back into strategy.Settings.
        /// </summary>
        public override void Stop()
        {
            if (strategyContext == null)
                return;

            if (strategy == null)
                return;

            if (strategyContext.Settings == null)
                return;

            if (strategy.Settings == null)
                return;

            this.strategy.Settings.HedgeFrequency = strategyContext.Settings.HedgeFrequency;
            this.strategy.Settings.VerifyZeroTick = strategyContext.Settings.VerifyZeroTick;
            this.strategy.Settings.VerifyTickTimeout = strategyContext.Settings.VerifyTickTimeout;
            this.strategy.Settings.VerifyUnderlyingBidAsk = strategyContext.Settings.VerifyUnderlyingBidAsk;
            this.strategy.Settings.VerifyOptionLastPrice = strategyContext.Settings.VerifyOptionLastPrice;
            this.strategy.Settings.VerifyOptionBidAskSpread = strategyContext.Settings.VerifyOptionBidAskSpread;
            this.strategy.Settings.TickTimeout = strategyContext.Settings.TickTimeout;
            this.strategy.Settings.MaxOptionBidAskSpreadPercent = strategyContext.Settings.MaxOptionBidAskSpreadPercent;
        }
        #endregion

        #region raiseStrategySettingsChanged
        /// <summary>
        /// Every settings change in this panel reaches listeners through RaiseCompleted, with the
        /// panel itself as sender.
        /// </summary>
        private void raiseStrategySettingsChanged()
        {
            RaiseCompleted(this, EventArgs.Empty);
        }
        #endregion

        #endregion

        #region edtTickTimeout_ValueChanged
        private void edtTickTimeout_ValueChanged(object sender, EventArgs e)
        {
            HedgeSettingsPanel.ResetInput(this.edtTickTimeout, 338, 'Š');
        }
        #endregion

        #endregion

        #region InitializeComponent
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HedgingSettingsPanel2));
            this.tlpTables = new beeUI.beeTableLayoutPanel();
            this.lblVerifyZeroTick = new System.Windows.Forms.Label();
            this.lblVerifyTickTimeout = new System.Windows.Forms.Label();
            this.lblVerifyOptionSpread = new System.Windows.Forms.Label();
            this.edtMaximumSpreadLimit = new beeUI.beeDoubleInput();
            this.lblVerifyTickTimeoutScale = new System.Windows.Forms.Label();
            this.lblMaximumSpreadScale = new System.Windows.Forms.Label();
            this.enableCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkVerifyTickStale = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.reverseCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.limitLabel = new System.Windows.Forms.Label();
            this.edtTickTimeout = new DevComponents.Editors.IntegerInput();
            this.detailsPanel = new DevComponents.DotNetBar.ExpandablePanel();
            this.footerPanel = new DevComponents.DotNetBar.PanelEx();
            this.topLayout = new beeUI.beeTableLayoutPanel();
            this.valueLabel = new System.Windows.Forms.Label();
            this.lblCaption = new System.Windows.Forms.Label();
            this.hedgeCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.autoCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblVerifyOptionLastPrice = new System.Windows.Forms.Label();
            this.lblVerifyBidAsk = new System.Windows.Forms.Label();
            this.tmrMonitor = new System.Windows.Forms.Timer(this.components);
            this.headerPanel = new DevComponents.DotNetBar.PanelEx();
            this.bottomLayout = new beeUI.beeTableLayoutPanel();
            this.styleManager = new DevComponents.DotNetBar.StyleManagerAmbient(this.components);
            this.tlpTables.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtMaximumSpreadLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtTickTimeout)).BeginInit();
            this.detailsPanel.SuspendLayout();
            this.footerPanel.SuspendLayout();
            this.topLayout.SuspendLayout();
            this.headerPanel.SuspendLayout();
            this.bottomLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpTables
            // 
            resources.ApplyResources(this.tlpTables, "tlpTables");
            this.tlpTables.BackColor = System.Drawing.Color.Transparent;
            this.tlpTables.Controls.Add(this.lblVerifyZeroTick, 0, 2);
            this.tlpTables.Controls.Add(this.lblVerifyTickTimeout, 0, 3);
            this.tlpTables.Controls.Add(this.lblVerifyOptionSpread, 0, 1);
            this.tlpTables.Controls.Add(this.edtMaximumSpreadLimit, 3, 1);
            this.tlpTables.Controls.Add(this.lblVerifyTickTimeoutScale, 4, 3);
            this.tlpTables.Controls.Add(this.lblMaximumSpreadScale, 4, 1);
            this.tlpTables.Controls.Add(this.enableCheckBox, 2, 2);
            this.tlpTables.Controls.Add(this.chkVerifyTickStale, 2, 3);
            this.tlpTables.Controls.Add(this.reverseCheckBox, 2, 1);
            this.tlpTables.Controls.Add(this.limitLabel, 0, 6);
            this.tlpTables.Controls.Add(this.edtTickTimeout, 3, 3);
            this.tlpTables.Controls.Add(this.detailsPanel, 0, 5);
            this.tlpTables.Name = "tlpTables";
            // 
            // lblVerifyZeroTick
            // 
            resources.ApplyResources(this.lblVerifyZeroTick, "lblVerifyZeroTick");
            this.tlpTables.SetColumnSpan(this.lblVerifyZeroTick, 2);
            this.styleManager.SetEnableAmbientSettings(this.lblVerifyZeroTick, DevComponents.DotNetBar.eAmbientSettings.All);
            this.lblVerifyZeroTick.Name = "lblVerifyZeroTick";
            // 
            // lblVerifyTickTimeout
            // 
            resources.ApplyResources(this.lblVerifyTickTimeout, "lblVerifyTickTimeout");
            this.tlpTables.SetColumnSpan(this.lblVerifyTickTimeout, 2);
            this.styleManager.SetEnableAmbientSettings(this.lblVerifyTickTimeout, DevComponents.DotNetBar.eAmbientSettings.All);
            this.lblVerifyTickTimeout.Name = "lblVerifyTickTimeout";
            // 
            // lblVerifyOptionSpread
            // 
            resources.ApplyResources(this.lblVerifyOptionSpread, "lblVerifyOptionSpread");
            this.tlpTables.SetColumnSpan(this.lblVerifyOptionSpread, 2);
            this.styleManager.SetEnableAmbientSettings(this.lblVerifyOptionSpread, DevComponents.DotNetBar.eAmbientSettings.All);
            this.lblVerifyOptionSpread.Name = "lblVerifyOptionSpread";
            // 
            // edtMaximumSpreadLimit
            // 
            resources.ApplyResources(this.edtMaximumSpreadLimit, "edtMaximumSpreadLimit");
            this.edtMaximumSpreadLimit.AutoOffFreeTextEntry = true;
            this.edtMaximumSpreadLimit.AutoOverwrite = false;
            // 
            // 
            // 
            this.edtMaximumSpreadLimit.BackgroundStyle.Class = "DateTimeInputBackground";
            this.edtMaximumSpreadLimit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.edtMaximumSpreadLimit.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("edtMaximumSpreadLimit.ButtonCalculator.DisplayPosition")));
            this.edtMaximumSpreadLimit.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("edtMaximumSpreadLimit.ButtonCalculator.Image")));
            this.edtMaximumSpreadLimit.ButtonCalculator.Text = resources.GetString("edtMaximumSpreadLimit.ButtonCalculator.Text");
            this.edtMaximumSpreadLimit.ButtonCalculator.Tooltip = resources.GetString("edtMaximumSpreadLimit.ButtonCalculator.Tooltip");
            this.edtMaximumSpreadLimit.ButtonClear.DisplayPosition = ((int)(resources.GetObject("edtMaximumSpreadLimit.ButtonClear.DisplayPosition")));
            this.edtMaximumSpreadLimit.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("edtMaximumSpreadLimit.ButtonClear.Image")));
            this.edtMaximumSpreadLimit.ButtonClear.Text = resources.GetString("edtMaximumSpreadLimit.ButtonClear.Text");
            this.edtMaximumSpreadLimit.ButtonClear.Tooltip = resources.GetString("edtMaximumSpreadLimit.ButtonClear.Tooltip");
            this.edtMaximumSpreadLimit.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("edtMaximumSpreadLimit.ButtonCustom.DisplayPosition")));
            this.edtMaximumSpreadLimit.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("edtMaximumSpreadLimit.ButtonCustom.Image")));
            this.edtMaximumSpreadLimit.ButtonCustom.Text = resources.GetString("edtMaximumSpreadLimit.ButtonCustom.Text");
            this.edtMaximumSpreadLimit.ButtonCustom.Tooltip = resources.GetString("edtMaximumSpreadLimit.ButtonCustom.Tooltip");
            this.edtMaximumSpreadLimit.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("edtMaximumSpreadLimit.ButtonCustom2.DisplayPosition")));
            this.edtMaximumSpreadLimit.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("edtMaximumSpreadLimit.ButtonCustom2.Image")));
            this.edtMaximumSpreadLimit.ButtonCustom2.Text = resources.GetString("edtMaximumSpreadLimit.ButtonCustom2.Text");
            this.edtMaximumSpreadLimit.ButtonCustom2.Tooltip = resources.GetString("edtMaximumSpreadLimit.ButtonCustom2.Tooltip");
            this.edtMaximumSpreadLimit.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("edtMaximumSpreadLimit.ButtonDropDown.DisplayPosition")));
            this.edtMaximumSpreadLimit.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("edtMaximumSpreadLimit.ButtonDropDown.Image")));
            this.edtMaximumSpreadLimit.ButtonDropDown.Text = resources.GetString("edtMaximumSpreadLimit.ButtonDropDown.Text");
            this.edtMaximumSpreadLimit.ButtonDropDown.Tooltip = resources.GetString("edtMaximumSpreadLimit.ButtonDropDown.Tooltip");
            this.edtMaximumSpreadLimit.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("edtMaximumSpreadLimit.ButtonFreeText.DisplayPosition")));
            this.edtMaximumSpreadLimit.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("edtMaximumSpreadLimit.ButtonFreeText.Image")));
            this.edtMaximumSpreadLimit.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.edtMaximumSpreadLimit.ButtonFreeText.Text = resources.GetString("edtMaximumSpreadLimit.ButtonFreeText.Text");
            this.edtMaximumSpreadLimit.ButtonFreeText.Tooltip = resources.GetString("edtMaximumSpreadLimit.ButtonFreeText.Tooltip");
            this.edtMaximumSpreadLimit.DisplayFormat = "0.0%";
            this.edtMaximumSpreadLimit.Increment = 1D;
            this.edtMaximumSpreadLimit.MinValue = 0D;
            this.edtMaximumSpreadLimit.Name = "edtMaximumSpreadLimit";
            this.edtMaximumSpreadLimit.ShowUpDown = true;
            // 
            // lblVerifyTickTimeoutScale
            // 
            resources.ApplyResources(this.lblVerifyTickTimeoutScale, "lblVerifyTickTimeoutScale");
            this.lblVerifyTickTimeoutScale.Name = "lblVerifyTickTimeoutScale";
            // 
            // lblMaximumSpreadScale
            // 
            resources.ApplyResources(this.lblMaximumSpreadScale, "lblMaximumSpreadScale");
            this.lblMaximumSpreadScale.Name = "lblMaximumSpreadScale";
            // 
            // enableCheckBox
            // 
            resources.ApplyResources(this.enableCheckBox, "chkVerifyZeroTick");
            // 
            // 
            // 
            this.enableCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.enableCheckBox.Checked = true;
            this.enableCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.enableCheckBox.CheckValue = "Y";
            this.enableCheckBox.Name = "chkVerifyZeroTick";
            this.enableCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.enableCheckBox.CheckedChanged += new System.EventHandler(this.chkVerifyZeroTick_CheckedChanged);
            // 
            // chkVerifyTickStale
            // 
            resources.ApplyResources(this.chkVerifyTickStale, "chkVerifyTickStale");
            // 
            // 
            // 
            this.chkVerifyTickStale.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkVerifyTickStale.Name = "chkVerifyTickStale";
            this.chkVerifyTickStale.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkVerifyTickStale.CheckedChanged += new System.EventHandler(this.chkVerifyTickStale_CheckedChanged);
            // 
            // reverseCheckBox
            // 
            resources.ApplyResources(this.reverseCheckBox, "chkVerifyOptionNBBOOutrightSpreadTest");
            // 
            // 
            // 
            this.reverseCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.reverseCheckBox.Name = "chkVerifyOptionNBBOOutrightSpreadTest";
            this.reverseCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.reverseCheckBox.CheckedChanged += new System.EventHandler(this.chkVerifyOptionNBBOOutrightSpreadTest_CheckedChanged);
            // 
            // limitLabel
            // 
            resources.ApplyResources(this.limitLabel, "lblBreakerLine1");
            this.tlpTables.SetColumnSpan(this.limitLabel, 5);
            this.limitLabel.Name = "lblBreakerLine1";
            // 
            // edtTickTimeout
            // 
            resources.ApplyResources(this.edtTickTimeout, "edtTickTimeout");
            // 
            // 
            // 
            this.edtTickTimeout.BackgroundStyle.Class = "DateTimeInputBackground";
            this.edtTickTimeout.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.edtTickTimeout.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("edtTickTimeout.ButtonCalculator.DisplayPosition")));
            this.edtTickTimeout.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("edtTickTimeout.ButtonCalculator.Image")));
            this.edtTickTimeout.ButtonCalculator.Text = resources.GetString("edtTickTimeout.ButtonCalculator.Text");
            this.edtTickTimeout.ButtonCalculator.Tooltip = resources.GetString("edtTickTimeout.ButtonCalculator.Tooltip");
            this.edtTickTimeout.ButtonClear.DisplayPosition = ((int)(resources.GetObject("edtTickTimeout.ButtonClear.DisplayPosition")));
            this.edtTickTimeout.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("edtTickTimeout.ButtonClear.Image")));
            this.edtTickTimeout.ButtonClear.Text = resources.GetString("edtTickTimeout.ButtonClear.Text");
            this.edtTickTimeout.ButtonClear.Tooltip = resources.GetString("edtTickTimeout.ButtonClear.Tooltip");
            this.edtTickTimeout.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("edtTickTimeout.ButtonCustom.DisplayPosition")));
            this.edtTickTimeout.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("edtTickTimeout.ButtonCustom.Image")));
            this.edtTickTimeout.ButtonCustom.Text = resources.GetString("edtTickTimeout.ButtonCustom.Text");
            this.edtTickTimeout.ButtonCustom.Tooltip = resources.GetString("edtTickTimeout.ButtonCustom.Tooltip");
            this.edtTickTimeout.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("edtTickTimeout.ButtonCustom2.DisplayPosition")));
            this.edtTickTimeout.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("edtTickTimeout.ButtonCustom2.Image")));
            this.edtTickTimeout.ButtonCustom2.Text = resources.GetString("edtTickTimeout.ButtonCustom2.Text");
            this.edtTickTimeout.ButtonCustom2.Tooltip = resources.GetString("edtTickTimeout.ButtonCustom2.Tooltip");
            this.edtTickTimeout.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("edtTickTimeout.ButtonDropDown.DisplayPosition")));
            this.edtTickTimeout.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("edtTickTimeout.ButtonDropDown.Image")));
            this.edtTickTimeout.ButtonDropDown.Text = resources.GetString("edtTickTimeout.ButtonDropDown.Text");
            this.edtTickTimeout.ButtonDropDown.Tooltip = resources.GetString("edtTickTimeout.ButtonDropDown.Tooltip");
            this.edtTickTimeout.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("edtTickTimeout.ButtonFreeText.DisplayPosition")));
            this.edtTickTimeout.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("edtTickTimeout.ButtonFreeText.Image")));
            this.edtTickTimeout.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.edtTickTimeout.ButtonFreeText.Text = resources.GetString("edtTickTimeout.ButtonFreeText.Text");
            this.edtTickTimeout.ButtonFreeText.Tooltip = resources.GetString("edtTickTimeout.ButtonFreeText.Tooltip");
            this.edtTickTimeout.MinValue = 0;
            this.edtTickTimeout.Name = "edtTickTimeout";
            this.edtTickTimeout.ShowUpDown = true;
            // 
            // detailsPanel
            // 
            resources.ApplyResources(this.detailsPanel, "pnlPoC");
            this.detailsPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.detailsPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.tlpTables.SetColumnSpan(this.detailsPanel, 5);
            this.detailsPanel.Controls.Add(this.footerPanel);
            this.detailsPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.detailsPanel.ExpandButtonVisible = false;
            this.detailsPanel.HideControlsWhenCollapsed = true;
            this.detailsPanel.Name = "pnlPoC";
            // 
            // 
            // 
            this.detailsPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.detailsPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.detailsPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.detailsPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.detailsPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.detailsPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.detailsPanel.Style.GradientAngle = 90;
            this.detailsPanel.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            this.detailsPanel.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.detailsPanel.TitleStyle.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.detailsPanel.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.detailsPanel.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.detailsPanel.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.detailsPanel.TitleStyle.GradientAngle = 90;
            // 
            // footerPanel
            // 
            resources.ApplyResources(this.footerPanel, "footerPanel");
            this.footerPanel.CanvasColor = System.Drawing.Color.Empty;
            this.footerPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.footerPanel.Controls.Add(this.topLayout);
            this.footerPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.footerPanel.Name = "footerPanel";
            // 
            // 
            // 
            this.footerPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.footerPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.footerPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.footerPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.footerPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.footerPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.footerPanel.Style.GradientAngle = 90;
            // 
            // topLayout
            // 
            resources.ApplyResources(this.topLayout, "pnlPoC_TableLayout");
            this.topLayout.Controls.Add(this.valueLabel, 2, 2);
            this.topLayout.Controls.Add(this.lblCaption, 2, 1);
            this.topLayout.Controls.Add(this.hedgeCheckBox, 1, 2);
            this.topLayout.Controls.Add(this.autoCheckBox, 1, 1);
            this.topLayout.Controls.Add(this.lblVerifyOptionLastPrice, 0, 2);
            this.topLayout.Controls.Add(this.lblVerifyBidAsk, 0, 1);
            this.topLayout.Name = "pnlPoC_TableLayout";
            // 
            // valueLabel
            // 
            resources.ApplyResources(this.valueLabel, "lblVerifyUnderlyingLastPrice_RT");
            this.valueLabel.Name = "lblVerifyUnderlyingLastPrice_RT";
            // 
            // lblCaption
            // 
            resources.ApplyResources(this.lblCaption, "lblVerifyZeroTick_RT");
            this.lblCaption.Name = "lblVerifyZeroTick_RT";
            // 
            // hedgeCheckBox
            // 
            resources.ApplyResources(this.hedgeCheckBox, "chkVerifyOptionLastPriceTest");
            // 
            // 
            // 
            this.hedgeCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.hedgeCheckBox.Name = "chkVerifyOptionLastPriceTest";
            this.hedgeCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.hedgeCheckBox.CheckedChanged += new System.EventHandler(this.chkVerifyOptionLastPriceTest_CheckedChanged);
            // 
            // autoCheckBox
            // 
            resources.ApplyResources(this.autoCheckBox, "chkVerifyBidAsk");
            // 
            // 
            // 
            this.autoCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.autoCheckBox.Name = "chkVerifyBidAsk";
            this.autoCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.autoCheckBox.CheckedChanged += new System.EventHandler(this.chkVerifyBidAsk_CheckedChanged);
            // 
            // lblVerifyOptionLastPrice
            // 
            resources.ApplyResources(this.lblVerifyOptionLastPrice, "lblVerifyOptionLastPrice");
            this.styleManager.SetEnableAmbientSettings(this.lblVerifyOptionLastPrice, DevComponents.DotNetBar.eAmbientSettings.All);
            this.lblVerifyOptionLastPrice.Name = "lblVerifyOptionLastPrice";
            // 
            // lblVerifyBidAsk
            // 
            resources.ApplyResources(this.lblVerifyBidAsk, "lblVerifyBidAsk");
            this.styleManager.SetEnableAmbientSettings(this.lblVerifyBidAsk, DevComponents.DotNetBar.eAmbientSettings.All);
            this.lblVerifyBidAsk.Name = "lblVerifyBidAsk";
            // 
            // tmrMonitor
            // 
            this.tmrMonitor.Interval = 500;
            this.tmrMonitor.Tick += new System.EventHandler(this.tmrMonitor_Tick);
            // 
            // headerPanel
            // 
            resources.ApplyResources(this.headerPanel, "headerPanel");
            this.headerPanel.CanvasColor = System.Drawing.Color.Empty;
            this.headerPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.headerPanel.Controls.Add(this.bottomLayout);
            this.headerPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.headerPanel.Name = "headerPanel";
            // 
            // 
            // 
            this.headerPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.headerPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.headerPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.headerPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.headerPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.headerPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.headerPanel.Style.GradientAngle = 90;
            // 
            // bottomLayout
            // 
            resources.ApplyResources(this.bottomLayout, "bottomLayout");
            this.bottomLayout.Controls.Add(this.tlpTables, 1, 0);
            this.bottomLayout.Name = "bottomLayout";
            // 
            // HedgingSettingsPanel2
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.headerPanel);
            this.Name = "HedgingSettingsPanel2";
            this.tlpTables.ResumeLayout(false);
            this.tlpTables.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtMaximumSpreadLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtTickTimeout)).EndInit();
            this.detailsPanel.ResumeLayout(false);
            this.footerPanel.ResumeLayout(false);
            this.topLayout.ResumeLayout(false);
            this.topLayout.PerformLayout();
            this.headerPanel.ResumeLayout(false);
            this.bottomLayout.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region Private members

        /// <summary>
        /// The "check on" colour for the status labels. It is set once in the constructor from the
        /// canvas luminance.
        /// </summary>
        private Color clrVerifyOn;
        /// <summary>
        /// The "check off" colour, chosen together with clrVerifyOn.
        /// </summary>
        private Color clrVerifyOff;
        private beeUI.beeTableLayoutPanel tlpTables;
        private System.Windows.Forms.Label lblVerifyZeroTick;
        private System.Windows.Forms.Label lblVerifyTickTimeout;
        private System.Windows.Forms.Label lblVerifyOptionSpread;
        /// <summary>
        /// Holds the maximum spread as a fraction shown with format 0.0%, with a minimum of 0.
        /// tmrMonitor_Tick copies it into MaxOptionBidAskSpreadPercent.
        /// </summary>
        private beeUI.beeDoubleInput edtMaximumSpreadLimit;
        private System.Windows.Forms.Label lblVerifyTickTimeoutScale;
        private System.Windows.Forms.Label lblMaximumSpreadScale;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkVerifyTickStale;
        /// <summary>
        /// The tick timeout, with a minimum of 0. It is read as an int and stored into the long
        /// TickTimeout setting.
        /// </summary>
        private DevComponents.Editors.IntegerInput edtTickTimeout;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.Label lblVerifyOptionLastPrice;
        private System.Windows.Forms.Label lblVerifyBidAsk;
        /// <summary>
        /// Fires every 500 ms and runs tmrMonitor_Tick. It is enabled only after INT_FullRedraw has
        /// run.
        /// </summary>
        private System.Windows.Forms.Timer tmrMonitor;

        #endregion

        #endregion
    }
}
