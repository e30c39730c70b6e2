/*
 * Builds a settings panel as a grid inside a bordered panelEx1: labels sit in column 1 with
 * headers in row 1, color pickers in column 2 on rows 2 to 12, and transparency inputs in column 3
 * on rows 9 to 12. Text, sizes and images come from the control's resources by key. Layout and the
 * inputs' initialization stay suspended until every property is set.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;

namespace PortfolioCharts
{
	internal sealed partial class GreeksSettingsControl : UserControl
	{
        #region Components and Controls

        private System.ComponentModel.IContainer components;
        private beeUI.beeTableLayoutPanel tableLayoutPanelGreeksMesh;
        private Label label17;
        private Label label18;
        private Label label19;
        private Label label20;
        private Label label21;
        private Label label24;
        private Label label23;
        private Label label22;
        private Label label35;
        private Label label34;
        private Label label32;
        private Label label33;
        private Label label28;
        private ColorPickerButton colorPickerMarkerPrimary;
        private ColorPickerButton colorPickerMarkerSecondary;
        private ColorPickerButton colorPickerHedgePositive;
        private ColorPickerButton colorPickerHedgeNegative;
        /// <summary>
        /// Its Name and resource key are colorPickerButtonPositiveThetaColor, and the keys for the
        /// pickers through colorPickerRho also differ from their field names, so edit resources by
        /// key.
        /// </summary>
        private ColorPickerButton colorPickerGreeks;
        private ColorPickerButton colorPickerPositiveValues;
        private ColorPickerButton colorPickerNegativeValues;
        private ColorPickerButton colorPickerDelta;
        private ColorPickerButton colorPickerTheta;
        private ColorPickerButton colorPickerVega;
        private ColorPickerButton colorPickerRho;
        /// <summary>
        /// Each transparency input allows 0 to 255 and starts at 255, one beside each picker in
        /// rows 9 to 12.
        /// </summary>
        private DevComponents.Editors.IntegerInput integerInputDeltaTransparency;
        private DevComponents.Editors.IntegerInput integerInputThetaTransparency;
        private DevComponents.Editors.IntegerInput integerInputVegaTransparency;
        private DevComponents.Editors.IntegerInput integerInputRhoTransparency;
        private DevComponents.DotNetBar.PanelEx panelEx1;

        #endregion

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GreeksSettingsControl));
			this.tableLayoutPanelGreeksMesh = new beeUI.beeTableLayoutPanel();
			this.label17 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.label24 = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.label35 = new System.Windows.Forms.Label();
			this.label34 = new System.Windows.Forms.Label();
			this.label32 = new System.Windows.Forms.Label();
			this.label33 = new System.Windows.Forms.Label();
			this.label28 = new System.Windows.Forms.Label();
			this.colorPickerMarkerPrimary = new DevComponents.DotNetBar.ColorPickerButton();
			this.colorPickerMarkerSecondary = new DevComponents.DotNetBar.ColorPickerButton();
			this.colorPickerHedgePositive = new DevComponents.DotNetBar.ColorPickerButton();
			this.colorPickerHedgeNegative = new DevComponents.DotNetBar.ColorPickerButton();
			this.colorPickerGreeks = new DevComponents.DotNetBar.ColorPickerButton();
			this.colorPickerPositiveValues = new DevComponents.DotNetBar.ColorPickerButton();
			this.colorPickerNegativeValues = new DevComponents.DotNetBar.ColorPickerButton();
			this.colorPickerDelta = new DevComponents.DotNetBar.ColorPickerButton();
			this.colorPickerTheta = new DevComponents.DotNetBar.ColorPickerButton();
			this.colorPickerVega = new DevComponents.DotNetBar.ColorPickerButton();
			this.colorPickerRho = new DevComponents.DotNetBar.ColorPickerButton();
			this.integerInputDeltaTransparency = new DevComponents.Editors.IntegerInput();
			this.integerInputThetaTransparency = new DevComponents.Editors.IntegerInput();
			this.integerInputVegaTransparency = new DevComponents.Editors.IntegerInput();
			this.integerInputRhoTransparency = new DevComponents.Editors.IntegerInput();
			this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
			this.tableLayoutPanelGreeksMesh.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.integerInputDeltaTransparency)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.integerInputThetaTransparency)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.integerInputVegaTransparency)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.integerInputRhoTransparency)).BeginInit();
			this.panelEx1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanelGreeksMesh
			// 
			this.tableLayoutPanelGreeksMesh.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.tableLayoutPanelGreeksMesh, "tableLayoutPanelGreeksMesh");
			this.tableLayoutPanelGreeksMesh.Controls.Add(this.label17, 2, 1);
			this.tableLayoutPanelGreeksMesh.Controls.Add(this.label18, 3, 1);
			this.tableLayoutPanelGreeksMesh.Controls.Add(this.label19, 1, 2);
			this.tableLayoutPanelGreeksMesh.Controls.Add(this.label20, 1, 3);
			this.tableLayoutPanelGreeksMesh.Controls.Add(this.label21, 1, 4);
			this.tableLayoutPanelGreeksMesh.Controls.Add(this.label24, 1, 5);
			this.tableLayoutPanelGreeksMesh.Controls.Add(this.label23, 1, 9);
			this.tableLayoutPanelGreeksMesh.Controls.Add(this.label22, 1, 10);
			this.tableLayoutPanelGreeksMesh.Controls.Add(this.label35, 1, 11);
			this.tableLayoutPanelGreeksMesh.Controls.Add(this.label34, 1, 12);
			this.tableLayoutPanelGreeksMesh.Controls.Add(this.label32, 1, 6);
			this.tableLayoutPanelGreeksMesh.Controls.Add(this.label33, 1, 7);
			this.tableLayoutPanelGreeksMesh.Controls.Add(this.label28, 1, 8);
			this.tableLayoutPanelGreeksMesh.Controls.Add(this.colorPickerMarkerPrimary, 2, 2);
			this.tableLayoutPanelGreeksMesh.Controls.Add(this.colorPickerMarkerSecondary, 2, 3);
			this.tableLayoutPanelGreeksMesh.Controls.Add(this.colorPickerHedgePositive, 2, 4);
			this.tableLayoutPanelGreeksMesh.Controls.Add(this.colorPickerHedgeNegative, 2, 5);
			this.tableLayoutPanelGreeksMesh.Controls.Add(this.colorPickerGreeks, 2, 6);
			this.tableLayoutPanelGreeksMesh.Controls.Add(this.colorPickerPositiveValues, 2, 7);
			this.tableLayoutPanelGreeksMesh.Controls.Add(this.colorPickerNegativeValues, 2, 8);
			this.tableLayoutPanelGreeksMesh.Controls.Add(this.colorPickerDelta, 2, 9);
			this.tableLayoutPanelGreeksMesh.Controls.Add(this.colorPickerTheta, 2, 10);
			this.tableLayoutPanelGreeksMesh.Controls.Add(this.colorPickerVega, 2, 11);
			this.tableLayoutPanelGreeksMesh.Controls.Add(this.colorPickerRho, 2, 12);
			this.tableLayoutPanelGreeksMesh.Controls.Add(this.integerInputDeltaTransparency, 3, 9);
			this.tableLayoutPanelGreeksMesh.Controls.Add(this.integerInputThetaTransparency, 3, 10);
			this.tableLayoutPanelGreeksMesh.Controls.Add(this.integerInputVegaTransparency, 3, 11);
			this.tableLayoutPanelGreeksMesh.Controls.Add(this.integerInputRhoTransparency, 3, 12);
			this.tableLayoutPanelGreeksMesh.Name = "tableLayoutPanelGreeksMesh";
			// 
			// label17
			// 
			resources.ApplyResources(this.label17, "label17");
			this.label17.Name = "label17";
			// 
			// label18
			// 
			resources.ApplyResources(this.label18, "label18");
			this.label18.Name = "label18";
			// 
			// label19
			// 
			resources.ApplyResources(this.label19, "label19");
			this.label19.Name = "label19";
			// 
			// label20
			// 
			resources.ApplyResources(this.label20, "label20");
			this.label20.Name = "label20";
			// 
			// label21
			// 
			resources.ApplyResources(this.label21, "label21");
			this.label21.Name = "label21";
			// 
			// label24
			// 
			resources.ApplyResources(this.label24, "label24");
			this.label24.Name = "label24";
			// 
			// label23
			// 
			resources.ApplyResources(this.label23, "label23");
			this.label23.Name = "label23";
			// 
			// label22
			// 
			resources.ApplyResources(this.label22, "label22");
			this.label22.Name = "label22";
			// 
			// label35
			// 
			resources.ApplyResources(this.label35, "label35");
			this.label35.Name = "label35";
			// 
			// label34
			// 
			resources.ApplyResources(this.label34, "label34");
			this.label34.Name = "label34";
			// 
			// label32
			// 
			resources.ApplyResources(this.label32, "label32");
			this.label32.Name = "label32";
			// 
			// label33
			// 
			resources.ApplyResources(this.label33, "label33");
			this.label33.Name = "label33";
			// 
			// label28
			// 
			resources.ApplyResources(this.label28, "label28");
			this.label28.Name = "label28";
			// 
			// colorPickerButtonPrimaryDeltaMarkerColor
			// 
			this.colorPickerMarkerPrimary.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.colorPickerMarkerPrimary, "colorPickerButtonPrimaryDeltaMarkerColor");
			this.colorPickerMarkerPrimary.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerButtonPrimaryDeltaMarkerColor.Image")));
			this.colorPickerMarkerPrimary.Name = "colorPickerButtonPrimaryDeltaMarkerColor";
			this.colorPickerMarkerPrimary.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.colorPickerMarkerPrimary.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// colorPickerButtonSecondaryDeltaMarkerColor
			// 
			this.colorPickerMarkerSecondary.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.colorPickerMarkerSecondary, "colorPickerButtonSecondaryDeltaMarkerColor");
			this.colorPickerMarkerSecondary.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerButtonSecondaryDeltaMarkerColor.Image")));
			this.colorPickerMarkerSecondary.Name = "colorPickerButtonSecondaryDeltaMarkerColor";
			this.colorPickerMarkerSecondary.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.colorPickerMarkerSecondary.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// colorPickerButtonPositiveDeltaHedgeColor
			// 
			this.colorPickerHedgePositive.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.colorPickerHedgePositive, "colorPickerButtonPositiveDeltaHedgeColor");
			this.colorPickerHedgePositive.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerButtonPositiveDeltaHedgeColor.Image")));
			this.colorPickerHedgePositive.Name = "colorPickerButtonPositiveDeltaHedgeColor";
			this.colorPickerHedgePositive.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.colorPickerHedgePositive.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// colorPickerButtonNegativeDeltaHedgeColor
			// 
			this.colorPickerHedgeNegative.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.colorPickerHedgeNegative, "colorPickerButtonNegativeDeltaHedgeColor");
			this.colorPickerHedgeNegative.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerButtonNegativeDeltaHedgeColor.Image")));
			this.colorPickerHedgeNegative.Name = "colorPickerButtonNegativeDeltaHedgeColor";
			this.colorPickerHedgeNegative.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.colorPickerHedgeNegative.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// colorPickerButtonPositiveThetaColor
			// 
			this.colorPickerGreeks.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.colorPickerGreeks, "colorPickerButtonPositiveThetaColor");
			this.colorPickerGreeks.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerButtonPositiveThetaColor.Image")));
			this.colorPickerGreeks.Name = "colorPickerButtonPositiveThetaColor";
			this.colorPickerGreeks.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.colorPickerGreeks.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// colorPickerButtonNegativeThetaColor
			// 
			this.colorPickerPositiveValues.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.colorPickerPositiveValues, "colorPickerButtonNegativeThetaColor");
			this.colorPickerPositiveValues.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerButtonNegativeThetaColor.Image")));
			this.colorPickerPositiveValues.Name = "colorPickerButtonNegativeThetaColor";
			this.colorPickerPositiveValues.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.colorPickerPositiveValues.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// colorPickerButtonPositiveVegaColor
			// 
			this.colorPickerNegativeValues.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.colorPickerNegativeValues, "colorPickerButtonPositiveVegaColor");
			this.colorPickerNegativeValues.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerButtonPositiveVegaColor.Image")));
			this.colorPickerNegativeValues.Name = "colorPickerButtonPositiveVegaColor";
			this.colorPickerNegativeValues.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.colorPickerNegativeValues.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// colorPickerButtonNegativeVegaColor
			// 
			this.colorPickerDelta.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.colorPickerDelta, "colorPickerButtonNegativeVegaColor");
			this.colorPickerDelta.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerButtonNegativeVegaColor.Image")));
			this.colorPickerDelta.Name = "colorPickerButtonNegativeVegaColor";
			this.colorPickerDelta.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.colorPickerDelta.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// colorPickerButtonPositiveRhoColor
			// 
			this.colorPickerTheta.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.colorPickerTheta, "colorPickerButtonPositiveRhoColor");
			this.colorPickerTheta.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerButtonPositiveRhoColor.Image")));
			this.colorPickerTheta.Name = "colorPickerButtonPositiveRhoColor";
			this.colorPickerTheta.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.colorPickerTheta.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// colorPickerButtonNegativeRhoColor
			// 
			this.colorPickerVega.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.colorPickerVega, "colorPickerButtonNegativeRhoColor");
			this.colorPickerVega.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerButtonNegativeRhoColor.Image")));
			this.colorPickerVega.Name = "colorPickerButtonNegativeRhoColor";
			this.colorPickerVega.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.colorPickerVega.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorPickerButtonTransparentRhoColor
            // 
            this.colorPickerRho.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.colorPickerRho, "colorPickerButtonTransparentRhoColor");
            this.colorPickerRho.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerButtonTransparentRhoColor.Image")));
            this.colorPickerRho.Name = "colorPickerButtonTransparentRhoColor";
            this.colorPickerRho.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPickerRho.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // integerInputDeltaTransparency
            // 
            resources.ApplyResources(this.integerInputDeltaTransparency, "integerInputDeltaTransparency");
            this.integerInputDeltaTransparency.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputDeltaTransparency.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputDeltaTransparency.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInputDeltaTransparency.MaxValue = 255;
            this.integerInputDeltaTransparency.MinValue = 0;
            this.integerInputDeltaTransparency.Name = "integerInputDeltaTransparency";
            this.integerInputDeltaTransparency.ShowUpDown = true;
            this.integerInputDeltaTransparency.Value = 255;
            // 
            // integerInputThetaTransparency
            // 
            resources.ApplyResources(this.integerInputThetaTransparency, "integerInputThetaTransparency");
            this.integerInputThetaTransparency.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputThetaTransparency.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputThetaTransparency.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInputThetaTransparency.MaxValue = 255;
            this.integerInputThetaTransparency.MinValue = 0;
            this.integerInputThetaTransparency.Name = "integerInputThetaTransparency";
            this.integerInputThetaTransparency.ShowUpDown = true;
            this.integerInputThetaTransparency.Value = 255;
            // 
            // integerInputVegaTransparency
            // 
            resources.ApplyResources(this.integerInputVegaTransparency, "integerInputVegaTransparency");
            this.integerInputVegaTransparency.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputVegaTransparency.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputVegaTransparency.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInputVegaTransparency.MaxValue = 255;
            this.integerInputVegaTransparency.MinValue = 0;
            this.integerInputVegaTransparency.Name = "integerInputVegaTransparency";
            this.integerInputVegaTransparency.ShowUpDown = true;
            this.integerInputVegaTransparency.Value = 255;
            // 
            // integerInputRhoTransparency
            // 
            resources.ApplyResources(this.integerInputRhoTransparency, "integerInputRhoTransparency");
            this.integerInputRhoTransparency.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputRhoTransparency.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputRhoTransparency.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInputRhoTransparency.MaxValue = 255;
            this.integerInputRhoTransparency.MinValue = 0;
            this.integerInputRhoTransparency.Name = "integerInputRhoTransparency";
            this.integerInputRhoTransparency.ShowUpDown = true;
            this.integerInputRhoTransparency.Value = 255;
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.Color.Empty;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.tableLayoutPanelGreeksMesh);
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // ctlViewGreeksSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.Name = "ctlViewGreeksSettings";
            this.tableLayoutPanelGreeksMesh.ResumeLayout(false);
            this.tableLayoutPanelGreeksMesh.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputDeltaTransparency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputThetaTransparency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputVegaTransparency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputRhoTransparency)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);
		}

		#endregion
	}
}
