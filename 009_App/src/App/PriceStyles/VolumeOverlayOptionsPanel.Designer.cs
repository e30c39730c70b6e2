namespace App.PriceStyles
{
    using beeUI;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.Editors;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    internal sealed partial class VolumeOverlayOptionsPanel
    {
        private IContainer components;
        private PanelEx panelEx1;
        private Label label2;
        private ColorPickerButton colorPickerButton1;
        private beeDoubleInput beeDoubleInput1;
        private beeTableLayoutPanel tableLayoutPanel1;
        private ComboBoxEx optWTimeFrame;
        private ColorPickerButton optWhere;
        private Label label3;

        protected override void Dispose(bool _disposing)
        {
            if (_disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(_disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(VolumeOverlayOptionsPanel));
            this.panelEx1 = new PanelEx();
            this.tableLayoutPanel1 = new beeTableLayoutPanel();
            base.IntrabarsLabel = new Label();
            this.label2 = new Label();
            this.optWTimeFrame = new ComboBoxEx();
            this.optWhere = new ColorPickerButton();
            this.colorPickerButton1 = new ColorPickerButton();
            this.label3 = new Label();
            base.ColorLabel = new Label();
            this.beeDoubleInput1 = new beeDoubleInput();
            this.panelEx1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize) this.beeDoubleInput1).BeginInit();
            base.SuspendLayout();
            this.panelEx1.CanvasColor = Color.Empty;
            this.panelEx1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.tableLayoutPanel1);
            this.panelEx1.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(base.IntrabarsLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.optWTimeFrame, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.optWhere, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.colorPickerButton1, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(base.ColorLabel, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.beeDoubleInput1, 1, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            resources.ApplyResources(base.IntrabarsLabel, "label1");
            base.IntrabarsLabel.Name = "label1";
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.tableLayoutPanel1.SetColumnSpan(this.optWTimeFrame, 2);
            this.optWTimeFrame.DisplayMember = "Text";
            resources.ApplyResources(this.optWTimeFrame, "optWTimeFrame");
            this.optWTimeFrame.DrawMode = DrawMode.OwnerDrawFixed;
            this.optWTimeFrame.DropDownStyle = ComboBoxStyle.DropDownList;
            this.optWTimeFrame.FormattingEnabled = true;
            this.optWTimeFrame.Name = "optWTimeFrame";
            this.optWTimeFrame.Style = eDotNetBarStyle.StyleManagerControlled;
            this.optWhere.AccessibleRole = AccessibleRole.PushButton;
            this.optWhere.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.optWhere, "optWhere");
            this.optWhere.Image = (Image) resources.GetObject("optWhere.Image");
            this.optWhere.Name = "optWhere";
            this.optWhere.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.optWhere.Style = eDotNetBarStyle.StyleManagerControlled;
            this.colorPickerButton1.AccessibleRole = AccessibleRole.PushButton;
            this.colorPickerButton1.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.colorPickerButton1, "colorPickerButton1");
            this.colorPickerButton1.Image = (Image) resources.GetObject("colorPickerButton1.Image");
            this.colorPickerButton1.Name = "colorPickerButton1";
            this.colorPickerButton1.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.colorPickerButton1.Style = eDotNetBarStyle.StyleManagerControlled;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            resources.ApplyResources(base.ColorLabel, "label4");
            base.ColorLabel.Name = "label4";
            this.beeDoubleInput1.AllowEmptyState = false;
            this.beeDoubleInput1.AutoSetDisplayFormat = true;
            this.beeDoubleInput1.AutoSetIncrement = false;
            this.beeDoubleInput1.BackgroundStyle.Class = "DateTimeInputBackground";
            this.beeDoubleInput1.BackgroundStyle.CornerType = eCornerType.Square;
            this.beeDoubleInput1.ButtonFreeText.Shortcut = eShortcut.F2;
            this.tableLayoutPanel1.SetColumnSpan(this.beeDoubleInput1, 2);
            this.beeDoubleInput1.DisplayFormat = "###.##";
            resources.ApplyResources(this.beeDoubleInput1, "beeDoubleInput1");
            this.beeDoubleInput1.Increment = 1.0;
            this.beeDoubleInput1.MinValue = 1E-08;
            this.beeDoubleInput1.Name = "beeDoubleInput1";
            this.beeDoubleInput1.ShowUpDown = true;
            this.beeDoubleInput1.Value = 1.0;
            this.beeDoubleInput1.ValueChangedTrigger = eTriggerType.LostFocus;
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.panelEx1);
            base.Name = "ctlVolumeOverlaysControl";
            this.panelEx1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize) this.beeDoubleInput1).EndInit();
            base.ResumeLayout(false);
        }
    }
}
