#region Using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using zalneBex;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using SymbolManager2.Properties;
using SymbolManager2.Resources.Forms;
using Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment;

#endregion

namespace ComboEditing
{
    internal sealed class OptionChainForm : MetroForm
    {
        #region Campi

        private OptionChain optionChain;
        private PanelEx panelTop;
        private beeTableLayoutPanel tableLayoutPanel;
        private ToolTip toolTip;
        private SymbolManager2.CtlSecurityDetailsVirtual.GridHolder gridHolder;

        #endregion

        private enum ColumnKey
        {
            Call,
            Strike,
            Put,
        }

        public OptionChainForm(OptionChain optionChain)
        {
            gridHolder = new SymbolManager2.CtlSecurityDetailsVirtual.GridHolder();
            InitializeComponent();

            var iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Resources.DecodeString(2042843757, null, 5), FormText.DecodeString(6, 1083013944, 21));
            if (File.Exists(iconPath))
            {
                Icon = new Icon(iconPath);
            }

            BuildColumns();

            var grid = gridHolder.Grid;
            grid.Font = Font;
            grid.ExpandButtonType = ExpandButtonType.Square;
            grid.PrimaryGrid.DefaultVisualStyles.GridPanelStyle.Font = new Font(Font, FontStyle.Regular);
            SecurityGridPanel.ApplyPanelOptions<GridPanel>(grid.PrimaryGrid, true, 28, 25);
            grid.PrimaryGrid.ExpandButtonType = ExpandButtonType.Square;
            SymbolManager2.Editors.FormIBContractID.ApplyGridOption<GridPanel>(grid.PrimaryGrid, true, 'ǰ', 442);
            grid.PrimaryGrid.NoRowsText = Resources.DecodeString(2042845812, null, 8);
            BrokerCostsForm.SetGridFlags<GridContainer>(grid.PrimaryGrid, false, 834, 774);
            Resources.ApplyGridOption<GridPanel>(grid.PrimaryGrid, false, 757, 681);
            StyleApplier.ApplyGridPanelOptions<GridPanel>(grid.PrimaryGrid, true, 889, 886);
            BrokerCostsForm.SetGridFlags<GridContainer>(grid.PrimaryGrid, true, 659, 726);
            FormDividends.ApplyGridOption<GridPanel>(grid.PrimaryGrid, true, 537, 561);
            SecurityGridPanel.ApplyPanelOptions<GridPanel>(grid.PrimaryGrid, true, 792, 798);
            StyleApplier.ApplyGridPanelOptions<GridPanel>(grid.PrimaryGrid, false, 729, 727);

            grid.CellDoubleClick += Grid_CellDoubleClick;
            grid.GroupChanged += Grid_GroupChanged;
            grid.AfterExpand += Grid_AfterExpand;

            if (optionChain == null)
            {
                return;
            }

            this.optionChain = optionChain;
            var tradingClasses = optionChain.GetTradingClasses();
            var combo = gridHolder.TradingClassCombo;

            try
            {
                var maxWidth = 0;
                combo.BeginUpdate();
                combo.Items.Clear();
                if (tradingClasses != null)
                {
                    foreach (var tradingClass in tradingClasses)
                    {
                        combo.Items.Add(tradingClass);
                        var size = TextRenderer.MeasureText(tradingClass, Font);
                        maxWidth = Math.Max(maxWidth, size.Width);
                    }
                }

                combo.DropDownWidth = combo.Width;
                if (maxWidth > combo.Width)
                {
                    combo.DropDownWidth = maxWidth + SystemInformation.VerticalScrollBarWidth + 8;
                }

                if (combo.Items.Count > 0)
                {
                    combo.SelectedIndex = 0;
                }
            }
            catch (Exception exception)
            {
                Logger.SymbolManager.Error(exception);
            }
            finally
            {
                combo.EndUpdate();
            }

            combo.SelectedIndexChanged += TradingClassCombo_SelectedIndexChanged;
            tableLayoutPanel.Visible = tradingClasses != null && tradingClasses.Count > 1;
            FillGrid();
        }

        #region Metodi

        private void BuildColumns()
        {
            var columns = new List<GenericColumnTag>
            {
                new GenericColumnTag {Alignment = Alignment.MiddleRight, AutoSize = true, columnID = ColumnKey.Call, Filter = false, Frozen = false, HeaderText = FormText.DecodeString(4, 1083011572, 25), IsVisible = true, Nome = FormLegend.DecodeString(2, 6L, null, 539266108), Width = 120},
                new GenericColumnTag {Alignment = Alignment.MiddleCenter, AutoSize = true, columnID = ColumnKey.Strike, Filter = true, Frozen = false, HeaderText = FormLegend.DecodeString(4, 3L, null, 539263504), IsVisible = true, Nome = FrmDataLogin.DecodeString(1857193554, 2, typeof(BrokerGridPanel.ColumnEntryHolder), 8)},
                new GenericColumnTag {Alignment = Alignment.MiddleLeft, AutoSize = true, columnID = ColumnKey.Put, Filter = false, Frozen = false, HeaderText = Resources.DecodeString(2042845770, null, 3), IsVisible = true, Nome = BrokerCostForm.DecodeString(4, 5L, 1351606818), Width = 120}
            };

            GenericColumnTag.CreateColumns(gridHolder.Grid.PrimaryGrid, columns, Font);
        }

