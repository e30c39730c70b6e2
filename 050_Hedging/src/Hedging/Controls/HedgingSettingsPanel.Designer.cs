using beeUI;
using DevComponents.DotNetBar;
using IxroLio.Hedging.Properties;
using IxroLio.Hedging.Resources;
using IxroLio.Hedging.SubViews;
using IxroLio.Hedging.Views;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Hedging.Controls
{
    partial class HedgingSettingsPanel
    {
        #region INT_Initialization
        private void INT_Initialization()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(HedgingSettingsPanel));
            parts.layoutPanel = new beeTableLayoutPanel();
            positionGrid = new beeSuperGrid();
            parts.actionButton = new ButtonX();
            INT_btnAddNextExpiry = new ButtonX();
            INT_btnAddBackMonth = new ButtonX();
            INT_btnAddOption = new ButtonX();
            actionButton = new ButtonX();
            statusLabel = new System.Windows.Forms.Label();
            panelEx1 = new PanelEx();
            parts.layoutPanel.SuspendLayout();
            panelEx1.SuspendLayout();
            SuspendLayout();
            //
            // layoutPanel
            //
            HedgeSettingsControl.SetControlColors(parts.layoutPanel, HedgingOptionsView.ChooseColor('æ', 'ú'), 'ƨ', 'ƿ');
            resources.ApplyResources(parts.layoutPanel, HedgeSettingsPanel3.LookupResourceText(6, 543690457, null, null));
            parts.layoutPanel.Controls.Add(positionGrid, 1, 1);
            parts.layoutPanel.Controls.Add(parts.actionButton, 3, 1);
            parts.layoutPanel.Controls.Add(INT_btnAddNextExpiry, 3, 5);
            parts.layoutPanel.Controls.Add(INT_btnAddBackMonth, 3, 3);
            parts.layoutPanel.Controls.Add(INT_btnAddOption, 3, 4);
            parts.layoutPanel.Controls.Add(actionButton, 3, 2);
            parts.layoutPanel.Controls.Add(statusLabel, 1, 7);
            parts.layoutPanel.Name = HedgeSettingsPanel3.LookupResourceText(1, 543690462, null, null);
            //
            // positionGrid
            //
            resources.ApplyResources(positionGrid, HedgeSettingsPanel3.LookupResourceText(6, 543690282, null, null));
            TradeStatisticsPanel.SetExpandButtonType(positionGrid, DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None, 'ť', 301);
            ctlViewHedging.SetExpressionSysFunction(FlickerFreeRichTextBox.GetFilterExpressionColors(positionGrid, 769, 843), HedgeFrequencyPanel.GetColorForIndex(506, 489), 'đ', 'ĺ');
            HedgeSettingsPanel.SetLicenseKey(positionGrid, HedgeSettingsPanel3.LookupResourceText(6, 543690482, null, null), 840, 792);
            positionGrid.Name = HedgeSettingsPanel3.LookupResourceText(8, 543690276, null, null);
            ctlSettingsWizardOrders.ApplyGridPanelOptions(positionGrid.PrimaryGrid, false, ')', 91);
            ctlSubviewSettings.SetGridPanelOptions(positionGrid.PrimaryGrid, true, 154, '\u0098');
            ctlSubviewSettings.SetGridPanelOptions(positionGrid.PrimaryGrid, true, 566, 'ȵ');
            PerformanceChartPanel.SetColumnAutoSizeMode(positionGrid.PrimaryGrid, DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill, 721, 715);
            PerformanceChartPanel.SetHeaderRowHeight(positionGrid.PrimaryGrid.ColumnHeader, 40, 'Ɖ', 412);
            StrategyHedgePanel.ApplyGridLayout(positionGrid.PrimaryGrid, 24, 151, 232);
            HedgeSettingsPanel.SetExpandButtonType(positionGrid.PrimaryGrid, DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Square, 43, 72);
            PerformanceChartPanel.SetFilterLevel(positionGrid.PrimaryGrid, DevComponents.DotNetBar.SuperGrid.FilterLevel.None, '\u0086', '\u0093');
            HedgeSettingsPanel.SetWatermarkText(positionGrid.PrimaryGrid.GroupByRow, Resources.LookupString(1417208175, 1, 7, typeof(StrategyReportPanel.SecurityFilters)), 'ß', 'É');
            ctlSubviewSettings.SetGridPanelOptions(positionGrid.PrimaryGrid, false, 525, 'Ȍ');
            StrategyHedgePanel.ApplyGridOptions(positionGrid.PrimaryGrid, true, 'Ţ', 'ť');
            StrategyHedgePanel.ApplyGridLayout(positionGrid.PrimaryGrid, 1, 829, 957);
            StrategyHedgePanel.ApplyGridLayout(positionGrid.PrimaryGrid, 40, 367, 494);
            StrategyHedgePanel.ApplyGridOptions(positionGrid.PrimaryGrid, false, '̛', '̓');
            ctlSettingsWizardOrders.ApplyGridPanelOptions(positionGrid.PrimaryGrid, false, 'å', 150);
            ctlSubviewSettings.SetGridPanelOptions(positionGrid.PrimaryGrid, true, 544, 'Ȥ');
            StrategyHedgePanel.ApplyGridOptions(positionGrid.PrimaryGrid, false, '˻', '˲');
            Resources.SetVirtualRowHeight(positionGrid.PrimaryGrid, 24, '̔', 853);
            TradeStatisticsPanel.SetCellSpan(parts.layoutPanel, positionGrid, 6, 621, 'Ȫ');
            //
            // actionButton (front month)
            //
            parts.actionButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(parts.actionButton, Resources.LookupString(1417208193, 3, 6, typeof(StrategyHedgePanel)));
            parts.actionButton.Name = Resources.LookupString(1417208197, 12, 2, typeof(OptionsSettingsView.PredicateCache));
            parts.actionButton.Style = eDotNetBarStyle.StyleManagerControlled;
            parts.actionButton.Click += mnuHedging_Underlying_SecurityAdd_FrontMonth_Click;
            //
            // INT_btnAddNextExpiry
            //
            INT_btnAddNextExpiry.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(INT_btnAddNextExpiry, Resources.LookupString(1417208162, 4, 6, typeof(ctlSubviewSettings)));
            INT_btnAddNextExpiry.Name = Resources.LookupString(1417208162, 10, 6, typeof(StrategyReportPanel));
            INT_btnAddNextExpiry.Style = eDotNetBarStyle.StyleManagerControlled;
            INT_btnAddNextExpiry.Click += mnuHedging_Underlying_SecurityAdd_FrontMonth_NextExpiry_Click;
            //
            // INT_btnAddBackMonth
            //
            INT_btnAddBackMonth.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(INT_btnAddBackMonth, HedgeSettingsPanel3.LookupResourceText(0, 543690376, null, null));
            INT_btnAddBackMonth.Name = HedgeSettingsPanel3.LookupResourceText(0, 543690376, null, null);
            INT_btnAddBackMonth.Style = eDotNetBarStyle.StyleManagerControlled;
            INT_btnAddBackMonth.Click += mnuHedging_Underlying_SecurityAdd_BackMonth_Click;
            //
            // INT_btnAddOption
            //
            INT_btnAddOption.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(INT_btnAddOption, HedgeSettingsPanel3.LookupResourceText(7, 543690287, null, null));
            INT_btnAddOption.Name = HedgeSettingsPanel3.LookupResourceText(2, 543690282, null, null);
            INT_btnAddOption.Style = eDotNetBarStyle.StyleManagerControlled;
            INT_btnAddOption.Click += mnuHedging_Underlying_SecurityAdd_Option_Click;
            //
            // actionButton (futures)
            //
            actionButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(actionButton, HedgeSettingsPanel3.LookupResourceText(2, 543690262, null, null));
            actionButton.Name = HedgeSettingsPanel3.LookupResourceText(2, 543690262, null, null);
            actionButton.Style = eDotNetBarStyle.StyleManagerControlled;
            actionButton.Click += mnuHedging_Underlying_SecurityAdd_Future_Click;
            //
            // statusLabel
            //
            resources.ApplyResources(statusLabel, HedgeSettingsPanel3.LookupResourceText(4, 543690602, null, null));
            statusLabel.Name = HedgeSettingsPanel3.LookupResourceText(5, 543690603, null, null);
            //
            // panelEx1
            //
            panelEx1.CanvasColor = System.Drawing.Color.Empty;
            panelEx1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            panelEx1.Controls.Add(parts.layoutPanel);
            panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(panelEx1, Resources.LookupString(1417208490, 13, 4, typeof(PerformanceChartPanel.HistoryLoader)));
            panelEx1.Name = Resources.LookupString(1417208488, 5, 6, typeof(SecurityChartView));
            panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            panelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panelEx1.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            panelEx1.Style.Border = eBorderType.SingleLine;
            panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panelEx1.Style.GradientAngle = 90;
            //
            // HedgingSettingsPanel
            //
            resources.ApplyResources(this, Resources.LookupString(1417208506, 13, 7, typeof(HedgeSettingsControl.SecurityPredicateCache)));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panelEx1);
            Name = Resources.LookupString(1417208534, 11, 5, typeof(ctlViewHedging.ViewMode));
            parts.layoutPanel.ResumeLayout(false);
            parts.layoutPanel.PerformLayout();
            panelEx1.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
