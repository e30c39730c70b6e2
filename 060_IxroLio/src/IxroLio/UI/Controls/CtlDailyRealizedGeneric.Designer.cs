using System.ComponentModel;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace IxroLio.UI.Controls
{
    public sealed partial class CtlDailyRealizedGeneric
    {
        private void InitializeComponent()
        {
            this.gridHost.Components = new System.ComponentModel.Container();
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
            this.contentPanel = new DevComponents.DotNetBar.PanelEx();
            this.gridHost.Grid = new beeUI.beeSuperGrid();
            this.styleAmbient = new DevComponents.DotNetBar.StyleManagerAmbient(this.gridHost.Components);
            this.gridHost.MenuStrip = new System.Windows.Forms.ContextMenuStrip(this.gridHost.Components);
            this.refreshMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contentPanel.SuspendLayout();
            this.gridHost.MenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.CanvasColor = System.Drawing.Color.Empty;
            this.contentPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.contentPanel.Controls.Add(this.gridHost.Grid);
            this.contentPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel.Location = new System.Drawing.Point(0, 0);
            this.contentPanel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.contentPanel.Name = App.OptionStrategyEditors.UnderlyingEditor.LookupText(null, 351886683, 5, null);
            this.contentPanel.Size = new System.Drawing.Size(696, 355);
            this.contentPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.contentPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.contentPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.contentPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.contentPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.contentPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.contentPanel.Style.GradientAngle = 90;
            this.contentPanel.TabIndex = 0;
            // 
            // grid
            // 
            this.gridHost.Grid.BackColor = AbstractPartControl.Ⴅ(292, 351);
            borderPattern1.Bottom = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            borderPattern1.Left = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            borderPattern1.Right = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            borderPattern1.Top = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            this.gridHost.Grid.DefaultVisualStyles.CellStyles.Default.Border = borderPattern1;
            thickness1.Bottom = 1;
            thickness1.Left = 1;
            thickness1.Right = 1;
            thickness1.Top = 1;
            this.gridHost.Grid.DefaultVisualStyles.CellStyles.Default.BorderThickness = thickness1;
            this.gridHost.Grid.DefaultVisualStyles.CellStyles.Default.Font = new System.Drawing.Font(App.OptionStrategyEditors.UnderlyingEditor.LookupText(null, 351887291, 2, null), 8.25F);
            padding1.Bottom = 2;
            padding1.Left = 2;
            padding1.Right = 2;
            padding1.Top = 2;
            this.gridHost.Grid.DefaultVisualStyles.CellStyles.Default.Margin = padding1;
            padding2.Left = 2;
            padding2.Right = 2;
            this.gridHost.Grid.DefaultVisualStyles.CellStyles.Default.Padding = padding2;
            this.gridHost.Grid.DefaultVisualStyles.CellStyles.Default.TextColor = IxroLio.UI.Controls.Parts.CtlStrategyPropertiesHorizontalSnapshot.GetColor(533, 'ɒ');
            borderPattern2.Bottom = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            borderPattern2.Left = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            borderPattern2.Right = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            borderPattern2.Top = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            this.gridHost.Grid.DefaultVisualStyles.CellStyles.ReadOnly.Border = borderPattern2;
            thickness2.Bottom = 1;
            thickness2.Left = 1;
            thickness2.Right = 1;
            thickness2.Top = 1;
            this.gridHost.Grid.DefaultVisualStyles.CellStyles.ReadOnly.BorderThickness = thickness2;
            this.gridHost.Grid.DefaultVisualStyles.CellStyles.ReadOnly.Font = new System.Drawing.Font(App.OptionStrategyEditors.UnderlyingEditor.LookupText(null, 351887289, 0, null), 8.25F);
            padding3.Bottom = 2;
            padding3.Left = 2;
            padding3.Right = 2;
            padding3.Top = 2;
            this.gridHost.Grid.DefaultVisualStyles.CellStyles.ReadOnly.Margin = padding3;
            padding4.Left = 2;
            padding4.Right = 2;
            this.gridHost.Grid.DefaultVisualStyles.CellStyles.ReadOnly.Padding = padding4;
            this.gridHost.Grid.DefaultVisualStyles.CellStyles.ReadOnly.TextColor = IxroLio.UI.Controls.Parts.CtlStrategyPropertiesHorizontalSnapshot.GetColor(584, 'ȏ');
            this.gridHost.Grid.DefaultVisualStyles.CellStyles.ReadOnlyMouseOver.TextColor = IxroLio.UI.Controls.Parts.CtlStrategyPropertiesHorizontalSnapshot.GetColor(209, '\u0096');
            borderPattern3.Bottom = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            borderPattern3.Left = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            borderPattern3.Right = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            borderPattern3.Top = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            this.gridHost.Grid.DefaultVisualStyles.CellStyles.ReadOnlySelected.Border = borderPattern3;
            thickness3.Bottom = 1;
            thickness3.Left = 1;
            thickness3.Right = 1;
            thickness3.Top = 1;
            this.gridHost.Grid.DefaultVisualStyles.CellStyles.ReadOnlySelected.BorderThickness = thickness3;
            padding5.Bottom = 2;
            padding5.Left = 2;
            padding5.Right = 2;
            padding5.Top = 2;
            this.gridHost.Grid.DefaultVisualStyles.CellStyles.ReadOnlySelected.Margin = padding5;
            padding6.Left = 2;
            padding6.Right = 2;
            this.gridHost.Grid.DefaultVisualStyles.CellStyles.ReadOnlySelected.Padding = padding6;
            this.gridHost.Grid.DefaultVisualStyles.CellStyles.ReadOnlySelected.TextColor = IxroLio.UI.Controls.Parts.CtlStrategyPropertiesHorizontalSnapshot.GetColor(208, '\u0097');
            this.gridHost.Grid.DefaultVisualStyles.CellStyles.ReadOnlySelectedMouseOver.TextColor = IxroLio.UI.Controls.Parts.CtlStrategyPropertiesHorizontalSnapshot.GetColor(77, '\n');
            borderPattern4.Bottom = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            borderPattern4.Left = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            borderPattern4.Right = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            borderPattern4.Top = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            this.gridHost.Grid.DefaultVisualStyles.CellStyles.Selected.Border = borderPattern4;
            thickness4.Bottom = 1;
            thickness4.Left = 1;
            thickness4.Right = 1;
            thickness4.Top = 1;
            this.gridHost.Grid.DefaultVisualStyles.CellStyles.Selected.BorderThickness = thickness4;
            padding7.Bottom = 2;
            padding7.Left = 2;
            padding7.Right = 2;
            padding7.Top = 2;
            this.gridHost.Grid.DefaultVisualStyles.CellStyles.Selected.Margin = padding7;
            padding8.Left = 2;
            padding8.Right = 2;
            this.gridHost.Grid.DefaultVisualStyles.CellStyles.Selected.Padding = padding8;
            this.gridHost.Grid.DefaultVisualStyles.ColumnHeaderStyles.Default.Font = new System.Drawing.Font(App.OptionStrategyEditors.UnderlyingEditor.LookupText(null, 351887292, 5, null), 8.25F);
            this.gridHost.Grid.DefaultVisualStyles.FooterStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            this.gridHost.Grid.DefaultVisualStyles.FooterStyles.Default.AllowMultiLine = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
            this.gridHost.Grid.DefaultVisualStyles.FooterStyles.Default.AllowWrap = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
            this.gridHost.Grid.DefaultVisualStyles.FooterStyles.Default.Font = new System.Drawing.Font(App.OptionStrategyEditors.UnderlyingEditor.LookupText(null, 351887289, 0, null), 8.25F);
            borderPattern5.Bottom = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Solid;
            borderPattern5.Left = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Solid;
            borderPattern5.Right = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Solid;
            borderPattern5.Top = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Solid;
            this.gridHost.Grid.DefaultVisualStyles.GridPanelStyle.Border = borderPattern5;
            this.gridHost.Grid.DefaultVisualStyles.GridPanelStyle.Font = new System.Drawing.Font(App.OptionStrategyEditors.UnderlyingEditor.LookupText(null, 351887281, 8, null), 8.25F);
            this.gridHost.Grid.DefaultVisualStyles.GridPanelStyle.HeaderHLinePattern = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Solid;
            this.gridHost.Grid.DefaultVisualStyles.GridPanelStyle.HeaderLinePattern = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Solid;
            this.gridHost.Grid.DefaultVisualStyles.GridPanelStyle.HorizontalLinePattern = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Dot;
            this.gridHost.Grid.DefaultVisualStyles.GridPanelStyle.VerticalLinePattern = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Solid;
            background1.Color1 = AbstractPartControl.Ⴅ(941, 982);
            background1.Color2 = System.Drawing.Color.White;
            this.gridHost.Grid.DefaultVisualStyles.GroupByStyles.Default.Background = background1;
            this.gridHost.Grid.DefaultVisualStyles.GroupByStyles.Default.TextColor = System.Drawing.Color.Black;
            this.gridHost.Grid.DefaultVisualStyles.GroupByStyles.Default.WatermarkTextColor = System.Drawing.Color.FromArgb(64, 64, 128);
            background2.Color1 = System.Drawing.Color.FromArgb(204, 204, 204);
            background2.Color2 = System.Drawing.Color.FromArgb(204, 204, 204);
            this.gridHost.Grid.DefaultVisualStyles.GroupByStyles.MouseOver.Background = background2;
            this.gridHost.Grid.DefaultVisualStyles.GroupByStyles.MouseOver.TextColor = System.Drawing.Color.Black;
            this.gridHost.Grid.DefaultVisualStyles.GroupHeaderStyles.Default.Font = new System.Drawing.Font(App.OptionStrategyEditors.UnderlyingEditor.LookupText(null, 351887281, 8, null), 8.25F);
            this.gridHost.Grid.DefaultVisualStyles.HeaderStyles.Default.Font = new System.Drawing.Font(App.OptionStrategyEditors.UnderlyingEditor.LookupText(null, 351887292, 5, null), 8.25F);
            this.gridHost.Grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridHost.Grid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None;
            this.gridHost.Grid.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
            this.gridHost.Grid.ForeColor = System.Drawing.Color.Black;
            this.gridHost.Grid.Location = new System.Drawing.Point(0, 0);
            this.gridHost.Grid.Name = DecodeString(7, this, null, 823595650);
            this.gridHost.Grid.PrimaryGrid.AllowEdit = false;
            this.gridHost.Grid.PrimaryGrid.AllowRowHeaderResize = true;
            this.gridHost.Grid.PrimaryGrid.AllowRowResize = true;
            this.gridHost.Grid.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.gridHost.Grid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            baseTreeButtonVisualStyle1.BorderColor = System.Drawing.Color.DimGray;
            baseTreeButtonVisualStyle1.HotBorderColor = System.Drawing.Color.FromArgb(64, 64, 64);
            baseTreeButtonVisualStyle1.HotLineColor = System.Drawing.Color.FromArgb(64, 64, 64);
            baseTreeButtonVisualStyle1.LineColor = System.Drawing.Color.DimGray;
            this.gridHost.Grid.PrimaryGrid.DefaultVisualStyles.GridPanelStyle.CircleTreeButtonStyle.CollapseButton = baseTreeButtonVisualStyle1;
            baseTreeButtonVisualStyle2.BorderColor = System.Drawing.Color.DimGray;
            baseTreeButtonVisualStyle2.HotBorderColor = System.Drawing.Color.FromArgb(64, 64, 64);
            baseTreeButtonVisualStyle2.HotLineColor = System.Drawing.Color.FromArgb(64, 64, 64);
            baseTreeButtonVisualStyle2.LineColor = System.Drawing.Color.DimGray;
            this.gridHost.Grid.PrimaryGrid.DefaultVisualStyles.GridPanelStyle.CircleTreeButtonStyle.ExpandButton = baseTreeButtonVisualStyle2;
            baseTreeButtonVisualStyle3.BorderColor = System.Drawing.Color.DimGray;
            baseTreeButtonVisualStyle3.HotBorderColor = System.Drawing.Color.FromArgb(64, 64, 64);
            baseTreeButtonVisualStyle3.HotLineColor = System.Drawing.Color.FromArgb(64, 64, 64);
            baseTreeButtonVisualStyle3.LineColor = System.Drawing.Color.DimGray;
            this.gridHost.Grid.PrimaryGrid.DefaultVisualStyles.GridPanelStyle.SquareTreeButtonStyle.CollapseButton = baseTreeButtonVisualStyle3;
            baseTreeButtonVisualStyle4.BorderColor = System.Drawing.Color.DimGray;
            baseTreeButtonVisualStyle4.HotBorderColor = System.Drawing.Color.FromArgb(64, 64, 64);
            baseTreeButtonVisualStyle4.HotLineColor = System.Drawing.Color.FromArgb(64, 64, 64);
            baseTreeButtonVisualStyle4.LineColor = System.Drawing.Color.DimGray;
            this.gridHost.Grid.PrimaryGrid.DefaultVisualStyles.GridPanelStyle.SquareTreeButtonStyle.ExpandButton = baseTreeButtonVisualStyle4;
            this.gridHost.Grid.PrimaryGrid.DefaultVisualStyles.GridPanelStyle.TreeLineColor = System.Drawing.Color.DimGray;
            baseTreeButtonVisualStyle5.BorderColor = System.Drawing.Color.DimGray;
            baseTreeButtonVisualStyle5.HotBorderColor = System.Drawing.Color.FromArgb(64, 64, 64);
            baseTreeButtonVisualStyle5.HotLineColor = System.Drawing.Color.FromArgb(64, 64, 64);
            baseTreeButtonVisualStyle5.LineColor = System.Drawing.Color.DimGray;
            this.gridHost.Grid.PrimaryGrid.DefaultVisualStyles.GridPanelStyle.TriangleTreeButtonStyle.CollapseButton = baseTreeButtonVisualStyle5;
            baseTreeButtonVisualStyle6.BorderColor = System.Drawing.Color.DimGray;
            baseTreeButtonVisualStyle6.HotBorderColor = System.Drawing.Color.FromArgb(64, 64, 64);
            baseTreeButtonVisualStyle6.HotLineColor = System.Drawing.Color.FromArgb(64, 64, 64);
            baseTreeButtonVisualStyle6.LineColor = System.Drawing.Color.DimGray;
            this.gridHost.Grid.PrimaryGrid.DefaultVisualStyles.GridPanelStyle.TriangleTreeButtonStyle.ExpandButton = baseTreeButtonVisualStyle6;
            this.gridHost.Grid.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Square;
            this.gridHost.Grid.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            this.gridHost.Grid.PrimaryGrid.Footer.AllowSelection = false;
            this.gridHost.Grid.PrimaryGrid.Footer.RowHeight = 40;
            this.gridHost.Grid.PrimaryGrid.Footer.Visible = false;
            this.gridHost.Grid.PrimaryGrid.GroupByRow.WatermarkText = IxroLio.UI.Forms.Securities.frmUnderlyingInfo.DecodeString(1690285527, typeof(IxroLio.UI.Forms.Securities.frmSetSettlement.SettlementLabel), null, 0);
            this.gridHost.Grid.PrimaryGrid.MultiSelect = false;
            this.gridHost.Grid.PrimaryGrid.ReadOnly = true;
            this.gridHost.Grid.PrimaryGrid.RowHeaderIndexOffset = 1;
            this.gridHost.Grid.PrimaryGrid.RowHeaderWidth = 40;
            this.gridHost.Grid.PrimaryGrid.ShowCheckBox = false;
            this.gridHost.Grid.PrimaryGrid.ShowDropShadow = false;
            this.gridHost.Grid.PrimaryGrid.ShowRowGridIndex = true;
            this.gridHost.Grid.PrimaryGrid.ShowTreeButton = false;
            this.gridHost.Grid.Size = new System.Drawing.Size(696, 355);
            this.gridHost.Grid.TabIndex = 0;
            this.gridHost.Grid.Text = IxroLio.UI.Resources.CtlFuturesTermStructure.DecodeString(null, 1909685086, 0);
            // 
            // menuStrip
            // 
            this.gridHost.MenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.refreshMenuItem});
            this.gridHost.MenuStrip.Name = IxroLio.UI.Forms.Securities.frmUnderlyingInfo.DecodeString(1690286010, typeof(CtlPortfolioHistoryDataChart.ChartType), null, 1);
            this.gridHost.MenuStrip.Size = new System.Drawing.Size(181, 48);
            // 
            // refreshMenuItem
            // 
            this.refreshMenuItem.Name = IxroLio.UI.Forms.Securities.frmUnderlyingInfo.DecodeString(1690285281, typeof(CtlStrategyGreeksChart.RangeMode), null, 4);
            this.refreshMenuItem.Size = new System.Drawing.Size(180, 22);
            this.refreshMenuItem.Text = IxroLio.UI.Forms.Securities.frmUnderlyingInfo.DecodeString(1690285257, typeof(GlobalEvents.OnSelectStrategyHistoricalChartSymbolDelegate), null, 8);
            // 
            // CtlDailyRealizedGeneric
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.contentPanel);
            this.Font = new System.Drawing.Font(CtlPortfolioHistoryDataChart.DecodeString(30, 26, 1119915465, 7), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = CtlPortfolioHistoryDataChart.DecodeString(6, 19, 1119915795, 1);
            this.Size = new System.Drawing.Size(696, 355);
            this.contentPanel.ResumeLayout(false);
            this.gridHost.MenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
