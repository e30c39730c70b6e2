/*
 * Builds a bordered panel whose table pairs labels with eleven color picker buttons, taking texts
 * and layout from resources.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Charting
{
    sealed partial class ColorPickerPanel : UserControl
    {

        private beeChart.Resources.frmStrategySettings.LabelSet labels = new beeChart.Resources.frmStrategySettings.LabelSet();

        public ColorPickerPanel()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorPickerPanel));
            this.tableLayoutPanel2 = new beeUI.beeTableLayoutPanel();
            this.label62 = new System.Windows.Forms.Label();
            this.labels.FirstLabel = new System.Windows.Forms.Label();
            this.labels.SecondLabel = new System.Windows.Forms.Label();
            this.labels.ThirdLabel = new System.Windows.Forms.Label();
            this.labels.FourthLabel = new System.Windows.Forms.Label();
            this.label63 = new System.Windows.Forms.Label();
            this.labels.FifthLabel = new System.Windows.Forms.Label();
            this.label64 = new System.Windows.Forms.Label();
            this.StatusLabel = new System.Windows.Forms.Label();
            this.label65 = new System.Windows.Forms.Label();
            this.label66 = new System.Windows.Forms.Label();
            this.panelEx50 = new DevComponents.DotNetBar.PanelEx();
            this.TextColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.FillColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.HoverColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.PressedColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.SelectedColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.DisabledColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.ShadowColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.HighlightColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.GradientColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.AccentColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.ChartColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.tableLayoutPanel2.SuspendLayout();
            this.panelEx50.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.label62, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.labels.FirstLabel, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this.labels.SecondLabel, 1, 6);
            this.tableLayoutPanel2.Controls.Add(this.labels.ThirdLabel, 1, 7);
            this.tableLayoutPanel2.Controls.Add(this.labels.FourthLabel, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.label63, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.labels.FifthLabel, 1, 10);
            this.tableLayoutPanel2.Controls.Add(this.label64, 1, 5);
            this.tableLayoutPanel2.Controls.Add(this.StatusLabel, 1, 11);
            this.tableLayoutPanel2.Controls.Add(this.label65, 1, 8);
            this.tableLayoutPanel2.Controls.Add(this.label66, 1, 9);
            this.tableLayoutPanel2.Controls.Add(this.TextColorButton, 3, 1);
            this.tableLayoutPanel2.Controls.Add(this.FillColorButton, 3, 2);
            this.tableLayoutPanel2.Controls.Add(this.HoverColorButton, 3, 3);
            this.tableLayoutPanel2.Controls.Add(this.PressedColorButton, 3, 4);
            this.tableLayoutPanel2.Controls.Add(this.SelectedColorButton, 3, 5);
            this.tableLayoutPanel2.Controls.Add(this.DisabledColorButton, 3, 6);
            this.tableLayoutPanel2.Controls.Add(this.ShadowColorButton, 3, 7);
            this.tableLayoutPanel2.Controls.Add(this.HighlightColorButton, 3, 8);
            this.tableLayoutPanel2.Controls.Add(this.GradientColorButton, 3, 9);
            this.tableLayoutPanel2.Controls.Add(this.AccentColorButton, 3, 10);
            this.tableLayoutPanel2.Controls.Add(this.ChartColorButton, 3, 11);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // label62
            // 
            resources.ApplyResources(this.label62, "label62");
            this.label62.Name = "label62";
            // 
            // apbArnaudLegouxMovingAverage
            // 
            resources.ApplyResources(this.labels.FirstLabel, "apbArnaudLegouxMovingAverage");
            this.labels.FirstLabel.Name = "label1";
            // 
            // apbConnterOfGravity
            // 
            resources.ApplyResources(this.labels.SecondLabel, "apbCenterOfGravity");
            this.labels.SecondLabel.Name = "label2";
            // 
            // apbChandeMomentum
            // 
            resources.ApplyResources(this.labels.ThirdLabel, "apbChandeMomentum");
            this.labels.ThirdLabel.Name = "label3";
            // 
            // apbCoppock
            // 
            resources.ApplyResources(this.labels.FourthLabel, "apbCoppock");
            this.labels.FourthLabel.Name = "label4";
            // 
            // label63
            // 
            resources.ApplyResources(this.label63, "label63");
            this.label63.Name = "label63";
            // 
            // apbCrossTradingSystemConfirmation
            // 
            resources.ApplyResources(this.labels.FifthLabel, "apbCrossTradingSystemConfirmation");
            this.labels.FifthLabel.Name = "label5";
            // 
            // label64
            // 
            resources.ApplyResources(this.label64, "label64");
            this.label64.Name = "label64";
            // 
            // lbl_label101
            // 
            resources.ApplyResources(this.StatusLabel, "lbl_label101");
            this.StatusLabel.Name = "lbl_label101";
            // 
            // label65
            // 
            resources.ApplyResources(this.label65, "label65");
            this.label65.Name = "label65";
            // 
            // label66
            // 
            resources.ApplyResources(this.label66, "label66");
            this.label66.Name = "label66";
            // 
            // panelEx50
            // 
            this.panelEx50.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx50.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx50.Controls.Add(this.tableLayoutPanel2);
            this.panelEx50.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelEx50, "panelEx50");
            this.panelEx50.Name = "panelEx50";
            this.panelEx50.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx50.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx50.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx50.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx50.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx50.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx50.Style.GradientAngle = 90;
            // 
            // cpbArrangedLevels
            // 
            this.TextColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.TextColorButton, "cpbArrangedLevels");
            this.TextColorButton.Image = ((System.Drawing.Image)(resources.GetObject("cpbArrangedLevels.Image")));
            this.TextColorButton.Name = "cpbArrangedLevels";
            this.TextColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.TextColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cpbAesthetic
            // 
            this.FillColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.FillColorButton, "cpbAesthetic");
            this.FillColorButton.Image = ((System.Drawing.Image)(resources.GetObject("cpbAesthetic.Image")));
            this.FillColorButton.Name = "cpbAesthetic";
            this.FillColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.FillColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cpbAccelertion
            // 
            this.HoverColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.HoverColorButton, "cpbAccelertion");
            this.HoverColorButton.Image = ((System.Drawing.Image)(resources.GetObject("cpbAccelertion.Image")));
            this.HoverColorButton.Name = "cpbAccelertion";
            this.HoverColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.HoverColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cpbAccelerationImpulseSystem
            // 
            this.PressedColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.PressedColorButton, "cpbAccelerationImpulseSystem");
            this.PressedColorButton.Image = ((System.Drawing.Image)(resources.GetObject("cpbAccelerationImpulseSystem.Image")));
            this.PressedColorButton.Name = "cpbAccelerationImpulseSystem";
            this.PressedColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.PressedColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cpbAccelerationUnderlyingVelocity
            // 
            this.SelectedColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.SelectedColorButton, "cpbAccelerationUnderlyingVelocity");
            this.SelectedColorButton.Image = ((System.Drawing.Image)(resources.GetObject("cpbAccelerationUnderlyingVelocity.Image")));
            this.SelectedColorButton.Name = "cpbAccelerationUnderlyingVelocity";
            this.SelectedColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.SelectedColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cpbLinearRegressionRelation
            // 
            this.DisabledColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.DisabledColorButton, "cpbLinearRegressionRelation");
            this.DisabledColorButton.Image = ((System.Drawing.Image)(resources.GetObject("cpbLinearRegressionRelation.Image")));
            this.DisabledColorButton.Name = "cpbLinearRegressionRelation";
            this.DisabledColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.DisabledColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cpbFisherTransform
            // 
            this.ShadowColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.ShadowColorButton, "cpbFisherTransform");
            this.ShadowColorButton.Image = ((System.Drawing.Image)(resources.GetObject("cpbFisherTransform.Image")));
            this.ShadowColorButton.Name = "cpbFisherTransform";
            this.ShadowColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.ShadowColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cpbIchimoku
            // 
            this.HighlightColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.HighlightColorButton, "cpbIchimoku");
            this.HighlightColorButton.Image = ((System.Drawing.Image)(resources.GetObject("cpbIchimoku.Image")));
            this.HighlightColorButton.Name = "cpbIchimoku";
            this.HighlightColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.HighlightColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cpbKDJ
            // 
            this.GradientColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.GradientColorButton, "cpbKDJ");
            this.GradientColorButton.Image = ((System.Drawing.Image)(resources.GetObject("cpbKDJ.Image")));
            this.GradientColorButton.Name = "cpbKDJ";
            this.GradientColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.GradientColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cpbKlinger
            // 
            this.AccentColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.AccentColorButton, "cpbKlinger");
            this.AccentColorButton.Image = ((System.Drawing.Image)(resources.GetObject("cpbKlinger.Image")));
            this.AccentColorButton.Name = "cpbKlinger";
            this.AccentColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.AccentColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cpbChartColor
            // 
            this.ChartColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.ChartColorButton, "cpbChartColor");
            this.ChartColorButton.Image = ((System.Drawing.Image)(resources.GetObject("cpbChartColor.Image")));
            this.ChartColorButton.Name = "cpbChartColor";
            this.ChartColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.ChartColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ctlStrategySettingsIndicators
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx50);
            this.DoubleBuffered = true;
            this.Name = "ctlStrategySettingsIndicators";
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panelEx50.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }

}
