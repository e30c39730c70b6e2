using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

namespace StrategyHelpers
{
    partial class StrategyPanel2
    {
        private void _init()
        {
            this._fui.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StrategyPanel2));

            this.beeTableLayoutPanelOptions = new beeUI.beeTableLayoutPanel();
            this._fui.groupPanel = new DevComponents.DotNetBar.Controls.GroupPanel();
            this._fui.leftTable = new beeUI.beeTableLayoutPanel();
            this._fui.hintLabel = new System.Windows.Forms.Label();
            this.labelOptions = new System.Windows.Forms.Label();
            this._fui.infoCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this._fui.itmCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.integerInputTickTimeout = new DevComponents.Editors.IntegerInput();
            this.groupPanelWhatIfTimeout = new DevComponents.DotNetBar.Controls.GroupPanel();
            this._fui.rightTable = new beeUI.beeTableLayoutPanel();
            this._fui.atmCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this._fui.captionLabel = new System.Windows.Forms.Label();
            this._fui.toolTip = new System.Windows.Forms.ToolTip(this._fui.components);
            this.panelExRoot = new DevComponents.DotNetBar.PanelEx();
            this._fui.styleAmbient = new DevComponents.DotNetBar.StyleManagerAmbient(this._fui.components);
            this.beeTableLayoutPanelOptions.SuspendLayout();
            this._fui.groupPanel.SuspendLayout();
            this._fui.leftTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputTickTimeout)).BeginInit();
            this.groupPanelWhatIfTimeout.SuspendLayout();
            this._fui.rightTable.SuspendLayout();
            this.panelExRoot.SuspendLayout();
            this.SuspendLayout();
            // 
            // beeTableLayoutPanelOptions
            // 
            this.beeTableLayoutPanelOptions.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.beeTableLayoutPanelOptions, "beeTableLayoutPanelOptions");
            this.beeTableLayoutPanelOptions.Controls.Add(this._fui.groupPanel, 1, 1);
            this.beeTableLayoutPanelOptions.Controls.Add(this.groupPanelWhatIfTimeout, 1, 3);
            this.beeTableLayoutPanelOptions.Name = "beeTableLayoutPanelOptions";
            // 
            // groupPanelTickTimeout
            // 
            this._fui.groupPanel.BackColor = System.Drawing.Color.Transparent;
            this._fui.groupPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this._fui.groupPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this._fui.groupPanel.Controls.Add(this._fui.leftTable);
            this._fui.groupPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this._fui.groupPanel, "groupPanelTickTimeout");
            this._fui.groupPanel.Name = "groupPanelTickTimeout";
            this._fui.groupPanel.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this._fui.groupPanel.Style.BackColorGradientAngle = 90;
            this._fui.groupPanel.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this._fui.groupPanel.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this._fui.groupPanel.Style.BorderBottomWidth = 1;
            this._fui.groupPanel.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this._fui.groupPanel.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this._fui.groupPanel.Style.BorderLeftWidth = 1;
            this._fui.groupPanel.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this._fui.groupPanel.Style.BorderRightWidth = 1;
            this._fui.groupPanel.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this._fui.groupPanel.Style.BorderTopWidth = 1;
            this._fui.groupPanel.Style.CornerDiameter = 4;
            this._fui.groupPanel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this._fui.groupPanel.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this._fui.groupPanel.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this._fui.groupPanel.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this._fui.groupPanel.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._fui.groupPanel.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // beeTableLayoutPanelTickTimeout
            // 
            this._fui.leftTable.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this._fui.leftTable, "beeTableLayoutPanelTickTimeout");
            this._fui.leftTable.Controls.Add(this._fui.hintLabel, 1, 2);
            this._fui.leftTable.Controls.Add(this.labelOptions, 0, 4);
            this._fui.leftTable.Controls.Add(this._fui.infoCheckBox, 1, 1);
            this._fui.leftTable.Controls.Add(this._fui.itmCheckBox, 2, 1);
            this._fui.leftTable.Controls.Add(this.integerInputTickTimeout, 2, 2);
            this._fui.leftTable.Name = "beeTableLayoutPanelTickTimeout";
            // 
            // labelTickTimeout
            // 
            resources.ApplyResources(this._fui.hintLabel, "labelTickTimeout");
            this._fui.hintLabel.Name = "labelTickTimeout";
            // 
            // labelOptions
            // 
            resources.ApplyResources(this.labelOptions, "labelOptions");
            this._fui.leftTable.SetColumnSpan(this.labelOptions, 4);
            this._fui.styleAmbient.SetEnableAmbientSettings(this.labelOptions, DevComponents.DotNetBar.eAmbientSettings.None);
            this.labelOptions.ForeColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.labelOptions.Name = "labelOptions";
            // 
            // checkBoxShowSettings
            // 
            // 
            // 
            // 
            this._fui.infoCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this._fui.infoCheckBox, "checkBoxShowSettings");
            this._fui.infoCheckBox.Name = "checkBoxShowSettings";
            this._fui.infoCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this._fui.toolTip.SetToolTip(this._fui.infoCheckBox, resources.GetString("checkBoxShowSettings.ToolTip"));
            this._fui.infoCheckBox.CheckedChanged += new System.EventHandler(this._toggleShowDOM);
            // 
            // checkBoxShowOptionsSummary
            // 
            // 
            // 
            // 
            this._fui.itmCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this._fui.itmCheckBox, "checkBoxShowOptionsSummary");
            this._fui.itmCheckBox.Name = "checkBoxShowOptionsSummary";
            this._fui.itmCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this._fui.toolTip.SetToolTip(this._fui.itmCheckBox, resources.GetString("checkBoxShowOptionsSummary.ToolTip"));
            this._fui.itmCheckBox.CheckedChanged += new System.EventHandler(this._toggleShowOptions);
            // 
            // integerInputTickTimeout
            // 
            // 
            // 
            // 
            this.integerInputTickTimeout.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputTickTimeout.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputTickTimeout.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.integerInputTickTimeout, "integerInputTickTimeout");
            this.integerInputTickTimeout.Name = "integerInputTickTimeout";
            this.integerInputTickTimeout.ShowUpDown = true;
            this._fui.toolTip.SetToolTip(this.integerInputTickTimeout, resources.GetString("integerInputTickTimeout.ToolTip"));
            // 
            // groupPanelWhatIfTimeout
            // 
            this.groupPanelWhatIfTimeout.BackColor = System.Drawing.Color.Transparent;
            this.groupPanelWhatIfTimeout.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanelWhatIfTimeout.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupPanelWhatIfTimeout.Controls.Add(this._fui.rightTable);
            this.groupPanelWhatIfTimeout.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.groupPanelWhatIfTimeout, "groupPanelWhatIfTimeout");
            this.groupPanelWhatIfTimeout.Name = "groupPanelWhatIfTimeout";
            this.groupPanelWhatIfTimeout.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanelWhatIfTimeout.Style.BackColorGradientAngle = 90;
            this.groupPanelWhatIfTimeout.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanelWhatIfTimeout.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelWhatIfTimeout.Style.BorderBottomWidth = 1;
            this.groupPanelWhatIfTimeout.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanelWhatIfTimeout.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelWhatIfTimeout.Style.BorderLeftWidth = 1;
            this.groupPanelWhatIfTimeout.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelWhatIfTimeout.Style.BorderRightWidth = 1;
            this.groupPanelWhatIfTimeout.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelWhatIfTimeout.Style.BorderTopWidth = 1;
            this.groupPanelWhatIfTimeout.Style.CornerDiameter = 4;
            this.groupPanelWhatIfTimeout.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanelWhatIfTimeout.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanelWhatIfTimeout.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanelWhatIfTimeout.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanelWhatIfTimeout.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanelWhatIfTimeout.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // beeTableLayoutPanelWhatIf
            // 
            this._fui.rightTable.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this._fui.rightTable, "beeTableLayoutPanelWhatIf");
            this._fui.rightTable.Controls.Add(this._fui.atmCheckBox, 1, 1);
            this._fui.rightTable.Controls.Add(this._fui.captionLabel, 0, 3);
            this._fui.rightTable.Name = "beeTableLayoutPanelWhatIf";
            // 
            // checkBoxUseOffSessionTheoreticals
            // 
            // 
            // 
            // 
            this._fui.atmCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this._fui.atmCheckBox, "checkBoxUseOffSessionTheoreticals");
            this._fui.atmCheckBox.Name = "checkBoxUseOffSessionTheoreticals";
            this._fui.atmCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this._fui.toolTip.SetToolTip(this._fui.atmCheckBox, resources.GetString("checkBoxUseOffSessionTheoreticals.ToolTip"));
            // 
            // labelWhatIf
            // 
            resources.ApplyResources(this._fui.captionLabel, "labelWhatIf");
            this._fui.rightTable.SetColumnSpan(this._fui.captionLabel, 2);
            this._fui.styleAmbient.SetEnableAmbientSettings(this._fui.captionLabel, DevComponents.DotNetBar.eAmbientSettings.None);
            this._fui.captionLabel.ForeColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this._fui.captionLabel.Name = "labelWhatIf";
            // 
            // panelExRoot
            // 
            this.panelExRoot.CanvasColor = System.Drawing.Color.Empty;
            this.panelExRoot.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelExRoot.Controls.Add(this.beeTableLayoutPanelOptions);
            this.panelExRoot.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelExRoot, "panelExRoot");
            this.panelExRoot.Name = "panelExRoot";
            this.panelExRoot.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelExRoot.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelExRoot.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelExRoot.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelExRoot.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelExRoot.Style.GradientAngle = 90;
            // 
            // ctlStrategySettingsAdditional
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panelExRoot);
            this.DoubleBuffered = true;
            this.Name = "ctlStrategySettingsAdditional";
            this.beeTableLayoutPanelOptions.ResumeLayout(false);
            this._fui.groupPanel.ResumeLayout(false);
            this._fui.leftTable.ResumeLayout(false);
            this._fui.leftTable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputTickTimeout)).EndInit();
            this.groupPanelWhatIfTimeout.ResumeLayout(false);
            this._fui.rightTable.ResumeLayout(false);
            this._fui.rightTable.PerformLayout();
            this.panelExRoot.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
