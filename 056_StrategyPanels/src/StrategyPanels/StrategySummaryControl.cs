/*
 * Shows a strategy's margin summary: a baseline margin label, a percent-change label and an
 * editable numeric input, laid out in a table inside a bordered panel. Setting Strategy stores the
 * context and calls RefreshSummary, which fills the labels and sets the input from the settings'
 * margin multiplier. UpdateMarginPercent writes the input back into the settings as a percent of
 * the baseline, and UpdatePriceChange recomputes only the labels from the input. Context is shared
 * state, and each method does nothing, or clears the display, while it is null.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using calneVo;
using DevComponents.DotNetBar;
using IxroLio.Strategy.Controls.Basket;
using IxroLio.Strategy.Forms.Settings;
using IxroLio.Strategy.Forms.Strategy;

namespace StrategyPanels
{
    internal sealed partial class StrategySummaryControl : System.Windows.Forms.UserControl
    {
        protected galdaLio.Strategies.StrategyContext Context;

        private beeUI.beeTableLayoutPanel tblMargin;
        private Label lblMarginUnit;
        private Label lblPercentUnit;
        private Label lblMarginCaption;
        private Label lblMarginBaseline;
        private Label lblMarginChange;
        private DevComponents.DotNetBar.PanelEx pnlMargin;
        private DevComponents.DotNetBar.StyleManagerAmbient styleManagerAmbient;
        /// <summary>
        /// Holds the title, value and unit labels, the numeric input and the component container
        /// that InitializeComponent fills in; it is created at field initialization so those
        /// members can be assigned before the constructor body runs.
        /// </summary>
        private IxroLio.Strategy.Controls.Views.ctlTrades.PayoffInputs Footer = new IxroLio.Strategy.Controls.Views.ctlTrades.PayoffInputs();

        public StrategySummaryControl()
        {
            InitializeComponent();

            var arrMetroColors1 = IxroLio.Strategy.Resources.ctlStrategy.GetMetroColorParameters(233, 252);
            // The unit label turns navy only when the computed canvas luminance is above 127; on
            // darker canvases the constructor returns and keeps the designer color.
            if (StrategyEditorControl.GetLuminance(IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning.GetCanvasColor(ref arrMetroColors1, 30, 112)) <= 127)
                return;

            Footer.UnitLabel.ForeColor = Color.Navy;
        }

        // Properties
        #region Properties

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public galdaLio.Strategies.StrategyContext Strategy
        {
            get { return Context; }
            set
            {
                Context = value;
                // Assigning null still refreshes, which blanks both labels and sets the input to
                // 0.
                RefreshSummary();
            }
        }
        #endregion

        // Dispose
        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (Footer.Components != null)
                    Footer.Components.Dispose();
            }
            // Context and the container reference are cleared even on finalizer-path calls, where
            // the container itself is not disposed.
            Context = null;
            Footer.Components = null;
            base.Dispose(disposing);
        }

        #endregion

        #region Load

        protected void RefreshSummary()
        {
            if (Context != null && Context.Settings != null)
            {
                // Subtracting 100 turns a percent of baseline into a change: a result of 115 gives
                // 15, shown in the picked color, while 100 or less gives zero or a negative change
                // shown in coral.
                var marginChange = StrategySettingsPanel.GetStdDeviations(Context.Settings, 769, 795) - 100.0;
                if (marginChange > 0)
                    StrategyPanel.ApplyControlColors(lblMarginChange, StrategyEditorControl.PickColor(), 315, 335);
                else
                    StrategyPanel.ApplyControlColors(lblMarginChange, Color.Coral, 12, 120);

                lblMarginChange.Text = marginChange.ToString(StrategySettingsForm.DecodeString(12, 7, 274859448), IxroLio.Strategy.Resources.ctlStrategy.GetCultureFromKey('¨', 'Ý'));
                lblMarginBaseline.Text = IxroLio.Strategy.Properties.Resources.GetMarginBaseline(Context, 'Ϗ', 'ΰ').ToCurrencyString(StrategySettingsControl.ContextCurrencySymbol(Context, 447, 'ǒ'));
                // The input shows the scaled margin: a baseline of 2000 with a multiplier of 150
                // gives 2000 * 150 / 100 = 3000.
                Footer.VolatilityInput.Value = Context.MarginBaseline_AssetCurrency * Context.Settings.MarginMultiplierPercent / 100;
            }
            else
            {
                lblMarginChange.Text = string.Empty;
                lblMarginBaseline.Text = string.Empty;
                Footer.VolatilityInput.Value = 0;
            }
        }

        public void UpdateMarginPercent()
        {
            if (Context != null && Context.Settings != null)
            {
                var newMargin = ctlStrategySettingsPriceFilters.GetDoubleValue(Footer.VolatilityInput, 280, 341);
                var baseline = IxroLio.Strategy.Properties.Resources.GetMarginBaseline(Context, '¬', 'Ó');
                var percent = 100.0;

                // A zero or near-zero baseline leaves the multiplier at 100 instead of dividing by
                // it.
                if (baseline > double.Epsilon)
                    percent = newMargin / baseline * 100;

                Context.Settings.MarginMultiplierPercent = percent;
            }
        }

        public void UpdatePriceChange()
        {
            // Unlike the other two methods, this one needs only Context, not Context.Settings,
            // because it never reads or writes the settings.
            if (Context != null)
            {
                var v1 = ctlStrategySettingsPriceFilters.GetDoubleValue(Footer.VolatilityInput, 126, 51);
                var v2 = IxroLio.Strategy.Properties.Resources.GetMarginBaseline(Context, 'Ͳ', '̍');
                var percent = 0.0;
                lblMarginBaseline.Text = ctlStrategySettingsPriceFilters.FormatCurrency(v2, StrategySettingsControl.ContextCurrencySymbol(Context, 477, 'ư'), 932, '\u0383');

                if (v2 > double.Epsilon)
                    percent = v1 * 100 / v2 - 100;

                lblMarginChange.Text = percent.ToString(StrategySettingsForm.DecodeString(8, 3, 274859452), IxroLio.Strategy.Resources.ctlStrategy.GetCultureFromKey('Â', '·'));

                // A change of exactly 0 counts as non-positive and is shown in coral.
                if (percent > 0)
                    lblMarginChange.ForeColor = Color.PaleGreen;
                else
                    lblMarginChange.ForeColor = Color.Coral;
            }
        }

        #endregion

        #region Designer

        private void InitializeComponent()
        {
            this.Footer.Components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StrategySummaryControl));
            this.tblMargin = new beeUI.beeTableLayoutPanel();
            this.Footer.TitleLabel = new System.Windows.Forms.Label();
            this.lblMarginUnit = new System.Windows.Forms.Label();
            this.lblPercentUnit = new System.Windows.Forms.Label();
            this.lblMarginCaption = new System.Windows.Forms.Label();
            this.Footer.ValueLabel = new System.Windows.Forms.Label();
            this.lblMarginBaseline = new System.Windows.Forms.Label();
            this.Footer.UnitLabel = new System.Windows.Forms.Label();
            this.lblMarginChange = new System.Windows.Forms.Label();
            this.Footer.VolatilityInput = new beeUI.beeDoubleInput();
            this.pnlMargin = new DevComponents.DotNetBar.PanelEx();
            this.styleManagerAmbient = new DevComponents.DotNetBar.StyleManagerAmbient(this.Footer.Components);
            this.tblMargin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Footer.VolatilityInput)).BeginInit();
            this.pnlMargin.SuspendLayout();
            this.SuspendLayout();
            // tblMargin
            StrategyPanel.ApplyControlColors(this.tblMargin, FuturesOptionsWarningForm.PickStatusColor(), 638, 525);
            resources.ApplyResources(this.tblMargin, StrategySettingsForm.DecodeString(8, 3, 274859922));
            this.tblMargin.Controls.Add(this.Footer.TitleLabel, 1, 3);
            this.tblMargin.Controls.Add(this.lblMarginUnit, 3, 2);
            this.tblMargin.Controls.Add(this.lblPercentUnit, 3, 3);
            this.tblMargin.Controls.Add(this.lblMarginCaption, 0, 2);
            this.tblMargin.Controls.Add(this.Footer.ValueLabel, 1, 1);
            this.tblMargin.Controls.Add(this.lblMarginBaseline, 2, 2);
            this.tblMargin.Controls.Add(this.Footer.UnitLabel, 1, 5);
            this.tblMargin.Controls.Add(this.lblMarginChange, 2, 3);
            this.tblMargin.Controls.Add(this.Footer.VolatilityInput, 2, 1);
            this.tblMargin.Name = StrategySettingsForm.DecodeString(12, 0, 274859921);
            // Footer.TitleLabel
            resources.ApplyResources(this.Footer.TitleLabel, PriceFilterDialog.DecodeString(null, 652988291, 8, 8));
            this.Footer.TitleLabel.Name = PriceFilterDialog.DecodeString(null, 652988301, 6, 14);
            // lblMarginUnit
            resources.ApplyResources(this.lblMarginUnit, FrmAccountMismatch.DecodeString(997734548, 9L, 4, 5));
            this.lblMarginUnit.Name = FrmAccountMismatch.DecodeString(997734549, 13L, 15, 4);
            // lblPercentUnit
            resources.ApplyResources(this.lblPercentUnit, ctlStrategySettingsCurrencySimple.DecodeString(0, '§', 9664084));
            this.lblPercentUnit.Name = ctlStrategySettingsCurrencySimple.DecodeString(4, '\u000E', 9664080);
            // lblMarginCaption
            resources.ApplyResources(this.lblMarginCaption, StrategySettingsForm.DecodeString(13, 5, 274860012));
            IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.SetColumnSpan(this.tblMargin, this.lblMarginCaption, 2, 943, 'Ϙ');
            this.lblMarginCaption.Name = StrategySettingsForm.DecodeString(10, 1, 274860008);
            // Footer.ValueLabel
            resources.ApplyResources(this.Footer.ValueLabel, StrategySettingsForm.DecodeString(7, 5, 274859920));
            this.Footer.ValueLabel.Name = StrategySettingsForm.DecodeString(11, 2, 274859927);
            // lblMarginBaseline
            resources.ApplyResources(this.lblMarginBaseline, FrmAccountMismatch.DecodeString(997735205, 0L, 8, 4));
            this.lblMarginBaseline.Name = FrmAccountMismatch.DecodeString(997735203, 4L, 8, 2);
            // Footer.UnitLabel
            resources.ApplyResources(this.Footer.UnitLabel, ctlStrategySettingsCurrencySimple.DecodeString(7, '\u0084', 9664139));
            IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.SetColumnSpan(this.tblMargin, this.Footer.UnitLabel, 2, 504, 'Ə');
            this.styleManagerAmbient.SetEnableAmbientSettings(this.Footer.UnitLabel, DevComponents.DotNetBar.eAmbientSettings.None);
            StrategyPanel.ApplyControlColors(this.Footer.UnitLabel, PriceFilterDialog.MakeColor(255, 255, 192, 423, 'Ǒ'), 148, 224);
            this.Footer.UnitLabel.Name = ctlStrategySettingsCurrencySimple.DecodeString(3, 'è', 9664143);
            // lblMarginChange
            resources.ApplyResources(this.lblMarginChange, FrmAccountMismatch.DecodeString(997735408, 14L, 2, 3));
            StrategyPanel.ApplyControlColors(this.lblMarginChange, ctlBasket.GetStatusColor(492, 452), 813, 857);
            this.lblMarginChange.Name = FrmAccountMismatch.DecodeString(997735408, 13L, 1, 3);
            // Footer.VolatilityInput
            this.Footer.VolatilityInput.AutoSetDisplayFormat = false;
            StrategyParametersForm.SetAutoSetIncrement(this.Footer.VolatilityInput, false, 761, 702);
            this.Footer.VolatilityInput.BackgroundStyle.Class = FrmAccountMismatch.DecodeString(997734580, 1L, 15, 5);
            this.Footer.VolatilityInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            StrategyParametersForm.SetButtonShortcut(BasketStrategyControl.GetButtonSettings(this.Footer.VolatilityInput, 'ʢ', 'ʽ'), DevComponents.DotNetBar.eShortcut.F2, 718, 662);
            this.Footer.VolatilityInput.DisplayFormat = ctlStrategySettingsCurrencySimple.DecodeString(1, 'R', 9662526);
            resources.ApplyResources(this.Footer.VolatilityInput, StrategySettingsForm.DecodeString(13, 8, 274859943));
            this.Footer.VolatilityInput.Increment = 1D;
            this.Footer.VolatilityInput.MinValue = 0D;
            this.Footer.VolatilityInput.Name = StrategySettingsForm.DecodeString(5, 2, 274859949);
            this.Footer.VolatilityInput.ShowUpDown = true;
            // pnlMargin
            this.pnlMargin.CanvasColor = System.Drawing.Color.Empty;
            this.pnlMargin.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlMargin.Controls.Add(this.tblMargin);
            this.pnlMargin.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.pnlMargin, StrategySettingsPanel.DecodeString(1232473896, 7, typeof(FrmStrategiesNotifications), null));
            this.pnlMargin.Name = StrategySettingsPanel.DecodeString(1232473899, 4, typeof(ctlStrategySettingsPriceFilters), null);
            this.pnlMargin.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMargin.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlMargin.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMargin.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlMargin.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMargin.Style.GradientAngle = 90;
            // StrategySummaryControl
            resources.ApplyResources(this, PriceFilterDialog.DecodeString(null, 652988261, 6, 13));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMargin);
            this.DoubleBuffered = true;
            this.Name = PriceFilterDialog.DecodeString(null, 652987439, 5, 7);
            this.tblMargin.ResumeLayout(false);
            this.tblMargin.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Footer.VolatilityInput)).EndInit();
            this.pnlMargin.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        [System.Security.SecuritySafeCritical]
        static StrategySummaryControl()
        {
            // Runs once, before the first instance is created or any static member is used, so
            // resources are ready when InitializeComponent applies them.
            IxroLio.Strategy.Properties.Resources.InitializeResources();
        }

        /// <summary>
        /// Plain field holder with no behavior of its own.
        /// </summary>
        internal sealed class ViewHandlers
        {
            internal bool IsActive;
            internal IxroLio.Strategy.Controls.ctlStrategy Strategy;
            internal System.EventHandler Handler;
            internal DevComponents.DotNetBar.PanelEx Panel;
        }

        /// <summary>
        /// Plain field holder with no behavior of its own.
        /// </summary>
        internal sealed class ToolbarControls
        {
            internal System.Collections.Generic.List<string> Items;
            internal System.ComponentModel.IContainer Components;
            internal DevComponents.DotNetBar.ButtonX ApplyButton;
            internal DevComponents.DotNetBar.ButtonX CancelButton;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx Selector;
            internal DevComponents.DotNetBar.PanelEx Host;
        }

        /// <summary>
        /// Plain field holder with no behavior of its own.
        /// </summary>
        internal sealed class InputControls
        {
            internal beeUI.beeTableLayoutPanel Layout;
            internal System.Windows.Forms.Label TitleLabel;
            internal System.Windows.Forms.Label ValueLabel;
            internal DevComponents.Editors.DateTimeAdv.DateTimeInput DateInput;
            internal beeUI.beeDoubleInput AmountInput;
        }
    }
}
