/*
 * Builds a modal dialog of themed labels, a checkbox, OK/Cancel buttons and a clickable picture,
 * with text and layout taken from the form's resources. The constructor then sets an optional icon
 * and a status text colour, callers read IsCheckBoxCleared afterwards, and clicking the picture
 * opens one of two web pages.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Cointegration
{
    internal sealed class HelpForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        public HelpForm()
        {
            this.InitializeComponent();

            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ThemeColorHex", "Icon");
            // If the icon file is absent, the form keeps its default icon.
            if (File.Exists(iconPath))
            {
                this.Icon = new System.Drawing.Icon(iconPath);
            }
            int lum = calneVo.Extensions.Luminance(DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor);
            // Luminance above 127 gives navy text; anything else, including exactly 127, gives
            // pale yellow.
            this.labelStatus_ctl.ForeColor = (lum > 127) ? System.Drawing.Color.Navy : System.Drawing.Color.FromArgb(255, 255, 192);
        }

        public bool IsCheckBoxCleared
        {
            // True when the box is unchecked.
            get { return !checkBoxX1_ctl.Checked; }
        }

        private void pictureBox_ctlClick(object sender, EventArgs e)
        {
            // A result of 0 opens the first page; any other value opens the localized one.
            if (PairsGridControl.ReadLanguage(295, 324) == 0)
            {
                Process.Start("https://vendor.example/missing-quotes/");
            }
            else
            {
                Process.Start("https://vendor.example/missing-quotes/localized/");
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only when disposing is true.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The buttons' DialogResult values close the dialog as OK or Cancel without any click
        /// handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HelpForm));
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            this.checkBoxX1_ctl = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.buttonX1_ctl = new DevComponents.DotNetBar.ButtonX();
            this.buttonX2_ctl = new DevComponents.DotNetBar.ButtonX();
            this.labelTitle_ctl = new System.Windows.Forms.Label();
            this.label1_ctl = new System.Windows.Forms.Label();
            this.label2_ctl = new System.Windows.Forms.Label();
            this.label3_ctl = new System.Windows.Forms.Label();
            this.labelStatus_ctl = new System.Windows.Forms.Label();
            this.pictureBox_ctl = new System.Windows.Forms.PictureBox();
            this.styleManagerAmbient1 = new DevComponents.DotNetBar.StyleManagerAmbient(this.components);
            this.panelEx1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_ctl)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.CanvasColor = System.Drawing.Color.Empty;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.tableLayoutPanel1);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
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
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.checkBoxX1_ctl, 1, 13);
            this.tableLayoutPanel1.Controls.Add(this.buttonX1_ctl, 3, 13);
            this.tableLayoutPanel1.Controls.Add(this.buttonX2_ctl, 4, 13);
            this.tableLayoutPanel1.Controls.Add(this.labelTitle_ctl, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1_ctl, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.label2_ctl, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.label3_ctl, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.labelStatus_ctl, 3, 11);
            this.tableLayoutPanel1.Controls.Add(this.pictureBox_ctl, 2, 12);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // checkBoxX1_ctl
            // 
            resources.ApplyResources(this.checkBoxX1_ctl, "checkBoxX1_ctl");
            this.checkBoxX1_ctl.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX1_ctl.Name = "checkBoxX1_ctl";
            this.checkBoxX1_ctl.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // buttonX1_ctl
            // 
            resources.ApplyResources(this.buttonX1_ctl, "buttonX1_ctl");
            this.buttonX1_ctl.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1_ctl.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonX1_ctl.Name = "buttonX1_ctl";
            this.buttonX1_ctl.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // buttonX2_ctl
            // 
            resources.ApplyResources(this.buttonX2_ctl, "buttonX2_ctl");
            this.buttonX2_ctl.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX2_ctl.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonX2_ctl.Name = "buttonX2_ctl";
            this.buttonX2_ctl.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // labelTitle_ctl
            // 
            resources.ApplyResources(this.labelTitle_ctl, "labelTitle_ctl");
            this.tableLayoutPanel1.SetColumnSpan(this.labelTitle_ctl, 4);
            this.labelTitle_ctl.Name = "labelTitle_ctl";
            // 
            // label1_ctl
            // 
            resources.ApplyResources(this.label1_ctl, "label1_ctl");
            this.tableLayoutPanel1.SetColumnSpan(this.label1_ctl, 4);
            this.label1_ctl.Name = "label1_ctl";
            // 
            // label2_ctl
            // 
            resources.ApplyResources(this.label2_ctl, "label2_ctl");
            this.tableLayoutPanel1.SetColumnSpan(this.label2_ctl, 4);
            this.label2_ctl.Name = "label2_ctl";
            // 
            // label3_ctl
            // 
            resources.ApplyResources(this.label3_ctl, "label3_ctl");
            this.tableLayoutPanel1.SetColumnSpan(this.label3_ctl, 4);
            this.label3_ctl.Name = "label3_ctl";
            // 
            // labelStatus_ctl
            // 
            resources.ApplyResources(this.labelStatus_ctl, "labelStatus_ctl");
            this.tableLayoutPanel1.SetColumnSpan(this.labelStatus_ctl, 2);
            this.styleManagerAmbient1.SetEnableAmbientSettings(this.labelStatus_ctl, DevComponents.DotNetBar.eAmbientSettings.BackColor | DevComponents.DotNetBar.eAmbientSettings.ForeColor);
            this.labelStatus_ctl.Name = "labelStatus_ctl";
            // 
            // pictureBox_ctl
            // 
            resources.ApplyResources(this.pictureBox_ctl, "pictureBox_ctl");
            this.pictureBox_ctl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox_ctl.Name = "pictureBox_ctl";
            this.tableLayoutPanel1.SetRowSpan(this.pictureBox_ctl, 3);
            this.pictureBox_ctl.TabStop = false;
            this.pictureBox_ctl.Click += new System.EventHandler(this.pictureBox_ctlClick);
            // 
            // FrmSequenceLength
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSequenceLength";
            this.panelEx1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_ctl)).EndInit();
            this.ResumeLayout(false);
        }

        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.ButtonX buttonX1_ctl;
        private System.Windows.Forms.Label label1_ctl;
        private System.Windows.Forms.Label labelStatus_ctl;
        private DevComponents.DotNetBar.StyleManagerAmbient styleManagerAmbient1;
        private System.Windows.Forms.PictureBox pictureBox_ctl;
        private System.ComponentModel.IContainer components;
        private beeUI.beeTableLayoutPanel tableLayoutPanel1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX1_ctl;
        private DevComponents.DotNetBar.ButtonX buttonX2_ctl;
        private System.Windows.Forms.Label labelTitle_ctl;
        private System.Windows.Forms.Label label2_ctl;
        private System.Windows.Forms.Label label3_ctl;

        /// <summary>
        /// Holds only fields, and nothing in this file reads them.
        /// </summary>
        internal sealed class PairHostState
        {
            internal beeUI.CrossHairHelper crossHair;
            internal int pairIndex;
            internal lorriTix.CointegrationPair pair;
            internal System.ComponentModel.IContainer components;

            internal PairHostState()
            {
            }
        }
    }
}