        private void FillGrid()
        {
            var grid = gridHolder.Grid;

            try
            {
                var backgroundColor = SecurityGridPanel.ResolveStatusColor('ŀ', 'ł');
                var textColor = SecurityGridPanel.ResolveStatusColor('̩', '̩');
                var selectedBackgroundColor = FormMarkets.ResolveColor('Ŧ', 'Ħ');
                var selectedTextColor = SecurityGridPanel.ResolveStatusColor('Ħ', 'ĥ');

                grid.PrimaryGrid.Rows.Clear();

                var expandFirst = true;
                var today = PurchaseOrderControl.GetCurrentTime(789, 781);
                var tradingClass = gridHolder.TradingClassCombo.SelectedItem?.ToString();

                var expiries = optionChain.GetExpiries(tradingClass);
                expiries.Sort();

                foreach (var expiry in expiries)
                {
                    if (expiry < today)
                        continue;

                    var row = new GridRow();
                    row.Cells.Clear();
                    for (var i = 0; i < grid.PrimaryGrid.Columns.Count; i++)
                    {
                        row.Cells.Add(new GridCell());
                    }

                    var diff = expiry - today;
                    var cell = grid.GetCell(row, ColumnKey.Strike);
                    cell.Value = string.Concat(
                        expiry.ToString(FormText.DecodeString(1, 1083013191, 6)),
                        FrmDataLogin.DecodeString(1857195586, 13, typeof(BrokerGridPanel.BrokerEntry), 2),
                        diff.Days.ToString(),
                        ColumnMappingWizard.DecodeString(8, null, 1188770157));

                    cell.CellStyles.Default.Background.Color1 = backgroundColor;
                    cell.CellStyles.Default.Background.Color2 = backgroundColor;
                    cell.CellStyles.Default.TextColor = textColor;
                    cell.CellStyles.MouseOver.Background.Color1 = backgroundColor;
                    cell.CellStyles.MouseOver.Background.Color2 = backgroundColor;
                    cell.CellStyles.MouseOver.TextColor = textColor;
                    cell.CellStyles.ReadOnly.Background.Color1 = backgroundColor;
                    cell.CellStyles.ReadOnly.Background.Color2 = backgroundColor;
                    cell.CellStyles.ReadOnly.TextColor = textColor;
                    cell.CellStyles.ReadOnlyMouseOver.Background.Color1 = backgroundColor;
                    cell.CellStyles.ReadOnlyMouseOver.Background.Color2 = backgroundColor;
                    cell.CellStyles.ReadOnlyMouseOver.TextColor = textColor;
                    cell.CellStyles.Selected.Background.Color1 = selectedBackgroundColor;
                    cell.CellStyles.Selected.Background.Color2 = selectedBackgroundColor;
                    cell.CellStyles.Selected.TextColor = selectedTextColor;
                    cell.CellStyles.SelectedMouseOver.Background.Color1 = selectedBackgroundColor;
                    cell.CellStyles.SelectedMouseOver.Background.Color2 = selectedBackgroundColor;
                    cell.CellStyles.SelectedMouseOver.TextColor = selectedTextColor;
                    cell.CellStyles.ReadOnlySelected.Background.Color1 = selectedBackgroundColor;
                    cell.CellStyles.ReadOnlySelected.Background.Color2 = selectedBackgroundColor;
                    cell.CellStyles.ReadOnlySelected.TextColor = selectedTextColor;
                    cell.CellStyles.ReadOnlySelectedMouseOver.Background.Color1 = selectedBackgroundColor;
                    cell.CellStyles.ReadOnlySelectedMouseOver.Background.Color2 = selectedBackgroundColor;
                    cell.CellStyles.ReadOnlySelectedMouseOver.TextColor = selectedTextColor;

                    grid.PrimaryGrid.Rows.Add(row);

                    var strikes = optionChain.GetStrikes(tradingClass, expiry) as List<double>;
                    if (strikes == null)
                        continue;

                    foreach (var strike in strikes)
                    {
                        optionChain.GetElements(tradingClass, expiry, strike, out var elementCall, out var elementPut);

                        if (elementCall == null || elementPut == null) continue;

                        var subRow = new GridRow();
                        for (var i = 0; i < grid.PrimaryGrid.Columns.Count; i++)
                        {
                            subRow.Cells.Add(new GridCell());
                        }

                        grid.GetCell(subRow, ColumnKey.Call).Value = elementCall.Symbol.Name;
                        grid.GetCell(subRow, ColumnKey.Strike).Value = strike;
                        grid.GetCell(subRow, ColumnKey.Put).Value = elementPut.Symbol.Name;

                        row.Rows.Add(subRow);
                    }

                    if (row.Rows.Count > 0)
                    {
                        row.Expanded = expandFirst;
                        expandFirst = false;
                    }
                }

                GridStyle.AutoSizeColumns(grid.PrimaryGrid, Font);
            }
            catch (Exception exception)
            {
                Logger.SymbolManager.Error(exception);
            }
        }

