namespace App.Ribbon
{
    partial class WatchlistSettingsPanel
    {
        private System.ComponentModel.IContainer components;
        private beeUI.beeTableLayoutPanel mainTableLayout;
        private DevComponents.DotNetBar.Controls.GroupPanel strategyGroupPanel;
        private beeUI.beeTableLayoutPanel strategyTableLayout;
        private System.Windows.Forms.Label quantityLabel;
        private System.Windows.Forms.Label strategyLabel;
        internal DevComponents.DotNetBar.Controls.ComboBoxEx strategyCombo;
        internal DevComponents.Editors.IntegerInput quantityInput;
        private DevComponents.DotNetBar.Controls.GroupPanel optionsGroupPanel;
        private beeUI.beeTableLayoutPanel optionsTableLayout;
        private System.Windows.Forms.Label optionLabel;
        private DevComponents.DotNetBar.Controls.CheckBoxX optionCheckBox;
        private System.Windows.Forms.Label highlightLabel;
        private DevComponents.DotNetBar.Controls.CheckBoxX disableHighlightCheckBox;
        private System.Windows.Forms.Label highlightWarningLabel;
        private DevComponents.DotNetBar.StyleManagerAmbient styleManagerAmbient;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WatchlistSettingsPanel));
            mainTableLayout = new beeUI.beeTableLayoutPanel();
            strategyGroupPanel = new DevComponents.DotNetBar.Controls.GroupPanel();
            strategyTableLayout = new beeUI.beeTableLayoutPanel();
            quantityLabel = new System.Windows.Forms.Label();
            strategyLabel = new System.Windows.Forms.Label();
            strategyCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            quantityInput = new DevComponents.Editors.IntegerInput();
            optionsGroupPanel = new DevComponents.DotNetBar.Controls.GroupPanel();
            optionsTableLayout = new beeUI.beeTableLayoutPanel();
            optionLabel = new System.Windows.Forms.Label();
            optionCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            highlightLabel = new System.Windows.Forms.Label();
            disableHighlightCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            highlightWarningLabel = new System.Windows.Forms.Label();
            styleManagerAmbient = new DevComponents.DotNetBar.StyleManagerAmbient(components);
            mainTableLayout.SuspendLayout();
            strategyGroupPanel.SuspendLayout();
            strategyTableLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)quantityInput).BeginInit();
            optionsGroupPanel.SuspendLayout();
            optionsTableLayout.SuspendLayout();
            SuspendLayout();
            // 
            // mainTableLayout
            // 
            mainTableLayout.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(mainTableLayout, "mainTableLayout");
            mainTableLayout.Controls.Add(strategyGroupPanel, 1, 1);
            mainTableLayout.Controls.Add(optionsGroupPanel, 1, 3);
            mainTableLayout.Name = "mainTableLayout";
            // 
            // strategyGroupPanel
            // 
            strategyGroupPanel.BackColor = System.Drawing.Color.Transparent;
            strategyGroupPanel.CanvasColor = System.Drawing.SystemColors.Control;
            strategyGroupPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            strategyGroupPanel.Controls.Add(strategyTableLayout);
            strategyGroupPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(strategyGroupPanel, "strategyGroupPanel");
            strategyGroupPanel.Name = "strategyGroupPanel";
            strategyGroupPanel.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            strategyGroupPanel.Style.BackColorGradientAngle = 90;
            strategyGroupPanel.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            strategyGroupPanel.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            strategyGroupPanel.Style.BorderBottomWidth = 1;
            strategyGroupPanel.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            strategyGroupPanel.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            strategyGroupPanel.Style.BorderLeftWidth = 1;
            strategyGroupPanel.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            strategyGroupPanel.Style.BorderRightWidth = 1;
            strategyGroupPanel.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            strategyGroupPanel.Style.BorderTopWidth = 1;
            strategyGroupPanel.Style.CornerDiameter = 4;
            strategyGroupPanel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            strategyGroupPanel.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            strategyGroupPanel.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            strategyGroupPanel.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            strategyGroupPanel.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            strategyGroupPanel.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // strategyTableLayout
            // 
            resources.ApplyResources(strategyTableLayout, "strategyTableLayout");
            strategyTableLayout.Controls.Add(quantityLabel, 0, 2);
            strategyTableLayout.Controls.Add(strategyLabel, 0, 1);
            strategyTableLayout.Controls.Add(strategyCombo, 1, 1);
            strategyTableLayout.Controls.Add(quantityInput, 1, 2);
            strategyTableLayout.Name = "strategyTableLayout";
            // 
            // quantityLabel
            // 
            resources.ApplyResources(quantityLabel, "quantityLabel");
            quantityLabel.BackColor = System.Drawing.Color.Transparent;
            quantityLabel.Name = "quantityLabel";
            // 
            // strategyLabel
            // 
            resources.ApplyResources(strategyLabel, "strategyLabel");
            strategyLabel.Name = "strategyLabel";
            // 
            // strategyCombo
            // 
            strategyCombo.DisplayMember = "Text";
            resources.ApplyResources(strategyCombo, "strategyCombo");
            strategyCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            strategyCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            strategyCombo.FormattingEnabled = true;
            strategyCombo.Name = "strategyCombo";
            strategyCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // quantityInput
            // 
            quantityInput.BackgroundStyle.Class = "DateTimeInputBackground";
            quantityInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            quantityInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(quantityInput, "quantityInput");
            quantityInput.MinValue = 1;
            quantityInput.Name = "quantityInput";
            quantityInput.ShowUpDown = true;
            quantityInput.Value = 1;
            // 
            // optionsGroupPanel
            // 
            optionsGroupPanel.BackColor = System.Drawing.Color.Transparent;
            optionsGroupPanel.CanvasColor = System.Drawing.SystemColors.Control;
            optionsGroupPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            optionsGroupPanel.Controls.Add(optionsTableLayout);
            optionsGroupPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(optionsGroupPanel, "optionsGroupPanel");
            optionsGroupPanel.Name = "optionsGroupPanel";
            optionsGroupPanel.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            optionsGroupPanel.Style.BackColorGradientAngle = 90;
            optionsGroupPanel.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            optionsGroupPanel.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            optionsGroupPanel.Style.BorderBottomWidth = 1;
            optionsGroupPanel.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            optionsGroupPanel.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            optionsGroupPanel.Style.BorderLeftWidth = 1;
            optionsGroupPanel.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            optionsGroupPanel.Style.BorderRightWidth = 1;
            optionsGroupPanel.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            optionsGroupPanel.Style.BorderTopWidth = 1;
            optionsGroupPanel.Style.CornerDiameter = 4;
            optionsGroupPanel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            optionsGroupPanel.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            optionsGroupPanel.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            optionsGroupPanel.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            optionsGroupPanel.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            optionsGroupPanel.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // optionsTableLayout
            // 
            optionsTableLayout.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(optionsTableLayout, "optionsTableLayout");
            optionsTableLayout.Controls.Add(optionLabel, 0, 1);
            optionsTableLayout.Controls.Add(optionCheckBox, 1, 1);
            optionsTableLayout.Controls.Add(highlightLabel, 0, 2);
            optionsTableLayout.Controls.Add(disableHighlightCheckBox, 1, 2);
            optionsTableLayout.Controls.Add(highlightWarningLabel, 2, 2);
            optionsTableLayout.Name = "optionsTableLayout";
            // 
            // optionLabel
            // 
            resources.ApplyResources(optionLabel, "optionLabel");
            optionLabel.Name = "optionLabel";
            // 
            // optionCheckBox
            // 
            optionCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(optionCheckBox, "optionCheckBox");
            optionCheckBox.Name = "optionCheckBox";
            optionCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // highlightLabel
            // 
            resources.ApplyResources(highlightLabel, "highlightLabel");
            highlightLabel.Name = "highlightLabel";
            // 
            // disableHighlightCheckBox
            // 
            disableHighlightCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(disableHighlightCheckBox, "disableHighlightCheckBox");
            disableHighlightCheckBox.Name = "disableHighlightCheckBox";
            disableHighlightCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // highlightWarningLabel
            // 
            resources.ApplyResources(highlightWarningLabel, "highlightWarningLabel");
            styleManagerAmbient.SetEnableAmbientSettings(highlightWarningLabel, (DevComponents.DotNetBar.eAmbientSettings)3);
            highlightWarningLabel.Name = "highlightWarningLabel";
            // 
            // WatchlistSettingsPanel
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(mainTableLayout);
            Name = "WatchlistSettingsPanel";
            mainTableLayout.ResumeLayout(false);
            strategyGroupPanel.ResumeLayout(false);
            strategyTableLayout.ResumeLayout(false);
            strategyTableLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)quantityInput).EndInit();
            optionsGroupPanel.ResumeLayout(false);
            optionsTableLayout.ResumeLayout(false);
            optionsTableLayout.PerformLayout();
            ResumeLayout(false);
        }

        /// <summary>
        /// String decoders and resource texts callers name in this class; their table is not in
        /// the source, so they return no text.
        /// </summary>
        internal static string GetCachedString(int id, object unused, System.Type keyType, int salt)
        {
            return string.Empty;
        }
    }
}
