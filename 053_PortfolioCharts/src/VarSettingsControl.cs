/*
 * Shows a portfolio's value-at-risk confidence level and holding period and writes edits back to
 * it. The constructor fills the combo with four confidence levels in a fixed order, so combo
 * position 0 to 3 stands for one level. LoadSettings and ApplyVarSettings each map between level
 * and position by that same order, and all three must change together. SetPortfolio must run
 * before ApplyVarSettings, because no changes are written back until a portfolio is stored in the
 * shared formControls.
 */
#pragma warning disable SA1649 // File name should match first type name
namespace PortfolioCharts
{
    using System.Windows.Forms;

    using galdaLio.Portfolio;
    using galdaLio.Strategies;

    using beeUI;

    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;

    /// <summary>
    /// A settings control for the value-at-risk parameters of a portfolio.
    /// </summary>
    internal sealed partial class VarSettingsControl : UserControl
    {
        /// <summary>
        /// The portfolio and the controls shared with it.
        /// </summary>
        private PortfolioRecord.PortfolioFormControls formControls = new PortfolioRecord.PortfolioFormControls();

        /// <summary>
        /// Our default constructor.
        /// </summary>
        public VarSettingsControl()
        {
            // The combo and the holding-period input are created here, so this call must come
            // before anything below touches them.
            this.InitializeComponent();

            // Each item pairs its display text with its enum value, and the item's position (0 to
            // 3) is what both switches rely on.
            this.formControls.ExpiryCombo.Items.Clear();
            this.formControls.ExpiryCombo.Items.Add(new beeUI.ComboItem("95.0%", VARConfidenceLevel.CONFIDENCE_95));
            this.formControls.ExpiryCombo.Items.Add(new beeUI.ComboItem("97.5%", VARConfidenceLevel.x97dot5));
            this.formControls.ExpiryCombo.Items.Add(new beeUI.ComboItem("99.0%", VARConfidenceLevel.CONFIDENCE_99));
            this.formControls.ExpiryCombo.Items.Add(new beeUI.ComboItem("99.5%", VARConfidenceLevel.x99dot5));
            // Position 2 is the 99.0% entry, so a new control shows 99.0% until a portfolio is
            // loaded.
            this.formControls.ExpiryCombo.SelectedIndex = 2;
            // This replaces the designer's starting value of 1 with 7 days, which stays only until
            // LoadSettings copies in the portfolio's own period.
            this.holdingPeriodInput.Value = 7;
            // Navy text is used when the canvas luminance is above 127, and pale yellow otherwise.
            this.noteLabel.ForeColor = calneVo.Extensions.Luminance(StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127 ? System.Drawing.Color.Navy : System.Drawing.Color.FromArgb(255, 255, 192);
        }

        /// <summary>
        /// Sets the control's properties based on the supplied portfolio.
        /// </summary>
        /// <param name="m">
        /// A <see cref="PortfolioData"/> whose value-at-risk settings we want to present and allow changing.
        /// </param>
        public void SetPortfolio(PortfolioData m)
        {
            // A portfolio passed here stays stored after this call, so a later ApplyVarSettings
            // writes to it.
            this.LoadSettings(m);
        }

        /// <summary>
        /// Releases the unmanaged resources used by the
        /// <see cref="T:System.Windows.Forms.UserControl" /> and its child controls and
        /// optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// <see langword="true" /> to release both managed and unmanaged resources;
        /// <see langword="false" /> to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The container also owns the style manager created in InitializeComponent, so
                // disposing it releases that component as well.
                this.formControls.Components?.Dispose();
                this.formControls.Components = null;
                // Once the portfolio reference is dropped, ApplyVarSettings skips the write
                // through its null-conditional call.
                this.formControls.Portfolio = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the control's properties based on the supplied portfolio.
        /// </summary>
        /// <param name="m">
        /// A <see cref="PortfolioData"/> whose value-at-risk settings we want to present and allow changing.
        /// </param>
        private void LoadSettings(PortfolioData m)
        {
            // The portfolio is stored first because both reads below go through
            // formControls.Portfolio.
            this.formControls.Portfolio = m;
            var s = this.formControls.Portfolio.ValueAtRiskConfidenceLevel;
            // Each case returns the combo position filled for that level in the constructor.
            switch (s)
            {
                case VARConfidenceLevel.CONFIDENCE_95:
                    this.formControls.ExpiryCombo.SelectedIndex = 0;
                    break;

                case VARConfidenceLevel.x97dot5:
                    this.formControls.ExpiryCombo.SelectedIndex = 1;
                    break;

                case VARConfidenceLevel.CONFIDENCE_99:
                    this.formControls.ExpiryCombo.SelectedIndex = 2;
                    break;

                case VARConfidenceLevel.x99dot5:
                    this.formControls.ExpiryCombo.SelectedIndex = 3;
                    break;

                default:
                    // An unlisted level leaves the combo blank. Applying then writes
                    // CONFIDENCE_99, because ApplyVarSettings falls back to it when the position
                    // is -1.
                    this.formControls.ExpiryCombo.SelectedIndex = -1;
                    break;
            }

            this.holdingPeriodInput.Value = this.formControls.Portfolio.ValueAtRiskHoldingPeriod;
        }

        /// <summary>
        /// Pushes our settings back to the portfolio, so the
        /// portfolio re-calculates affected metadata.
        /// </summary>
        public void ApplyVarSettings()
        {
            // This default covers a selection of -1 or any position outside 0 to 3, none of which
            // match a case below.
            VARConfidenceLevel v = VARConfidenceLevel.CONFIDENCE_99;

            switch (this.formControls.ExpiryCombo.SelectedIndex)
            {
                case 0:
                    v = VARConfidenceLevel.CONFIDENCE_95;
                    break;

                case 1:
                    v = VARConfidenceLevel.x97dot5;
                    break;

                case 2:
                    v = VARConfidenceLevel.CONFIDENCE_99;
                    break;

                case 3:
                    v = VARConfidenceLevel.x99dot5;
                    break;
            }

            // With no portfolio loaded, nothing is written. Otherwise, for example, position 1 and
            // a period of 10 write x97dot5 and 10.
            this.formControls.Portfolio?.SetValueAtRiskParameters(v, this.holdingPeriodInput.Value);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.formControls.Components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VarSettingsControl));
            this.mainPanel = new DevComponents.DotNetBar.PanelEx();
            this.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.messageLabel = new System.Windows.Forms.Label();
            this.formControls.TitleLabel = new System.Windows.Forms.Label();
            this.formControls.ExpiryCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.noteLabel = new System.Windows.Forms.Label();
            this.holdingPeriodInput = new DevComponents.Editors.IntegerInput();
            this.formControls.InfoLabel = new System.Windows.Forms.Label();
            this.styleManagerAmbient = new DevComponents.DotNetBar.StyleManagerAmbient(this.formControls.Components);
            this.mainPanel.SuspendLayout();
            this.layoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.holdingPeriodInput)).BeginInit();
            this.SuspendLayout();
            //
            // ctlHedgeSettings
            //
            this.mainPanel.CanvasColor = System.Drawing.Color.Empty;
            this.mainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.mainPanel.Controls.Add(this.layoutPanel);
            this.mainPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.mainPanel, "ctlHedgeSettings");
            this.mainPanel.Name = "ctlHedgeSettings";
            this.mainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.mainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.mainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.mainPanel.Style.GradientAngle = 90;
            //
            // tlpLayout
            //
            this.layoutPanel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.layoutPanel, "tlpLayout");
            this.layoutPanel.Controls.Add(this.messageLabel, 1, 3);
            this.layoutPanel.Controls.Add(this.formControls.TitleLabel, 1, 4);
            this.layoutPanel.Controls.Add(this.formControls.ExpiryCombo, 2, 3);
            this.layoutPanel.Controls.Add(this.noteLabel, 1, 5);
            this.layoutPanel.Controls.Add(this.holdingPeriodInput, 2, 4);
            this.layoutPanel.Controls.Add(this.formControls.InfoLabel, 1, 1);
            this.layoutPanel.Name = "tlpLayout";
            //
            // lblMessage
            //
            resources.ApplyResources(this.messageLabel, "lblMessage");
            this.messageLabel.Name = "lblMessage";
            //
            // lblHedgeThresholdQ95
            //
            resources.ApplyResources(this.formControls.TitleLabel, "lblHedgeThresholdQ95");
            this.formControls.TitleLabel.Name = "lblHedgeThresholdQ95";
            //
            // cboHedgeThresholdQ95
            //
            this.formControls.ExpiryCombo.DisplayMember = "Text";
            resources.ApplyResources(this.formControls.ExpiryCombo, "cboHedgeThresholdQ95");
            this.formControls.ExpiryCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.formControls.ExpiryCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.formControls.ExpiryCombo.ForeColor = System.Drawing.Color.Black;
            this.formControls.ExpiryCombo.FormattingEnabled = true;
            this.formControls.ExpiryCombo.Name = "cboHedgeThresholdQ95";
            this.formControls.ExpiryCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            //
            // lblFirstAssetLots
            //
            resources.ApplyResources(this.noteLabel, "lblFirstAssetLots");
            this.layoutPanel.SetColumnSpan(this.noteLabel, 2);
            this.styleManagerAmbient.SetEnableAmbientSettings(this.noteLabel, DevComponents.DotNetBar.eAmbientSettings.All);
            this.noteLabel.ForeColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.noteLabel.Name = "lblFirstAssetLots";
            //
            // nudHedgeThresholdPeriodDays
            //
            // 
            // 
            // 
            this.holdingPeriodInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.holdingPeriodInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.holdingPeriodInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.holdingPeriodInput, "nudHedgeThresholdPeriodDays");
            this.holdingPeriodInput.MinValue = 1;
            this.holdingPeriodInput.Name = "nudHedgeThresholdPeriodDays";
            this.holdingPeriodInput.ShowUpDown = true;
            this.holdingPeriodInput.Value = 1;
            //
            // lblScenarios
            //
            resources.ApplyResources(this.formControls.InfoLabel, "lblScenarios");
            this.layoutPanel.SetColumnSpan(this.formControls.InfoLabel, 2);
            this.formControls.InfoLabel.Name = "lblScenarios";
            //
            // ctlVarSettings
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainPanel);
            this.Name = "ctlVarSettings";
            this.mainPanel.ResumeLayout(false);
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.holdingPeriodInput)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// The main container panel
        /// </summary>
        private PanelEx mainPanel;

        /// <summary>
        /// The layout panel
        /// </summary>
        private beeTableLayoutPanel layoutPanel;

        /// <summary>
        /// A caption label in the layout.
        /// </summary>
        private Label messageLabel;

        /// <summary>
        /// A note shown below the holding period.
        /// </summary>
        private System.Windows.Forms.Label noteLabel;

        /// <summary>
        /// Our style manager.
        /// </summary>
        private DevComponents.DotNetBar.StyleManagerAmbient styleManagerAmbient;

        /// <summary>
        /// A control that accepts the holding period for the value-at-risk calculation.
        /// </summary>
        private DevComponents.Editors.IntegerInput holdingPeriodInput;
    }
}
