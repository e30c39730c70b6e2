using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using lorriTix;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace App.Charting
{
    internal sealed partial class CointegrationMonitorView2 : UserControl
    {
        private enum ColumnKey
        {
            AssetA,
            AssetB,
            Position,
            UnrealizedPnl,
            Mean
        }

        private readonly Color negativeColor;
        private readonly Color neutralColor;
        private readonly Color headerColor;
        private ctlCointegrationMonitor monitor;
        private CointegrationPair pair;

        public CointegrationMonitorView2()
        {
            InitializeComponent();

            List<GenericColumnTag> columns = new List<GenericColumnTag>
            {
                new GenericColumnTag
                {
                    Alignment = Alignment.MiddleLeft,
                    AutoSize = true,
                    columnID = ColumnKey.AssetA,
                    HeaderText = lorriTix.Resources.Forms.frmSpreadSymbols.DecodeSymbolKey(typeof(lorriTix.Resources.Forms.MainForm.Views_it), 54064487, null, 4),
                    Frozen = true,
                    ReadOnly = true
                },
                new GenericColumnTag
                {
                    Alignment = Alignment.MiddleLeft,
                    AutoSize = true,
                    columnID = ColumnKey.AssetB,
                    HeaderText = SpreadUtilities.GetCachedString(null, 8, 1529763111),
                    Frozen = true,
                    ReadOnly = true
                },
                new GenericColumnTag
                {
                    Alignment = Alignment.MiddleLeft,
                    AutoSize = true,
                    columnID = ColumnKey.Position,
                    HeaderText = lorriTix.Resources.Forms.frmSpreadSymbols.DecodeSymbolKeyAlt(null, 6, null, 868755860),
                    ReadOnly = true
                },
                new GenericColumnTag
                {
                    Alignment = Alignment.MiddleRight,
                    AutoSize = true,
                    columnID = ColumnKey.UnrealizedPnl,
                    HeaderText = SpreadUtilities.GetCachedString(null, 4, 1529763048),
                    ReadOnly = true,
                    CellType = typeof(CurrencyGridCell)
                },
                new GenericColumnTag
                {
                    Alignment = Alignment.MiddleRight,
                    AutoSize = true,
                    columnID = ColumnKey.Mean,
                    HeaderText = lorriTix.ctlSpreadViewTechnical.DecodeString(12, 2, 1381633308, null),
                    ReadOnly = true,
                    CellType = typeof(CurrencyGridCell)
                }
            };
            GenericColumnTag.CreateColumns(grid.PrimaryGrid, columns, Font);

            grid.Font = Font;
            grid.PrimaryGrid.ShowRowHeaders = true;
            lorriTix.frmOverspreadNotification.ConfigureGridPanel(grid.PrimaryGrid, false, 'ƾ', 398);
            SpreadChartControl2.ConfigureGrid(grid.PrimaryGrid, true, 654, 677);
            lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders_it.ApplyGridPanelSettings(grid.PrimaryGrid, false, 765, 'ʷ');
            grid.AllowDrop = false;
            grid.PrimaryGrid.GroupByRow.Visible = false;
            grid.PrimaryGrid.ExpandButtonType = ExpandButtonType.Square;
            grid.PrimaryGrid.ShowTreeButton = true;
            grid.PrimaryGrid.ShowTreeButtons = true;
            grid.PrimaryGrid.ShowTreeLines = true;
            grid.AfterExpand += grid_AfterExpand;
            grid.CellMouseUp += grid_CellMouseUp;

            int luminance = calneVo.Extensions.Luminance(DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor);
            headerColor = luminance > 127 ? Color.Green : Color.PaleGreen;
            negativeColor = luminance > 127 ? Color.Red : Color.Coral;
            neutralColor = luminance > 127 ? Color.Black : Color.White;

            UpdateTotals();
        }

        public void LoadPairs(ctlCointegrationMonitor monitor, bool forceRefresh = false)
        {
            if (InvokeRequired)
            {
                lorriTix.Resources.Classes.Filters.InvokeOnControl(this, new MethodInvoker(() => LoadPairs(monitor, forceRefresh)), 'Σ', 917);
                return;
            }

            this.monitor = monitor;
            grid.PrimaryGrid.BeginDataUpdate();
            try
            {
                if (forceRefresh)
                    lorriTix.Resources.Controls.ctlSpreadViewControl.ClearGridRows(grid.PrimaryGrid, 131, 'ç');

                List<GridRow> rowsToRemove = new List<GridRow>();
                if (monitor == null)
                    return;

                IList<CointegrationPair> pairs = ((ctlCointegrationResult)monitor).ReadOnlyPairs as IList<CointegrationPair>;
                if (pairs == null)
                    return;

                foreach (CointegrationPair item in pairs)
                {
                    if (item == null || item.AssetsActions == null)
                        continue;
                    if (item.AssetsActions.TradesA == null || item.AssetsActions.TradesB == null)
                        continue;
                    if (item.AssetsActions.TradesA.LegCount() < 1 || item.AssetsActions.TradesB.LegCount() < 1)
                        continue;

                    GridRow row = FindRow(item);
                    if (row == null)
                    {
                        row = new GridRow();
                        row.Tag = item;
                        lorriTix.QQResult.FillRowCells(row, grid.PrimaryGrid, 427, 'ǎ');
                        UpdateRow(row, item, false);
                        grid.PrimaryGrid.Rows.Add(row);
                    }
                    else
                    {
                        UpdateRow(row, item, true);
                    }
                }

                foreach (GridElement element in grid.PrimaryGrid.Rows)
                {
                    GridRow row = element as GridRow;
                    if (row == null)
                        continue;
                    CointegrationPair rowPair = row.Tag as CointegrationPair;
                    if (rowPair == null)
                        continue;
                    if (!pairs.Contains(rowPair))
                        rowsToRemove.Add(row);
                }

                foreach (GridRow row in rowsToRemove)
                {
                    beeSuperGrid.ClearRowsForContainer(row);
                    grid.PrimaryGrid.Rows.Remove(row);
                    row.Dispose();
                }

                UpdateTotals();
            }
            finally
            {
                grid.PrimaryGrid.EndDataUpdate();
            }

            calneVo.DelayedActions.AddAction(100, new Action(() =>
                lorriTix.Resources.Classes.Filters.InvokeOnControl(this, new MethodInvoker(() => RebindChildPanels()), 'ɠ', 598)));
        }

        public void RefreshRows(ctlCointegrationMonitor monitor)
        {
            if (InvokeRequired)
            {
                lorriTix.Resources.Classes.Filters.InvokeOnControl(this, new MethodInvoker(() => RefreshRows(monitor)), 'â', 212);
                return;
            }

            grid.PrimaryGrid.BeginDataUpdate();
            try
            {
                if (monitor == null)
                    return;

                foreach (GridElement element in grid.PrimaryGrid.Rows)
                {
                    GridRow row = element as GridRow;
                    if (row == null)
                        continue;
                    CointegrationPair item = row.Tag as CointegrationPair;
                    if (item == null || item.AssetsActions == null)
                        continue;
                    if (item.AssetsActions.TradesA == null || item.AssetsActions.TradesB == null)
                        continue;

                    UpdateRow(row, item, true);
                    if (!row.Expanded)
                        continue;

                    foreach (GridElement child in row.Rows)
                    {
                        CointegrationGridPanel childPanel = child as CointegrationGridPanel;
                        if (childPanel != null)
                            childPanel.RebuildRows(item);
                    }
                }

                UpdateTotals();
            }
            finally
            {
                grid.PrimaryGrid.EndDataUpdate();
            }
        }

        private void UpdateRow(GridRow row, CointegrationPair pair, bool valuesOnly)
        {
            if (row == null || pair == null)
                return;

            if (!valuesOnly)
            {
                SetCellValue(row, ColumnKey.AssetA, pair.AssetAName);
                SetCellValue(row, ColumnKey.AssetB, pair.AssetBName);

                if (lorriTix.Resources.Forms.FrmRealMarketSettings.GetCurrencySymbol(pair.AssetASymbol, 'Κ', 900) ==
                    lorriTix.Resources.Forms.FrmRealMarketSettings.GetCurrencySymbol(pair.AssetBSymbol, 'Ϩ', 1014))
                {
                    CurrencyGridCell cell = lorriTix.Resources.Controls.ctlSpreadViewTechnical_it.FindGridCell(grid, row, (object)ColumnKey.UnrealizedPnl, 471, 'ǽ') as CurrencyGridCell;
                    if (cell != null)
                        lorriTix.Properties.Resources.SetCurrencySymbol(cell, lorriTix.Resources.Forms.FrmRealMarketSettings.GetCurrencySymbol(pair.AssetASymbol, 'Ǖ', 459), 568, 635);

                    cell = lorriTix.Resources.Controls.ctlSpreadViewTechnical_it.FindGridCell(grid, row, (object)ColumnKey.Mean, 304, 'Ě') as CurrencyGridCell;
                    if (cell != null)
                        lorriTix.Properties.Resources.SetCurrencySymbol(cell, lorriTix.Resources.Forms.FrmRealMarketSettings.GetCurrencySymbol(pair.AssetASymbol, 'Ω', 951), 80, 19);
                }
            }

            AssetActionPosition position = AssetActionPosition.Flat;
            try
            {
                position = (AssetActionPosition)pair.GetMeasureValue(TGridColumns.CURRENT_POSITION);
            }
            catch
            {
                position = AssetActionPosition.Flat;
            }

            double unrealized = pair.AssetsActions.TradesA.UnrealizedPnl() + pair.AssetsActions.TradesB.UnrealizedPnl();
            double mean = pair.AssetsActions.TradesA.Mean() + pair.AssetsActions.TradesB.Mean();

            SetCellValue(row, ColumnKey.Position, position.ToString());
            SetCellValue(row, ColumnKey.UnrealizedPnl, unrealized);
            SetCellValue(row, ColumnKey.Mean, mean);
        }

        private void SetCellValue(GridRow row, ColumnKey column, object value)
        {
            if (row == null)
                return;

            GridCell cell = lorriTix.Resources.Controls.ctlSpreadViewTechnical_it.FindGridCell(grid, row, (object)column, 421, 'Ə') as GridCell;
            if (cell == null)
                return;

            cell.Value = value;
        }

        private void UpdateTotals()
        {
            try
            {
                double unrealizedTotal = 0d;
                double meanTotal = 0d;

                foreach (GridElement element in grid.PrimaryGrid.Rows)
                {
                    GridRow row = element as GridRow;
                    if (row == null)
                        continue;
                    CointegrationPair item = row.Tag as CointegrationPair;
                    if (item == null || item.AssetsActions == null)
                        continue;
                    if (item.AssetsActions.TradesA == null || item.AssetsActions.TradesB == null)
                        continue;

                    double unrealized = item.AssetsActions.TradesA.UnrealizedPnl() + item.AssetsActions.TradesB.UnrealizedPnl();
                    double mean = item.AssetsActions.TradesA.Mean() + item.AssetsActions.TradesB.Mean();
                    unrealizedTotal += unrealized;
                    meanTotal += mean;
                }

                SetLabelValue(unrealizedLabel, unrealizedTotal);
                SetLabelValue(statusLabel, meanTotal);
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Overspread.Error(ex);
            }
        }

        private void SetLabelValue(Label label, double value)
        {
            if (label == null)
                return;

            label.Text = ControlPanelForm.FormatCurrency(value, lorriTix.ctlSpreadViewTechnical.DecodeString(14, 8, 1381633403, null), 194, 230);

            Color color = neutralColor;
            switch (Math.Sign(value))
            {
                case -1:
                    color = negativeColor;
                    break;
                case 0:
                    color = neutralColor;
                    break;
                case 1:
                    color = headerColor;
                    break;
            }

            label.ForeColor = color;
        }

        private void RebindChildPanels()
        {
            if (InvokeRequired)
            {
                lorriTix.Resources.Classes.Filters.InvokeOnControl(this, new MethodInvoker(() => RebindChildPanels()), 'Č', 314);
                return;
            }

            foreach (GridElement element in grid.PrimaryGrid.Rows)
            {
                GridRow row = element as GridRow;
                if (row == null)
                    continue;
                CointegrationPair item = row.Tag as CointegrationPair;
                if (item == null)
                    continue;

                CointegrationGridPanel childPanel = null;
                if (row.Rows.Count > 0)
                    childPanel = row.Rows[0] as CointegrationGridPanel;

                if (childPanel == null)
                {
                    childPanel = new CointegrationGridPanel(row);
                    row.Rows.Add(childPanel);
                }

                childPanel.BindPair(item);
            }
        }

        private GridRow FindRow(CointegrationPair pair)
        {
            if (pair == null)
                return null;

            foreach (GridElement element in grid.PrimaryGrid.Rows)
            {
                GridRow row = element as GridRow;
                if (row == null)
                    continue;
                CointegrationPair rowPair = row.Tag as CointegrationPair;
                if (rowPair == null)
                    continue;
                if (rowPair == pair)
                    return row;
            }

            return null;
        }

        private void grid_AfterExpand(object sender, GridAfterExpandEventArgs e)
        {
            if (e.GridPanel == grid.PrimaryGrid)
            {
                CointegrationPair item = e.GridContainer.Tag as CointegrationPair;
                foreach (GridElement element in e.GridContainer.Rows)
                {
                    CointegrationGridPanel childPanel = element as CointegrationGridPanel;
                    if (childPanel != null)
                        childPanel.RebuildRows(item);
                }
            }
            else
            {
                CointegrationGridPanel parentPanel = e.GridPanel as CointegrationGridPanel;
                if (parentPanel == null)
                    return;

                PairSpread spread = e.GridContainer.Tag as PairSpread;
                foreach (GridElement element in e.GridContainer.Rows)
                {
                    SpreadPanel spreadPanel = element as SpreadPanel;
                    if (spreadPanel != null)
                        spreadPanel.RefreshRows(spread);
                }
            }
        }

        private void grid_CellMouseUp(object sender, GridCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;
            if (e == null)
                return;
            if (e.GridCell == null)
                return;
            if (e.GridPanel == null)
                return;
            if (e.GridCell.GridRow == null)
                return;
            if (e.GridPanel != grid.PrimaryGrid)
                return;

            CointegrationPair item = e.GridCell.GridRow.Tag as CointegrationPair;
            if (item == null)
                return;

            pair = item;
            contextMenu.Show(Cursor.Position);
        }

        public void SelectPair(CointegrationPair pair)
        {
            if (pair == null)
                return;

            GridRow row = FindRow(pair);
            if (row == null)
                return;

            grid.PrimaryGrid.BeginDataUpdate();
            lorriTix.Resources.Controls.ctlSpreadViewControl.ClearGridRows(row, 779, 'ͯ');
            grid.PrimaryGrid.Rows.Remove(row);
            grid.PrimaryGrid.EndDataUpdate();
            row.Dispose();
        }

        private void menuItem_Click(object sender, EventArgs e)
        {
            CointegrationPair item = pair;
            pair = null;
            if (item == null)
                return;

            int result = lorriTix.Resources.Forms.MainForm.Common_it.ShowLocalizedTaskDialog<string, string, string, string, string, IWin32Window>(
                lorriTix.Resources.Controls.CtlPairsPortfolio.ResolveTooltipText(),
                lorriTix.Resources.Controls.ctlSpreadViewStatistical.FormatText<object, string>(lorriTix.Resources.Controls.CtlPairsPortfolio.ResolveLabelText(), item, '\u0016', 19),
                new string[] { lorriTix.Resources.Controls.CtlPairsPortfolio.ResolveStatusText(), lorriTix.Resources.Controls.CtlPairsPortfolio.ResolveHeaderText() },
                null,
                lorriTix.Resources.Classes.Filters.DecodeCachedString(6, 3, null, 1323793332),
                lorriTix.Resources.Classes.Filters.DecodeCachedString(6, 5, null, 1323793332),
                false,
                lorriTix.Resources.Classes.Filters.DecodeCachedString(5, 10, null, 1323793335),
                936,
                '\u0381');
            if (result != 100)
                return;

            item.AssetsActions.TradesA.Reset();
            item.AssetsActions.TradesB.Reset();
            item.AssetsActions.ReCalculatePositions(true);

            if (monitor == null)
                return;
            if (monitor.IsDisposed || monitor.Disposing)
                return;

            LoadPairs(monitor, true);
        }
    }
}
