/*
 * Lets the user pick five colours for a payoff chart template: gamma, delta, vega, rho and
 * negative numbers. DisplaySettings loads the template's colours into the picker buttons, and
 * ApplySettings writes the buttons' current picks back into that template. The template changes
 * only when ApplySettings runs. Neither method reads the history data settings argument.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using galdaLio.Strategies;
using galdaLio.Portfolio;
using beeUI;
using galdaLio;
using DevComponents.DotNetBar;

namespace Support
{
    internal sealed class PayoffSettingsPanel : UserControl, IPayoffSettingsView
    {

        #region aleph

    public PayoffSettingsPanel()
        {
            InitializeComponent();
        }
    public void DisplaySettings(StrategyContext sc, PayoffChartTemplate t, PortfolioViewHistoryDataSettings dsw)
        {
            // Leaves the pickers as they are when either the context or the template is null.
            // Beyond this check, the context is not used.
            if (sc == null) return;
            if (t == null) return;
            
            this.btnGammaColor.SelectedColor = t.GreeksGammaColor;
            this.btnDeltaColor.SelectedColor = t.GreeksDeltaColor;
            this.btnVegaColor.SelectedColor = t.GreeksVegaColor;
            this.btnRhoColor.SelectedColor = t.GreeksRhoColor;
            this.btnGreeksNegativeColor.SelectedColor = t.GreeksNegativeNumbersColor;
        }
    public bool ApplySettings(StrategyContext sc, PayoffChartTemplate t, PortfolioViewHistoryDataSettings dsw)
        {
            // A false result means the template was left unchanged. A true result means all five
            // colours were written.
            if (sc == null) return false;
            if (t == null) return false;
            
            t.GreeksGammaColor = this.btnGammaColor.SelectedColor;
            t.GreeksDeltaColor = this.btnDeltaColor.SelectedColor;
            t.GreeksVegaColor = this.btnVegaColor.SelectedColor;
            t.GreeksRhoColor = this.btnRhoColor.SelectedColor;
            t.GreeksNegativeNumbersColor = this.btnGreeksNegativeColor.SelectedColor;
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null) components.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        private IContainer components = null;
        private beeTableLayoutPanel tableLayoutPanel;
        private Label lblGamma;
        private Label lblDelta;
        private Label lblVega;
        private Label lblRho;
        private Label lblNegative;
        private ColorPickerButton btnGammaColor;
        private ColorPickerButton btnDeltaColor;
        private ColorPickerButton btnVegaColor;
        private ColorPickerButton btnRhoColor;
        private ColorPickerButton btnGreeksNegativeColor;

        /// <summary>
        /// Each label spans columns 1–2 and each picker sits in column 3, in rows 1–5 of 26 px
        /// each. The last row takes whatever height remains.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PayoffSettingsPanel));
            this.tableLayoutPanel = new beeTableLayoutPanel();
            this.lblGamma = new Label();
            this.lblDelta = new Label();
            this.lblVega = new Label();
            this.lblRho = new Label();
            this.lblNegative = new Label();
            this.btnGammaColor = new ColorPickerButton();
            this.btnDeltaColor = new ColorPickerButton();
            this.btnVegaColor = new ColorPickerButton();
            this.btnRhoColor = new ColorPickerButton();
            this.btnGreeksNegativeColor = new ColorPickerButton();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.BackColor = Color.Transparent;
            this.tableLayoutPanel.ColumnCount = 6;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 8F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 8F));
            this.tableLayoutPanel.Controls.Add(this.lblGamma, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.lblDelta, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.lblVega, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.lblRho, 1, 4);
            this.tableLayoutPanel.Controls.Add(this.lblNegative, 1, 5);
            this.tableLayoutPanel.Controls.Add(this.btnGammaColor, 3, 1);
            this.tableLayoutPanel.Controls.Add(this.btnDeltaColor, 3, 2);
            this.tableLayoutPanel.Controls.Add(this.btnVegaColor, 3, 3);
            this.tableLayoutPanel.Controls.Add(this.btnRhoColor, 3, 4);
            this.tableLayoutPanel.Controls.Add(this.btnGreeksNegativeColor, 3, 5);
            this.tableLayoutPanel.Dock = DockStyle.Fill;
            this.tableLayoutPanel.Location = new Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 7;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 8F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new Size(374, 280);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // lblGamma
            // 
            this.lblGamma.AutoSize = true;
            this.tableLayoutPanel.SetColumnSpan(this.lblGamma, 2);
            this.lblGamma.Dock = DockStyle.Fill;
            this.lblGamma.Location = new Point(11, 8);
            this.lblGamma.Name = "lblGamma";
            this.lblGamma.Size = new Size(173, 26);
            this.lblGamma.TabIndex = 0;
            this.lblGamma.Text = "Gamma";
            this.lblGamma.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblDelta
            // 
            this.lblDelta.AutoSize = true;
            this.tableLayoutPanel.SetColumnSpan(this.lblDelta, 2);
            this.lblDelta.Dock = DockStyle.Fill;
            this.lblDelta.Location = new Point(11, 34);
            this.lblDelta.Name = "lblDelta";
            this.lblDelta.Size = new Size(173, 26);
            this.lblDelta.TabIndex = 2;
            this.lblDelta.Text = "Delta";
            this.lblDelta.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblVega
            // 
            this.lblVega.AutoSize = true;
            this.tableLayoutPanel.SetColumnSpan(this.lblVega, 2);
            this.lblVega.Dock = DockStyle.Fill;
            this.lblVega.Location = new Point(11, 60);
            this.lblVega.Name = "lblVega";
            this.lblVega.Size = new Size(173, 26);
            this.lblVega.TabIndex = 3;
            this.lblVega.Text = "Vega";
            this.lblVega.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblRho
            // 
            this.lblRho.AutoSize = true;
            this.tableLayoutPanel.SetColumnSpan(this.lblRho, 2);
            this.lblRho.Dock = DockStyle.Fill;
            this.lblRho.Location = new Point(11, 86);
            this.lblRho.Name = "lblRho";
            this.lblRho.Size = new Size(173, 26);
            this.lblRho.TabIndex = 4;
            this.lblRho.Text = "Rho";
            this.lblRho.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblNegative
            // 
            this.lblNegative.AutoSize = true;
            this.tableLayoutPanel.SetColumnSpan(this.lblNegative, 2);
            this.lblNegative.Dock = DockStyle.Fill;
            this.lblNegative.Location = new Point(11, 112);
            this.lblNegative.Name = "lblNegative";
            this.lblNegative.Size = new Size(173, 26);
            this.lblNegative.TabIndex = 51;
            this.lblNegative.Text = "Negative numbers";
            this.lblNegative.TextAlign = ContentAlignment.MiddleRight;
            // 
            // btnGammaColor
            // 
            this.btnGammaColor.AccessibleRole = AccessibleRole.PushButton;
            this.btnGammaColor.Dock = DockStyle.Fill;
            this.btnGammaColor.Image = (Image)resources.GetObject("btnGammaColor.Image");
            this.btnGammaColor.Location = new Point(190, 11);
            this.btnGammaColor.Name = "btnGammaColor";
            this.btnGammaColor.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.btnGammaColor.Size = new Size(44, 20);
            this.btnGammaColor.Style = (eDotNetBarStyle)9;
            this.btnGammaColor.TabIndex = 10;
            // 
            // btnDeltaColor
            // 
            this.btnDeltaColor.AccessibleRole = AccessibleRole.PushButton;
            this.btnDeltaColor.Dock = DockStyle.Fill;
            this.btnDeltaColor.Image = (Image)resources.GetObject("btnDeltaColor.Image");
            this.btnDeltaColor.Location = new Point(190, 37);
            this.btnDeltaColor.Name = "btnDeltaColor";
            this.btnDeltaColor.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.btnDeltaColor.Size = new Size(44, 20);
            this.btnDeltaColor.Style = (eDotNetBarStyle)9;
            this.btnDeltaColor.TabIndex = 20;
            // 
            // btnVegaColor
            // 
            this.btnVegaColor.AccessibleRole = AccessibleRole.PushButton;
            this.btnVegaColor.Dock = DockStyle.Fill;
            this.btnVegaColor.Image = (Image)resources.GetObject("btnVegaColor.Image");
            this.btnVegaColor.Location = new Point(190, 63);
            this.btnVegaColor.Name = "btnVegaColor";
            this.btnVegaColor.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.btnVegaColor.Size = new Size(44, 20);
            this.btnVegaColor.Style = (eDotNetBarStyle)9;
            this.btnVegaColor.TabIndex = 30;
            // 
            // btnRhoColor
            // 
            this.btnRhoColor.AccessibleRole = AccessibleRole.PushButton;
            this.btnRhoColor.Dock = DockStyle.Fill;
            this.btnRhoColor.Image = (Image)resources.GetObject("btnRhoColor.Image");
            this.btnRhoColor.Location = new Point(190, 89);
            this.btnRhoColor.Name = "btnRhoColor";
            this.btnRhoColor.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.btnRhoColor.Size = new Size(44, 20);
            this.btnRhoColor.Style = (eDotNetBarStyle)9;
            this.btnRhoColor.TabIndex = 40;
            // 
            // btnGreeksNegativeColor
            // 
            this.btnGreeksNegativeColor.AccessibleRole = AccessibleRole.PushButton;
            this.btnGreeksNegativeColor.Dock = DockStyle.Fill;
            this.btnGreeksNegativeColor.Image = (Image)resources.GetObject("btnGreeksNegativeColor.Image");
            this.btnGreeksNegativeColor.Location = new Point(190, 115);
            this.btnGreeksNegativeColor.Name = "btnGreeksNegativeColor";
            this.btnGreeksNegativeColor.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.btnGreeksNegativeColor.Size = new Size(44, 20);
            this.btnGreeksNegativeColor.Style = (eDotNetBarStyle)9;
            this.btnGreeksNegativeColor.TabIndex = 50;
            // 
            // PayoffSettingsPanel
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.tableLayoutPanel);
            this.DoubleBuffered = true;
            this.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "PayoffSettingsPanel";
            this.Size = new Size(374, 280);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }

}
