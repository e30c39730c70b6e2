/*
 * Builds a fixed-size dialog with labels, two text boxes and OK/Cancel buttons, and lets other
 * threads run the OK handler.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace SecurityGrid
{
    internal sealed partial class LegendForm
    {
        /// <summary>
        /// Designer-generated method.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LegendForm));
            this.controls.InfoLabel = new System.Windows.Forms.Label();
            this.controls.LayoutPanel = new beeUI.beeTableLayoutPanel();
            this.captionLabel = new System.Windows.Forms.Label();
            this.controls.Picture = new System.Windows.Forms.PictureBox();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.codeTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.valueTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.okButton = new DevComponents.DotNetBar.ButtonX();
            this.cancelButton = new DevComponents.DotNetBar.ButtonX();
            this.canvasPanel = new DevComponents.DotNetBar.PanelEx();
            this.controls.LayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.controls.Picture)).BeginInit();
            this.canvasPanel.SuspendLayout();
            this.SuspendLayout();
            // controls.InfoLabel
            resources.ApplyResources(this.controls.InfoLabel, "lblMarket");
            this.controls.InfoLabel.Name = "lblMarket";
            // controls.LayoutPanel
            this.controls.LayoutPanel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.controls.LayoutPanel, "mainLayout");
            this.controls.LayoutPanel.Controls.Add(this.controls.InfoLabel, 1, 2);
            this.controls.LayoutPanel.Controls.Add(this.captionLabel, 1, 3);
            this.controls.LayoutPanel.Controls.Add(this.controls.Picture, 1, 1);
            this.controls.LayoutPanel.Controls.Add(this.descriptionLabel, 1, 5);
            this.controls.LayoutPanel.Controls.Add(this.codeTextBox, 2, 2);
            this.controls.LayoutPanel.Controls.Add(this.valueTextBox, 2, 3);
            this.controls.LayoutPanel.Controls.Add(this.okButton, 2, 5);
            this.controls.LayoutPanel.Controls.Add(this.cancelButton, 4, 5);
            this.controls.LayoutPanel.Name = "mainLayout";
            // captionLabel
            resources.ApplyResources(this.captionLabel, "lblTitle");
            this.captionLabel.Name = "lblTitle";
            // controls.Picture
            this.controls.LayoutPanel.SetColumnSpan(this.controls.Picture, 5);
            resources.ApplyResources(this.controls.Picture, "picMain");
            this.controls.Picture.Name = "picMain";
            this.controls.Picture.TabStop = false;
            // descriptionLabel
            resources.ApplyResources(this.descriptionLabel, "lblTime");
            this.descriptionLabel.Name = "lblTime";
            // codeTextBox
            this.codeTextBox.Border.Class = "TextBoxBorder";
            this.codeTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.controls.LayoutPanel.SetColumnSpan(this.codeTextBox, 4);
            resources.ApplyResources(this.codeTextBox, "txtName");
            this.codeTextBox.Name = "txtName";
            this.codeTextBox.PreventEnterBeep = true;
            this.codeTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnNameDown);
            // valueTextBox
            this.valueTextBox.Border.Class = "TextBoxBorder";
            this.valueTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.controls.LayoutPanel.SetColumnSpan(this.valueTextBox, 4);
            resources.ApplyResources(this.valueTextBox, "txtId");
            this.valueTextBox.Name = "txtId";
            this.valueTextBox.PreventEnterBeep = true;
            this.valueTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnIdDown);
            // okButton
            this.okButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.controls.LayoutPanel.SetColumnSpan(this.okButton, 2);
            resources.ApplyResources(this.okButton, "btnOK");
            this.okButton.Name = "btnOK";
            this.okButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.okButton.Click += new System.EventHandler(this.OnOkClick);
            // cancelButton
            this.cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.controls.LayoutPanel.SetColumnSpan(this.cancelButton, 2);
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "btnCancel");
            this.cancelButton.Name = "btnCancel";
            this.cancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // canvasPanel
            this.canvasPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.canvasPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.canvasPanel.Controls.Add(this.controls.LayoutPanel);
            this.canvasPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.canvasPanel, "mainPanel_Fill");
            this.canvasPanel.Name = "mainPanel_Fill";
            this.canvasPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.canvasPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.canvasPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.canvasPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.canvasPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.canvasPanel.Style.GradientAngle = 90;
            // LegendForm
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.canvasPanel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMarkets";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.OnLoad);
            this.controls.LayoutPanel.ResumeLayout(false);
            this.controls.LayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.controls.Picture)).EndInit();
            this.canvasPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void InvokeOnUiThread()
        {
            // Invoke blocks the caller until NotifyChanged has run on the thread that owns the
            // form's handle.
            Invoke(new MethodInvoker(NotifyChanged));
        }

        private void NotifyChanged()
        {
            OnOkClick(this, EventArgs.Empty);
        }
    }
}
