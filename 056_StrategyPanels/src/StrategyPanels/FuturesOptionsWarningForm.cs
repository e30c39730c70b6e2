/*
 * Shows a warning dialog whose display is controlled by a persisted setting flag. ShowIfNeeded
 * builds the form only while that flag is set. The constructor lays out the controls, sets the
 * icon when the icon file check passes, fills the message label and wires the button, link and
 * closing handlers. On close, the flag is rewritten from the checkbox, so checking it stops later
 * calls from showing the form.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using galdaLio.Strategies;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using IxroLio.Strategy.Controls.Views;
using IxroLio.Strategy.Forms.Strategy;
using IxroLio.Strategy.Resources.Forms;

namespace StrategyPanels
{
    internal sealed partial class FuturesOptionsWarningForm : MetroForm
    {
        private IContainer components = null;

        private PanelEx panel;

        private beeTableLayoutPanel layoutPanel;

        private CheckBoxX chkDoNotShowAgain;

        /// <summary>
        /// Holds the action button and message label so InitializeComponent can create them and the
        /// constructor can hook their events.
        /// </summary>
        private WarningControls warningControls;

        static FuturesOptionsWarningForm()
        {
            IxroLio.Strategy.Properties.Resources.InitializeResources();
        }

        private FuturesOptionsWarningForm()
        {
            // Must run before InitializeComponent, which assigns into this holder's fields; a null
            // holder would throw there.
            warningControls = new WarningControls();
            InitializeComponent();
            IxroLio.Strategy.Controls.Basket.ctlBasket.PrepareControl(this, 654, 689);
            if (!this.IsHandleCreated)
            {
                CreateHandle();
            }

            IntPtr intPtr = base.Handle;
            object obj = FrmFutureOptionWarning.ResolvePath(
                IxroLio.Strategy.Resources.ctlGeneral.GetBaseDirectory(SecuritySelectionForm.GetCurrentDomain('r', 97), 414, 'Ƙ'),
                StrategySettingsPanel.DecodeString(1232473932, 5, typeof(IxroLio.Strategy.Controls.Basket.ctlBasket), null),
                StrategySettingsPanel.DecodeString(1232473929, 8, typeof(IxroLio.Strategy.Controls.Equity.ctlEquityChart.TradeDateKeys), null), '˶', 'ʷ');
            // The icon is set only when this check passes; otherwise the form keeps its default
            // icon.
            if (StrategyEditorControl.FileExists(obj as string, 242, 166))
            {
                StrategySummaryControl.SetIcon(this, new Icon(obj as string), 604, 'ȅ');
            }

            BasketStrategyControl.SetText(warningControls.MessageLabel, FrmFutureOptionWarning.GetLocalizedString(), 303, 382);
            // Handlers are attached after InitializeComponent, once the button and label exist.
            warningControls.ActionButton.Click += this.ActionButton_Click;
            warningControls.MessageLabel.MarkupLinkClick += this.MessageLabel_MarkupLinkClick;
            base.FormClosing += this.Form_FormClosing;
        }

        public static void ShowIfNeeded()
        {
            // The flag is read on every call, so one close with the checkbox ticked stops all
            // later showings.
            if (beeSettings.Iceberg.Strategy.ShowFuturesOptionsWarning)
            {
                StrategySettingsForm.ShowAndFocus(new FuturesOptionsWarningForm(), 427, 435);
            }
        }

        private void MessageLabel_MarkupLinkClick(object sender, MarkupLinkClickEventArgs e)
        {
            // Only links with a non-empty target are passed to Process.Start.
            if (e != null && !IxroLio.Strategy.Resources.ctlGeneral.IsNullOrEmptyText(e.HRef, 519, 513))
                Process.Start(e.HRef);
        }

        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stores the negation of the checkbox: ticked gives false and ShowIfNeeded skips the
            // form, unticked gives true. This runs on every close, including through the action
            // button.
            beeSettings.Iceberg.Strategy.ShowFuturesOptionsWarning = !IxroLio.Strategy.Controls.Basket.ctlBasket.IsChecked(chkDoNotShowAgain, 114, 'M');
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the message label in row 0 across both table columns, with the checkbox and
        /// action button side by side in row 1.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FuturesOptionsWarningForm));
            panel = new PanelEx();
            layoutPanel = new beeTableLayoutPanel();
            chkDoNotShowAgain = new CheckBoxX();
            warningControls.ActionButton = new ButtonX();
            warningControls.MessageLabel = new LabelX();
            IxroLio.Strategy.Controls.Basket.ctlBasket.PrepareControl(panel, 874, 855);
            IxroLio.Strategy.Controls.Basket.ctlBasket.PrepareControl(layoutPanel, 355, 350);
            IxroLio.Strategy.Controls.Basket.ctlBasket.PrepareControl(this, 725, 747);
            StrategySettingsControl.ApplyLocalizedText(resources, panel, StrategySettingsForm.DecodeString(9, 4, 274859921), '\u030C', 835);
            IxroLio.Strategy.Controls.Basket.ctlBasket.SetCanvasColor(panel, Color.Empty, 357, 309);
            IxroLio.Strategy.Resources.ctlBasket.SetColorSchemeStyle(panel, (eDotNetBarStyle)9, 503, 'ƕ');
            FrmAccountMismatch.GetControls(panel, '\u036F', 885).Add(layoutPanel);
            IxroLio.Strategy.Resources.ctlBasket.SetDisabledBackColor(panel, Color.Empty, 548, 522);
            ctlPayoff.SetControlName(panel, StrategySettingsForm.DecodeString(1, 3, 274859926), 981, 'Ϯ');
            IxroLio.Strategy.Controls.Equity.ctlEquityChart.SetAlignment(StrategySettingsPanel.GetStyle(panel, 419, 409), StringAlignment.Center, 144, 'Î');
            IxroLio.Strategy.Properties.Resources.SetColorSchemePart(
                frmLoadFromPortfolio.GetBackColor1(StrategySettingsPanel.GetStyle(panel, 435, 393), 370, 381),
                eColorSchemePart.PanelBackground, 165, 225);
            StrategySettingsPanel.SetBorder(StrategySettingsPanel.GetStyle(panel, 664, 674), eBorderType.SingleLine, 796, '\u0306');
            IxroLio.Strategy.Properties.Resources.SetColorSchemePart(StrategySettingsPanel.GetStyle(panel, 1004, 982).BorderColor,
                eColorSchemePart.PanelBorder, 366, 298);
            IxroLio.Strategy.Properties.Resources.SetColorSchemePart(StrategySettingsPanel.GetStyle(panel, 441, 387).ForeColor,
                eColorSchemePart.PanelText, 475, 415);
            IxroLio.Strategy.Resources.ctlStrategy.ApplyItemGradientAngle(StrategySettingsPanel.GetStyle(panel, 230, 220), 90, 'Ǖ', 486);
            StrategySettingsControl.ApplyLocalizedText(resources, layoutPanel, StrategySettingsForm.DecodeString(0, 4, 274860009), 'η', 1016);
            IxroLio.Strategy.Resources.ctlStrategy.AddControlToLayout<Control, TableLayoutControlCollection>(
                IxroLio.Strategy.Controls.Basket.ctlBasket.GetControls(layoutPanel, 'Ϧ', 964), chkDoNotShowAgain, 0, 1, 969, 'Ϟ');
            IxroLio.Strategy.Resources.ctlStrategy.AddControlToLayout<Control, TableLayoutControlCollection>(
                IxroLio.Strategy.Controls.Basket.ctlBasket.GetControls(layoutPanel, 'Ä', 230), warningControls.ActionButton, 1, 1, 148, '\u0083');
            IxroLio.Strategy.Resources.ctlStrategy.AddControlToLayout<Control, TableLayoutControlCollection>(
                IxroLio.Strategy.Controls.Basket.ctlBasket.GetControls(layoutPanel, '±', 147), warningControls.MessageLabel, 0, 0, 77, 'Z');
            ctlPayoff.SetControlName(layoutPanel, StrategySettingsForm.DecodeString(15, 3, 274860014), 273, 'Ī');
            StrategySettingsControl.ApplyLocalizedText(resources, chkDoNotShowAgain, PriceFilterDialog.DecodeString(null, 652988281, 2, 10), 'ˏ', 640);
            PriceFilterDialog.SetCornerType(
                IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.GetBackgroundStyle(chkDoNotShowAgain, 931, 995),
                eCornerType.Square, 'ó', 148);
            ctlPayoff.SetControlName(chkDoNotShowAgain, PriceFilterDialog.DecodeString(null, 652988287, 4, 11), 361, 'Œ');
            IxroLio.Strategy.Controls.Equity.ctlEquityChart.SetBaseItemStyle(chkDoNotShowAgain, (eDotNetBarStyle)9, 965, 1018);
            StrategySettingsControl.ApplyLocalizedText(resources, warningControls.ActionButton, StrategySettingsForm.DecodeString(1, 1, 274859920), '\u035B', 788);
            warningControls.ActionButton.AccessibleRole = AccessibleRole.PushButton;
            warningControls.ActionButton.Name = StrategySettingsForm.DecodeString(10, 8, 274859929);
            warningControls.ActionButton.Style = (eDotNetBarStyle)9;
            resources.ApplyResources(warningControls.MessageLabel, StrategySettingsForm.DecodeString(9, 6, 274860015));
            warningControls.MessageLabel.BackgroundStyle.CornerType = eCornerType.Square;
            layoutPanel.SetColumnSpan(warningControls.MessageLabel, 2);
            warningControls.MessageLabel.Name = StrategySettingsForm.DecodeString(10, 6, 274860015);
            warningControls.MessageLabel.Style = (eDotNetBarStyle)9;
            warningControls.MessageLabel.TextAlignment = StringAlignment.Center;
            resources.ApplyResources(this, PriceFilterDialog.DecodeString(null, 652988256, 3, 10));
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(panel);
            this.DoubleBuffered = true;
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = StrategySettingsPanel.DecodeString(1232472383, 1, typeof(IxroLio.Strategy.Properties.Resources), null);
            panel.ResumeLayout(false);
            layoutPanel.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Closing here raises FormClosing, which saves the checkbox state.
        /// </summary>
        private void ActionButton_Click(object sender, EventArgs e)
        {
            SecurityBasketControl.CloseForm(this, 393, 455);
        }

        internal sealed class StrategyControls
        {
            internal StrategyContext Context;

            internal beeTableLayoutPanel Layout;

            internal ButtonX Button;
        }

        internal sealed class WarningControls
        {
            internal ButtonX ActionButton;

            internal LabelX MessageLabel;
        }
    }
}
