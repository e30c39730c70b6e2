/*
 * Shows a splash window with the application icon, a logo and the current year, and records on
 * close whether its check box was ticked. A static holder tracks the active instance and a static
 * flag keeps the check box state. Closing the form stores that state and clears the holder, while
 * the button only hides the window, so hiding leaves both statics untouched.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using IBApi;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using calneVo;
using System.Security;

namespace SymbolGrid
{
    sealed class SplashForm : MetroForm
    {
        private static readonly ThreadSafeObject<SplashForm> fActiveInstance;
        /// <summary>
        /// Copied from the check box each time the form closes, and stays false until the first
        /// close.
        /// </summary>
        private static bool fKeepCurrentSelection = false;

        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.PanelEx dockSite10;
        private beeUI.beeTableLayoutPanel MainTableLayoutPanel;
        private System.Windows.Forms.PictureBox LogoBox;
        private System.Windows.Forms.Label labelX2;
        private System.Windows.Forms.Label labelX3;
        private DevComponents.DotNetBar.Controls.CheckBoxX KeepCurrentSelection;
        private DevComponents.DotNetBar.ButtonX ActiveButton;
        private System.Windows.Forms.Label cpuSpeed;

        private SplashForm()
        {
            this.InitializeComponent();
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", "IB.ico");
            // Missing image files are skipped, which leaves the designer's default icon and an
            // empty logo box.
            if (File.Exists(path))
                this.Icon = new Icon(path);
            path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", "Logo.png");
            if (File.Exists(path))
                this.LogoBox.ImageLocation = path;
            // The "yyyy" format puts only the four-digit current year in this label.
            this.cpuSpeed.Text = DateTime.Now.ToString("yyyy");
            this.FormClosing += this.frmDownloadInteractiveBrokersTicks_FormClosing;
            this.ActiveButton.Click += this.ActiveButton_Click;
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashForm));
            this.dockSite10 = new DevComponents.DotNetBar.PanelEx();
            this.MainTableLayoutPanel = new beeUI.beeTableLayoutPanel();
            this.LogoBox = new System.Windows.Forms.PictureBox();
            this.labelX2 = new System.Windows.Forms.Label();
            this.labelX3 = new System.Windows.Forms.Label();
            this.KeepCurrentSelection = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.ActiveButton = new DevComponents.DotNetBar.ButtonX();
            this.cpuSpeed = new System.Windows.Forms.Label();
            this.dockSite10.SuspendLayout();
            this.MainTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LogoBox)).BeginInit();
            this.SuspendLayout();
            // 
            // dockSite10
            // 
            this.dockSite10.CanvasColor = System.Drawing.Color.Empty;
            this.dockSite10.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.dockSite10.Controls.Add(this.MainTableLayoutPanel);
            this.dockSite10.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.dockSite10, "dockSite10");
            this.dockSite10.Name = "dockSite10";
            this.dockSite10.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.dockSite10.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dockSite10.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.dockSite10.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.dockSite10.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.dockSite10.Style.GradientAngle = 90;
            // 
            // MainTableLayoutPanel
            // 
            resources.ApplyResources(this.MainTableLayoutPanel, "MainTableLayoutPanel");
            this.MainTableLayoutPanel.Controls.Add(this.LogoBox, 0, 1);
            this.MainTableLayoutPanel.Controls.Add(this.labelX2, 1, 1);
            this.MainTableLayoutPanel.Controls.Add(this.labelX3, 1, 2);
            this.MainTableLayoutPanel.Controls.Add(this.KeepCurrentSelection, 0, 4);
            this.MainTableLayoutPanel.Controls.Add(this.ActiveButton, 2, 4);
            this.MainTableLayoutPanel.Controls.Add(this.cpuSpeed, 3, 4);
            this.MainTableLayoutPanel.Name = "MainTableLayoutPanel";
            // 
            // LogoBox
            // 
            resources.ApplyResources(this.LogoBox, "LogoBox");
            this.LogoBox.Name = "LogoBox";
            this.MainTableLayoutPanel.SetRowSpan(this.LogoBox, 2);
            this.LogoBox.TabStop = false;
            // 
            // labelX2
            // 
            this.MainTableLayoutPanel.SetColumnSpan(this.labelX2, 3);
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            // 
            // labelX3
            // 
            resources.ApplyResources(this.labelX3, "labelX3");
            this.MainTableLayoutPanel.SetColumnSpan(this.labelX3, 3);
            this.labelX3.Name = "labelX3";
            // 
            // KeepCurrentSelection
            // 
            this.MainTableLayoutPanel.SetColumnSpan(this.KeepCurrentSelection, 2);
            // 
            // 
            // 
            this.KeepCurrentSelection.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.KeepCurrentSelection, "KeepCurrentSelection");
            this.KeepCurrentSelection.Name = "KeepCurrentSelection";
            this.KeepCurrentSelection.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            // 
            // ActiveButton
            // 
            this.ActiveButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.ActiveButton, "ActiveButton");
            this.ActiveButton.Name = "ActiveButton";
            this.ActiveButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            // 
            // cpuSpeed
            // 
            resources.ApplyResources(this.cpuSpeed, "cpuSpeed");
            this.MainTableLayoutPanel.SetColumnSpan(this.cpuSpeed, 2);
            this.cpuSpeed.Name = "cpuSpeed";
            // 
            // frmDownloadInteractiveBrokersTick
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dockSite10);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDownloadInteractiveBrokersTick";
            this.dockSite10.ResumeLayout(false);
            this.MainTableLayoutPanel.ResumeLayout(false);
            this.MainTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LogoBox)).EndInit();
            this.ResumeLayout(false);

        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(isDisposing);
        }

        [SecuritySafeCritical()]
        static SplashForm()
        {
            // Runs once before first use of the type, so the holder starts out empty.
            fActiveInstance = new ThreadSafeObject<SplashForm>(null);
            fKeepCurrentSelection = false;
        }

        /// <summary>
        /// Event Handler for the Form's Closing event. Is raised when the user tries to close the
        /// form.
        /// </summary>
        private void frmDownloadInteractiveBrokersTicks_FormClosing(object sender, FormClosingEventArgs e)
        {
            fKeepCurrentSelection = this.KeepCurrentSelection.Checked;
            fActiveInstance.Value = null;
        }

        private void ActiveButton_Click(object sender, EventArgs e)
        {
            // Hide does not raise FormClosing, so the check box state is not stored and the holder
            // keeps its value.
            this.Hide();
        }
    }
}
