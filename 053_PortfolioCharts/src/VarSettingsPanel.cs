/*
 * Edits a portfolio's value-at-risk settings: a confidence level picked from four fixed entries,
 * and an integer holding period. The constructor fills the combo box and sets defaults of 97.5%
 * and 7. SetPortfolio then stores the portfolio and copies its current values into the controls.
 * SaveVarSettings reads the controls back and writes them to the stored portfolio, so it does
 * nothing until SetPortfolio has been called.
 */
using galdaLio;
using calneVo;
using System.Windows.Forms;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
	internal sealed partial class VarSettingsPanel : System.Windows.Forms.UserControl
	{
        public void SetPortfolio(PortfolioData p)
		{
            this.Settings_Load(p);
        }

        #region construction

        public VarSettingsPanel()
		{
            InitializeComponent();

            // Item positions 0 to 3 are what Settings_Load and SaveVarSettings switch on, so any
            // reordering here must be matched in both switches.
            this.cboConfidenceLevel.Items.Clear();
            this.cboConfidenceLevel.Items.Add(new beeUI.ComboItem("90%", VARConfidenceLevel.Level90));
            this.cboConfidenceLevel.Items.Add(new beeUI.ComboItem("95%", VARConfidenceLevel.Level95));
            this.cboConfidenceLevel.Items.Add(new beeUI.ComboItem("97.5%", VARConfidenceLevel.Level97_5));
            this.cboConfidenceLevel.Items.Add(new beeUI.ComboItem("99%", VARConfidenceLevel.Level99));
            this.cboConfidenceLevel.SelectedIndex = 2;

            this.iipVaultAtRisk.Value = 7;

            // Uses navy text on a light canvas (luminance above 127) and pale yellow on a dark
            // one, replacing the designer colour.
            this.lblValueAtRisk.ForeColor = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > 127 ? System.Drawing.Color.Navy : System.Drawing.Color.FromArgb(255, 255, 192);
        }

        #endregion

        private void Settings_Load(PortfolioData p)
		{
            this.p = p;
			switch (this.p.ValueAtRiskConfidenceLevel)
			{
				case VARConfidenceLevel.Level90:
					this.cboConfidenceLevel.SelectedIndex = 0;
					break;
				case VARConfidenceLevel.Level95:
					this.cboConfidenceLevel.SelectedIndex = 1;
					break;
				case VARConfidenceLevel.Level97_5:
					this.cboConfidenceLevel.SelectedIndex = 2;
					break;
				case VARConfidenceLevel.Level99:
					this.cboConfidenceLevel.SelectedIndex = 3;
					break;
				default:
					// An unrecognised level leaves the combo box with no selection.
					this.cboConfidenceLevel.SelectedIndex = -1;
					break;
			}

            this.iipVaultAtRisk.Value = this.p.ValueAtRiskHoldingPeriod;
        }
		public void SaveVarSettings()
		{
            // Starts at 97.5%, so an empty selection (index -1) saves that level.
            VARConfidenceLevel VARConfidenceLevel = VARConfidenceLevel.Level97_5;
			switch (this.cboConfidenceLevel.SelectedIndex)
			{
				case 0:
					VARConfidenceLevel = VARConfidenceLevel.Level90;
					break;
				case 1:
					VARConfidenceLevel = VARConfidenceLevel.Level95;
					break;
				case 2:
					VARConfidenceLevel = VARConfidenceLevel.Level97_5;
					break;
				case 3:
					VARConfidenceLevel = VARConfidenceLevel.Level99;
					break;
			}
			if (this.p == null)
				return;
			this.p.SetValueAtRiskParameters(VARConfidenceLevel, (int)(this.iipVaultAtRisk.Value));
		}

		private PortfolioData p;
		protected override void Dispose(bool disposing)
		{
			// p is released only on the disposing path that also disposes components.
			if (disposing && components != null)
			{
				components.Dispose();
                p = null;
            }

            base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VarSettingsPanel));
			this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
			this.tableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
			this.lblPoints = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.cboConfidenceLevel = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.lblValueAtRisk = new System.Windows.Forms.Label();
			this.iipVaultAtRisk = new DevComponents.Editors.IntegerInput();
			this.bgcVaultAtRisk = new System.Windows.Forms.Label();
			this.styleManagerAmbient1 = new DevComponents.DotNetBar.StyleManagerAmbient(this.components);
			this.panelEx1.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.iipVaultAtRisk)).BeginInit();
			this.SuspendLayout();
			// 
			// panelEx1
			// 
			this.panelEx1.CanvasColor = System.Drawing.Color.Empty;
			this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelEx1.Controls.Add(this.tableLayoutPanel1);
			this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.panelEx1, "panelEx1");
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx1.Style.GradientAngle = 90;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.lblPoints, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.label1, 1, 4);
			this.tableLayoutPanel1.Controls.Add(this.cboConfidenceLevel, 2, 3);
			this.tableLayoutPanel1.Controls.Add(this.lblValueAtRisk, 1, 5);
			this.tableLayoutPanel1.Controls.Add(this.iipVaultAtRisk, 2, 4);
			this.tableLayoutPanel1.Controls.Add(this.bgcVaultAtRisk, 1, 1);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// lblPoints
			// 
			resources.ApplyResources(this.lblPoints, "lblPoints");
			this.lblPoints.Name = "lblPoints";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// cboConfidenceLevel
			// 
			this.cboConfidenceLevel.DisplayMember = "Text";
			resources.ApplyResources(this.cboConfidenceLevel, "cboConfidenceLevel");
			this.cboConfidenceLevel.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboConfidenceLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboConfidenceLevel.ForeColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.cboConfidenceLevel.FormattingEnabled = true;
			this.cboConfidenceLevel.Name = "cboConfidenceLevel";
			this.cboConfidenceLevel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// lblValueAtRisk
			// 
			resources.ApplyResources(this.lblValueAtRisk, "lblValueAtRisk");
			this.tableLayoutPanel1.SetColumnSpan(this.lblValueAtRisk, 2);
			this.styleManagerAmbient1.SetEnableAmbientSettings(this.lblValueAtRisk, DevComponents.DotNetBar.eAmbientSettings.BackColor | DevComponents.DotNetBar.eAmbientSettings.ChildControls);
			this.lblValueAtRisk.ForeColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.lblValueAtRisk.Name = "lblValueAtRisk";
			// 
			// iipVaultAtRisk
			// 
			this.iipVaultAtRisk.BackgroundStyle.Class = "DateTimeInputBackground";
			this.iipVaultAtRisk.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.iipVaultAtRisk.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			resources.ApplyResources(this.iipVaultAtRisk, "iipVaultAtRisk");
			this.iipVaultAtRisk.MinValue = 1;
			this.iipVaultAtRisk.Name = "iipVaultAtRisk";
			this.iipVaultAtRisk.ShowUpDown = true;
			this.iipVaultAtRisk.Value = 1;
			// 
			// bgcVaultAtRisk
			// 
			resources.ApplyResources(this.bgcVaultAtRisk, "bgcVaultAtRisk");
			this.tableLayoutPanel1.SetColumnSpan(this.bgcVaultAtRisk, 2);
			this.bgcVaultAtRisk.Name = "bgcVaultAtRisk";
			// 
			// ctlMonteCarlo
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelEx1);
			this.Name = "ctlMonteCarlo";
			this.panelEx1.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.iipVaultAtRisk)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
