/*
 * Builds the control's layout: a status area with two labels and a marquee progress bar, and an
 * options area holding two chain grids, a splitter, ten checkboxes and a button.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using IxroLio.Payoff;
using DevComponents.Instrumentation;
using System.Collections.Concurrent;
using IxroLio.Chain.Forms;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using calneVo;
using System.Drawing.Drawing2D;
using beeUI;
using DevComponents.DotNetBar.Layout;
using ProgressBar = System.Windows.Forms.ProgressBar;

namespace IxroLio.Chain.Controls
{
    public partial class CtlSimpleChain : IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// Layout is suspended on each container before its properties are set and resumed at the
        /// end, so the panels are arranged once.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtlSimpleChain));
            this.splitter = new DevComponents.DotNetBar.ExpandableSplitter();
            this.comparisonPanel.StatusPanel = new DevComponents.DotNetBar.PanelEx();
            this.comparisonPanel.LayoutPanel = new beeUI.beeTableLayoutPanel();
            this.statusLabel = new System.Windows.Forms.Label();
            this.comparisonPanel.Progress = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.StatusLabel = new System.Windows.Forms.Label();
            this.optionsPanel = new DevComponents.DotNetBar.PanelEx();
            this.comparisonPanel.GridsPanel = new System.Windows.Forms.Panel();
            this.comparisonPanel.Images = new DevComponents.DotNetBar.PanelEx();
            this.comparisonPanel.OptionsLayout = new beeUI.beeTableLayoutPanel();
            this.comparisonPanel.OptionOneBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.firstCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.optionThreeBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.comparisonPanel.OptionFourBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.optionFiveBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.comparisonPanel.OptionSixBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.comparisonPanel.OptionSevenBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.comparisonPanel.OptionEightBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.comparisonPanel.OptionNineBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.comparisonPanel.OptionTenBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.actionButton = new DevComponents.DotNetBar.ButtonX();
            this.comparisonPanel.Components = new global::OptionChainGrid.ChainGridPanel();
            this.chainPanel = new global::OptionChainGrid.ChainGridPanel();
            this.comparisonPanel.StatusPanel.SuspendLayout();
            this.comparisonPanel.LayoutPanel.SuspendLayout();
            this.optionsPanel.SuspendLayout();
            this.comparisonPanel.GridsPanel.SuspendLayout();
            this.comparisonPanel.Images.SuspendLayout();
            this.comparisonPanel.OptionsLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitter
            // 
            this.splitter.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.splitter.BackColor2 = System.Drawing.Color.FromArgb(170, 170, 170);
            this.splitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.splitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            resources.ApplyResources(this.splitter, IxroLio.Chain.Forms.frmQuickComparison.DecodeString(null, 27, 0, 1264984238));
            this.splitter.ExpandFillColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.splitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.splitter.ExpandLineColor = ctlQuickComparison.ResolveColor(60, '\u001E');
            this.splitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.splitter.ForeColor = ctlQuickComparison.ResolveColor(70, 'd');
            this.splitter.GripDarkColor = ctlQuickComparison.ResolveColor(630, 'ɔ');
            this.splitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.splitter.GripLightColor = ctlQuickComparison.ResolveColor(725, '˴');
            this.splitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.splitter.HotBackColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.splitter.HotBackColor2 = System.Drawing.Color.Empty;
            this.splitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.splitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.splitter.HotExpandFillColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.splitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.splitter.HotExpandLineColor = ctlQuickComparison.ResolveColor(506, 'ǘ');
            this.splitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.splitter.HotGripDarkColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.splitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.splitter.HotGripLightColor = ctlQuickComparison.ResolveColor(202, 'ë');
            this.splitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.splitter.Name = IxroLio.Chain.Forms.frmQuickComparison.DecodeString(null, 29, 5, 1264984235);
            this.splitter.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            this.splitter.TabStop = false;
            // 
            // StatusPanel
            // 
            this.comparisonPanel.StatusPanel.CanvasColor = System.Drawing.Color.Empty;
            this.comparisonPanel.StatusPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comparisonPanel.StatusPanel.Controls.Add(this.comparisonPanel.LayoutPanel);
            this.comparisonPanel.StatusPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.comparisonPanel.StatusPanel, WhatIfSettings.DecodeString(4L, 1052198783, 3));
            this.comparisonPanel.StatusPanel.Name = WhatIfSettings.DecodeString(2L, 1052198776, 4);
            this.comparisonPanel.StatusPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.comparisonPanel.StatusPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.comparisonPanel.StatusPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.comparisonPanel.StatusPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.comparisonPanel.StatusPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.comparisonPanel.StatusPanel.Style.GradientAngle = 90;
            // 
            // LayoutPanel
            // 
            resources.ApplyResources(this.comparisonPanel.LayoutPanel, ReadResourceString(null, 0, 193703695));
            this.comparisonPanel.LayoutPanel.Controls.Add(this.statusLabel, 0, 0);
            this.comparisonPanel.LayoutPanel.Controls.Add(this.comparisonPanel.Progress, 1, 3);
            this.comparisonPanel.LayoutPanel.Controls.Add(this.StatusLabel, 0, 5);
            this.comparisonPanel.LayoutPanel.Name = ReadResourceString(null, 0, 193703695);
            // 
            // statusLabel
            // 
            resources.ApplyResources(this.statusLabel, ctlQuickComparison.DecodeString(966056044, null, 8));
            this.comparisonPanel.LayoutPanel.SetColumnSpan(this.statusLabel, 3);
            this.statusLabel.ForeColor = ctlQuickComparison.ResolveColor(995, 'χ');
            this.statusLabel.Name = ctlQuickComparison.DecodeString(966056037, null, 1);
            this.comparisonPanel.LayoutPanel.SetRowSpan(this.statusLabel, 2);
            // 
            // Progress
            // 
            this.comparisonPanel.Progress.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.comparisonPanel.Progress, IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182287544, null, 6));
            this.comparisonPanel.Progress.Name = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182287550, null, 0);
            this.comparisonPanel.Progress.ProgressType = DevComponents.DotNetBar.eProgressItemType.Marquee;
            this.comparisonPanel.Progress.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // StatusLabel
            // 
            resources.ApplyResources(this.StatusLabel, IxroLio.Chain.Forms.frmQuickComparison.DecodeString(null, 21, 0, 1264984545));
            this.comparisonPanel.LayoutPanel.SetColumnSpan(this.StatusLabel, 3);
            this.StatusLabel.ForeColor = ctlQuickComparison.ResolveColor(482, 'ǆ');
            this.StatusLabel.Name = IxroLio.Chain.Forms.frmQuickComparison.DecodeString(null, 13, 2, 1264984547);
            // 
            // optionsPanel
            // 
            this.optionsPanel.CanvasColor = IxroLio.Chain.Forms.frmQuickComparison.GetCanvasColor(677, 738);
            this.optionsPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.optionsPanel.Controls.Add(this.comparisonPanel.GridsPanel);
            this.optionsPanel.Controls.Add(this.comparisonPanel.Images);
            this.optionsPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.optionsPanel, IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182287548, null, 5));
            this.optionsPanel.Name = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182287550, null, 7);
            this.optionsPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.optionsPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.optionsPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.optionsPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.optionsPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.optionsPanel.Style.GradientAngle = 90;
            // 
            // GridsPanel
            // 
            this.comparisonPanel.GridsPanel.Controls.Add(this.comparisonPanel.Components);
            this.comparisonPanel.GridsPanel.Controls.Add(this.splitter);
            this.comparisonPanel.GridsPanel.Controls.Add(this.chainPanel);
            resources.ApplyResources(this.comparisonPanel.GridsPanel, IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182287548, null, 8));
            this.comparisonPanel.GridsPanel.Name = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182287540, null, 0);
            ctlWhatIfPlanner.AddControlEventHandler(this.comparisonPanel.GridsPanel, new System.EventHandler(this.ResetRedrawTimer), '\\', 116);
            // 
            // Images
            // 
            this.comparisonPanel.Images.CanvasColor = System.Drawing.Color.Empty;
            this.comparisonPanel.Images.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comparisonPanel.Images.Controls.Add(this.comparisonPanel.OptionsLayout);
            this.comparisonPanel.Images.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.comparisonPanel.Images, WhatIfSettings.DecodeString(9L, 1052198191, 0));
            this.comparisonPanel.Images.Name = WhatIfSettings.DecodeString(8L, 1052198185, 6);
            this.comparisonPanel.Images.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.comparisonPanel.Images.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.comparisonPanel.Images.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.comparisonPanel.Images.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.comparisonPanel.Images.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.comparisonPanel.Images.Style.GradientAngle = 90;
            // 
            // OptionsLayout
            // 
            resources.ApplyResources(this.comparisonPanel.OptionsLayout, WhatIfSettings.DecodeString(1L, 1052198162, 0));
            this.comparisonPanel.OptionsLayout.Controls.Add(this.comparisonPanel.OptionOneBox, 1, 1);
            this.comparisonPanel.OptionsLayout.Controls.Add(this.firstCheckBox, 1, 2);
            this.comparisonPanel.OptionsLayout.Controls.Add(this.optionThreeBox, 1, 3);
            this.comparisonPanel.OptionsLayout.Controls.Add(this.comparisonPanel.OptionFourBox, 1, 4);
            this.comparisonPanel.OptionsLayout.Controls.Add(this.optionFiveBox, 1, 5);
            this.comparisonPanel.OptionsLayout.Controls.Add(this.comparisonPanel.OptionSixBox, 1, 6);
            this.comparisonPanel.OptionsLayout.Controls.Add(this.comparisonPanel.OptionSevenBox, 1, 7);
            this.comparisonPanel.OptionsLayout.Controls.Add(this.comparisonPanel.OptionEightBox, 1, 8);
            this.comparisonPanel.OptionsLayout.Controls.Add(this.comparisonPanel.OptionNineBox, 1, 9);
            this.comparisonPanel.OptionsLayout.Controls.Add(this.comparisonPanel.OptionTenBox, 1, 10);
            this.comparisonPanel.OptionsLayout.Controls.Add(this.actionButton, 1, 12);
            this.comparisonPanel.OptionsLayout.Name = WhatIfSettings.DecodeString(14L, 1052198170, 8);
            // 
            // OptionOneBox
            // 
            this.comparisonPanel.OptionOneBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.comparisonPanel.OptionOneBox, IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215175280, 3));
            this.comparisonPanel.OptionOneBox.Name = IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215175283, 0);
            this.comparisonPanel.OptionOneBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // firstCheckBox
            // 
            this.firstCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.firstCheckBox, ctlQuickComparison.DecodeString(966056229, null, 0));
            this.firstCheckBox.Name = ctlQuickComparison.DecodeString(966056224, null, 5);
            this.firstCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // optionThreeBox
            // 
            this.optionThreeBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.optionThreeBox, IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182287693, null, 2));
            this.optionThreeBox.Name = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182287688, null, 7);
            this.optionThreeBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // OptionFourBox
            // 
            this.comparisonPanel.OptionFourBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.comparisonPanel.OptionFourBox, IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215175280, 4));
            this.comparisonPanel.OptionFourBox.Name = IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215175282, 6);
            this.comparisonPanel.OptionFourBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // optionFiveBox
            // 
            this.optionFiveBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.optionFiveBox, ctlQuickComparison.DecodeString(966056201, null, 5));
            this.optionFiveBox.Name = ctlQuickComparison.DecodeString(966056196, null, 8);
            this.optionFiveBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // OptionSixBox
            // 
            this.comparisonPanel.OptionSixBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.comparisonPanel.OptionSixBox, ctlQuickComparison.DecodeString(966056192, null, 6));
            this.comparisonPanel.OptionSixBox.Name = ctlQuickComparison.DecodeString(966056199, null, 1);
            this.comparisonPanel.OptionSixBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // OptionSevenBox
            // 
            this.comparisonPanel.OptionSevenBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.comparisonPanel.OptionSevenBox, IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215175292, 2));
            this.comparisonPanel.OptionSevenBox.Name = IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215175290, 4);
            this.comparisonPanel.OptionSevenBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // OptionEightBox
            // 
            this.comparisonPanel.OptionEightBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.comparisonPanel.OptionEightBox, ctlQuickComparison.DecodeString(966056215, null, 7));
            this.comparisonPanel.OptionEightBox.Name = ctlQuickComparison.DecodeString(966056208, null, 0);
            this.comparisonPanel.OptionEightBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // OptionNineBox
            // 
            this.comparisonPanel.OptionNineBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.comparisonPanel.OptionNineBox, ctlQuickComparison.DecodeString(966056221, null, 0));
            this.comparisonPanel.OptionNineBox.Name = ctlQuickComparison.DecodeString(966056221, null, 0);
            this.comparisonPanel.OptionNineBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // OptionTenBox
            // 
            this.comparisonPanel.OptionTenBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.comparisonPanel.OptionTenBox, ctlQuickComparison.DecodeString(966056192, null, 3));
            this.comparisonPanel.OptionTenBox.Name = ctlQuickComparison.DecodeString(966056198, null, 5);
            this.comparisonPanel.OptionTenBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // actionButton
            // 
            this.actionButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.actionButton, WhatIfSettings.DecodeString(11L, 1052198578, 8));
            this.actionButton.Name = WhatIfSettings.DecodeString(3L, 1052198586, 0);
            this.actionButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.actionButton.Click += new System.EventHandler(this.OnChainPanelLoaded);
            // 
            // Components
            // 
            resources.ApplyResources(this.comparisonPanel.Components, IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215175844, 3));
            this.comparisonPanel.Components.Name = IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215175847, 0);
            // 
            // chainPanel
            // 
            resources.ApplyResources(this.chainPanel, WhatIfSettings.DecodeString(1L, 1052198162, 7));
            this.chainPanel.Name = WhatIfSettings.DecodeString(13L, 1052198167, 2);
            // 
            // CtlSimpleChain
            // 
            resources.ApplyResources(this, IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215175821, 2));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.comparisonPanel.StatusPanel);
            this.Controls.Add(this.optionsPanel);
            this.Name = ctlQuickComparison.DecodeString(966056237, null, 3);
            this.comparisonPanel.StatusPanel.ResumeLayout(false);
            this.comparisonPanel.LayoutPanel.ResumeLayout(false);
            this.comparisonPanel.LayoutPanel.PerformLayout();
            this.optionsPanel.ResumeLayout(false);
            this.comparisonPanel.GridsPanel.ResumeLayout(false);
            this.comparisonPanel.Images.ResumeLayout(false);
            this.comparisonPanel.OptionsLayout.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
