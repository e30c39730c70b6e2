/*
 * Shows a cointegration pair as a tree-style grid with one parent row per asset, holding that
 * asset's name, price and statistics, and a nested trades panel beneath each parent row. The
 * constructor builds the columns, taking the font from the hosting popup form when one can be
 * found and otherwise using a fallback font. BindPair clears and rebuilds both asset rows.
 * RefreshRows rewrites their values in place and relies on the two-row layout that BindPair
 * created. Both send each row through UpdateAssetRow, which picks the value for each cell from the
 * column tag's id. The static generic helpers at the end each forward to a single property or call
 * and ignore their extra key and check arguments.
 */
using beeUI;
using lorriTix;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment;
namespace App.Grids
{
    internal sealed class SpreadStatisticsPanel : GridPanel
    {
        /// <summary>
        /// The numeric values are stored as columnID on each column tag in createColumns, and
        /// UpdateAssetRow casts them back to choose each cell's value.
        /// </summary>
        internal enum ColumnKind
        {
            Name = 0,
            Price = 1,
            Sign = 2,
            Range = 3,
            Chart = 4,
            Total = 5
        }

        /// <summary>
        /// BindPair stores the bound pair here before it rebuilds the rows; RefreshRows does not
        /// update it.
        /// </summary>
        lorriTix.ctlSpreadViewStatistical.StatisticalView CHS = new lorriTix.ctlSpreadViewStatistical.StatisticalView();
        /// <summary>
        /// The optional element is only used by createColumns to look up the font of the form
        /// hosting it; without it the fallback font is used.
        /// </summary>
        public SpreadStatisticsPanel(GridElement p = null)
        {
            createColumns(p);
            lorriTix.ctlSpreadViewComplete.SetToolMenu<GridPanel>(this, true, '\u02E3', 645);
            lorriTix.Resources.Controls.CtlPairsPortfolio_it.SetMouseOver<GridPanel>(this, false, '\u022C', 637);
            lorriTix.Resources.Controls.Columns_it.SetCloneColumns<GridContainer>(this, true, 862, '\u0300');
            lorriTix.Resources.Controls.Columns_it.SetPanelCloneColumns<GridPanel>(this, false, 396, '\u01AC');
            ((GridElement)lorriTix.Resources.Forms.MainForm.Views_it.GetRibbonControl<GridPanel>(this, 986, 975)).Visible = false;
            // The tree buttons and lines let each asset row expand to show the nested trades panel
            // that BindPair adds as its child row.
            ExpandButtonType = ExpandButtonType.Square;
            ShowTreeButton = true;
            ShowTreeButtons = true;
            ShowTreeLines = true;
        }
        void createColumns(GridElement p)
        {
            // The list order sets the column order, and each columnID matches a ColumnKind value
            // that UpdateAssetRow switches on.
            List<GenericColumnTag> list = new List<GenericColumnTag>()
            {
                new GenericColumnTag() { Alignment = Alignment.MiddleLeft, AutoSize = true, columnID = ColumnKind.Name, HeaderText = AmbientHelper.GetString(null, 1622751425, 3), ReadOnly = true, Frozen = true },
                new GenericColumnTag() { Alignment = Alignment.MiddleRight, AutoSize = true, columnID = ColumnKind.Price, HeaderText = RealMarketSettingsForm.DecodeCachedString('z', 6, 447324242), ReadOnly = true },
                new GenericColumnTag() { Alignment = Alignment.MiddleRight, AutoSize = true, columnID = ColumnKind.Sign, HeaderText = lorriTix.Resources.Forms.frmInvalidData.GetString(123386925, 3, typeof(CointegrationGridView.ColumnKind), null), ReadOnly = true },
                new GenericColumnTag() { Alignment = Alignment.MiddleRight, AutoSize = true, columnID = ColumnKind.Range, HeaderText = lorriTix.Resources.Controls.ctlCointegrationResult_it.GetString(1, '\u0088', 1998528622, 25), ReadOnly = true },
                new GenericColumnTag() { Alignment = Alignment.MiddleRight, AutoSize = true, columnID = ColumnKind.Chart, HeaderText = lorriTix.Resources.Forms.frmManualPair.GetString(525014408, null, 7), ReadOnly = true, CellType = typeof(CurrencyGridCell) },
                new GenericColumnTag() { Alignment = Alignment.MiddleRight, AutoSize = true, columnID = ColumnKind.Total, HeaderText = RealMarketSettingsForm.DecodeCachedString('\u00FF', 3, 447324249), ReadOnly = true, CellType = typeof(CurrencyGridCell) }
            };
            // Stays null when any step of the lookup finds nothing: no element, no grid, no parent
            // form or no font.
            object font = null;
            if (p != null)
            {
                Control grid = ChartSettingsForm.GetSuperGrid(p, 429, 505);
                if (grid != null)
                {
                    Form popup = lorriTix.Resources.Forms.MainForm.Scanner.GetParentForm<Control>(grid, 79, 64) as Form;
                    if (popup != null)
                    {
                        font = lorriTix.Resources.Controls.ctlSpreadViewTechnical_it.GetFont<Control>(popup, 303, 306);
                    }
                }
            }
            // A null font fails the type test as well, so every failed lookup falls through to the
            // fallback font below.
            if (font is Font)
            {
                GenericColumnTag.CreateColumns(this, list, font as Font);
                GridStyle.SetGridPanelStyle(this, font as Font);
                return;
            }
            // This font stays alive after the block, since the columns and grid style keep using
            // it for painting.
            Font defaultFont = new Font("Roboto Condensed", 9F, FontStyle.Regular);
            {
                GenericColumnTag.CreateColumns(this, list, defaultFont);
                lorriTix.Resources.Forms.frmSpreadGridView.ApplyGridFont(this, defaultFont, 206, 147);
            }
        }
        /// <summary>
        /// Rows are cleared before the null checks, so binding null or a pair with missing trades
        /// leaves the grid empty; the finally block ends the update even on that early return.
        /// </summary>
        public void BindPair(CointegrationPair p)
        {
            CHS.Pair = p;
            CointegrationMonitorPanel.BeginGridUpdate<GridPanel>(this, 95, 72);
            try
            {
                lorriTix.Resources.Forms.frmSpreadGridView.ClearRows<GridContainer>(this, 501, 389);
                if (p == null || p.AssetsActions == null || p.AssetsActions.TradesA == null || p.AssetsActions.TradesB == null)
                    return;

                // Builds asset A's row by tagging it with TradesA, attaching it to this panel,
                // writing its values and then adding the nested trades panel; asset B follows with
                // the same steps.
                GridRow gridSeriesA = new GridRow();
                lorriTix.Resources.Forms.MainForm.Common.SetTag<GridElement, object>(gridSeriesA, p.AssetsActions.TradesA, 75, ',');
                lorriTix.Resources.Forms.MainForm.Views.AttachRow<GridPanel, GridRow>(gridSeriesA, this, '\u00E4', '\u00CF');
                // UpdateAssetRow does nothing while row.GridPanel is null, so the row is attached
                // and added before its values are written.
                Rows.Add(gridSeriesA);
                UpdateAssetRow(gridSeriesA, p.AssetsActions.TradesA.Price(), p.AssetsActions.TradesA.Sign(), p.AssetsActions.TradesA.Range(),
                        p.AssetsActions.TradesA.Chart(), p.AssetsActions.TradesA.Total(), p.AssetAName, p.AssetASymbol.CurrencySymbol);
                // The trades panel is the row's first child, which is where RefreshRows looks for
                // it.
                PairsGridPanel pLOTSA = new PairsGridPanel(gridSeriesA);
                gridSeriesA.Rows.Add(pLOTSA);
                pLOTSA.LoadRows(p.AssetsActions.TradesA);

                GridRow gridSeriesB = new GridRow();
                lorriTix.Resources.Forms.MainForm.Common.SetTag<GridElement, object>(gridSeriesB, p.AssetsActions.TradesB, 188, '\u00DB');
                lorriTix.Resources.Forms.MainForm.Views.AttachRow<GridPanel, GridRow>(gridSeriesB, this, '\u0229', '\u0202');
                Rows.Add(gridSeriesB);
                UpdateAssetRow(gridSeriesB, p.AssetsActions.TradesB.Price(), p.AssetsActions.TradesB.Sign(), p.AssetsActions.TradesB.Range(),
                        p.AssetsActions.TradesB.Chart(), p.AssetsActions.TradesB.Total(), p.AssetBName, p.AssetBSymbol.CurrencySymbol);
                PairsGridPanel pLOTSB = new PairsGridPanel(gridSeriesB);
                gridSeriesB.Rows.Add(pLOTSB);
                pLOTSB.LoadRows(p.AssetsActions.TradesB);
            }
            finally
            {
                EndDataUpdate();
            }
        }
        /// <summary>
        /// Walks the columns of the panel that owns the row, finds the row's cell for each tagged
        /// column and writes the value matching the tag's ColumnKind. For example, a tag with id 1
        /// (Price) receives price. Name, Price and Total are assigned directly, while Sign, Range
        /// and Chart go through CellValueHelper.SetValue.
        /// </summary>
        private static void UpdateAssetRow(GridRow row, double price, double sign, double range, double chart, double total, string name, string currency)
        {
            if (row == null || row.GridPanel == null)
                return;
            foreach (GridColumn column in row.GridPanel.Columns)
            {
                // Columns without a GenericColumnTag, or with no cell in this row, are skipped and
                // the loop moves on.
                if (column == null)
                    continue;
                GenericColumnTag tag = PairsSpreadView.GetTag(column, '\u0317', '\u0362') as GenericColumnTag;
                if (tag == null)
                    continue;
                GridCell cell = CaptionHelper.GetCell(row.Cells, column, '\u0388', 979) as GridCell;
                if (cell == null)
                    continue;
                CurrencyGridCell currencyCell = cell as CurrencyGridCell;
                // The currency symbol is set before the value is written, on every currency cell,
                // whatever its column kind.
                if (currencyCell != null)
                {
                    StartupForm.SetCurrencySymbol(currencyCell, currency, 788, 856);
                }
                // An exception while writing one cell is caught, so the remaining columns are
                // still updated.
                try
                {
                    switch ((ColumnKind)tag.columnID)
                    {
                        case ColumnKind.Name:
                            cell.Value = name;
                            break;
                        case ColumnKind.Price:
                            cell.Value = price;
                            break;
                        case ColumnKind.Sign:
                            CellValueHelper.SetValue<object, GridCell>(cell, sign, 132, 244);
                            break;
                        case ColumnKind.Range:
                            CellValueHelper.SetValue<object, GridCell>(cell, range, 760, 648);
                            break;
                        case ColumnKind.Chart:
                            CellValueHelper.SetValue<object, GridCell>(cell, chart, 274, 354);
                            break;
                        case ColumnKind.Total:
                            cell.Value = total;
                            break;
                    }
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Updates the existing asset rows without rebuilding them. It expects exactly what
        /// BindPair produced: two rows, asset A first and asset B second. With any other count,
        /// such as 0 after BindPair returned early, it writes nothing.
        /// </summary>
        public void RefreshRows(CointegrationPair p)
        {
            CointegrationMonitorPanel.BeginGridUpdate<GridPanel>(this, 213, 194);
            try
            {
                if (p == null || p.AssetsActions == null || p.AssetsActions.TradesA == null || p.AssetsActions.TradesB == null)
                    return;
                if (Rows.Count != 2)
                    return;
                GridRow gridSeriesA = Rows[0] as GridRow;
                if (gridSeriesA == null)
                    return;
                GridRow gridSeriesB = Rows[1] as GridRow;
                if (gridSeriesB == null)
                    return;

                UpdateAssetRow(gridSeriesA, p.AssetsActions.TradesA.Price(), p.AssetsActions.TradesA.Sign(), p.AssetsActions.TradesA.Range(),
                        p.AssetsActions.TradesA.Chart(), p.AssetsActions.TradesA.Total(), p.AssetAName, p.AssetASymbol.CurrencySymbol);
                UpdateAssetRow(gridSeriesB, p.AssetsActions.TradesB.Price(), p.AssetsActions.TradesB.Sign(), p.AssetsActions.TradesB.Range(),
                        p.AssetsActions.TradesB.Chart(), p.AssetsActions.TradesB.Total(), p.AssetBName, p.AssetBSymbol.CurrencySymbol);

                // A nested panel is reloaded only while its parent row is expanded and its first
                // child is a PairsGridPanel; a collapsed row's trades are not reloaded here.
                if (gridSeriesA.Expanded && gridSeriesA.Rows.Count > 0)
                {
                    PairsGridPanel pLOTSA = gridSeriesA.Rows[0] as PairsGridPanel;
                    if (pLOTSA != null)
                    {
                        pLOTSA.ReloadRows(p.AssetsActions.TradesA);
                    }
                }
                if (gridSeriesB.Expanded && gridSeriesB.Rows.Count > 0)
                {
                    PairsGridPanel pLOTSB = gridSeriesB.Rows[0] as PairsGridPanel;
                    if (pLOTSB != null)
                    {
                        pLOTSB.ReloadRows(p.AssetsActions.TradesB);
                    }
                }
            }
            finally
            {
                EndDataUpdate();
            }
        }
        /// <summary>
        /// Returns the control's child collection; key and check are unused.
        /// </summary>
        internal static Control.ControlCollection GetControls<T0>(T0 control, int key, int check) where T0 : Control
        {
            return control.Controls;
        }
        /// <summary>
        /// The as-cast returns null when GetColumnByID's result is not a GridColumn.
        /// </summary>
        internal static GridColumn FindColumnById<T0, T1, T2>(T1 grid, T2 id, T0 panel, char key, short check) where T0 : GridPanel where T1 : beeSuperGrid
        {
            return grid.GetColumnByID(id, panel) as GridColumn;
        }
        internal static GridColumnCollection GetColumns<T0>(T0 panel, int key, int check) where T0 : GridPanel
        {
            return panel.Columns;
        }
        /// <summary>
        /// Delegates to DataFeed.SerializationSupport.ReadChartSelection; the reader's position
        /// moves with whatever that call reads.
        /// </summary>
        internal static DataFeed.ChartSelection ReadSelection<T0>(T0 reader, int key, short check) where T0 : System.IO.BinaryReader
        {
            return DataFeed.SerializationSupport.ReadChartSelection(reader);
        }
        /// <summary>
        /// Assigns the token to the options so parallel loops run with them can be cancelled
        /// through it.
        /// </summary>
        internal static void SetCancellationToken<T0>(T0 options, CancellationToken token, int key, char check) where T0 : ParallelOptions
        {
            options.CancellationToken = token;
        }
        /// <summary>
        /// Forwards the exception and level to calneVo.Extensions.ExtendedMessage and returns its
        /// string.
        /// </summary>
        internal static string GetExceptionMessage<T0>(T0 exception, int level, char key, int check) where T0 : Exception
        {
            return calneVo.Extensions.ExtendedMessage(exception, level);
        }
        internal static void SetPanelName<T0, T1>(T1 panel, T0 name, int key, char check) where T0 : class where T1 : GridPanel
        {
            // The cast through object means name must be a string or null; any other type throws
            // InvalidCastException.
            panel.Name = (string)(object)name;
        }
        /// <summary>
        /// Sets OnlySendFinalRowActivatedEvents on the panel to the given value.
        /// </summary>
        internal static void SetFinalRowActivatedOnly<T0>(T0 panel, bool value, short key, short check) where T0 : GridPanel
        {
            panel.OnlySendFinalRowActivatedEvents = value;
        }
        /// <summary>
        /// Sets the series' ChartType directly to the given value.
        /// </summary>
        internal static void SetChartType<T0>(T0 series, System.Windows.Forms.DataVisualization.Charting.SeriesChartType seriesType, char key, int check) where T0 : System.Windows.Forms.DataVisualization.Charting.Series
        {
            series.ChartType = seriesType;
        }
    }
}
