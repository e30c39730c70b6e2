/*
 * Shows seven color picker buttons for the portfolio's leg chart colors and copies those colors
 * between the pickers and Portfolio.ChartsViewSettings.Legs. The constructor builds the controls,
 * stores the portfolio, then loads its current colors into the pickers. Edits stay in the pickers
 * until SaveLegColors writes them back. Both directions do nothing when Portfolio,
 * ChartsViewSettings or Legs is null.
 */
using System.Windows.Forms;
using System.Drawing;

using galdaLio.Portfolio;
using calneVo;
using beeUI;
using IxroLio.Portfolio;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioLegColorsControl:UserControl
    {

        /// <summary>
        /// Pickers are loaded from this only at construction, so assigning another portfolio later
        /// leaves the old colors shown, while SaveLegColors writes to the new one.
        /// </summary>
        public galdaLio.Portfolio.PortfolioData Portfolio;

        private System.ComponentModel.IContainer components = null;
        private beeUI.beeTableLayoutPanel layoutPanel;
        private System.Windows.Forms.Label labelHeader;
        private System.Windows.Forms.Label labelBackTop;
        private System.Windows.Forms.Label labelBackBottom;
        private System.Windows.Forms.Label labelFore;
        private System.Windows.Forms.Label labelGrid;
        private System.Windows.Forms.Label labelPositive;
        private System.Windows.Forms.Label labelNegative;
        private System.Windows.Forms.Label labelDisabled;
        private DevComponents.DotNetBar.ColorPickerButton SelColBackTop;
        private DevComponents.DotNetBar.ColorPickerButton SelColBackBottom;
        private DevComponents.DotNetBar.ColorPickerButton SelColFore;
        private DevComponents.DotNetBar.ColorPickerButton SelColGrid;
        private DevComponents.DotNetBar.ColorPickerButton SelColPos;
        private DevComponents.DotNetBar.ColorPickerButton SelColNeg;
        private DevComponents.DotNetBar.ColorPickerButton SelColDiseabled;
        private DevComponents.DotNetBar.PanelEx panelEx;


        public PortfolioLegColorsControl(galdaLio.Portfolio.PortfolioData _p)
        {
            InitializeComponent();
            Portfolio = _p;
            // Must follow InitializeComponent and the Portfolio assignment, since it reads
            // Portfolio and writes to picker buttons created there.
            FormatColor();
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
                components = null;
                // Dropping the reference after disposal also turns any later SaveLegColors call
                // into a no-op.
                Portfolio = null;
            }

            base.Dispose(disposing);
        }

 
        void FormatColor()
        {
            // If any level is null the pickers keep their designer or resource colors, and nothing
            // is reported.
            if (Portfolio != null) if (Portfolio.ChartsViewSettings != null) if (Portfolio.ChartsViewSettings.Legs != null)
                    {
                        // Each picker maps to the same Legs property here and in SaveLegColors, so
                        // loading then saving without edits leaves the settings unchanged.
                        SelColBackTop.SelectedColor = Portfolio.ChartsViewSettings.Legs.BackgroundTopColor;
                        SelColBackBottom.SelectedColor = Portfolio.ChartsViewSettings.Legs.BackgroundBottomColor;
                        SelColFore.SelectedColor = Portfolio.ChartsViewSettings.Legs.ForegroundColor;
                        SelColNeg.SelectedColor = Portfolio.ChartsViewSettings.Legs.NegativeValueColor;
                        SelColGrid.SelectedColor = Portfolio.ChartsViewSettings.Legs.GridColor;
                        SelColPos.SelectedColor = Portfolio.ChartsViewSettings.Legs.PositiveValueColor;
                        SelColDiseabled.SelectedColor = Portfolio.ChartsViewSettings.Legs.DisabledColor;
                    }
        }


        /// <summary>
        /// Salva i colori selezionati nelle impostazioni di visualizzazione delle gambe del portafoglio.
        /// </summary>
        public void SaveLegColors()
        {
            if (Portfolio != null)
                if (Portfolio.ChartsViewSettings != null)
                    if (Portfolio.ChartsViewSettings.Legs != null)
                    {
                        // Writes all seven colors at once, so values the user never touched are
                        // written back as loaded.
                        Portfolio.ChartsViewSettings.Legs.BackgroundTopColor = SelColBackTop.SelectedColor;
                        Portfolio.ChartsViewSettings.Legs.BackgroundBottomColor = SelColBackBottom.SelectedColor;
                        Portfolio.ChartsViewSettings.Legs.ForegroundColor = SelColFore.SelectedColor;
                        Portfolio.ChartsViewSettings.Legs.NegativeValueColor = SelColNeg.SelectedColor;
                        Portfolio.ChartsViewSettings.Legs.GridColor = SelColGrid.SelectedColor;
                        Portfolio.ChartsViewSettings.Legs.PositiveValueColor = SelColPos.SelectedColor;
                        Portfolio.ChartsViewSettings.Legs.DisabledColor = SelColDiseabled.SelectedColor;
                    }

        }


        /// <summary>
        /// Puts layoutPanel inside panelEx, with the header at column 2, row 1, and each label in
        /// column 1 beside its picker in column 2 for rows 2 to 8; texts, sizes and images come
        /// from the resource file.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PortfolioLegColorsControl));
            this.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.labelHeader = new System.Windows.Forms.Label();
            this.labelBackTop = new System.Windows.Forms.Label();
            this.labelBackBottom = new System.Windows.Forms.Label();
            this.labelFore = new System.Windows.Forms.Label();
            this.labelGrid = new System.Windows.Forms.Label();
            this.labelPositive = new System.Windows.Forms.Label();
            this.labelNegative = new System.Windows.Forms.Label();
            this.labelDisabled = new System.Windows.Forms.Label();
            this.SelColBackTop = new DevComponents.DotNetBar.ColorPickerButton();
            this.SelColBackBottom = new DevComponents.DotNetBar.ColorPickerButton();
            this.SelColFore = new DevComponents.DotNetBar.ColorPickerButton();
            this.SelColGrid = new DevComponents.DotNetBar.ColorPickerButton();
            this.SelColPos = new DevComponents.DotNetBar.ColorPickerButton();
            this.SelColNeg = new DevComponents.DotNetBar.ColorPickerButton();
            this.SelColDiseabled = new DevComponents.DotNetBar.ColorPickerButton();
            this.panelEx = new DevComponents.DotNetBar.PanelEx();
            this.layoutPanel.SuspendLayout();
            this.panelEx.SuspendLayout();
            this.SuspendLayout();
            // 
            // layoutPanel
            // 
            this.layoutPanel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.layoutPanel, "layoutPanel");
            this.layoutPanel.Controls.Add(this.labelHeader, 2, 1);
            this.layoutPanel.Controls.Add(this.labelBackTop, 1, 2);
            this.layoutPanel.Controls.Add(this.labelBackBottom, 1, 3);
            this.layoutPanel.Controls.Add(this.labelFore, 1, 4);
            this.layoutPanel.Controls.Add(this.labelGrid, 1, 5);
            this.layoutPanel.Controls.Add(this.labelPositive, 1, 6);
            this.layoutPanel.Controls.Add(this.labelNegative, 1, 7);
            this.layoutPanel.Controls.Add(this.labelDisabled, 1, 8);
            this.layoutPanel.Controls.Add(this.SelColBackTop, 2, 2);
            this.layoutPanel.Controls.Add(this.SelColBackBottom, 2, 3);
            this.layoutPanel.Controls.Add(this.SelColFore, 2, 4);
            this.layoutPanel.Controls.Add(this.SelColGrid, 2, 5);
            this.layoutPanel.Controls.Add(this.SelColPos, 2, 6);
            this.layoutPanel.Controls.Add(this.SelColNeg, 2, 7);
            this.layoutPanel.Controls.Add(this.SelColDiseabled, 2, 8);
            this.layoutPanel.Name = "layoutPanel";
            // 
            // labelHeader
            // 
            resources.ApplyResources(this.labelHeader, "labelHeader");
            this.labelHeader.Name = "labelHeader";
            // 
            // labelBackTop
            // 
            resources.ApplyResources(this.labelBackTop, "labelBackTop");
            this.labelBackTop.Name = "labelBackTop";
            // 
            // labelBackBottom
            // 
            resources.ApplyResources(this.labelBackBottom, "labelBackBottom");
            this.labelBackBottom.Name = "labelBackBottom";
            // 
            // labelFore
            // 
            resources.ApplyResources(this.labelFore, "labelFore");
            this.labelFore.Name = "labelFore";
            // 
            // labelGrid
            // 
            resources.ApplyResources(this.labelGrid, "labelGrid");
            this.labelGrid.Name = "labelGrid";
            // 
            // labelPositive
            // 
            resources.ApplyResources(this.labelPositive, "labelPositive");
            this.labelPositive.Name = "labelPositive";
            // 
            // labelNegative
            // 
            resources.ApplyResources(this.labelNegative, "labelNegative");
            this.labelNegative.Name = "labelNegative";
            // 
            // labelDisabled
            // 
            resources.ApplyResources(this.labelDisabled, "labelDisabled");
            this.labelDisabled.Name = "labelDisabled";
            // 
            // SelColBackTop
            // 
            this.SelColBackTop.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.SelColBackTop, "SelColBackTop");
            this.SelColBackTop.Image = ((System.Drawing.Image)(resources.GetObject("SelColBackTop.Image")));
            this.SelColBackTop.Name = "SelColBackTop";
            this.SelColBackTop.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.SelColBackTop.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // SelColBackBottom
            // 
            this.SelColBackBottom.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.SelColBackBottom, "SelColBackBottom");
            this.SelColBackBottom.Image = ((System.Drawing.Image)(resources.GetObject("SelColBackBottom.Image")));
            this.SelColBackBottom.Name = "SelColBackBottom";
            this.SelColBackBottom.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.SelColBackBottom.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // SelColFore
            // 
            this.SelColFore.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.SelColFore, "SelColFore");
            this.SelColFore.Image = ((System.Drawing.Image)(resources.GetObject("SelColFore.Image")));
            this.SelColFore.Name = "SelColFore";
            this.SelColFore.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.SelColFore.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // SelColGrid
            // 
            this.SelColGrid.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.SelColGrid, "SelColGrid");
            this.SelColGrid.Image = ((System.Drawing.Image)(resources.GetObject("SelColGrid.Image")));
            this.SelColGrid.Name = "SelColGrid";
            this.SelColGrid.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.SelColGrid.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // SelColPos
            // 
            this.SelColPos.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.SelColPos, "SelColPos");
            this.SelColPos.Image = ((System.Drawing.Image)(resources.GetObject("SelColPos.Image")));
            this.SelColPos.Name = "SelColPos";
            this.SelColPos.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.SelColPos.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // SelColNeg
            // 
            this.SelColNeg.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.SelColNeg, "SelColNeg");
            this.SelColNeg.Image = ((System.Drawing.Image)(resources.GetObject("SelColNeg.Image")));
            this.SelColNeg.Name = "SelColNeg";
            this.SelColNeg.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.SelColNeg.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // SelColDiseabled
            // 
            this.SelColDiseabled.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.SelColDiseabled, "SelColDiseabled");
            this.SelColDiseabled.Image = ((System.Drawing.Image)(resources.GetObject("SelColDiseabled.Image")));
            this.SelColDiseabled.Name = "SelColDiseabled";
            this.SelColDiseabled.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.SelColDiseabled.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // panelEx
            // 
            this.panelEx.CanvasColor = System.Drawing.Color.Empty;
            this.panelEx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx.Controls.Add(this.layoutPanel);
            this.panelEx.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelEx, "panelEx");
            this.panelEx.Name = "panelEx";
            this.panelEx.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx.Style.GradientAngle = 90;
            // 
            // PortfolioLegColorsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx);
            this.Name = "PortfolioLegColorsControl";
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            this.panelEx.ResumeLayout(false);
            this.ResumeLayout(false);

        }

    }
}
