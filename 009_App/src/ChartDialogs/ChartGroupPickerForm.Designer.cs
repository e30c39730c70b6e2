using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using beeUI;

namespace ChartDialogs
{
    internal sealed partial class ChartGroupPickerForm : MetroForm
    {
        private IContainer components = null;
        private beeTableLayoutPanel tableLayoutPanel;
        private PanelEx Content;
        private ButtonX btnApply;
        private ButtonX btnOK;
        private ButtonX btnCancel;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartGroupPickerForm));

            Content = new PanelEx();
            tableLayoutPanel = new beeUI.beeTableLayoutPanel();
            btnApply = new ButtonX();
            btnOK = new ButtonX();
            btnCancel = new ButtonX();
            Content.SuspendLayout();
            tableLayoutPanel.SuspendLayout();
            SuspendLayout();
            //
            //Content
            //
            resources.ApplyResources(Content, "Content");
            Content.CanvasColor = System.Drawing.Color.Empty;
            Content.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            Content.Controls.Add(tableLayoutPanel);
            Content.DisabledBackColor = System.Drawing.Color.Empty;
            Content.Name = "Content";
            Content.Style.Alignment = StringAlignment.Center;
            Content.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            Content.Style.Border = eBorderType.SingleLine;
            Content.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            Content.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            Content.Style.GradientAngle = 90;
            //
            // tableLayoutPanel
            // 
            resources.ApplyResources(tableLayoutPanel, "tableLayoutPanel");
            tableLayoutPanel.Controls.Add(btnApply, 0, 1);
            tableLayoutPanel.Controls.Add(btnOK, 2, 1);
            tableLayoutPanel.Controls.Add(btnCancel, 3, 1);
            tableLayoutPanel.Name = "tableLayoutPanel";
            //
            // btnApply
            //
            resources.ApplyResources(btnApply, "btnApply");
            btnApply.AccessibleRole = AccessibleRole.PushButton;
            btnApply.Name = "btnApply";
            btnApply.Style = eDotNetBarStyle.StyleManagerControlled;
            btnApply.Click += new System.EventHandler(btnApply_Click);
            //
            // btnOK
            //
            resources.ApplyResources(btnOK, "btnOK");
            btnOK.AccessibleRole = AccessibleRole.PushButton;
            btnOK.Name = "btnOK";
            btnOK.Style = eDotNetBarStyle.StyleManagerControlled;
            btnOK.Click += new System.EventHandler(btnOK_Click);
            //
            // btnCancel
            //
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.AccessibleRole = AccessibleRole.PushButton;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            btnCancel.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // Form
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(Content);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmSelectChartGroup";
            Content.ResumeLayout(false);
            tableLayoutPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
