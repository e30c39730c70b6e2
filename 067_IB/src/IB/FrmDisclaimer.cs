/*
 * Shows a fixed-size dialog whose text and layout come from resources; closing it by any route
 * saves the checkbox state to beeSettings.IB.ShowDisclaimer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;

namespace IB
{
    public class FrmDisclaimer : MetroForm
    {
        private beeTableLayoutPanel tableLayoutPanel;
        private ButtonX closeButton;
        private PanelEx contentPanel;
        private IContainer Components = null;
        private Label StatusLabel;
        private PictureBox Logo;
        private CheckBoxX EnableCheckBox;

        public FrmDisclaimer()
        {
            InitializeComponent();

            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "", "");
            // A custom icon is set only when the file exists; otherwise the form keeps its current
            // icon.
            if (File.Exists(iconPath))
            {
                Icon = new Icon(iconPath);
            }

            FormClosing += FrmDisclaimer_FormClosing;
            closeButton.Click += CloseButton_Click;
        }

        private void FrmDisclaimer_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, including the title-bar button; a checked box stores false, an
            // unchecked one true.
            beeSettings.IB.ShowDisclaimer = !EnableCheckBox.Checked;
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && Components != null)
            {
                Components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended until every control is configured, then resumed so the table
        /// arranges its cells once.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmDisclaimer));
            tableLayoutPanel = new beeTableLayoutPanel();
            StatusLabel = new Label();
            Logo = new PictureBox();
            EnableCheckBox = new CheckBoxX();
            closeButton = new ButtonX();
            contentPanel = new PanelEx();
            tableLayoutPanel.SuspendLayout();
            ((ISupportInitialize)Logo).BeginInit();
            contentPanel.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(tableLayoutPanel, "tableLayoutPanel");
            tableLayoutPanel.Controls.Add(StatusLabel, 0, 0);
            tableLayoutPanel.Controls.Add(Logo, 0, 1);
            tableLayoutPanel.Controls.Add(EnableCheckBox, 0, 3);
            tableLayoutPanel.Controls.Add(closeButton, 1, 3);
            tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // StatusLabel
            // 
            resources.ApplyResources(StatusLabel, "StatusLabel");
            tableLayoutPanel.SetColumnSpan(StatusLabel, 2);
            StatusLabel.Name = "StatusLabel";
            // 
            // Logo
            // 
            resources.ApplyResources(Logo, "Logo");
            tableLayoutPanel.SetColumnSpan(Logo, 2);
            Logo.Name = "Logo";
            Logo.TabStop = false;
            // 
            // EnableCheckBox
            // 
            resources.ApplyResources(EnableCheckBox, "EnableCheckBox");
            EnableCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
            EnableCheckBox.Name = "EnableCheckBox";
            EnableCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // closeButton
            // 
            resources.ApplyResources(closeButton, "closeButton");
            closeButton.AccessibleRole = AccessibleRole.PushButton;
            closeButton.Name = "closeButton";
            closeButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // contentPanel
            // 
            resources.ApplyResources(contentPanel, "contentPanel");
            contentPanel.CanvasColor = Color.Empty;
            contentPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            contentPanel.Controls.Add(tableLayoutPanel);
            contentPanel.DisabledBackColor = Color.Empty;
            contentPanel.Name = "contentPanel";
            contentPanel.Style.Alignment = StringAlignment.Center;
            contentPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            contentPanel.Style.Border = eBorderType.SingleLine;
            contentPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            contentPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            contentPanel.Style.GradientAngle = 90;
            // 
            // FrmDisclaimer
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(contentPanel);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmDisclaimer";
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ((ISupportInitialize)Logo).EndInit();
            contentPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
