/*
 * Builds a read-only, styled grid with a context menu inside a panel.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PremiumIntelligenceUi
{
    internal sealed partial class PremiumIntelligenceGrid : UserControl
    {
        /// <summary>
        /// Layout stays suspended until every setting is applied.
        /// </summary>
        private void InitializeComponent()
        {
            this.calculatorState.Components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PremiumIntelligenceGrid));
            DevComponents.DotNetBar.SuperGrid.Style.BorderPattern borderPattern1 = new DevComponents.DotNetBar.SuperGrid.Style.BorderPattern();
            DevComponents.DotNetBar.SuperGrid.Style.Thickness thickness1 = new DevComponents.DotNetBar.SuperGrid.Style.Thickness();
            DevComponents.DotNetBar.SuperGrid.Style.Padding padding1 = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
            DevComponents.DotNetBar.SuperGrid.Style.Padding padding2 = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
            DevComponents.DotNetBar.SuperGrid.Style.BorderPattern borderPattern2 = new DevComponents.DotNetBar.SuperGrid.Style.BorderPattern();
            DevComponents.DotNetBar.SuperGrid.Style.Thickness thickness2 = new DevComponents.DotNetBar.SuperGrid.Style.Thickness();
            DevComponents.DotNetBar.SuperGrid.Style.Padding padding3 = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
            DevComponents.DotNetBar.SuperGrid.Style.Padding padding4 = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
            DevComponents.DotNetBar.SuperGrid.Style.BorderPattern borderPattern3 = new DevComponents.DotNetBar.SuperGrid.Style.BorderPattern();
            DevComponents.DotNetBar.SuperGrid.Style.Thickness thickness3 = new DevComponents.DotNetBar.SuperGrid.Style.Thickness();
            DevComponents.DotNetBar.SuperGrid.Style.Padding padding5 = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
            DevComponents.DotNetBar.SuperGrid.Style.Padding padding6 = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
            DevComponents.DotNetBar.SuperGrid.Style.BorderPattern borderPattern4 = new DevComponents.DotNetBar.SuperGrid.Style.BorderPattern();
            DevComponents.DotNetBar.SuperGrid.Style.Thickness thickness4 = new DevComponents.DotNetBar.SuperGrid.Style.Thickness();
            DevComponents.DotNetBar.SuperGrid.Style.Padding padding7 = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
            DevComponents.DotNetBar.SuperGrid.Style.Padding padding8 = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
            DevComponents.DotNetBar.SuperGrid.Style.BorderPattern borderPattern5 = new DevComponents.DotNetBar.SuperGrid.Style.BorderPattern();
            DevComponents.DotNetBar.SuperGrid.Style.Background background1 = new DevComponents.DotNetBar.SuperGrid.Style.Background();
            DevComponents.DotNetBar.SuperGrid.Style.Background background2 = new DevComponents.DotNetBar.SuperGrid.Style.Background();
            DevComponents.DotNetBar.SuperGrid.Style.BaseTreeButtonVisualStyle baseTreeButtonVisualStyle1 = new DevComponents.DotNetBar.SuperGrid.Style.BaseTreeButtonVisualStyle();
            DevComponents.DotNetBar.SuperGrid.Style.BaseTreeButtonVisualStyle baseTreeButtonVisualStyle2 = new DevComponents.DotNetBar.SuperGrid.Style.BaseTreeButtonVisualStyle();
            DevComponents.DotNetBar.SuperGrid.Style.BaseTreeButtonVisualStyle baseTreeButtonVisualStyle3 = new DevComponents.DotNetBar.SuperGrid.Style.BaseTreeButtonVisualStyle();
            DevComponents.DotNetBar.SuperGrid.Style.BaseTreeButtonVisualStyle baseTreeButtonVisualStyle4 = new DevComponents.DotNetBar.SuperGrid.Style.BaseTreeButtonVisualStyle();
            DevComponents.DotNetBar.SuperGrid.Style.BaseTreeButtonVisualStyle baseTreeButtonVisualStyle5 = new DevComponents.DotNetBar.SuperGrid.Style.BaseTreeButtonVisualStyle();
            DevComponents.DotNetBar.SuperGrid.Style.BaseTreeButtonVisualStyle baseTreeButtonVisualStyle6 = new DevComponents.DotNetBar.SuperGrid.Style.BaseTreeButtonVisualStyle();
            this.HostPanel = new DevComponents.DotNetBar.PanelEx();
            this.superGrid = new beeUI.beeSuperGrid();
            this.contextMenu = new ContextMenuStrip(this.calculatorState.Components);
            this.calculatorState.FirstMenuItem = new ToolStripMenuItem();
            this.calculatorState.MenuSeparator = new ToolStripSeparator();
            this.calculatorState.SecondMenuItem = new ToolStripMenuItem();
            this.calculatorState.ThirdMenuItem = new ToolStripMenuItem();
            this.contextMenuItem = new ToolStripMenuItem();
            this.HostPanel.SuspendLayout();
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // HostPanel
            // 
            resources.ApplyResources(this.HostPanel, IxroLio.Tools.ctlMontecarlo.GetCachedString(4, 3, 300327505));
            this.HostPanel.CanvasColor = Color.Empty;
            this.HostPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.HostPanel.Controls.Add(this.superGrid);
            this.HostPanel.DisabledBackColor = Color.Empty;
            this.HostPanel.Name = IxroLio.Tools.ctlMontecarlo.GetCachedString(3, 15, 300327510);
            this.HostPanel.Style.Alignment = StringAlignment.Center;
            this.HostPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.HostPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.HostPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.HostPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.HostPanel.Style.GradientAngle = 90;
            // 
            // superGrid
            // 
            resources.ApplyResources(this.superGrid, IxroLio.Tools.ProbabilityMapCalculator.DecodeString(438895390, null, 5, null));
            this.superGrid.BackColor = IxroLio.Tools.Forms.CtlAnalysisChartSettingsAxis.PickColor('ʲ', 759);
            this.superGrid.ContextMenuStrip = this.contextMenu;
            borderPattern1.Bottom = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            borderPattern1.Left = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            borderPattern1.Right = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            borderPattern1.Top = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            this.superGrid.DefaultVisualStyles.CellStyles.Default.Border = borderPattern1;
            thickness1.Bottom = 1;
            thickness1.Left = 1;
            thickness1.Right = 1;
            thickness1.Top = 1;
            this.superGrid.DefaultVisualStyles.CellStyles.Default.BorderThickness = thickness1;
            this.superGrid.DefaultVisualStyles.CellStyles.Default.Font = new Font(IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(ResourceAnchor), 6, 518045273), 8.25f);
            padding1.Bottom = 2;
            padding1.Left = 2;
            padding1.Right = 2;
            padding1.Top = 2;
            this.superGrid.DefaultVisualStyles.CellStyles.Default.ImagePadding = padding1;
            padding2.Left = 2;
            padding2.Right = 2;
            this.superGrid.DefaultVisualStyles.CellStyles.Default.Padding = padding2;
            this.superGrid.DefaultVisualStyles.CellStyles.Default.TextColor = IxroLio.Tools.ctlVolatilityCalculator.BuildColor(681, 731);
            borderPattern2.Bottom = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            borderPattern2.Left = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            borderPattern2.Right = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            borderPattern2.Top = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            this.superGrid.DefaultVisualStyles.CellStyles.ReadOnly.Border = borderPattern2;
            thickness2.Bottom = 1;
            thickness2.Left = 1;
            thickness2.Right = 1;
            thickness2.Top = 1;
            this.superGrid.DefaultVisualStyles.CellStyles.ReadOnly.BorderThickness = thickness2;
            this.superGrid.DefaultVisualStyles.CellStyles.ReadOnly.Font = new Font(IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(IxroLio.Tools.ctlVolatilityCalculator), 8, 518045271), 8.25f);
            padding3.Bottom = 2;
            padding3.Left = 2;
            padding3.Right = 2;
            padding3.Top = 2;
            this.superGrid.DefaultVisualStyles.CellStyles.ReadOnly.ImagePadding = padding3;
            padding4.Left = 2;
            padding4.Right = 2;
            this.superGrid.DefaultVisualStyles.CellStyles.ReadOnly.Padding = padding4;
            this.superGrid.DefaultVisualStyles.CellStyles.ReadOnly.TextColor = IxroLio.Tools.ctlVolatilityCalculator.BuildColor(488, 410);
            this.superGrid.DefaultVisualStyles.CellStyles.ReadOnlyMouseOver.TextColor = IxroLio.Tools.ctlVolatilityCalculator.BuildColor(356, 278);
            borderPattern3.Bottom = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            borderPattern3.Left = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            borderPattern3.Right = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            borderPattern3.Top = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            this.superGrid.DefaultVisualStyles.CellStyles.ReadOnlySelected.Border = borderPattern3;
            thickness3.Bottom = 1;
            thickness3.Left = 1;
            thickness3.Right = 1;
            thickness3.Top = 1;
            this.superGrid.DefaultVisualStyles.CellStyles.ReadOnlySelected.BorderThickness = thickness3;
            padding5.Bottom = 2;
            padding5.Left = 2;
            padding5.Right = 2;
            padding5.Top = 2;
            this.superGrid.DefaultVisualStyles.CellStyles.ReadOnlySelected.ImagePadding = padding5;
            padding6.Left = 2;
            padding6.Right = 2;
            this.superGrid.DefaultVisualStyles.CellStyles.ReadOnlySelected.Padding = padding6;
            this.superGrid.DefaultVisualStyles.CellStyles.ReadOnlySelected.TextColor = IxroLio.Tools.ctlVolatilityCalculator.BuildColor(1020, 910);
            this.superGrid.DefaultVisualStyles.CellStyles.ReadOnlySelectedMouseOver.TextColor = IxroLio.Tools.ctlVolatilityCalculator.BuildColor(651, 761);
            borderPattern4.Bottom = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            borderPattern4.Left = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            borderPattern4.Right = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            borderPattern4.Top = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            this.superGrid.DefaultVisualStyles.CellStyles.Selected.Border = borderPattern4;
            thickness4.Bottom = 1;
            thickness4.Left = 1;
            thickness4.Right = 1;
            thickness4.Top = 1;
            this.superGrid.DefaultVisualStyles.CellStyles.Selected.BorderThickness = thickness4;
            padding7.Bottom = 2;
            padding7.Left = 2;
            padding7.Right = 2;
            padding7.Top = 2;
            this.superGrid.DefaultVisualStyles.CellStyles.Selected.ImagePadding = padding7;
            padding8.Left = 2;
            padding8.Right = 2;
            this.superGrid.DefaultVisualStyles.CellStyles.Selected.Padding = padding8;
            this.superGrid.DefaultVisualStyles.ColumnHeaderStyles.Default.Font = new Font(IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(HeaderResourceAnchor), 4, 518045275), 8.25f);
            this.superGrid.DefaultVisualStyles.FooterStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            this.superGrid.DefaultVisualStyles.FooterStyles.Default.AllowMultiLine = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
            this.superGrid.DefaultVisualStyles.FooterStyles.Default.AllowWrap = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
            this.superGrid.DefaultVisualStyles.FooterStyles.Default.Font = new Font(IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(AnalysisGridPanel.DelegateCache), 1, 518045278), 8.25f);
            borderPattern5.Bottom = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Solid;
            borderPattern5.Left = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Solid;
            borderPattern5.Right = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Solid;
            borderPattern5.Top = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Solid;
            this.superGrid.DefaultVisualStyles.GridPanelStyle.Border = borderPattern5;
            this.superGrid.DefaultVisualStyles.GridPanelStyle.Font = new Font(IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(AnalysisGridPanel), 5, 518045274), 8.25f);
            this.superGrid.DefaultVisualStyles.GridPanelStyle.HeaderHLinePattern = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Solid;
            this.superGrid.DefaultVisualStyles.GridPanelStyle.HorizontalLinePattern = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Solid;
            this.superGrid.DefaultVisualStyles.GridPanelStyle.TreeLinePattern = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Dot;
            this.superGrid.DefaultVisualStyles.GridPanelStyle.VerticalLinePattern = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Solid;
            background1.Color1 = IxroLio.Tools.Forms.CtlAnalysisChartSettingsAxis.PickColor('̽', 888);
            background1.Color2 = IxroLio.Tools.Forms.CtlAnalysisChartSettingsAxis.PickColor('ˬ', 681);
            this.superGrid.DefaultVisualStyles.GroupByStyles.Default.Background = background1;
            this.superGrid.DefaultVisualStyles.GroupByStyles.Default.TextColor = IxroLio.Tools.ctlVolatilityCalculator.BuildColor(310, 324);
            this.superGrid.DefaultVisualStyles.GroupByStyles.Default.WatermarkTextColor = Color.FromArgb(64, 64, 128);
            background2.Color1 = Color.FromArgb(204, 204, 204);
            background2.Color2 = Color.FromArgb(204, 204, 204);
            this.superGrid.DefaultVisualStyles.GroupByStyles.MouseOver.Background = background2;
            this.superGrid.DefaultVisualStyles.GroupByStyles.MouseOver.TextColor = Color.Black;
            this.superGrid.DefaultVisualStyles.GroupHeaderStyles.Default.Font = new Font(IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(IxroLio.Tools.ctlMarketStrategy), 7, 518045272), 8.25f);
            this.superGrid.DefaultVisualStyles.HeaderStyles.Default.Font = new Font(IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(IxroLio.Tools.ctlOptionEvaluatorChart3D.SurfaceComputeState), 4, 518045275), 8.25f);
            this.superGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None;
            this.superGrid.FilterExprColors.SysFunction = Color.DarkRed;
            this.superGrid.ForeColor = Color.Black;
            this.superGrid.Name = IxroLio.Tools.ProbabilityMapCalculator.DecodeString(438895388, null, 7, null);
            this.superGrid.PrimaryGrid.AllowEdit = false;
            this.superGrid.PrimaryGrid.AllowRowHeaderResize = true;
            this.superGrid.PrimaryGrid.AllowRowResize = true;
            this.superGrid.PrimaryGrid.Caption.Text = resources.GetString(IxroLio.Tools.LongShortPremiumIntelligence.SymbolDefinitionList.DecodeString(1, null, 235148495));
            this.superGrid.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.superGrid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            baseTreeButtonVisualStyle1.BorderColor = Color.DimGray;
            baseTreeButtonVisualStyle1.HotBorderColor = Color.FromArgb(64, 64, 64);
            baseTreeButtonVisualStyle1.HotLineColor = Color.FromArgb(64, 64, 64);
            baseTreeButtonVisualStyle1.LineColor = Color.DimGray;
            this.superGrid.PrimaryGrid.DefaultVisualStyles.GridPanelStyle.CircleTreeButtonStyle.CollapseButton = baseTreeButtonVisualStyle1;
            baseTreeButtonVisualStyle2.BorderColor = Color.DimGray;
            baseTreeButtonVisualStyle2.HotBorderColor = Color.FromArgb(64, 64, 64);
            baseTreeButtonVisualStyle2.HotLineColor = Color.FromArgb(64, 64, 64);
            baseTreeButtonVisualStyle2.LineColor = Color.DimGray;
            this.superGrid.PrimaryGrid.DefaultVisualStyles.GridPanelStyle.CircleTreeButtonStyle.ExpandButton = baseTreeButtonVisualStyle2;
            baseTreeButtonVisualStyle3.BorderColor = Color.DimGray;
            baseTreeButtonVisualStyle3.HotBorderColor = Color.FromArgb(64, 64, 64);
            baseTreeButtonVisualStyle3.HotLineColor = Color.FromArgb(64, 64, 64);
            baseTreeButtonVisualStyle3.LineColor = Color.DimGray;
            this.superGrid.PrimaryGrid.DefaultVisualStyles.GridPanelStyle.SquareTreeButtonStyle.CollapseButton = baseTreeButtonVisualStyle3;
            baseTreeButtonVisualStyle4.BorderColor = Color.DimGray;
            baseTreeButtonVisualStyle4.HotBorderColor = Color.FromArgb(64, 64, 64);
            baseTreeButtonVisualStyle4.HotLineColor = Color.FromArgb(64, 64, 64);
            baseTreeButtonVisualStyle4.LineColor = Color.DimGray;
            this.superGrid.PrimaryGrid.DefaultVisualStyles.GridPanelStyle.SquareTreeButtonStyle.ExpandButton = baseTreeButtonVisualStyle4;
            this.superGrid.PrimaryGrid.DefaultVisualStyles.GridPanelStyle.TreeLineColor = Color.DimGray;
            baseTreeButtonVisualStyle5.BorderColor = Color.DimGray;
            baseTreeButtonVisualStyle5.HotBorderColor = Color.FromArgb(64, 64, 64);
            baseTreeButtonVisualStyle5.HotLineColor = Color.FromArgb(64, 64, 64);
            baseTreeButtonVisualStyle5.LineColor = Color.DimGray;
            this.superGrid.PrimaryGrid.DefaultVisualStyles.GridPanelStyle.TriangleTreeButtonStyle.CollapseButton = baseTreeButtonVisualStyle5;
            baseTreeButtonVisualStyle6.BorderColor = Color.DimGray;
            baseTreeButtonVisualStyle6.HotBorderColor = Color.FromArgb(64, 64, 64);
            baseTreeButtonVisualStyle6.HotLineColor = Color.FromArgb(64, 64, 64);
            baseTreeButtonVisualStyle6.LineColor = Color.DimGray;
            this.superGrid.PrimaryGrid.DefaultVisualStyles.GridPanelStyle.TriangleTreeButtonStyle.ExpandButton = baseTreeButtonVisualStyle6;
            this.superGrid.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Square;
            this.superGrid.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            this.superGrid.PrimaryGrid.Footer.AllowSelection = false;
            this.superGrid.PrimaryGrid.Footer.RowHeight = 40;
            this.superGrid.PrimaryGrid.Footer.Text = resources.GetString(IxroLio.Tools.LongShortPremiumIntelligence.PremiumIntelligenceData.LookupString(2, 2, 2000925558));
            this.superGrid.PrimaryGrid.Footer.Visible = false;
            this.superGrid.PrimaryGrid.GroupByRow.Text = resources.GetString(IxroLio.Tools.ctlMontecarlo.GetCachedString(7, 0, 300327513));
            this.superGrid.PrimaryGrid.GroupByRow.WatermarkText = IxroLio.Tools.ProbabilityMapCalculator.DecodeString(438895480, null, 3, null);
            this.superGrid.PrimaryGrid.Header.Text = resources.GetString(IxroLio.Tools.ProbabilityMapCalculator.DecodeString(438895229, null, 1, null));
            this.superGrid.PrimaryGrid.MultiSelect = false;
            this.superGrid.PrimaryGrid.NoRowsText = resources.GetString(IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(IxroLio.Tools.LongShortPremiumIntelligence.CtlPremiumIntelligence), 1, 518045615));
            this.superGrid.PrimaryGrid.NullString = resources.GetString(IxroLio.Tools.ProbabilityMapCalculator.DecodeString(438895205, null, 8, null));
            this.superGrid.PrimaryGrid.ReadOnly = true;
            this.superGrid.PrimaryGrid.RowHeaderIndexOffset = 1;
            this.superGrid.PrimaryGrid.RowHeaderWidth = 40;
            this.superGrid.PrimaryGrid.ShowCheckBox = false;
            this.superGrid.PrimaryGrid.ShowDropShadow = false;
            this.superGrid.PrimaryGrid.ShowRowGridIndex = true;
            this.superGrid.PrimaryGrid.ShowTreeButton = false;
            this.superGrid.PrimaryGrid.Title.Text = resources.GetString(SymbolGridControl.DecodeString(151281757, 8, 10));
            // 
            // contextMenu
            // 
            resources.ApplyResources(this.contextMenu, IxroLio.Tools.ProbabilityMapCalculator.DecodeString(438895235, null, 2, null));
            this.contextMenu.Items.AddRange(new ToolStripItem[] {
                this.calculatorState.FirstMenuItem,
                this.calculatorState.MenuSeparator,
                this.calculatorState.SecondMenuItem,
                this.calculatorState.ThirdMenuItem,
                this.contextMenuItem});
            this.contextMenu.Name = IxroLio.Tools.ProbabilityMapCalculator.DecodeString(438895232, null, 1, null);
            // 
            // FirstMenuItem
            // 
            resources.ApplyResources(this.calculatorState.FirstMenuItem, IxroLio.Tools.LongShortPremiumIntelligence.SymbolDefinitionList.DecodeString(1, null, 235148607));
            this.calculatorState.FirstMenuItem.Name = SymbolGridControl.DecodeString(151281696, 6, 1);
            // 
            // MenuSeparator
            // 
            resources.ApplyResources(this.calculatorState.MenuSeparator, IxroLio.Tools.LongShortPremiumIntelligence.SymbolDefinitionList.DecodeString(6, null, 235148579));
            this.calculatorState.MenuSeparator.Name = SymbolGridControl.DecodeString(151282146, 8, 7);
            // 
            // SecondMenuItem
            // 
            resources.ApplyResources(this.calculatorState.SecondMenuItem, IxroLio.Tools.LongShortPremiumIntelligence.SymbolDefinitionList.DecodeString(6, null, 235148590));
            this.calculatorState.SecondMenuItem.Name = SymbolGridControl.DecodeString(151281721, 0, 8);
            // 
            // ThirdMenuItem
            // 
            resources.ApplyResources(this.calculatorState.ThirdMenuItem, IxroLio.Tools.LongShortPremiumIntelligence.SymbolDefinitionList.DecodeString(2, null, 235148324));
            this.calculatorState.ThirdMenuItem.Name = SymbolGridControl.DecodeString(151281675, 4, 8);
            // 
            // contextMenuItem
            // 
            resources.ApplyResources(this.contextMenuItem, IxroLio.Tools.LongShortPremiumIntelligence.SymbolDefinitionList.DecodeString(3, null, 235148588));
            this.contextMenuItem.Name = SymbolGridControl.DecodeString(151281690, 5, 12);
            // 
            // PremiumIntelligenceGrid
            // 
            resources.ApplyResources(this, SymbolGridControl.DecodeString(151282017, 1, 11));
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.HostPanel);
            this.DoubleBuffered = true;
            this.Name = IxroLio.Tools.LongShortPremiumIntelligence.SymbolDefinitionList.DecodeString(1, null, 235148563);
            this.HostPanel.ResumeLayout(false);
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
