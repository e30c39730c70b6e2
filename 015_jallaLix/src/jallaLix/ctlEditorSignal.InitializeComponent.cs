/*
 * Builds the layout: a left-aligned four-tab strip fills the space above a bottom-docked status
 * label, and each tab shows one panel.
 */
using jallaLix.Resources.Editors;
using beeScriptEditor;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using FastColoredTextBoxNS;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace jallaLix
{
    public partial class ctlEditorSignal : UserControl, IEditor
    {
        /// <summary>
        /// Layout stays suspended until every property is set, so the controls are arranged once at
        /// the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.statusPanel = new DevComponents.DotNetBar.PanelEx();
            this.statusLabel = new System.Windows.Forms.Label();
            this.indicatorOutput.tabControl = new DevComponents.DotNetBar.SuperTabControl();
            this.firstTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.firstEditorPanel = new DevComponents.DotNetBar.PanelEx();
            this.firstTab = new DevComponents.DotNetBar.SuperTabItem();
            this.secondTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.indicatorOutput.tabPanel = new DevComponents.DotNetBar.PanelEx();
            this.lastTabItem = new DevComponents.DotNetBar.SuperTabItem();
            this.thirdTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.thirdEditorPanel = new DevComponents.DotNetBar.PanelEx();
            this.indicatorOutput.firstTab = new DevComponents.DotNetBar.SuperTabItem();
            this.indicatorOutput.tabControlPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.secondEditorPanel = new DevComponents.DotNetBar.PanelEx();
            this.indicatorOutput.secondTab = new DevComponents.DotNetBar.SuperTabItem();
            this.statusPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.indicatorOutput.tabControl)).BeginInit();
            this.indicatorOutput.tabControl.SuspendLayout();
            this.firstTabPanel.SuspendLayout();
            this.secondTabPanel.SuspendLayout();
            this.thirdTabPanel.SuspendLayout();
            this.indicatorOutput.tabControlPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusPanel
            // 
            this.statusPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.statusPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.statusPanel.Controls.Add(this.statusLabel);
            this.statusPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.statusPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.statusPanel.Font = new System.Drawing.Font(IndicatorSerialization.LookupException.LookupString(1351681088, 5, null), 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusPanel.Location = new System.Drawing.Point(0, 536);
            this.statusPanel.Name = Resources.Editors.ctlIndicatorOutput.DecodeString(5, null, 630846829, null);
            this.statusPanel.Size = new System.Drawing.Size(909, 25);
            this.statusPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.statusPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.statusPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.statusPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.statusPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.statusPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.statusPanel.Style.GradientAngle = 90;
            this.statusPanel.TabIndex = 8;
            // 
            // statusLabel
            // 
            this.statusLabel.BackColor = System.Drawing.SystemColors.Control;
            this.statusLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statusLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.statusLabel.Location = new System.Drawing.Point(0, 0);
            this.statusLabel.Name = Resources.Editors.ctlEditorIndicator.ResolveCachedString(9, 4, 1659750356);
            this.statusLabel.Size = new System.Drawing.Size(909, 25);
            this.statusLabel.TabIndex = 0;
            this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabControl
            // 
            this.indicatorOutput.tabControl.ControlBox.CloseBox.Name = Resources.Editors.ctlEditorExpert.DecodeString(8, 6, 1311664556);
            this.indicatorOutput.tabControl.ControlBox.MenuBox.Name = Resources.Editors.ctlEditorExpert.DecodeString(18, 6, 1311664556);
            this.indicatorOutput.tabControl.ControlBox.Name = Resources.Editors.ctlEditorExpert.DecodeString(21, 6, 1311664556);
            this.indicatorOutput.tabControl.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.indicatorOutput.tabControl.ControlBox.MenuBox,
            this.indicatorOutput.tabControl.ControlBox.CloseBox});
            this.indicatorOutput.tabControl.Controls.Add(this.firstTabPanel);
            this.indicatorOutput.tabControl.Controls.Add(this.secondTabPanel);
            this.indicatorOutput.tabControl.Controls.Add(this.thirdTabPanel);
            this.indicatorOutput.tabControl.Controls.Add(this.indicatorOutput.tabControlPanel);
            this.indicatorOutput.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.indicatorOutput.tabControl.HorizontalText = false;
            this.indicatorOutput.tabControl.Location = new System.Drawing.Point(0, 0);
            this.indicatorOutput.tabControl.Name = Resources.Editors.ctlEditorIndicator.ResolveCachedString(4, 0, 1659750319);
            this.indicatorOutput.tabControl.ReorderTabs = true;
            this.indicatorOutput.tabControl.SelectedTabFont = new System.Drawing.Font(IndicatorSerialization.LookupException.LookupString(1351681095, 2, null), 9F, System.Drawing.FontStyle.Bold);
            this.indicatorOutput.tabControl.SelectedTabIndex = 0;
            this.indicatorOutput.tabControl.Size = new System.Drawing.Size(909, 536);
            this.indicatorOutput.tabControl.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.indicatorOutput.tabControl.TabFont = new System.Drawing.Font(IndicatorSerialization.LookupException.LookupString(1351681091, 6, null), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.indicatorOutput.tabControl.TabIndex = 0;
            this.indicatorOutput.tabControl.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.firstTab,
            this.indicatorOutput.secondTab,
            this.indicatorOutput.firstTab,
            this.lastTabItem});
            this.indicatorOutput.tabControl.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            this.indicatorOutput.tabControl.Text = Resources.Editors.ctlEditorExpert.DecodeString(11, 6, 1311665320);
            this.indicatorOutput.tabControl.SelectedTabChanged += new System.EventHandler<DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs>(this.OnEditorTabChanged);
            this.indicatorOutput.tabControl.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
            // 
            // firstTabPanel
            // 
            this.firstTabPanel.Controls.Add(this.firstEditorPanel);
            this.firstTabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.firstTabPanel.Location = new System.Drawing.Point(24, 0);
            this.firstTabPanel.Name = IndicatorSerialization.LookupException.LookupString(1351681054, 2, null);
            this.firstTabPanel.Size = new System.Drawing.Size(885, 536);
            this.firstTabPanel.TabIndex = 1;
            this.firstTabPanel.TabItem = this.firstTab;
            // 
            // firstEditorPanel
            // 
            this.firstEditorPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.firstEditorPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.firstEditorPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.firstEditorPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.firstEditorPanel.Location = new System.Drawing.Point(0, 0);
            this.firstEditorPanel.Name = Resources.Editors.ctlEditorExpert.DecodeString(24, 0, 1311664956);
            this.firstEditorPanel.Size = new System.Drawing.Size(885, 536);
            this.firstEditorPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.firstEditorPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.firstEditorPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.firstEditorPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.firstEditorPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.firstEditorPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.firstEditorPanel.Style.GradientAngle = 90;
            this.firstEditorPanel.TabIndex = 0;
            // 
            // firstTab
            // 
            this.firstTab.AttachedControl = this.firstTabPanel;
            this.firstTab.GlobalItem = false;
            this.firstTab.ImageIndex = 0;
            this.firstTab.Name = Resources.Editors.ctlEditorExpert.DecodeString(14, 0, 1311665337);
            this.firstTab.PredefinedColor = ((DevComponents.DotNetBar.eTabItemColor)(16));
            this.firstTab.Text = IndicatorSerialization.LookupException.LookupString(1351680855, 7, null);
            // 
            // secondTabPanel
            // 
            this.secondTabPanel.Controls.Add(this.indicatorOutput.tabPanel);
            this.secondTabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.secondTabPanel.Location = new System.Drawing.Point(35, 0);
            this.secondTabPanel.Name = Resources.Editors.ctlIndicatorOutput.DecodeString(6, null, 630846385, null);
            this.secondTabPanel.Size = new System.Drawing.Size(708, 570);
            this.secondTabPanel.TabIndex = 0;
            this.secondTabPanel.TabItem = this.lastTabItem;
            // 
            // lastEditorPanel
            // 
            this.indicatorOutput.tabPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.indicatorOutput.tabPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.indicatorOutput.tabPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.indicatorOutput.tabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.indicatorOutput.tabPanel.Location = new System.Drawing.Point(0, 0);
            this.indicatorOutput.tabPanel.Name = Resources.Editors.ctlEditorExpert.DecodeString(19, 7, 1311664937);
            this.indicatorOutput.tabPanel.Size = new System.Drawing.Size(708, 570);
            this.indicatorOutput.tabPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.indicatorOutput.tabPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.indicatorOutput.tabPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.indicatorOutput.tabPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.indicatorOutput.tabPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.indicatorOutput.tabPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.indicatorOutput.tabPanel.Style.GradientAngle = 90;
            this.indicatorOutput.tabPanel.TabIndex = 0;
            // 
            // lastTabItem
            // 
            this.lastTabItem.AttachedControl = this.secondTabPanel;
            this.lastTabItem.GlobalItem = false;
            this.lastTabItem.ImageIndex = 3;
            this.lastTabItem.Name = Resources.Editors.ctlEditorExpert.DecodeString(12, 7, 1311665350);
            this.lastTabItem.PredefinedColor = ((DevComponents.DotNetBar.eTabItemColor)(19));
            this.lastTabItem.Text = IndicatorSerialization.LookupException.LookupString(1351680833, 4, null);
            // 
            // thirdTabPanel
            // 
            this.thirdTabPanel.Controls.Add(this.thirdEditorPanel);
            this.thirdTabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.thirdTabPanel.Location = new System.Drawing.Point(35, 0);
            this.thirdTabPanel.Name = Resources.Editors.ctlEditorExpert.DecodeString(10, 4, 1311664943);
            this.thirdTabPanel.Size = new System.Drawing.Size(708, 570);
            this.thirdTabPanel.TabIndex = 0;
            this.thirdTabPanel.TabItem = this.indicatorOutput.firstTab;
            // 
            // thirdEditorPanel
            // 
            this.thirdEditorPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.thirdEditorPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.thirdEditorPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.thirdEditorPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.thirdEditorPanel.Location = new System.Drawing.Point(0, 0);
            this.thirdEditorPanel.Name = Resources.Editors.ctlIndicatorOutput.DecodeString(1, null, 630846830, null);
            this.thirdEditorPanel.Size = new System.Drawing.Size(708, 570);
            this.thirdEditorPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.thirdEditorPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.thirdEditorPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.thirdEditorPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.thirdEditorPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.thirdEditorPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.thirdEditorPanel.Style.GradientAngle = 90;
            this.thirdEditorPanel.TabIndex = 0;
            // 
            // thirdTab
            // 
            this.indicatorOutput.firstTab.AttachedControl = this.thirdTabPanel;
            this.indicatorOutput.firstTab.GlobalItem = false;
            this.indicatorOutput.firstTab.ImageIndex = 2;
            this.indicatorOutput.firstTab.Name = IndicatorSerialization.LookupException.LookupString(1351680944, 0, null);
            this.indicatorOutput.firstTab.PredefinedColor = ((DevComponents.DotNetBar.eTabItemColor)(18));
            this.indicatorOutput.firstTab.Text = Resources.Editors.ctlEditorExpert.DecodeString(5, 1, 1311665366);
            // 
            // secondTabContainer
            // 
            this.indicatorOutput.tabControlPanel.Controls.Add(this.secondEditorPanel);
            this.indicatorOutput.tabControlPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.indicatorOutput.tabControlPanel.Location = new System.Drawing.Point(35, 0);
            this.indicatorOutput.tabControlPanel.Name = IndicatorSerialization.LookupException.LookupString(1351681083, 5, null);
            this.indicatorOutput.tabControlPanel.Size = new System.Drawing.Size(708, 570);
            this.indicatorOutput.tabControlPanel.TabIndex = 0;
            this.indicatorOutput.tabControlPanel.TabItem = this.indicatorOutput.secondTab;
            // 
            // secondEditorPanel
            // 
            this.secondEditorPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.secondEditorPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.secondEditorPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.secondEditorPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.secondEditorPanel.Location = new System.Drawing.Point(0, 0);
            this.secondEditorPanel.Name = Resources.Editors.ctlEditorIndicator.ResolveCachedString(6, 0, 1659750366);
            this.secondEditorPanel.Size = new System.Drawing.Size(708, 570);
            this.secondEditorPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.secondEditorPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.secondEditorPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.secondEditorPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.secondEditorPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.secondEditorPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.secondEditorPanel.Style.GradientAngle = 90;
            this.secondEditorPanel.TabIndex = 0;
            // 
            // secondTab
            // 
            this.indicatorOutput.secondTab.AttachedControl = this.indicatorOutput.tabControlPanel;
            this.indicatorOutput.secondTab.GlobalItem = false;
            this.indicatorOutput.secondTab.ImageIndex = 1;
            this.indicatorOutput.secondTab.Name = Resources.Editors.ctlEditorExpert.DecodeString(14, 3, 1311665378);
            this.indicatorOutput.secondTab.PredefinedColor = ((DevComponents.DotNetBar.eTabItemColor)(17));
            this.indicatorOutput.secondTab.Text = IndicatorSerialization.LookupException.LookupString(1351680931, 6, null);
            // 
            // ctlEditorSignal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.indicatorOutput.tabControl);
            this.Controls.Add(this.statusPanel);
            this.Font = new System.Drawing.Font(IndicatorSerialization.LookupException.LookupString(1351681088, 5, null), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = Resources.Editors.ctlEditorIndicator.ResolveCachedString(14, 2, 1659748593);
            this.Size = new System.Drawing.Size(909, 561);
            this.statusPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.indicatorOutput.tabControl)).EndInit();
            this.indicatorOutput.tabControl.ResumeLayout(false);
            this.firstTabPanel.ResumeLayout(false);
            this.secondTabPanel.ResumeLayout(false);
            this.thirdTabPanel.ResumeLayout(false);
            this.indicatorOutput.tabControlPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
