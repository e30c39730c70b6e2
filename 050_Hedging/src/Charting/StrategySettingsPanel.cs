/*
 * Loads a strategy's verification settings into the controls and writes user changes back to
 * strategy.Settings: five on/off checks, a tick timeout and a maximum option bid/ask spread
 * percentage. INT_FullRedraw fills the controls from the settings. Each checkbox handler colours
 * its label and writes its own flag back, calling base.ႥႭ only when the value really changed. The
 * two numeric inputs are not written when edited; tmrApply polls them every 500 ms once a full
 * redraw has enabled it. CopyStrategyToDraft and ApplyDraftToStrategy move the same fields, plus
 * HedgeFrequency, between strategy.Settings and bc.Settings in opposite directions.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.Editors;
using beeUI;
using IxroLio.Hedging.Resources;
using IxroLio.Hedging.SubViews;

namespace Charting
{
    internal sealed class StrategySettingsPanel : GridViewBase
    {
        /// <summary>
        /// Label foreground for a check that is on or off. Both are chosen once in the constructor
        /// from the style canvas luminance, so a later theme change is not picked up here.
        /// </summary>
        private Color colorOn;
        private Color colorOff;
        private IContainer components;
        private beeTableLayoutPanel tlpMain;
        private Label lblVerifyZeroTick;
        private Label lblVerifyTickTimeout;
        private Label lblVerifyOptionBidAskSpread;
        private beeDoubleInput dblMaxBidAskSpread;
        private Label lblTickTimeoutUnit;
        private Label lblSpreadUnit;
        private CheckBoxX chkVerifyZeroTick;
        private CheckBoxX chkVerifyTickTimeout;
        private CheckBoxX chkVerifyOptionBidAskSpread;
        private Label lblNote;
        private IntegerInput intTickTimeout;
        private ExpandablePanel expandablePanel;
        private PanelEx panelExpanded;
        private beeTableLayoutPanel tlpExpanded;
        private Label lblOptionLastPriceHint;
        private Label lblUnderlyingBidAskHint;
        private CheckBoxX chkVerifyOptionLastPrice;
        private CheckBoxX chkVerifyUnderlyingBidAsk;
        private Label lblVerifyOptionLastPrice;
        private Label lblVerifyUnderlyingBidAsk;
        private Timer tmrApply;
        private PanelEx panelMain;
        private beeTableLayoutPanel tlpOuter;
        private StyleManagerAmbient styleManagerAmbient;

        public StrategySettingsPanel()
        {
            InitializeComponent();
            // Keeps polling off until INT_FullRedraw has put the strategy's values into the
            // numeric inputs.
            tmrApply.Enabled = false;
            ctlSettingsWizardSecurities.Ⴜ(intTickTimeout, (eTriggerType)2, 566, 562);
            HedgeOrdersSettingsPanel.ႠႣ(intTickTimeout, new EventHandler(intTickTimeout_Changed), 30, 46);
            MetroColorGeneratorParameters parameters = StyleManager.MetroColorGeneratorParameters;
            // A canvas luminance above 127 (for example 200) selects the darker Green, otherwise
            // PaleGreen; colorOff below uses the same test with Red and Coral.
            colorOn = calneVo.Extensions.Luminance(parameters.CanvasColor) > 127 ? Color.Green : Color.PaleGreen;
            parameters = StyleManager.MetroColorGeneratorParameters;
            colorOff = calneVo.Extensions.Luminance(parameters.CanvasColor) > 127 ? Color.Red : Color.Coral;
        }

        protected override void Dispose(bool disposing)
        {
            // components holds tmrApply and styleManagerAmbient, so disposing it also disposes the
            // timer.
            if (disposing && components != null)
            {
                components.Dispose();
                components = null;
            }
            base.Dispose(disposing);
        }

        protected override void INT_FullRedraw()
        {
            // Without settings nothing is loaded and the timer is left as it was.
            if (strategy == null || strategy.Settings == null)
                return;

            // The timer is stopped and bb cleared while the controls are filled, so a tick cannot
            // read a half-loaded input; both are restored at the end.
            tmrApply.Enabled = false;
            bb = false;
            chkVerifyZeroTick.Checked = strategy.Settings.VerifyZeroTick;
            chkVerifyTickTimeout.Checked = strategy.Settings.VerifyTickTimeout;
            chkVerifyUnderlyingBidAsk.Checked = strategy.Settings.VerifyUnderlyingBidAsk;
            chkVerifyOptionLastPrice.Checked = strategy.Settings.VerifyOptionLastPrice;
            chkVerifyOptionBidAskSpread.Checked = strategy.Settings.VerifyOptionBidAskSpread;
            intTickTimeout.Value = (int)strategy.Settings.TickTimeout;
            ((DoubleInput)dblMaxBidAskSpread).Value = strategy.Settings.MaxOptionBidAskSpreadPercent;
            // Setting Checked to the value it already has may raise no CheckedChanged, so the
            // handlers are called directly to colour labels and enable inputs. Their equality test
            // keeps them from writing back or raising base.ႥႭ here.
            chkVerifyZeroTick_CheckedChanged(null, null);
            chkVerifyTickTimeout_CheckedChanged(null, null);
            chkVerifyUnderlyingBidAsk_CheckedChanged(null, null);
            chkVerifyOptionLastPrice_CheckedChanged(null, null);
            chkVerifyOptionBidAskSpread_CheckedChanged(null, null);
            bb = true;
            tmrApply.Enabled = true;
        }

        /// <summary>
        /// Runs for user clicks and from INT_FullRedraw. The label colour is set even without a
        /// strategy; the flag is written and base.ႥႭ raised only when it differs from the checkbox.
        /// The other four handlers follow the same pattern.
        /// </summary>
        private void chkVerifyZeroTick_CheckedChanged(object sender, EventArgs e)
        {
            lblVerifyZeroTick.ForeColor = chkVerifyZeroTick.Checked ? colorOn : colorOff;
            if (strategy == null || strategy.Settings == null)
                return;
            if (strategy.Settings.VerifyZeroTick == chkVerifyZeroTick.Checked)
                return;
            strategy.Settings.VerifyZeroTick = chkVerifyZeroTick.Checked;
            base.ႥႭ(this, EventArgs.Empty);
        }

        private void chkVerifyTickTimeout_CheckedChanged(object sender, EventArgs e)
        {
            lblVerifyTickTimeout.ForeColor = chkVerifyTickTimeout.Checked ? colorOn : colorOff;
            // The timeout input and its unit label are usable only while this check is on; the
            // stored TickTimeout is kept either way.
            intTickTimeout.Enabled = chkVerifyTickTimeout.Checked;
            lblTickTimeoutUnit.Enabled = chkVerifyTickTimeout.Checked;
            if (strategy == null || strategy.Settings == null)
                return;
            if (strategy.Settings.VerifyTickTimeout == chkVerifyTickTimeout.Checked)
                return;
            strategy.Settings.VerifyTickTimeout = chkVerifyTickTimeout.Checked;
            base.ႥႭ(this, EventArgs.Empty);
        }

        private void chkVerifyUnderlyingBidAsk_CheckedChanged(object sender, EventArgs e)
        {
            lblVerifyUnderlyingBidAsk.ForeColor = chkVerifyUnderlyingBidAsk.Checked ? colorOn : colorOff;
            if (strategy == null || strategy.Settings == null)
                return;
            if (strategy.Settings.VerifyUnderlyingBidAsk == chkVerifyUnderlyingBidAsk.Checked)
                return;
            strategy.Settings.VerifyUnderlyingBidAsk = chkVerifyUnderlyingBidAsk.Checked;
            base.ႥႭ(this, EventArgs.Empty);
        }

        private void chkVerifyOptionLastPrice_CheckedChanged(object sender, EventArgs e)
        {
            lblVerifyOptionLastPrice.ForeColor = chkVerifyOptionLastPrice.Checked ? colorOn : colorOff;
            if (strategy == null || strategy.Settings == null)
                return;
            if (strategy.Settings.VerifyOptionLastPrice == chkVerifyOptionLastPrice.Checked)
                return;
            strategy.Settings.VerifyOptionLastPrice = chkVerifyOptionLastPrice.Checked;
            base.ႥႭ(this, EventArgs.Empty);
        }

        private void chkVerifyOptionBidAskSpread_CheckedChanged(object sender, EventArgs e)
        {
            lblVerifyOptionBidAskSpread.ForeColor = chkVerifyOptionBidAskSpread.Checked ? colorOn : colorOff;
            // The spread input and its unit label follow this check; the stored percentage is not
            // cleared when it is turned off.
            dblMaxBidAskSpread.Enabled = chkVerifyOptionBidAskSpread.Checked;
            lblSpreadUnit.Enabled = chkVerifyOptionBidAskSpread.Checked;
            if (strategy == null || strategy.Settings == null)
                return;
            if (strategy.Settings.VerifyOptionBidAskSpread == chkVerifyOptionBidAskSpread.Checked)
                return;
            strategy.Settings.VerifyOptionBidAskSpread = chkVerifyOptionBidAskSpread.Checked;
            base.ႥႭ(this, EventArgs.Empty);
        }

        /// <summary>
        /// Polls the two numeric inputs instead of reacting to each edit. Disabling first stops
        /// ticks from piling up while this runs, and the timer is re-enabled even when nothing was
        /// applied, so polling continues. Nothing is written while bb is false.
        /// </summary>
        private void tmrApply_Tick(object sender, EventArgs e)
        {
            tmrApply.Enabled = false;
            if (strategy != null && strategy.Settings != null && bb)
            {
                bool changed = false;
                // The int input value is widened to long for comparison with TickTimeout.
                long tickTimeout = intTickTimeout.Value;
                if (strategy.Settings.TickTimeout != tickTimeout)
                {
                    strategy.Settings.TickTimeout = tickTimeout;
                    changed = true;
                }
                double maxSpread = ((DoubleInput)dblMaxBidAskSpread).Value;
                // Any difference above double.Epsilon counts as a change. A stored 5.0 against an
                // input of 5.5 gives 0.5, so 5.5 is written, and base.ႥႭ is raised once for both
                // fields together.
                if (Math.Abs(strategy.Settings.MaxOptionBidAskSpreadPercent - maxSpread) > double.Epsilon)
                {
                    strategy.Settings.MaxOptionBidAskSpreadPercent = maxSpread;
                    changed = true;
                }
                if (changed)
                    base.ႥႭ(this, EventArgs.Empty);
            }
            tmrApply.Enabled = true;
        }

        /// <summary>
        /// Copies strategy.Settings into bc.Settings field by field, including HedgeFrequency,
        /// which has no control on this panel. Returns without copying if either object or its
        /// Settings is null.
        /// </summary>
        public override void CopyStrategyToDraft()
        {
            if (bc == null || strategy == null)
                return;
            if (bc.Settings == null || strategy.Settings == null)
                return;

            bc.Settings.HedgeFrequency = strategy.Settings.HedgeFrequency;
            bc.Settings.VerifyZeroTick = strategy.Settings.VerifyZeroTick;
            bc.Settings.VerifyTickTimeout = strategy.Settings.VerifyTickTimeout;
            bc.Settings.VerifyUnderlyingBidAsk = strategy.Settings.VerifyUnderlyingBidAsk;
            bc.Settings.VerifyOptionLastPrice = strategy.Settings.VerifyOptionLastPrice;
            bc.Settings.VerifyOptionBidAskSpread = strategy.Settings.VerifyOptionBidAskSpread;
            bc.Settings.TickTimeout = strategy.Settings.TickTimeout;
            bc.Settings.MaxOptionBidAskSpreadPercent = strategy.Settings.MaxOptionBidAskSpreadPercent;
        }

        /// <summary>
        /// Reverse of CopyStrategyToDraft over the same eight fields and with the same null checks.
        /// It neither raises base.ႥႭ nor refreshes the controls.
        /// </summary>
        public override void ApplyDraftToStrategy()
        {
            if (bc == null || strategy == null)
                return;
            if (bc.Settings == null || strategy.Settings == null)
                return;

            strategy.Settings.HedgeFrequency = bc.Settings.HedgeFrequency;
            strategy.Settings.VerifyZeroTick = bc.Settings.VerifyZeroTick;
            strategy.Settings.VerifyTickTimeout = bc.Settings.VerifyTickTimeout;
            strategy.Settings.VerifyUnderlyingBidAsk = bc.Settings.VerifyUnderlyingBidAsk;
            strategy.Settings.VerifyOptionLastPrice = bc.Settings.VerifyOptionLastPrice;
            strategy.Settings.VerifyOptionBidAskSpread = bc.Settings.VerifyOptionBidAskSpread;
            strategy.Settings.TickTimeout = bc.Settings.TickTimeout;
            strategy.Settings.MaxOptionBidAskSpreadPercent = bc.Settings.MaxOptionBidAskSpreadPercent;
        }

        /// <summary>
        /// tlpMain places each check in a row: spread on row 1, zero tick on row 2, timeout on row
        /// 3, the expandable panel on row 5 and the note on row 6. Labels start at column 0 and
        /// span two columns, checkboxes sit in column 2, inputs in column 3 and units in column 4.
        /// The expandable panel holds the underlying bid/ask and option last price checks and shows
        /// no expand button. chkVerifyZeroTick starts checked, and tmrApply ticks every 500 ms.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(StrategySettingsPanel));
            tlpMain = new beeTableLayoutPanel();
            lblVerifyZeroTick = new Label();
            lblVerifyTickTimeout = new Label();
            lblVerifyOptionBidAskSpread = new Label();
            dblMaxBidAskSpread = new beeDoubleInput();
            lblTickTimeoutUnit = new Label();
            lblSpreadUnit = new Label();
            chkVerifyZeroTick = new CheckBoxX();
            chkVerifyTickTimeout = new CheckBoxX();
            chkVerifyOptionBidAskSpread = new CheckBoxX();
            lblNote = new Label();
            intTickTimeout = new IntegerInput();
            expandablePanel = new ExpandablePanel();
            panelExpanded = new PanelEx();
            tlpExpanded = new beeTableLayoutPanel();
            lblOptionLastPriceHint = new Label();
            lblUnderlyingBidAskHint = new Label();
            chkVerifyOptionLastPrice = new CheckBoxX();
            chkVerifyUnderlyingBidAsk = new CheckBoxX();
            lblVerifyOptionLastPrice = new Label();
            lblVerifyUnderlyingBidAsk = new Label();
            tmrApply = new Timer(components);
            panelMain = new PanelEx();
            tlpOuter = new beeTableLayoutPanel();
            styleManagerAmbient = new StyleManagerAmbient(components);
            tlpMain.SuspendLayout();
            ((ISupportInitialize)dblMaxBidAskSpread).BeginInit();
            ((ISupportInitialize)intTickTimeout).BeginInit();
            expandablePanel.SuspendLayout();
            panelExpanded.SuspendLayout();
            tlpExpanded.SuspendLayout();
            panelMain.SuspendLayout();
            tlpOuter.SuspendLayout();
            SuspendLayout();

            // tlpMain
            resources.ApplyResources(tlpMain, ctlSettingsWizardOrders.Ⴅ(3, 935025818, '\u001E', null));
            tlpMain.BackColor = ctlSettingsWizardSecurities.Ⴈ(270, 371);
            tlpMain.Controls.Add(lblVerifyZeroTick, 0, 2);
            tlpMain.Controls.Add(lblVerifyTickTimeout, 0, 3);
            tlpMain.Controls.Add(lblVerifyOptionBidAskSpread, 0, 1);
            tlpMain.Controls.Add(dblMaxBidAskSpread, 3, 1);
            tlpMain.Controls.Add(lblTickTimeoutUnit, 4, 3);
            tlpMain.Controls.Add(lblSpreadUnit, 4, 1);
            tlpMain.Controls.Add(chkVerifyZeroTick, 2, 2);
            tlpMain.Controls.Add(chkVerifyTickTimeout, 2, 3);
            tlpMain.Controls.Add(chkVerifyOptionBidAskSpread, 2, 1);
            tlpMain.Controls.Add(lblNote, 0, 6);
            tlpMain.Controls.Add(intTickTimeout, 3, 3);
            tlpMain.Controls.Add(expandablePanel, 0, 5);
            tlpMain.Name = ctlSettingsWizardOrders.Ⴅ(2, 935025819, 'f', null);

            // lblVerifyZeroTick
            resources.ApplyResources(lblVerifyZeroTick, ctlSettingsWizardOrders.Ⴅ(2, 935025815, 'º', null));
            tlpMain.SetColumnSpan(lblVerifyZeroTick, 2);
            styleManagerAmbient.SetEnableAmbientSettings(lblVerifyZeroTick, eAmbientSettings.All);
            lblVerifyZeroTick.Name = ctlSettingsWizardOrders.Ⴅ(6, 935025811, '¸', null);

            // lblVerifyTickTimeout
            resources.ApplyResources(lblVerifyTickTimeout, ctlSubviewCharts.ႣႭ(461609666, '\u0010', null, 5));
            tlpMain.SetColumnSpan(lblVerifyTickTimeout, 2);
            styleManagerAmbient.SetEnableAmbientSettings(lblVerifyTickTimeout, eAmbientSettings.All);
            lblVerifyTickTimeout.Name = ctlSubviewCharts.ႣႭ(461609668, 'å', null, 3);

            // lblVerifyOptionBidAskSpread
            resources.ApplyResources(lblVerifyOptionBidAskSpread, ctlSettingsWizardOrders.Ⴅ(3, 935026131, 'J', null));
            tlpMain.SetColumnSpan(lblVerifyOptionBidAskSpread, 2);
            styleManagerAmbient.SetEnableAmbientSettings(lblVerifyOptionBidAskSpread, eAmbientSettings.All);
            lblVerifyOptionBidAskSpread.Name = ctlSettingsWizardOrders.Ⴅ(3, 935026131, '\u0082', null);

            // dblMaxBidAskSpread
            resources.ApplyResources(dblMaxBidAskSpread, ctlSettingsWizardOrders.Ⴅ(0, 935026154, 'Ä', null));
            ctlSubviewCharts.ႥႠ(dblMaxBidAskSpread, true, 377, 'Ř');
            DateParser.ႠႤ(dblMaxBidAskSpread, false, 297, 'ī');
            dblMaxBidAskSpread.BackgroundStyle.Class = ctlSettingsWizardOrders.Ⴅ(6, 935025819, ')', null);
            dblMaxBidAskSpread.BackgroundStyle.CornerType = eCornerType.Square;
            dblMaxBidAskSpread.ButtonCalculator.DisplayPosition = (int)resources.GetObject(ctlSettingsWizardOrders.Ⴅ(7, 935025916, 'ö', null));
            dblMaxBidAskSpread.ButtonCalculator.Image = (Image)resources.GetObject(ctlSettingsWizardOrders.Ⴅ(3, 935025887, 'È', null));
            dblMaxBidAskSpread.ButtonCalculator.Text = resources.GetString(ctlSettingsWizardOrders.Ⴅ(1, 935026490, '}', null));
            dblMaxBidAskSpread.ButtonCalculator.Tooltip = resources.GetString(ctlSubviewCharts.ႣႭ(461609356, '×', null, 5));
            dblMaxBidAskSpread.ButtonClear.DisplayPosition = (int)resources.GetObject(ctlSettingsWizardOrders.Ⴅ(6, 935026455, 'u', null));
            dblMaxBidAskSpread.ButtonClear.Image = (Image)resources.GetObject(ctlSettingsWizardOrders.Ⴅ(7, 935026550, 'É', null));
            dblMaxBidAskSpread.ButtonClear.Text = resources.GetString(ctlSettingsWizardOrders.Ⴅ(3, 935026536, '\\', null));
            dblMaxBidAskSpread.ButtonClear.Tooltip = resources.GetString(ctlSubviewCharts.ႣႭ(461609378, 'ô', null, 8));
            dblMaxBidAskSpread.ButtonCustom.DisplayPosition = (int)resources.GetObject(ctlSettingsWizardOrders.Ⴅ(3, 935026527, '*', null));
            dblMaxBidAskSpread.ButtonCustom.Image = (Image)resources.GetObject(ctlSettingsWizardOrders.Ⴅ(0, 935026621, '>', null));
            dblMaxBidAskSpread.ButtonCustom.Text = resources.GetString(ctlSettingsWizardOrders.Ⴅ(1, 935026581, '¿', null));
            dblMaxBidAskSpread.ButtonCustom.Tooltip = resources.GetString(ctlSubviewCharts.ႣႭ(461609285, 'û', null, 7));
            dblMaxBidAskSpread.ButtonCustom2.DisplayPosition = (int)resources.GetObject(ctlSettingsWizardOrders.Ⴅ(1, 935026575, 'Ä', null));
            dblMaxBidAskSpread.ButtonCustom2.Image = (Image)resources.GetObject(ctlSettingsWizardOrders.Ⴅ(1, 935026669, '¹', null));
            dblMaxBidAskSpread.ButtonCustom2.Text = resources.GetString(ctlSettingsWizardOrders.Ⴅ(8, 935026636, '¢', null));
            dblMaxBidAskSpread.ButtonCustom2.Tooltip = resources.GetString(ctlSubviewCharts.ႣႭ(461609342, 'Ê', null, 5));
            dblMaxBidAskSpread.ButtonDropDown.DisplayPosition = (int)resources.GetObject(ctlSettingsWizardOrders.Ⴅ(5, 935026234, '\u0011', null));
            dblMaxBidAskSpread.ButtonDropDown.Image = (Image)resources.GetObject(ctlSettingsWizardOrders.Ⴅ(3, 935026177, 'c', null));
            dblMaxBidAskSpread.ButtonDropDown.Text = resources.GetString(ctlSettingsWizardOrders.Ⴅ(6, 935026301, 't', null));
            dblMaxBidAskSpread.ButtonDropDown.Tooltip = resources.GetString(ctlSubviewCharts.ႣႭ(461609232, '¾', null, 1));
            dblMaxBidAskSpread.ButtonFreeText.DisplayPosition = (int)resources.GetObject(ctlSettingsWizardOrders.Ⴅ(1, 935026258, 'à', null));
            dblMaxBidAskSpread.ButtonFreeText.Image = (Image)resources.GetObject(ctlSettingsWizardOrders.Ⴅ(8, 935026366, '4', null));
            dblMaxBidAskSpread.ButtonFreeText.Shortcut = eShortcut.F2;
            dblMaxBidAskSpread.ButtonFreeText.Text = resources.GetString(ctlSettingsWizardOrders.Ⴅ(1, 935026350, '\u008F', null));
            dblMaxBidAskSpread.ButtonFreeText.Tooltip = resources.GetString(ctlSubviewCharts.ႣႭ(461609224, 'ú', null, 4));
            dblMaxBidAskSpread.DisplayFormat = ctlSubviewCharts.ႣႭ(461609257, 'c', null, 2);
            dblMaxBidAskSpread.Increment = 1D;
            dblMaxBidAskSpread.MinValue = 0D;
            dblMaxBidAskSpread.Name = ctlSettingsWizardOrders.Ⴅ(1, 935026155, 'ä', null);
            dblMaxBidAskSpread.ShowUpDown = true;
            ctlSettingsWizardSecurities.Ⴜ(dblMaxBidAskSpread, (eTriggerType)2, 128, 132);

            // lblTickTimeoutUnit
            resources.ApplyResources(lblTickTimeoutUnit, ctlSubviewCharts.ႣႭ(461609170, 'p', null, 6));
            lblTickTimeoutUnit.Name = ctlSubviewCharts.ႣႭ(461609180, '\u000E', null, 8);

            // lblSpreadUnit
            resources.ApplyResources(lblSpreadUnit, ctlSubviewCharts.ႣႭ(461609176, 'm', null, 1));
            lblSpreadUnit.Name = ctlSubviewCharts.ႣႭ(461609180, 'm', null, 5);

            // chkVerifyZeroTick
            resources.ApplyResources(chkVerifyZeroTick, ctlSubviewCharts.ႣႭ(461609152, 'ä', null, 2));
            chkVerifyZeroTick.BackgroundStyle.CornerType = eCornerType.Square;
            chkVerifyZeroTick.Checked = true;
            chkVerifyZeroTick.CheckState = CheckState.Checked;
            chkVerifyZeroTick.CheckValue = ctlSettingsWizardOrders.Ⴅ(7, 935026304, '\u001E', null);
            chkVerifyZeroTick.Name = ctlSubviewCharts.ႣႭ(461609157, '\r', null, 7);
            chkVerifyZeroTick.Style = eDotNetBarStyle.StyleManagerControlled;
            chkVerifyZeroTick.CheckedChanged += new EventHandler(chkVerifyZeroTick_CheckedChanged);

            // chkVerifyTickTimeout
            resources.ApplyResources(chkVerifyTickTimeout, ctlSettingsWizardOrders.Ⴅ(1, 935026314, 'Z', null));
            chkVerifyTickTimeout.BackgroundStyle.CornerType = eCornerType.Square;
            chkVerifyTickTimeout.Name = ctlSettingsWizardOrders.Ⴅ(0, 935026315, '\u0095', null);
            chkVerifyTickTimeout.Style = eDotNetBarStyle.StyleManagerControlled;
            chkVerifyTickTimeout.CheckedChanged += new EventHandler(chkVerifyTickTimeout_CheckedChanged);

            // chkVerifyOptionBidAskSpread
            resources.ApplyResources(chkVerifyOptionBidAskSpread, ctlSettingsWizardOrders.Ⴅ(2, 935026318, 'ê', null));
            chkVerifyOptionBidAskSpread.BackgroundStyle.CornerType = eCornerType.Square;
            chkVerifyOptionBidAskSpread.Name = ctlSettingsWizardOrders.Ⴅ(8, 935026308, 'F', null);
            chkVerifyOptionBidAskSpread.Style = eDotNetBarStyle.StyleManagerControlled;
            chkVerifyOptionBidAskSpread.CheckedChanged += new EventHandler(chkVerifyOptionBidAskSpread_CheckedChanged);

            // lblNote
            resources.ApplyResources(lblNote, ctlSettingsWizardOrders.Ⴅ(1, 935026416, 'O', null));
            tlpMain.SetColumnSpan(lblNote, 5);
            lblNote.Name = ctlSettingsWizardOrders.Ⴅ(7, 935026422, '¢', null);

            // intTickTimeout
            resources.ApplyResources(intTickTimeout, ctlSettingsWizardOrders.Ⴅ(6, 935026428, '\u008E', null));
            intTickTimeout.BackgroundStyle.Class = ctlSettingsWizardOrders.Ⴅ(2, 935025823, '0', null);
            intTickTimeout.BackgroundStyle.CornerType = eCornerType.Square;
            intTickTimeout.ButtonCalculator.DisplayPosition = (int)resources.GetObject(ctlSettingsWizardOrders.Ⴅ(3, 935026428, '\u0095', null));
            intTickTimeout.ButtonCalculator.Image = (Image)resources.GetObject(ctlSettingsWizardOrders.Ⴅ(4, 935026373, '²', null));
            intTickTimeout.ButtonCalculator.Text = resources.GetString(ctlSettingsWizardOrders.Ⴅ(0, 935024957, ',', null));
            intTickTimeout.ButtonCalculator.Tooltip = resources.GetString(ctlSubviewCharts.ႣႭ(461609159, 'M', null, 0));
            intTickTimeout.ButtonClear.DisplayPosition = (int)resources.GetObject(ctlSettingsWizardOrders.Ⴅ(2, 935024922, 'G', null));
            intTickTimeout.ButtonClear.Image = (Image)resources.GetObject(ctlSettingsWizardOrders.Ⴅ(7, 935025022, 'Æ', null));
            intTickTimeout.ButtonClear.Text = resources.GetString(ctlSettingsWizardOrders.Ⴅ(3, 935024979, '8', null));
            intTickTimeout.ButtonClear.Tooltip = resources.GetString(ctlSubviewCharts.ႣႭ(461609185, 'Ù', null, 0));
            intTickTimeout.ButtonCustom.DisplayPosition = (int)resources.GetObject(ctlSettingsWizardOrders.Ⴅ(3, 935024969, '*', null));
            intTickTimeout.ButtonCustom.Image = (Image)resources.GetObject(ctlSettingsWizardOrders.Ⴅ(3, 935025067, '\u001F', null));
            intTickTimeout.ButtonCustom.Text = resources.GetString(ctlSettingsWizardOrders.Ⴅ(8, 935025032, '¼', null));
            intTickTimeout.ButtonCustom.Tooltip = resources.GetString(ctlSubviewCharts.ႣႭ(461609119, '8', null, 1));
            intTickTimeout.ButtonCustom2.DisplayPosition = (int)resources.GetObject(ctlSettingsWizardOrders.Ⴅ(8, 935025139, 'w', null));
            intTickTimeout.ButtonCustom2.Image = (Image)resources.GetObject(ctlSettingsWizardOrders.Ⴅ(2, 935025116, '©', null));
            intTickTimeout.ButtonCustom2.Text = resources.GetString(ctlSettingsWizardOrders.Ⴅ(2, 935024693, '}', null));
            intTickTimeout.ButtonCustom2.Tooltip = resources.GetString(ctlSubviewCharts.ႣႭ(461609137, '\u001C', null, 5));
            intTickTimeout.ButtonDropDown.DisplayPosition = (int)resources.GetObject(ctlSettingsWizardOrders.Ⴅ(1, 935024686, '!', null));
            intTickTimeout.ButtonDropDown.Image = (Image)resources.GetObject(ctlSettingsWizardOrders.Ⴅ(4, 935024759, 'J', null));
            intTickTimeout.ButtonDropDown.Text = resources.GetString(ctlSettingsWizardOrders.Ⴅ(5, 935024748, '+', null));
            intTickTimeout.ButtonDropDown.Tooltip = resources.GetString(ctlSubviewCharts.ႣႭ(461609043, 'ÿ', null, 0));
            intTickTimeout.ButtonFreeText.DisplayPosition = (int)resources.GetObject(ctlSettingsWizardOrders.Ⴅ(2, 935024708, '³', null));
            intTickTimeout.ButtonFreeText.Image = (Image)resources.GetObject(ctlSettingsWizardOrders.Ⴅ(2, 935024808, 'ö', null));
            intTickTimeout.ButtonFreeText.Shortcut = eShortcut.F2;
            intTickTimeout.ButtonFreeText.Text = resources.GetString(ctlSettingsWizardOrders.Ⴅ(1, 935024769, '1', null));
            intTickTimeout.ButtonFreeText.Tooltip = resources.GetString(ctlSubviewCharts.ႣႭ(461609032, 'é', null, 7));
            intTickTimeout.MinValue = 0;
            intTickTimeout.Name = ctlSettingsWizardOrders.Ⴅ(2, 935026424, 'î', null);
            intTickTimeout.ShowUpDown = true;

            // expandablePanel
            resources.ApplyResources(expandablePanel, ctlSettingsWizardOrders.Ⴅ(2, 935024891, '\u0099', null));
            expandablePanel.CanvasColor = SystemColors.Control;
            expandablePanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            tlpMain.SetColumnSpan(expandablePanel, 5);
            expandablePanel.Controls.Add(panelExpanded);
            expandablePanel.DisabledBackColor = Color.Empty;
            expandablePanel.ExpandButtonVisible = false;
            expandablePanel.HideControlsWhenCollapsed = true;
            expandablePanel.Name = ctlSettingsWizardOrders.Ⴅ(1, 935024888, ',', null);
            expandablePanel.Style.Alignment = StringAlignment.Center;
            expandablePanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            expandablePanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            expandablePanel.Style.Border = eBorderType.SingleLine;
            expandablePanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.BarDockedBorder;
            expandablePanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.ItemText;
            expandablePanel.Style.GradientAngle = 90;
            expandablePanel.TitleStyle.Alignment = StringAlignment.Center;
            expandablePanel.TitleStyle.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            expandablePanel.TitleStyle.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            expandablePanel.TitleStyle.Border = eBorderType.RaisedInner;
            expandablePanel.TitleStyle.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            expandablePanel.TitleStyle.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            expandablePanel.TitleStyle.GradientAngle = 90;

            // panelExpanded
            resources.ApplyResources(panelExpanded, ctlSubviewCharts.ႣႭ(461609066, '«', null, 1));
            panelExpanded.CanvasColor = Color.Empty;
            panelExpanded.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            panelExpanded.Controls.Add(tlpExpanded);
            panelExpanded.DisabledBackColor = Color.Empty;
            panelExpanded.Name = ctlSubviewCharts.ႣႭ(461609064, 'F', null, 3);
            panelExpanded.Style.Alignment = StringAlignment.Center;
            panelExpanded.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panelExpanded.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            panelExpanded.Style.Border = eBorderType.SingleLine;
            panelExpanded.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panelExpanded.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panelExpanded.Style.GradientAngle = 90;

            // tlpExpanded
            resources.ApplyResources(tlpExpanded, ctlSettingsWizardOrders.Ⴅ(6, 935024868, '\u0094', null));
            tlpExpanded.Controls.Add(lblOptionLastPriceHint, 2, 2);
            tlpExpanded.Controls.Add(lblUnderlyingBidAskHint, 2, 1);
            tlpExpanded.Controls.Add(chkVerifyOptionLastPrice, 1, 2);
            tlpExpanded.Controls.Add(chkVerifyUnderlyingBidAsk, 1, 1);
            tlpExpanded.Controls.Add(lblVerifyOptionLastPrice, 0, 2);
            tlpExpanded.Controls.Add(lblVerifyUnderlyingBidAsk, 0, 1);
            tlpExpanded.Name = ctlSettingsWizardOrders.Ⴅ(7, 935024869, 'm', null);

            // lblOptionLastPriceHint
            resources.ApplyResources(lblOptionLastPriceHint, ctlSettingsWizardOrders.Ⴅ(0, 935024871, 'Æ', null));
            lblOptionLastPriceHint.Name = ctlSettingsWizardOrders.Ⴅ(5, 935024866, '\u00AD', null);

            // lblUnderlyingBidAskHint
            resources.ApplyResources(lblUnderlyingBidAskHint, ctlSettingsWizardOrders.Ⴅ(5, 935024877, 'K', null));
            lblUnderlyingBidAskHint.Name = ctlSettingsWizardOrders.Ⴅ(6, 935024878, 'µ', null);

            // chkVerifyOptionLastPrice
            resources.ApplyResources(chkVerifyOptionLastPrice, ctlSettingsWizardOrders.Ⴅ(2, 935024879, '+', null));
            chkVerifyOptionLastPrice.BackgroundStyle.CornerType = eCornerType.Square;
            chkVerifyOptionLastPrice.Name = ctlSettingsWizardOrders.Ⴅ(1, 935024876, 'c', null);
            chkVerifyOptionLastPrice.Style = eDotNetBarStyle.StyleManagerControlled;
            chkVerifyOptionLastPrice.CheckedChanged += new EventHandler(chkVerifyOptionLastPrice_CheckedChanged);

            // chkVerifyUnderlyingBidAsk
            resources.ApplyResources(chkVerifyUnderlyingBidAsk, ctlSettingsWizardOrders.Ⴅ(7, 935024849, 'G', null));
            chkVerifyUnderlyingBidAsk.BackgroundStyle.CornerType = eCornerType.Square;
            chkVerifyUnderlyingBidAsk.Name = ctlSettingsWizardOrders.Ⴅ(3, 935024853, '.', null);
            chkVerifyUnderlyingBidAsk.Style = eDotNetBarStyle.StyleManagerControlled;
            chkVerifyUnderlyingBidAsk.CheckedChanged += new EventHandler(chkVerifyUnderlyingBidAsk_CheckedChanged);

            // lblVerifyOptionLastPrice
            resources.ApplyResources(lblVerifyOptionLastPrice, ctlSettingsWizardOrders.Ⴅ(0, 935024859, '¼', null));
            styleManagerAmbient.SetEnableAmbientSettings(lblVerifyOptionLastPrice, eAmbientSettings.All);
            lblVerifyOptionLastPrice.Name = ctlSettingsWizardOrders.Ⴅ(5, 935024862, 'e', null);

            // lblVerifyUnderlyingBidAsk
            resources.ApplyResources(lblVerifyUnderlyingBidAsk, ctlSubviewCharts.ႣႭ(461609435, 'X', null, 3));
            styleManagerAmbient.SetEnableAmbientSettings(lblVerifyUnderlyingBidAsk, eAmbientSettings.All);
            lblVerifyUnderlyingBidAsk.Name = ctlSubviewCharts.ႣႭ(461609433, '\u0011', null, 1);

            // tmrApply
            tmrApply.Interval = 500;
            tmrApply.Tick += new EventHandler(tmrApply_Tick);

            // panelMain
            resources.ApplyResources(panelMain, ctlSettingsWizardOrders.Ⴅ(8, 935024855, 'õ', null));
            panelMain.CanvasColor = Color.Empty;
            panelMain.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            panelMain.Controls.Add(tlpOuter);
            panelMain.DisabledBackColor = Color.Empty;
            panelMain.Name = ctlSettingsWizardOrders.Ⴅ(8, 935024855, 'Ð', null);
            panelMain.Style.Alignment = StringAlignment.Center;
            panelMain.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panelMain.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            panelMain.Style.Border = eBorderType.SingleLine;
            panelMain.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panelMain.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panelMain.Style.GradientAngle = 90;

            // tlpOuter
            resources.ApplyResources(tlpOuter, ctlSubviewCharts.ႣႭ(461609067, 'Y', null, 7));
            tlpOuter.Controls.Add(tlpMain, 1, 0);
            tlpOuter.Name = ctlSubviewCharts.ႣႭ(461609071, 'l', null, 3);

            // StrategySettingsPanel
            resources.ApplyResources(this, ctlSubviewCharts.ႣႭ(461609360, 'Ô', null, 1));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panelMain);
            Name = ctlSubviewCharts.ႣႭ(461608983, '\u008A', null, 6);
            tlpMain.ResumeLayout(false);
            tlpMain.PerformLayout();
            ((ISupportInitialize)dblMaxBidAskSpread).EndInit();
            ((ISupportInitialize)intTickTimeout).EndInit();
            expandablePanel.ResumeLayout(false);
            panelExpanded.ResumeLayout(false);
            tlpExpanded.ResumeLayout(false);
            tlpExpanded.PerformLayout();
            panelMain.ResumeLayout(false);
            tlpOuter.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Handler passed together with intTickTimeout in the constructor. It forwards the input to
        /// SettingsSubview2.ResetInputPosition2.
        /// </summary>
        private void intTickTimeout_Changed(object sender, EventArgs e)
        {
            SettingsSubview2.ResetInputPosition2(intTickTimeout, 'ɋ', 589);
        }
    }
}
