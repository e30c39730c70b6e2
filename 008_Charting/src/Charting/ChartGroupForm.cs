/*
 * A dialog for editing a chart group. It shows the group's name, its image and its four boolean
 * flags (Symbol, TimeFrame, Indicators, Template) as check boxes. Clicking OK writes the check
 * states back into the same group object, so the caller sees the changes through its own reference
 * once the dialog closes. The parameterless constructor only builds the controls and sets the
 * icon, so with it OK has nothing to update.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using calneVo;

namespace Charting
{
    internal sealed class ChartGroupForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// The group under edit, set only by the second constructor; btnOK_Click writes into it.
        /// </summary>
        private ChartGroup _ChartGroup;

        public ChartGroupForm()
        {
            InitializeComponent();

            // The icon path is the application base directory plus two resolved strings; the icon
            // is set only if that file exists, otherwise the form keeps its default icon.
            var icon = AppDomain.CurrentDomain.BaseDirectory + beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(6, 8L, 1442576947, 3) + IndexRangeEventArgs.ResolveString(29, 5, 1836971037, 11L);
            if (System.IO.File.Exists(icon))
                this.Icon = new System.Drawing.Icon(icon);
        }

        public ChartGroupForm(ChartGroup ChartGroup)
        {
            InitializeComponent();

            object icon;
            icon = AppDomain.CurrentDomain.BaseDirectory + beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(14, 10L, 1442576947, 3) + IndexRangeEventArgs.ResolveString(13, 3, 1836971035, 2L);
            if (System.IO.File.Exists((string)icon))
                this.Icon = new Icon((string)icon);
            // Loads each flag into its check box; the group itself is not changed until OK is
            // clicked.
            lbName.Text = ChartGroup.Name;
            txtSymbol.Checked = ChartGroup.Symbol;
            txtTimeFrame.Checked = ChartGroup.TimeFrame;
            Indicators.Checked = ChartGroup.Indicators;
            Template.Checked = ChartGroup.Template;
            _ChartGroup = ChartGroup;
            // PictureBox.Load reads the image from the group's ImageFileName path.
            if (ChartGroup != null)
                picImage.Load(ChartGroup.ImageFileName);
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (_ChartGroup == null)
                return;
            // Cancel has no Click handler, so leaving with it keeps the group's flags as they
            // were.
            _ChartGroup.Symbol = this.txtSymbol.Checked;
            _ChartGroup.TimeFrame = this.txtTimeFrame.Checked;
            _ChartGroup.Indicators = Indicators.Checked;
            _ChartGroup.Template = Template.Checked;
        }

        private void frmSelectChart_Shown(object sender, EventArgs e)
        {
            // Sets a fixed 330x190 size when the form is first shown, after the resource values
            // applied in InitializeComponent.
            this.Size = new Size(330,190);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartGroupForm));
            this.tlpOuter = new beeUI.beeTableLayoutPanel();
            this.lbName = new System.Windows.Forms.Label();
            this.lbSymbol = new System.Windows.Forms.Label();
            this.lbTimeFrame = new System.Windows.Forms.Label();
            this.lbIndicators = new System.Windows.Forms.Label();
            this.lbTemplate = new System.Windows.Forms.Label();
            this.btnOK = new DevComponents.DotNetBar.ButtonX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.picImage = new System.Windows.Forms.PictureBox();
            this.txtSymbol = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.txtTimeFrame = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.Indicators = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.Template = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.tlpOuter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpOuter
            // 
            resources.ApplyResources(this.tlpOuter, "tlpOuter");
            this.tlpOuter.Controls.Add(this.lbName, 1, 0);
            this.tlpOuter.Controls.Add(this.lbSymbol, 1, 1);
            this.tlpOuter.Controls.Add(this.lbTimeFrame, 1, 2);
            this.tlpOuter.Controls.Add(this.lbIndicators, 1, 3);
            this.tlpOuter.Controls.Add(this.lbTemplate, 1, 4);
            this.tlpOuter.Controls.Add(this.btnOK, 2, 6);
            this.tlpOuter.Controls.Add(this.btnCancel, 3, 6);
            this.tlpOuter.Controls.Add(this.picImage, 0, 0);
            this.tlpOuter.Controls.Add(this.txtSymbol, 3, 1);
            this.tlpOuter.Controls.Add(this.txtTimeFrame, 3, 2);
            this.tlpOuter.Controls.Add(this.Indicators, 3, 3);
            this.tlpOuter.Controls.Add(this.Template, 3, 4);
            this.tlpOuter.Name = "tlpOuter";
            // 
            // lbName
            // 
            resources.ApplyResources(this.lbName, "lbName");
            this.tlpOuter.SetColumnSpan(this.lbName, 3);
            this.lbName.Name = "lbName";
            // 
            // lbSymbol
            // 
            resources.ApplyResources(this.lbSymbol, "lbSymbol");
            this.tlpOuter.SetColumnSpan(this.lbSymbol, 2);
            this.lbSymbol.Name = "lbSymbol";
            // 
            // lbTimeFrame
            // 
            resources.ApplyResources(this.lbTimeFrame, "lbTimeFrame");
            this.tlpOuter.SetColumnSpan(this.lbTimeFrame, 2);
            this.lbTimeFrame.Name = "lbTimeFrame";
            // 
            // lbIndicators
            // 
            resources.ApplyResources(this.lbIndicators, "lbIndicators");
            this.tlpOuter.SetColumnSpan(this.lbIndicators, 2);
            this.lbIndicators.Name = "lbIndicators";
            // 
            // lbTemplate
            // 
            resources.ApplyResources(this.lbTemplate, "lbTemplate");
            this.tlpOuter.SetColumnSpan(this.lbTemplate, 2);
            this.lbTemplate.Name = "lbTemplate";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // picImage
            // 
            resources.ApplyResources(this.picImage, "picImage");
            this.picImage.Name = "picImage";
            this.picImage.TabStop = false;
            // 
            // txtSymbol
            // 
            resources.ApplyResources(this.txtSymbol, "txtSymbol");
            // 
            // 
            // 
            this.txtSymbol.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtSymbol.Name = "txtSymbol";
            this.txtSymbol.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // txtTimeFrame
            // 
            resources.ApplyResources(this.txtTimeFrame, "txtTimeFrame");
            // 
            // 
            // 
            this.txtTimeFrame.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtTimeFrame.Name = "txtTimeFrame";
            this.txtTimeFrame.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // Indicators
            // 
            resources.ApplyResources(this.Indicators, "Indicators");
            // 
            // 
            // 
            this.Indicators.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.Indicators.Name = "Indicators";
            this.Indicators.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // Template
            // 
            resources.ApplyResources(this.Template, "Template");
            // 
            // 
            // 
            this.Template.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.Template.Name = "Template";
            this.Template.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // panelEx1
            // 
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.tlpOuter);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // ChartGroupForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSelectChartGroup";
            this.Shown += new System.EventHandler(this.frmSelectChart_Shown);
            this.tlpOuter.ResumeLayout(false);
            this.tlpOuter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.ComponentModel.IContainer components = null;
        private beeUI.beeTableLayoutPanel tlpOuter;
        private System.Windows.Forms.Label lbName;
        private System.Windows.Forms.Label lbSymbol;
        private System.Windows.Forms.Label lbTimeFrame;
        private DevComponents.DotNetBar.ButtonX btnCancel;
        private DevComponents.DotNetBar.ButtonX btnOK;
        private System.Windows.Forms.PictureBox picImage;
        private System.Windows.Forms.Label lbIndicators;
        private System.Windows.Forms.Label lbTemplate;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        /// <summary>
        /// Despite the txt prefix, these are check boxes.
        /// </summary>
        private DevComponents.DotNetBar.Controls.CheckBoxX txtSymbol;
        private DevComponents.DotNetBar.Controls.CheckBoxX txtTimeFrame;
        private DevComponents.DotNetBar.Controls.CheckBoxX Indicators;
        private DevComponents.DotNetBar.Controls.CheckBoxX Template;
    }
}
