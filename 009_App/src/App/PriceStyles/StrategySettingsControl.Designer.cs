using beeUI;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using calneVo;

namespace App.PriceStyles
{
    partial class StrategySettingsControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private beeTableLayoutPanel mainLayout;
        private GroupPanel pyramidingGroup;
        private beeTableLayoutPanel pyramidingLayout;
        private GroupPanel generalGroup;
        private beeTableLayoutPanel generalLayout;
        public Label DescriptionLabel;
        public Label SubtitleLabel;
        public Label HeaderLabel;
        private Label pyramidingLabel;
        private Label maxEntriesLabel;
        private Label maxContractsLabel;
        private Label capitalLabel;
        private Label slippageLabel;
        private PanelEx backgroundPanel;
        private CheckBoxX pyramidingCheckBox;
        private DevComponents.Editors.IntegerInput maxEntriesInput;
        private DevComponents.Editors.IntegerInput maxContractsInput;
        private DevComponents.Editors.IntegerInput capitalInput;
        private DevComponents.Editors.IntegerInput slippageInput;
        private ComboBoxEx execModeComboBox;
        private CheckBoxX showSignalsCheckBox;
        private StyleManagerAmbient styleManagerAmbient;
        private Label avoidStopAndReverseLabel;
        private CheckBoxX avoidStopAndReverseCheckBox;
        private Label noteLabel;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(StrategySettingsControl));
            this.mainLayout = new beeTableLayoutPanel();
            this.pyramidingGroup = new GroupPanel();
            this.pyramidingLayout = new beeTableLayoutPanel();
            this.pyramidingLabel = new Label();
            this.maxEntriesLabel = new Label();
            this.maxContractsLabel = new Label();
            this.pyramidingCheckBox = new CheckBoxX();
            this.maxEntriesInput = new DevComponents.Editors.IntegerInput();
            this.maxContractsInput = new DevComponents.Editors.IntegerInput();
            this.generalGroup = new GroupPanel();
            this.generalLayout = new beeTableLayoutPanel();
            this.capitalLabel = new Label();
            this.slippageLabel = new Label();
            this.DescriptionLabel = new Label();
            this.SubtitleLabel = new Label();
            this.HeaderLabel = new Label();
            this.capitalInput = new DevComponents.Editors.IntegerInput();
            this.slippageInput = new DevComponents.Editors.IntegerInput();
            this.execModeComboBox = new ComboBoxEx();
            this.showSignalsCheckBox = new CheckBoxX();
            this.avoidStopAndReverseLabel = new Label();
            this.avoidStopAndReverseCheckBox = new CheckBoxX();
            this.noteLabel = new Label();
            this.backgroundPanel = new PanelEx();
            this.styleManagerAmbient = new StyleManagerAmbient(this.components);
            this.mainLayout.SuspendLayout();
            this.pyramidingGroup.SuspendLayout();
            this.pyramidingLayout.SuspendLayout();
            ((ISupportInitialize)(this.maxEntriesInput)).BeginInit();
            ((ISupportInitialize)(this.maxContractsInput)).BeginInit();
            this.generalGroup.SuspendLayout();
            this.generalLayout.SuspendLayout();
            ((ISupportInitialize)(this.capitalInput)).BeginInit();
            ((ISupportInitialize)(this.slippageInput)).BeginInit();
            this.backgroundPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainLayout
            // 
            this.mainLayout.BackColor = Color.Transparent;
            resources.ApplyResources(this.mainLayout, "mainLayout");
            // the table's column and row counts (its resx layout settings are not in the source; Mono cannot lay out a
            // spanning cell without them): the fewest the cells below need (column 1, rows 1-2)
            this.mainLayout.ColumnCount = 2;
            this.mainLayout.RowCount = 3;
            this.mainLayout.Controls.Add(this.pyramidingGroup, 1, 2);
            this.mainLayout.Controls.Add(this.generalGroup, 1, 1);
            this.mainLayout.Name = "mainLayout";
            // 
            // pyramidingGroup
            // 
            this.pyramidingGroup.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.pyramidingGroup.Controls.Add(this.pyramidingLayout);
            this.pyramidingGroup.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.pyramidingGroup, "pyramidingGroup");
            this.pyramidingGroup.Name = "pyramidingGroup";
            this.pyramidingGroup.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.pyramidingGroup.Style.BackColorGradientAngle = 90;
            this.pyramidingGroup.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.pyramidingGroup.Style.BorderBottom = eStyleBorderType.Solid;
            this.pyramidingGroup.Style.BorderBottomWidth = 1;
            this.pyramidingGroup.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.pyramidingGroup.Style.BorderLeft = eStyleBorderType.Solid;
            this.pyramidingGroup.Style.BorderLeftWidth = 1;
            this.pyramidingGroup.Style.BorderRight = eStyleBorderType.Solid;
            this.pyramidingGroup.Style.BorderRightWidth = 1;
            this.pyramidingGroup.Style.BorderTop = eStyleBorderType.Solid;
            this.pyramidingGroup.Style.BorderTopWidth = 1;
            this.pyramidingGroup.Style.CornerDiameter = 4;
            this.pyramidingGroup.Style.CornerType = eCornerType.Rounded;
            this.pyramidingGroup.Style.TextAlignment = eStyleTextAlignment.Center;
            this.pyramidingGroup.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.pyramidingGroup.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.pyramidingGroup.StyleMouseDown.CornerType = eCornerType.Square;
            this.pyramidingGroup.StyleMouseOver.CornerType = eCornerType.Square;
            // 
            // pyramidingLayout
            // 
            this.pyramidingLayout.BackColor = Color.Transparent;
            resources.ApplyResources(this.pyramidingLayout, "pyramidingLayout");
            // the table's column and row counts (its resx layout settings are not in the source; Mono cannot lay out a
            // spanning cell without them): the fewest the cells below need (columns 1-3, rows 0-2)
            this.pyramidingLayout.ColumnCount = 4;
            this.pyramidingLayout.RowCount = 3;
            this.pyramidingLayout.Controls.Add(this.pyramidingLabel, 1, 0);
            this.pyramidingLayout.Controls.Add(this.maxEntriesLabel, 1, 1);
            this.pyramidingLayout.Controls.Add(this.maxContractsLabel, 1, 2);
            this.pyramidingLayout.Controls.Add(this.pyramidingCheckBox, 3, 0);
            this.pyramidingLayout.Controls.Add(this.maxEntriesInput, 3, 1);
            this.pyramidingLayout.Controls.Add(this.maxContractsInput, 3, 2);
            this.pyramidingLayout.Name = "pyramidingLayout";
            // 
            // pyramidingLabel
            // 
            resources.ApplyResources(this.pyramidingLabel, "pyramidingLabel");
            this.pyramidingLabel.Name = "pyramidingLabel";
            // 
            // maxEntriesLabel
            // 
            resources.ApplyResources(this.maxEntriesLabel, "maxEntriesLabel");
            this.maxEntriesLabel.Name = "maxEntriesLabel";
            // 
            // maxContractsLabel
            // 
            resources.ApplyResources(this.maxContractsLabel, "maxContractsLabel");
            this.maxContractsLabel.Name = "maxContractsLabel";
            // 
            // pyramidingCheckBox
            // 
            this.pyramidingCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(this.pyramidingCheckBox, "pyramidingCheckBox");
            this.pyramidingCheckBox.Name = "pyramidingCheckBox";
            this.pyramidingCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // maxEntriesInput
            // 
            this.maxEntriesInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.maxEntriesInput.BackgroundStyle.CornerType = eCornerType.Square;
            this.maxEntriesInput.ButtonFreeText.Shortcut = eShortcut.F2;
            resources.ApplyResources(this.maxEntriesInput, "maxEntriesInput");
            this.maxEntriesInput.MaxValue = 100;
            this.maxEntriesInput.MinValue = 1;
            this.maxEntriesInput.Name = "maxEntriesInput";
            this.maxEntriesInput.ShowUpDown = true;
            this.maxEntriesInput.Value = 1;
            // 
            // maxContractsInput
            // 
            this.maxContractsInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.maxContractsInput.BackgroundStyle.CornerType = eCornerType.Square;
            this.maxContractsInput.ButtonFreeText.Shortcut = eShortcut.F2;
            resources.ApplyResources(this.maxContractsInput, "maxContractsInput");
            this.maxContractsInput.MinValue = 1;
            this.maxContractsInput.Name = "maxContractsInput";
            this.maxContractsInput.ShowUpDown = true;
            this.maxContractsInput.Value = 10000;
            // 
            // generalGroup
            // 
            this.generalGroup.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.generalGroup.Controls.Add(this.generalLayout);
            this.generalGroup.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.generalGroup, "generalGroup");
            this.generalGroup.Name = "generalGroup";
            this.generalGroup.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.generalGroup.Style.BackColorGradientAngle = 90;
            this.generalGroup.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.generalGroup.Style.BorderBottom = eStyleBorderType.Solid;
            this.generalGroup.Style.BorderBottomWidth = 1;
            this.generalGroup.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.generalGroup.Style.BorderLeft = eStyleBorderType.Solid;
            this.generalGroup.Style.BorderLeftWidth = 1;
            this.generalGroup.Style.BorderRight = eStyleBorderType.Solid;
            this.generalGroup.Style.BorderRightWidth = 1;
            this.generalGroup.Style.BorderTop = eStyleBorderType.Solid;
            this.generalGroup.Style.BorderTopWidth = 1;
            this.generalGroup.Style.CornerDiameter = 4;
            this.generalGroup.Style.CornerType = eCornerType.Rounded;
            this.generalGroup.Style.TextAlignment = eStyleTextAlignment.Center;
            this.generalGroup.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.generalGroup.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.generalGroup.StyleMouseDown.CornerType = eCornerType.Square;
            this.generalGroup.StyleMouseOver.CornerType = eCornerType.Square;
            // 
            // generalLayout
            // 
            this.generalLayout.BackColor = Color.Transparent;
            resources.ApplyResources(this.generalLayout, "generalLayout");
            // the table's column and row counts (its resx layout settings are not in the source; Mono cannot lay out a
            // spanning cell without them): the fewest the cells below need (columns 1-3, rows 0-6)
            this.generalLayout.ColumnCount = 4;
            this.generalLayout.RowCount = 7;
            this.generalLayout.Controls.Add(this.capitalLabel, 1, 0);
            this.generalLayout.Controls.Add(this.slippageLabel, 1, 1);
            this.generalLayout.Controls.Add(this.DescriptionLabel, 1, 2);
            this.generalLayout.Controls.Add(this.SubtitleLabel, 1, 3);
            this.generalLayout.Controls.Add(this.HeaderLabel, 1, 4);
            this.generalLayout.Controls.Add(this.capitalInput, 3, 0);
            this.generalLayout.Controls.Add(this.slippageInput, 3, 1);
            this.generalLayout.Controls.Add(this.execModeComboBox, 3, 2);
            this.generalLayout.Controls.Add(this.showSignalsCheckBox, 3, 3);
            this.generalLayout.Controls.Add(this.avoidStopAndReverseLabel, 1, 5);
            this.generalLayout.Controls.Add(this.avoidStopAndReverseCheckBox, 3, 5);
            this.generalLayout.Controls.Add(this.noteLabel, 1, 6);
            this.generalLayout.Name = "generalLayout";
            // 
            // capitalLabel
            // 
            resources.ApplyResources(this.capitalLabel, "capitalLabel");
            this.capitalLabel.Name = "capitalLabel";
            // 
            // slippageLabel
            // 
            resources.ApplyResources(this.slippageLabel, "slippageLabel");
            this.slippageLabel.Name = "slippageLabel";
            // 
            // DescriptionLabel
            // 
            resources.ApplyResources(this.DescriptionLabel, "DescriptionLabel");
            this.DescriptionLabel.Name = "DescriptionLabel";
            // 
            // SubtitleLabel
            // 
            resources.ApplyResources(this.SubtitleLabel, "SubtitleLabel");
            this.SubtitleLabel.Name = "SubtitleLabel";
            // 
            // HeaderLabel
            // 
            resources.ApplyResources(this.HeaderLabel, "HeaderLabel");
            this.generalLayout.SetColumnSpan(this.HeaderLabel, 3);
            this.styleManagerAmbient.SetEnableAmbientSettings(this.HeaderLabel, eAmbientSettings.None);
            this.HeaderLabel.Name = "HeaderLabel";
            // 
            // capitalInput
            // 
            this.capitalInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.capitalInput.BackgroundStyle.CornerType = eCornerType.Square;
            this.capitalInput.ButtonFreeText.Shortcut = eShortcut.F2;
            resources.ApplyResources(this.capitalInput, "capitalInput");
            this.capitalInput.MinValue = 1;
            this.capitalInput.Name = "capitalInput";
            this.capitalInput.ShowUpDown = true;
            this.capitalInput.Value = 100000;
            // 
            // slippageInput
            // 
            this.slippageInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.slippageInput.BackgroundStyle.CornerType = eCornerType.Square;
            this.slippageInput.ButtonFreeText.Shortcut = eShortcut.F2;
            resources.ApplyResources(this.slippageInput, "slippageInput");
            this.slippageInput.MinValue = 0;
            this.slippageInput.Name = "slippageInput";
            this.slippageInput.ShowUpDown = true;
            this.slippageInput.Value = 1;
            // 
            // execModeComboBox
            // 
            this.execModeComboBox.DisplayMember = "Text";
            resources.ApplyResources(this.execModeComboBox, "execModeComboBox");
            this.execModeComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.execModeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.execModeComboBox.FormattingEnabled = true;
            this.execModeComboBox.Name = "execModeComboBox";
            this.execModeComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // showSignalsCheckBox
            // 
            this.showSignalsCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(this.showSignalsCheckBox, "showSignalsCheckBox");
            this.showSignalsCheckBox.Name = "showSignalsCheckBox";
            this.showSignalsCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // avoidStopAndReverseLabel
            // 
            resources.ApplyResources(this.avoidStopAndReverseLabel, "avoidStopAndReverseLabel");
            this.avoidStopAndReverseLabel.Name = "avoidStopAndReverseLabel";
            // 
            // avoidStopAndReverseCheckBox
            // 
            this.avoidStopAndReverseCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(this.avoidStopAndReverseCheckBox, "avoidStopAndReverseCheckBox");
            this.avoidStopAndReverseCheckBox.Name = "avoidStopAndReverseCheckBox";
            this.avoidStopAndReverseCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // noteLabel
            // 
            resources.ApplyResources(this.noteLabel, "noteLabel");
            this.generalLayout.SetColumnSpan(this.noteLabel, 3);
            this.styleManagerAmbient.SetEnableAmbientSettings(this.noteLabel, eAmbientSettings.All);
            this.noteLabel.Name = "noteLabel";
            // 
            // backgroundPanel
            // 
            this.backgroundPanel.CanvasColor = SystemColors.Control;
            this.backgroundPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.backgroundPanel.Controls.Add(this.mainLayout);
            this.backgroundPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.backgroundPanel, "backgroundPanel");
            this.backgroundPanel.Name = "backgroundPanel";
            this.backgroundPanel.Style.Alignment = StringAlignment.Center;
            this.backgroundPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.backgroundPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.backgroundPanel.Style.Border = eBorderType.SingleLine;
            this.backgroundPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.backgroundPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.backgroundPanel.Style.GradientAngle = 90;
            // 
            // StrategySettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.backgroundPanel);
            this.DoubleBuffered = true;
            this.Name = "StrategySettingsControl";
            this.mainLayout.ResumeLayout(false);
            this.pyramidingGroup.ResumeLayout(false);
            this.pyramidingLayout.ResumeLayout(false);
            this.pyramidingLayout.PerformLayout();
            ((ISupportInitialize)(this.maxEntriesInput)).EndInit();
            ((ISupportInitialize)(this.maxContractsInput)).EndInit();
            this.generalGroup.ResumeLayout(false);
            this.generalLayout.ResumeLayout(false);
            this.generalLayout.PerformLayout();
            ((ISupportInitialize)(this.capitalInput)).EndInit();
            ((ISupportInitialize)(this.slippageInput)).EndInit();
            this.backgroundPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
