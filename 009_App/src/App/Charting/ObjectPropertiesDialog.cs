/*
 * Lets the user pick a color, a line style and a width for a chart object. The constructor fills
 * the style list with five entries, each pairing a resource text with a LineStyle value. It then
 * loads the given settings into the public fields and the controls. After editing,
 * ReadFromControls copies the control values back into the fields, while WriteSettings writes them
 * straight into a ChartSeriesStyle. Both fall back to LineStyle.Solid when the selected style
 * cannot be read.
 */
using System.Drawing;
using System.Windows.Forms;
using unvell.D2DLib;
using DevComponents.DotNetBar;
using StockChartDX;

namespace App.Charting
{
    internal sealed partial class ObjectPropertiesDialog : UserControl
    {
        private ObjectType m_objectType;
        /// <summary>
        /// These public fields hold the values passed to the constructor until ReadFromControls
        /// overwrites them with the current control state.
        /// </summary>
        public D2DColor LineColor;
        public LineStyle SelectedLineStyle;
        public int LineWidth;
        private System.ComponentModel.IContainer components = null;
        
        public ObjectPropertiesDialog(ObjectType objectType, D2DColor color, LineStyle style, int width, System.Collections.Generic.List<object> parameters = null)
        {
            InitializeComponent();

            this.m_objectType = objectType;

            // The list is cleared before it is refilled, so these five styles are the only items
            // it holds.
            this.cboLineStyle.Items.Clear();
            this.cboLineStyle.Items.Add(new beeUI.ComboItem(miraFen.Resources.frmObjectProperties.GetMessageText(), LineStyle.Solid));
            this.cboLineStyle.Items.Add(new beeUI.ComboItem(miraFen.Resources.frmObjectProperties.GetCaptionText(), LineStyle.Dash));
            this.cboLineStyle.Items.Add(new beeUI.ComboItem(miraFen.Resources.frmObjectProperties.GetHintText(), LineStyle.Dot));
            this.cboLineStyle.Items.Add(new beeUI.ComboItem(miraFen.Resources.frmObjectProperties.GetHeaderText(), LineStyle.DashDot));
            this.cboLineStyle.Items.Add(new beeUI.ComboItem(miraFen.Resources.frmObjectProperties.GetFooterText(), LineStyle.DashDotDot));

            this.LineColor = color;
            this.SelectedLineStyle = style;
            this.LineWidth = width;

            this.cbpColor.SelectedColor = this.LineColor.ToGDIColor();
            beeUI.ComboItem.SetComboItem(this.cboLineStyle, (int)this.SelectedLineStyle);
            // The width goes into an input whose designer range is 1 to 50.
            this.intWidthInput.Value = this.LineWidth;
        }
        
        public void ReadFromControls()
        {
            this.LineColor = D2DColor.FromGDIColor((System.Drawing.Color)this.cbpColor.SelectedColor); // ToD2DColor: the fork converts with FromGDIColor
            try
            {
                // The cast fails when nothing is selected (SelectedItem is null) or when the item
                // is not a ComboItem; the catch turns any such exception into Solid.
                this.SelectedLineStyle = (LineStyle)((beeUI.ComboItem)this.cboLineStyle.SelectedItem).Value;
            }
            catch
            {
                this.SelectedLineStyle = LineStyle.Solid;
            }
            this.LineWidth = this.intWidthInput.Value;
        }
        
