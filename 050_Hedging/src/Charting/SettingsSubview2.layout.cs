/*
 * Creates and nests the panel, layout table, grid and label, and hooks EndEdit.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;

namespace Charting
{
    internal sealed partial class SettingsSubview2
    {
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SettingsSubview2));
            this.ctlSettingsTop.Ⴗ = new beeUI.beeTableLayoutPanel();
            this.ctlSettingsTop.Ⴄ = new beeUI.beeSuperGrid();
            this.label_AssetsReadOnly = new System.Windows.Forms.Label();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.ctlSettingsTop.Ⴗ.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ctlSettingsTop.Ⴗ
            // 
            this.ctlSettingsTop.Ⴗ.BackColor = IxroLio.Hedging.Resources.ctlSettingsWizardSecurities.Ⴈ(912, 1005);
            resources.ApplyResources(this.ctlSettingsTop.Ⴗ, IxroLio.Hedging.SubViews.ctlSubviewCharts.ႣႭ(461609436, '¾', null, 4));
            this.ctlSettingsTop.Ⴗ.Controls.Add(this.ctlSettingsTop.Ⴄ, 1, 1);
            this.ctlSettingsTop.Ⴗ.Controls.Add(this.label_AssetsReadOnly, 1, 2);
            SettingsSubview.SetControlText<Control, string>(this.ctlSettingsTop.Ⴗ, IxroLio.Hedging.SubViews.ctlSubviewCharts.ႣႭ(461609436, 'Ä', null, 4), 'ǔ', 385);
            // 
            // ctlSettingsTop.Ⴄ
            // 
            resources.ApplyResources(this.ctlSettingsTop.Ⴄ, IxroLio.Hedging.Resources.ctlSettingsWizardOrders.Ⴅ(3, 935026131, 'P', null));
            IxroLio.Hedging.Views.ctlViewHedging.ႠႣ<SuperGridControl>(this.ctlSettingsTop.Ⴄ, DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None, '͛', '͈');
            PeriodicityChartPanel.SetSysFunctionColor<DevComponents.DotNetBar.SuperGrid.ExpressionColors>(PeriodicityChartPanel.GetFilterExprColors<SuperGridControl>(this.ctlSettingsTop.Ⴄ, 'Õ', 'é'), GridViewBase.Ⴗ(207, 188), 155, '¬');
            PeriodicityChartPanel.SetLicenseKey<SuperGridControl, string>(this.ctlSettingsTop.Ⴄ, IxroLio.Hedging.Resources.ctlSettingsWizardOrders.Ⴅ(4, 935025789, 'Ë', null), 'Ư', 'Ƌ');
            SettingsSubview.SetControlText<Control, string>(this.ctlSettingsTop.Ⴄ, IxroLio.Hedging.Resources.ctlSettingsWizardOrders.Ⴅ(1, 935026129, '\u000F', null), 'Ȏ', 603);
            IxroLio.Hedging.Resources.ctlSettingsWizardSecurities.Ⴄ<GridPanel>(this.ctlSettingsTop.Ⴄ.PrimaryGrid, false, 'x', '%');
            IxroLio.Hedging.Resources.ctlSettingsWizardSecurities.Ⴄ<GridPanel>(this.ctlSettingsTop.Ⴄ.PrimaryGrid, true, 'Ǳ', 'Ʈ');
            GridHelpers.ႨႷ<GridPanel>(this.ctlSettingsTop.Ⴄ.PrimaryGrid, true, 230, 'Î');
            StrategySettingsView.SetColumnAutoSize<GridPanel>(this.ctlSettingsTop.Ⴄ.PrimaryGrid, DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill, 477, 422);
            StrategySettingsPanel.SetColumnHeaderRowHeight<GridColumnHeader>(this.ctlSettingsTop.Ⴄ.PrimaryGrid.ColumnHeader, 40, 893, 795);
            IxroLio.Hedging.Properties.Resources.ႥႤ<GridPanel>(this.ctlSettingsTop.Ⴄ.PrimaryGrid, 24, 785, 806);
            ControlInitHelpers.ႣႷ<GridPanel>(this.ctlSettingsTop.Ⴄ.PrimaryGrid, DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Square, 'a', '\u0013');
            GridHelpers.ႣႼ<GridPanel>(this.ctlSettingsTop.Ⴄ.PrimaryGrid, DevComponents.DotNetBar.SuperGrid.FilterLevel.None, 1014, 'Ε');
            HedgeOrdersSettingsPanel.ႠႳ<GridGroupByRow, string>(StrategySettingsView.FindGroupByRow<GridPanel>(this.ctlSettingsTop.Ⴄ.PrimaryGrid, 'Π', 'ϫ'), IxroLio.Hedging.SubViews.ctlSubviewCharts.ႣႭ(461609435, 'Ë', null, 7), 817, 879);
            IxroLio.Hedging.Resources.ctlSettingsWizardSecurities.Ⴄ<GridPanel>(this.ctlSettingsTop.Ⴄ.PrimaryGrid, false, 'ˋ', 'ʕ');
            SecurityChartPanel.SetReadOnly<GridContainer>(this.ctlSettingsTop.Ⴄ.PrimaryGrid, true, 'ƻ', 415);
            SettingsSubview.ConfigureGridPanel<GridPanel>(this.ctlSettingsTop.Ⴄ.PrimaryGrid, 1, 'Α', 'ό');
            IxroLio.Hedging.Properties.Resources.ႥႤ<GridPanel>(this.ctlSettingsTop.Ⴄ.PrimaryGrid, 40, 79, 119);
            PeriodicityChartPanel.SetTreeAndCheckVisibility<GridContainer>(this.ctlSettingsTop.Ⴄ.PrimaryGrid, false, 578, 516);
            IxroLio.Hedging.Resources.ctlSettingsWizardSecurities.Ⴄ<GridPanel>(this.ctlSettingsTop.Ⴄ.PrimaryGrid, false, 'ʉ', '˩');
            IxroLio.Hedging.Resources.ctlSettingsWizardSecurities.Ⴄ<GridPanel>(this.ctlSettingsTop.Ⴄ.PrimaryGrid, true, ':', '[');
            this.ctlSettingsTop.Ⴄ.PrimaryGrid.ShowTreeButton = false;
            this.ctlSettingsTop.Ⴄ.PrimaryGrid.VirtualRowHeight = 24;
            this.ctlSettingsTop.Ⴄ.EndEdit += this.gridSecurities_EndEdit;
            // 
            // label_AssetsReadOnly
            // 
            resources.ApplyResources(this.label_AssetsReadOnly, IxroLio.Hedging.Resources.ctlSettingsWizardOrders.Ⴅ(8, 935025736, '\u0087', null));
            this.label_AssetsReadOnly.Name = IxroLio.Hedging.Resources.ctlSettingsWizardOrders.Ⴅ(5, 935025733, 'l', null);
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = Color.Empty;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.ctlSettingsTop.Ⴗ);
            this.panelEx1.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.panelEx1, IxroLio.Hedging.Resources.ctlSettingsWizardOrders.Ⴅ(6, 935025730, '³', null));
            this.panelEx1.Name = IxroLio.Hedging.Resources.ctlSettingsWizardOrders.Ⴅ(1, 935025733, 'ú', null);
            this.panelEx1.Style.Alignment = StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // SettingsSubview2
            // 
            resources.ApplyResources(this, IxroLio.Hedging.SubViews.ctlSubviewCharts.ႣႭ(461609362, '¹', null, 3));
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.Name = IxroLio.Hedging.Resources.ctlSettingsWizardOrders.Ⴅ(6, 935025742, 'c', null);
            this.ctlSettingsTop.Ⴗ.ResumeLayout(false);
            this.ctlSettingsTop.Ⴗ.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