        private void Grid_CellDoubleClick(object sender, GridCellDoubleClickEventArgs e)
        {
            if (!(e.GridCell.GridColumn.Tag is GenericColumnTag tag))
                return;

            if (tag.columnID is ColumnKey columnKey && columnKey == ColumnKey.Strike)
            {
                e.GridCell.GridRow.Expanded = !e.GridCell.GridRow.Expanded;
            }
        }

        private void Grid_GroupChanged(object sender, GridGroupChangedEventArgs e)
        {
            foreach (GridColumn column in gridHolder.Grid.PrimaryGrid.Columns)
            {
                if (column?.Tag is GenericColumnTag tag && !tag.FixedWidth)
                    column.AutoSizeMode = ColumnAutoSizeMode.None;
            }

            FormBrokerCosts.RefreshControl<Control>(gridHolder.Grid, 659, 750);
            FormBrokerCosts.RefreshControl<Control>(gridHolder.Grid, 263, 377);

            foreach (GridColumn column in gridHolder.Grid.PrimaryGrid.Columns)
            {
                if (column?.Tag is GenericColumnTag tag && !tag.FixedWidth)
                    column.AutoSizeMode = ColumnAutoSizeMode.Fill;
            }
        }

        private void Grid_AfterExpand(object sender, GridAfterExpandEventArgs e)
        {
            Grid_GroupChanged(sender, null);
        }

        private void TradingClassCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillGrid();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (gridHolder.Components != null)
                    gridHolder.Components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Codice generato da Progettazione componenti

        private void InitializeComponent()
        {
            gridHolder.Components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OptionChainForm));
            gridHolder.Grid = new beeSuperGrid();
            panelTop = new PanelEx();
            tableLayoutPanel = new beeTableLayoutPanel();
            gridHolder.TradingClassLabel = new Label();
            gridHolder.TradingClassCombo = new ComboBoxEx();
            toolTip = new ToolTip(gridHolder.Components);
            panelTop.SuspendLayout();
            tableLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // grid
            // 
            gridHolder.Grid.BackColor = FormMarkets.ResolveColor('¶', '\u0089');
            resources.ApplyResources(gridHolder.Grid, ColumnMappingWizard.DecodeString(5, null, 1188771424));
            gridHolder.Grid.ExpandButtonType = ExpandButtonType.None;
            gridHolder.Grid.LicenseKey = FormLegend.DecodeString(8, 9L, null, 539264453);
            gridHolder.Grid.Name = ColumnMappingWizard.DecodeString(1, null, 1188771428);
            // 
            // panelTop
            // 
            panelTop.CanvasColor = ControlKeyBinder.ResolveAccentColor(876, '̒');
            panelTop.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            panelTop.Controls.Add(gridHolder.Grid);
            panelTop.Controls.Add(tableLayoutPanel);
            panelTop.DisabledBackColor = Color.Empty;
            resources.ApplyResources(panelTop, FrmDataLogin.DecodeString(1857193364, 10, typeof(SymbolSelectionForm.ColumnKey), 0));
            panelTop.Name = FrmDataLogin.DecodeString(1857193367, 13, typeof(BrokerGridPanel.RemovalFilter), 3);
            panelTop.Style.Alignment = StringAlignment.Center;
            panelTop.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panelTop.Style.Border = eBorderType.SingleLine;
            panelTop.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panelTop.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panelTop.Style.GradientAngle = 90;
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(tableLayoutPanel, FormText.DecodeString(5, 1083013666, 15));
            tableLayoutPanel.Controls.Add(gridHolder.TradingClassLabel, 0, 0);
            tableLayoutPanel.Controls.Add(gridHolder.TradingClassCombo, 1, 0);
            tableLayoutPanel.Name = FormText.DecodeString(7, 1083013664, 14);
            // 
            // TradingClassLabel
            // 
            resources.ApplyResources(gridHolder.TradingClassLabel, Resources.DecodeString(2042843660, null, 3));
            gridHolder.TradingClassLabel.Name = Resources.DecodeString(2042843656, null, 7);
            // 
            // TradingClassCombo
            // 
            gridHolder.TradingClassCombo.DisplayMember = ColumnMappingWizard.DecodeString(0, null, 1188771436);
            resources.ApplyResources(gridHolder.TradingClassCombo, Resources.DecodeString(2042844130, null, 2));
            gridHolder.TradingClassCombo.DrawMode = DrawMode.OwnerDrawFixed;
            gridHolder.TradingClassCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            gridHolder.TradingClassCombo.FormattingEnabled = true;
            gridHolder.TradingClassCombo.Name = Resources.DecodeString(2042844131, null, 3);
            gridHolder.TradingClassCombo.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // OptionChainForm
            // 
            AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, FormLegend.DecodeString(3, 1L, null, 539264716));
            Controls.Add(panelTop);
            MinimizeBox = false;
            Name = EditEventGetter.DecodeString(3, 376849439, null);
            panelTop.ResumeLayout(false);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