        /// <summary>
        /// Changes the caller's object in place and does nothing when it is null. It reads the
        /// controls directly and leaves LineColor, SelectedLineStyle and LineWidth unchanged, so
        /// call ReadFromControls as well if the fields must match.
        /// </summary>
        public void WriteSettings(ref ChartSeriesStyle args)
        {
            if (args != null)
            {
                args.Color = D2DColor.FromGDIColor(this.cbpColor.SelectedColor);
                try
                {
                    args.Style = (LineStyle)((beeUI.ComboItem)this.cboLineStyle.SelectedItem).Value;
                }
                catch
                {
                    args.Style = LineStyle.Solid;
                }
                args.Width = this.intWidthInput.Value;
            }
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjectPropertiesDialog));
            this.pnlLineStyle = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutPanel = new beeUI.beeTableLayoutPanel();
            this.lblWidth = new System.Windows.Forms.Label();
            this.lblColor = new System.Windows.Forms.Label();
            this.lblLineStyle = new System.Windows.Forms.Label();
            this.cbpColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.cboLineStyle = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.intWidthInput = new DevComponents.Editors.IntegerInput();
            this.pnlLineStyle.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.intWidthInput)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlLineStyle
            // 
            this.pnlLineStyle.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlLineStyle.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            resources.ApplyResources(this.pnlLineStyle, "pnlLineStyle");
            this.pnlLineStyle.Controls.Add(this.tableLayoutPanel);
            this.pnlLineStyle.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlLineStyle.Name = "pnlLineStyle";
            this.pnlLineStyle.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlLineStyle.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlLineStyle.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlLineStyle.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlLineStyle.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlLineStyle.Style.GradientAngle = 90;
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.lblWidth, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.lblColor, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.lblLineStyle, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.cbpColor, 3, 1);
            this.tableLayoutPanel.Controls.Add(this.cboLineStyle, 3, 2);
            this.tableLayoutPanel.Controls.Add(this.intWidthInput, 3, 3);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // lblWidth
            // 
            resources.ApplyResources(this.lblWidth, "lblWidth");
            this.tableLayoutPanel.SetColumnSpan(this.lblWidth, 2);
            this.lblWidth.Name = "lblWidth";
            // 
            // lblColor
            // 
            resources.ApplyResources(this.lblColor, "lblColor");
            this.tableLayoutPanel.SetColumnSpan(this.lblColor, 2);
            this.lblColor.Name = "lblColor";
            // 
            // lblLineStyle
            // 
            resources.ApplyResources(this.lblLineStyle, "lblLineStyle");
            this.tableLayoutPanel.SetColumnSpan(this.lblLineStyle, 2);
            this.lblLineStyle.Name = "lblLineStyle";
            // 
            // cbpColor
            // 
            this.cbpColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.cbpColor, "cbpColor");
            this.cbpColor.Image = ((System.Drawing.Image)(resources.GetObject("cbpColor.Image")));
            this.cbpColor.Name = "cbpColor";
            this.cbpColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.cbpColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cboLineStyle
            // 
            this.cboLineStyle.DisplayMember = "Text";
            this.tableLayoutPanel.SetColumnSpan(this.cboLineStyle, 2);
            resources.ApplyResources(this.cboLineStyle, "cboLineStyle");
            this.cboLineStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboLineStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLineStyle.ForeColor = System.Drawing.Color.Black;
            this.cboLineStyle.FormattingEnabled = true;
            this.cboLineStyle.Name = "cboLineStyle";
            this.cboLineStyle.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // intWidthInput
            // 
            this.tableLayoutPanel.SetColumnSpan(this.intWidthInput, 2);
            // 
            // 
            // 
            this.intWidthInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.intWidthInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.intWidthInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.intWidthInput, "intWidthInput");
            this.intWidthInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
            this.intWidthInput.MaxValue = 50;
            this.intWidthInput.MinValue = 1;
            this.intWidthInput.Name = "intWidthInput";
            this.intWidthInput.ShowUpDown = true;
            this.intWidthInput.Value = 1;
            // 
            // ctlObjectPropertiesAlert
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlLineStyle);
            this.Name = "ctlObjectPropertiesAlert";
            this.DoubleBuffered = true;
            this.pnlLineStyle.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.intWidthInput)).EndInit();
            this.ResumeLayout(false);
        }
        private DevComponents.DotNetBar.PanelEx pnlLineStyle;
        private beeUI.beeTableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Label lblWidth;
        private System.Windows.Forms.Label lblColor;
        private System.Windows.Forms.Label lblLineStyle;
        private DevComponents.DotNetBar.ColorPickerButton cbpColor;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cboLineStyle;
        /// <summary>
        /// Accepts whole numbers from 1 to 50 and starts at 1 until the constructor sets the width.
        /// </summary>
        private DevComponents.Editors.IntegerInput intWidthInput;
        #endregion
    }
}
