/*
 * Shows an editable grid of per-symbol order settings for every symbol that belongs to a pair with
 * real-market trading enabled. User edits are written straight into the OrdersSymbolSettings
 * objects of the dictionary passed to RebuildRows. RebuildRows collects the distinct symbols,
 * makes sure each one has a settings entry, and tags every row with a tuple of the symbol and its
 * settings object; each grid handler reads that tag to know what to update. Integer and checkbox
 * cells are saved on end-edit and value-change, a left click on the orders-symbol cell picks a
 * replacement symbol from a data feed, and a left mouse-up on the price-type cell opens a context
 * menu that applies a TradeLimitPrice. That menu only works after RebuildRows has stored the
 * dictionary and the mouse-up handler has stored the clicked row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using lorriTix;
using lorriTix.RealMarket;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace App.Charting
{
    internal sealed partial class RealMarketSettingsView : UserControl
    {
        /// <summary>
        /// The caller's dictionary, stored by reference in RebuildRows, so settings changed through
        /// the price-type menu land in the caller's own entries; while it is null the menu click
        /// does nothing.
        /// </summary>
        private Dictionary<string, OrdersSymbolSettings> _hshOrdersSettings;

        /// <summary>
        /// The row tuple captured on mouse-up over a price-type cell and consumed by
        /// tsPriceType_Click; it links the context menu, which has no row of its own, to the row
        /// that opened it.
        /// </summary>
        private Tuple<SymbolSelection, OrdersSymbolSettings> _tupleKeyPriceTypeRowClicked;

        private System.ComponentModel.IContainer components;
        private ContextMenuStrip tlsStripPrice;
        private ToolStripMenuItem tsPriceTypeNone;
        private ToolStripMenuItem tsPriceTypeAsk;
        private ToolStripMenuItem tsPriceTypeTrade;
        /// <summary>
        /// Holds the panel, the grid and four of the price-type menu items; InitializeComponent
        /// assigns into its fields, so it must exist before that call.
        /// </summary>
        private lorriTix.Resources.Controls.ctlSpreadViewStatistical.GridMenuContext controls;

        public RealMarketSettingsView()
        {
            // Created before InitializeComponent, which writes controls.panel, controls.grid and
            // the menu items into this object and would fail on a null reference otherwise.
            controls = new lorriTix.Resources.Controls.ctlSpreadViewStatistical.GridMenuContext();
            InitializeComponent();
            // Columns are created only after InitializeComponent, because they are added to
            // controls.grid, which does not exist until then.
            CreateColumns();
            // Copies the font set in InitializeComponent so grid text matches the control;
            // CreateColumns has already used this.Font to build the columns.
            controls.grid.Font = this.Font;
            controls.grid.PrimaryGrid.ShowRowHeaders = false;
            lorriTix.frmOverspreadNotification.ConfigureGridPanel(controls.grid.PrimaryGrid, true, '\u0332', 770);
            SpreadChartControl2.ConfigureGrid(controls.grid.PrimaryGrid, false, 856, 883);
            lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders_it.ApplyGridPanelSettings(controls.grid.PrimaryGrid, false, 149, '\u00DF');
            controls.grid.AllowDrop = true;
            lorriTix.Resources.Controls.ctlSpreadViewTechnical.ApplyGroupFilterVisibility(controls.grid.PrimaryGrid.GroupByRow, DevComponents.DotNetBar.SuperGrid.ImageVisibility.Auto, 941, 910);
            // The group-by row is hidden here, after the helper call above has configured it.
            controls.grid.PrimaryGrid.GroupByRow.Visible = false;
            controls.grid.EndEdit += GridMember_EndEdit;
            controls.grid.CellMouseUp += GridMember_CellMouseUp;
            controls.grid.CellValueChanged += GridMember_CellValueChanged;
            controls.grid.CellClick += GridMember_CellClick;
            // Each menu item carries its TradeLimitPrice in Tag, and all seven share one click
            // handler that reads the Tag. The items held in controls carry Last, Bid, Vwap and
            // Snap, whatever their names suggest.
            tsPriceTypeNone.Tag = TradeLimitPrice.NONE;
            controls.exportMenuItem.Tag = TradeLimitPrice.Last;
            tsPriceTypeAsk.Tag = TradeLimitPrice.Ask;
            controls.pairMenuItem.Tag = TradeLimitPrice.Bid;
            controls.clearMenuItem.Tag = TradeLimitPrice.Vwap;
            controls.removeMenuItem.Tag = TradeLimitPrice.Snap;
            tsPriceTypeTrade.Tag = TradeLimitPrice.Trade;
            tsPriceTypeNone.Click += tsPriceType_Click;
            controls.exportMenuItem.Click += tsPriceType_Click;
            tsPriceTypeAsk.Click += tsPriceType_Click;
            controls.pairMenuItem.Click += tsPriceType_Click;
            controls.clearMenuItem.Click += tsPriceType_Click;
            controls.removeMenuItem.Click += tsPriceType_Click;
            tsPriceTypeTrade.Click += tsPriceType_Click;
        }

        /// <summary>
        /// The column order here must match the order of the values in each row built by
        /// RebuildRows: symbol name, orders symbol, price type, smart-move flag, ticks, interval.
        /// The orders-symbol column is read-only because it is changed by clicking, not by typing.
        /// </summary>
        private void CreateColumns()
        {
            var columns = new List<GenericColumnTag>()
            {
                new GenericColumnTag(){columnID = ColumnId.PairName, HeaderText = lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.LocalizedTextEleven(), Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, AutoSize = true},
                new GenericColumnTag(){columnID = ColumnId.AutoSelectOrders, HeaderText = lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.LocalizedTextSeven(), Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, AutoSize = true, ReadOnly = true},
                new GenericColumnTag(){columnID = ColumnId.PriceType, HeaderText = lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.LocalizedTextTwelve(), Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, AutoSize = true},
                new GenericColumnTag(){columnID = ColumnId.SmartMove, HeaderText = lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.LocalizedTextSixteen(), Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter, AutoSize = true, EditorType = typeof(GridCheckBoxXEditControl), RenderType = typeof(GridCheckBoxXEditControl), ReadOnly = false},
                new GenericColumnTag(){columnID = ColumnId.SmarMoveTicks, HeaderText = lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.LocalizedTextEighteen(), Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, AutoSize = true, EditorType = typeof(GridIntegerInputEditControl), ReadOnly = false},
                new GenericColumnTag(){columnID = ColumnId.SmarMoveInterval, HeaderText = lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.LocalizedTextSeventeen(), Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, AutoSize = true, EditorType = typeof(GridIntegerInputEditControl), ReadOnly = false}
            };
            GenericColumnTag.CreateColumns(controls.grid.PrimaryGrid, columns, this.Font);
        }

        /// <summary>
        /// Rebuilds the grid from the pair settings. It can add entries to hshOrderSymbolsSettings,
        /// and it keeps that dictionary for the price-type menu. The dictionary is stored before
        /// the null check on the pairs, so the menu can still find it even when no rows are built.
        /// </summary>
        internal void RebuildRows(ref Dictionary<CointegrationPair, StrategySnapshot> hshPairsSettings, ref Dictionary<string, OrdersSymbolSettings> hshOrderSymbolsSettings)
        {
            _hshOrdersSettings = hshOrderSymbolsSettings;
            if (hshPairsSettings == null)
                return;

            var hashSymbols = new HashSet<SymbolSelection>();
            // The filter keeps only non-null snapshots with RealMarketEnabled set. Because both
            // legs go into a HashSet, a symbol shared by several pairs gets a single row. For
            // example, enabled pairs (A,B) and (B,C) produce three rows: A, B and C.
            foreach (KeyValuePair<CointegrationPair, StrategySnapshot> pairSpreadSettings in hshPairsSettings.Where(pair => pair.Value != null && pair.Value.RealMarketEnabled))
            {
                if (pairSpreadSettings.Value == null)
                    continue;
                if (pairSpreadSettings.Value.Pair == null)
                    continue;
                SymbolSelection symbol = pairSpreadSettings.Value.Pair.AssetASymbol;
                if (symbol != null)
                    hashSymbols.Add(symbol);
                symbol = pairSpreadSettings.Value.Pair.AssetBSymbol;
                if (symbol != null)
                    hashSymbols.Add(symbol);
            }

            // With no symbols the method returns before Rows.Clear, so any rows from an earlier
            // call stay visible.
            if (hashSymbols.Count < 1)
                return;

            // The smart-move columns are looked up once, outside the row loop. If a lookup returns
            // null, that column's cells are simply left untouched.
            GridColumn columnSmartMove = lorriTix.Resources.Controls.ctlSpreadViewComplete_it.GetGridColumn(controls.grid, (object)ColumnId.SmartMove, controls.grid.PrimaryGrid, 881, 793) as GridColumn;
            GridColumn columnSmarMoveTicks = lorriTix.Resources.Controls.ctlSpreadViewComplete_it.GetGridColumn(controls.grid, (object)ColumnId.SmarMoveTicks, controls.grid.PrimaryGrid, 721, 697) as GridColumn;
            GridColumn columnSmarMoveInterval = lorriTix.Resources.Controls.ctlSpreadViewComplete_it.GetGridColumn(controls.grid, (object)ColumnId.SmarMoveInterval, controls.grid.PrimaryGrid, 838, 814) as GridColumn;

            // BeginDataUpdate batches the row changes. The finally block always calls
            // EndDataUpdate, even when an exception is logged partway through, so the grid is not
            // left suspended.
            controls.grid.PrimaryGrid.BeginDataUpdate();
            try
            {
                controls.grid.PrimaryGrid.Rows.Clear();
                // Rows are ordered by the symbol's display name, so the grid order does not depend
                // on HashSet order.
                foreach (SymbolSelection symbol in hashSymbols.OrderBy(s => lorriTix.Resources.Forms.MainForm.Common_it.GetSymbolName(s, 989, 968)))
                {
                    if (symbol == null)
                        continue;

                    OrdersSymbolSettings objOrderSymbolSettings;
                    hshOrderSymbolsSettings.TryGetValue(lorriTix.Resources.Controls.ctlSpreadViewStatistical.GetSymbolIdentifier(symbol, 'V', '\u001A'), out objOrderSymbolSettings);
                    // A symbol with no entry, or an entry whose value is null, gets fresh default
                    // settings. Remove runs before Add so that Add does not throw when the key is
                    // already present with a null value.
                    if (objOrderSymbolSettings == null)
                    {
                        objOrderSymbolSettings = new OrdersSymbolSettings();
                        hshOrderSymbolsSettings.Remove(lorriTix.Resources.Controls.ctlSpreadViewStatistical.GetSymbolIdentifier(symbol, '\u0242', '\u020E'));
                        hshOrderSymbolsSettings.Add(lorriTix.Resources.Controls.ctlSpreadViewStatistical.GetSymbolIdentifier(symbol, '\u01C1', '\u018D'), objOrderSymbolSettings);
                    }

                    // When OrdersSymbol is null, the orders column shows the row's own symbol.
                    // This mirrors CellClick, which clears OrdersSymbol when the user picks the
                    // row's own symbol.
                    var newRow = new GridRow(new object[] { lorriTix.Resources.Forms.MainForm.Common_it.GetSymbolName(symbol, 253, 232), objOrderSymbolSettings.OrdersSymbol != null ? GetSymbolName(objOrderSymbolSettings.OrdersSymbol) : GetSymbolName(symbol), GetPriceTypeName(objOrderSymbolSettings.PriceType), objOrderSymbolSettings.SmartMoveEnabled, objOrderSymbolSettings.SmartMoveTicks, objOrderSymbolSettings.SmartMoveInterval });

                    // The tag holds the same settings instance that is stored in the dictionary,
                    // so any handler that writes through the tag changes the caller's data
                    // directly.
                    newRow.Tag = new Tuple<SymbolSelection, OrdersSymbolSettings>(symbol, objOrderSymbolSettings);
                    GridRow row = newRow;
                    controls.grid.PrimaryGrid.Rows.Add(row);
                    // Renders the orders-symbol cell as a button; a left click on it is handled by
                    // GridMember_CellClick.
                    CointegrationMonitorForm.DisplayGridCellAsButton(lorriTix.Resources.Controls.ctlSpreadViewTechnical_it.FindGridCell(controls.grid, row, (object)ColumnId.AutoSelectOrders, 178, '\u0098'), '\u02BC', 718);

                    // With price type NONE, smart move is forced off and its three cells become
                    // read-only. Any other price type unlocks them. tsPriceType_Click repeats this
                    // same rule when the type changes.
                    if (objOrderSymbolSettings.PriceType == TradeLimitPrice.NONE)
                    {
                        if (columnSmartMove != null)
                        {
                            row.Cells[columnSmartMove].Value = false;
                            row.Cells[columnSmartMove].ReadOnly = true;
                        }
                        if (columnSmarMoveTicks != null)
                            row.Cells[columnSmarMoveTicks].ReadOnly = true;
                        if (columnSmarMoveInterval != null)
                            row.Cells[columnSmarMoveInterval].ReadOnly = true;
                    }
                    else
                    {
                        if (columnSmartMove != null)
                            row.Cells[columnSmartMove].ReadOnly = false;
                        if (columnSmarMoveTicks != null)
                            row.Cells[columnSmarMoveTicks].ReadOnly = false;
                        if (columnSmarMoveInterval != null)
                            row.Cells[columnSmarMoveInterval].ReadOnly = false;
                    }
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Overspread.Error(ex);
            }
            finally
            {
                controls.grid.PrimaryGrid.EndDataUpdate();
            }
        }

        /// <summary>
        /// Formats the symbol together with its data feed for the orders-symbol column, using a
        /// format string loaded at run time; a null selection gives an empty string. The name
        /// column uses a different helper.
        /// </summary>
        private static string GetSymbolName(SymbolSelection symbolSelection)
        {
            if (symbolSelection == null)
                return string.Empty;
            return string.Format(lorriTix.Resources.Forms.frmSpreadSymbols.DecodeSymbolKey(typeof(AssetGridPanel.PairIdExtractor), 54064139, null, 4), symbolSelection.Symbol, symbolSelection.DataFeed);
        }

        /// <summary>
        /// Cancel is set first so that every early return, and every failed cast, rejects the edit
        /// and keeps the old cell value. Only a successful conversion writes the setting and the
        /// cell, then clears Cancel. Columns not listed in the switch accept edits without saving
        /// anything.
        /// </summary>
        private void GridMember_EndEdit(object sender, GridEditEventArgs e)
        {
            if (e == null)
                return;
            e.Cancel = true;
            if (e.GridCell == null)
                return;
            if (e.GridCell.GridColumn == null)
                return;
            if (e.GridCell.GridRow == null)
                return;
            if (e.EditControl == null)
                return;
            if (e.EditControl.EditorValue == null)
                return;

            var tuple = e.GridCell.GridRow.Tag as Tuple<SymbolSelection, OrdersSymbolSettings>;
            if (tuple == null)
                return;
            if (tuple.Item1 == null)
                return;
            if (tuple.Item2 == null)
                return;
            var tag = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (tag == null)
                return;
            switch ((ColumnId)tag.columnID)
            {
                case ColumnId.SmarMoveInterval:
                    {
                        try
                        {
                            // The unboxing cast throws if the editor returns anything other than
                            // an int. The exception is logged and the edit stays cancelled, so
                            // neither the settings nor the cell change.
                            var intVal = (int)e.EditControl.EditorValue;
                            tuple.Item2.SmartMoveInterval = intVal;
                            e.GridCell.Value = intVal;
                            e.Cancel = false;
                        }
                        catch (Exception ex)
                        {
                            zalneBex.Logger.Overspread.Error(ex);
                        }

                        break;
                    }

                case ColumnId.SmarMoveTicks:
                    {
                        try
                        {
                            var intVal = (int)e.EditControl.EditorValue;
                            tuple.Item2.SmartMoveTicks = intVal;
                            e.GridCell.Value = intVal;
                            e.Cancel = false;
                        }
                        catch (Exception ex)
                        {
                            zalneBex.Logger.Overspread.Error(ex);
                        }

                        break;
                    }

                case ColumnId.SmartMove:
                    {
                        try
                        {
                            // The checkbox editor's value must unbox to bool. If it does not, the
                            // edit is cancelled exactly as in the integer cases.
                            var boolVal = (bool)e.EditControl.EditorValue;
                            tuple.Item2.SmartMoveEnabled = boolVal;
                            e.GridCell.Value = boolVal;
                            e.Cancel = false;
                        }
                        catch (Exception ex)
                        {
                            zalneBex.Logger.Overspread.Error(ex);
                        }

                        break;
                    }

                default:
                    {
                        e.Cancel = false;
                        break;
                    }
            }
        }

        /// <summary>
        /// Saves the smart-move flag whenever the checkbox cell's value changes, which covers a
        /// toggle that is not followed by the end-edit path. Changes to every other column are
        /// ignored here.
        /// </summary>
        private void GridMember_CellValueChanged(object sender, GridCellValueChangedEventArgs e)
        {
            if (e == null)
                return;
            if (e.GridCell == null)
                return;
            if (e.GridCell.GridColumn == null)
                return;
            if (e.GridCell.GridRow == null)
                return;

            var tuple = e.GridCell.GridRow.Tag as Tuple<SymbolSelection, OrdersSymbolSettings>;
            if (tuple == null)
                return;
            if (tuple.Item1 == null)
                return;
            if (tuple.Item2 == null)
                return;
            var tag = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (tag == null)
                return;
            if ((ColumnId)tag.columnID != ColumnId.SmartMove)
                return;
            try
            {
                var boolVal = (bool)e.GridCell.Value;
                tuple.Item2.SmartMoveEnabled = boolVal;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Overspread.Error(ex);
            }
        }

        /// <summary>
        /// Only a left click on the orders-symbol button cell is handled. The data feed is chosen
        /// from the current orders symbol if one is set, otherwise from the row's own symbol.
        /// </summary>
        private void GridMember_CellClick(object sender, GridCellClickEventArgs e)
        {
            if (e == null)
                return;
            if (e.MouseEventArgs.Button != MouseButtons.Left)
                return;
            if (e.GridCell == null)
                return;
            if (e.GridCell.GridColumn == null)
                return;
            if (e.GridCell.GridRow == null)
                return;
            var tuple = e.GridCell.GridRow.Tag as Tuple<SymbolSelection, OrdersSymbolSettings>;
            if (tuple == null)
                return;
            if (tuple.Item1 == null)
                return;
            if (tuple.Item2 == null)
                return;
            var tag = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (tag == null)
                return;
            if ((ColumnId)tag.columnID != ColumnId.AutoSelectOrders)
                return;
            try
            {
                var dataFeed = (IDataFeed)CointegrationMonitorView2.SelectDataFeed(tuple.Item2.OrdersSymbol ?? tuple.Item1, '\u0017', 119);
                if (dataFeed == null)
                    return;
                // Only the first symbol returned is used; a null or empty result leaves the
                // settings unchanged.
                var list = dataFeed.SelectSymbols(SymbolSelectionFlags.None, null, null);
                if (list == null)
                    return;
                if (list.Count < 1)
                    return;
                if (list[0] == null)
                    return;
                var newSymbolSelection = list[0];
                if (newSymbolSelection == null)
                    return;
                // Picking the row's own symbol, compared by Identifier, stores null instead of the
                // symbol. The cell still shows that symbol's name, which is what RebuildRows
                // displays for a null OrdersSymbol.
                if (newSymbolSelection.Identifier == tuple.Item1.Identifier)
                    tuple.Item2.OrdersSymbol = null;
                else
                    tuple.Item2.OrdersSymbol = newSymbolSelection;

                e.GridCell.Value = GetSymbolName(newSymbolSelection);
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Overspread.Error(ex);
            }
        }

        /// <summary>
        /// On a left mouse-up over a price-type cell, it ticks the menu item whose tag equals the
        /// row's current price type, remembers the row for the menu click, and opens the menu at
        /// the cursor. Menu items without a tag are skipped.
        /// </summary>
        private void GridMember_CellMouseUp(object sender, GridCellMouseEventArgs e)
        {
            if (e == null)
                return;
            if (e.Button != MouseButtons.Left)
                return;
            if (e.GridCell == null)
                return;
            if (e.GridCell.GridColumn == null)
                return;
            if (e.GridCell.GridRow == null)
                return;
            var tuple = e.GridCell.GridRow.Tag as Tuple<SymbolSelection, OrdersSymbolSettings>;
            if (tuple == null)
                return;
            if (tuple.Item1 == null)
                return;
            if (tuple.Item2 == null)
                return;
            var tag = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (tag == null)
                return;
            if ((ColumnId)tag.columnID != ColumnId.PriceType)
                return;

            foreach (ToolStripMenuItem tsItem in this.tlsStripPrice.Items)
            {
                if (tsItem is ToolStripMenuItem == false)
                    continue;
                if (tsItem.Tag == null)
                    continue;
                var priceType = (TradeLimitPrice)tsItem.Tag;
                tsItem.Checked = priceType == tuple.Item2.PriceType;
            }

            _tupleKeyPriceTypeRowClicked = tuple;
            tlsStripPrice.Show(System.Windows.Forms.Cursor.Position);
        }

        /// <summary>
        /// Applies the chosen price type. Picking the type that is already set returns at once. The
        /// settings object is fetched from the stored dictionary by the clicked symbol's key, not
        /// from the row tag, and the method quits if that key has no entry.
        /// </summary>
        private void tsPriceType_Click(object sender, System.EventArgs e)
        {
            var sendItem = sender as ToolStripMenuItem;
            if (sendItem == null)
                return;
            if (sendItem.Tag == null)
                return;
            if (_hshOrdersSettings == null)
                return;
            if (_tupleKeyPriceTypeRowClicked == null)
                return;
            if (_tupleKeyPriceTypeRowClicked.Item1 == null)
                return;
            if (_tupleKeyPriceTypeRowClicked.Item2 == null)
                return;

            TradeLimitPrice priceType = (TradeLimitPrice)sendItem.Tag;
            if (_tupleKeyPriceTypeRowClicked.Item2.PriceType == priceType)
                return;

            OrdersSymbolSettings objOrderSymbolSettings;
            _hshOrdersSettings.TryGetValue(lorriTix.Resources.Controls.ctlSpreadViewStatistical.GetSymbolIdentifier(_tupleKeyPriceTypeRowClicked.Item1, '\u0247', '\u020B'), out objOrderSymbolSettings);
            if (objOrderSymbolSettings == null)
                return;

            objOrderSymbolSettings.PriceType = priceType;
            GridColumn column = lorriTix.Resources.Controls.ctlSpreadViewComplete_it.GetGridColumn(controls.grid, (object)ColumnId.PriceType, controls.grid.PrimaryGrid, 259, 363) as GridColumn;
            if (column == null)
                return;

            // Every row whose symbol key matches the clicked symbol gets the new price-type text
            // and the NONE/non-NONE smart-move lock, using the same rule as RebuildRows.
            foreach (GridElement element in controls.grid.PrimaryGrid.Rows)
            {
                var row = element as GridRow;
                if (row == null)
                    continue;
                var tuple = row.Tag as Tuple<SymbolSelection, OrdersSymbolSettings>;
                if (tuple == null)
                    continue;
                if (lorriTix.Resources.Controls.ctlSpreadViewStatistical.GetSymbolIdentifier(tuple.Item1, '\u0191', '\u01DD') != lorriTix.Resources.Controls.ctlSpreadViewStatistical.GetSymbolIdentifier(_tupleKeyPriceTypeRowClicked.Item1, '\u02A3', '\u02EF'))
                    continue;

                row.Cells[column].Value = GetPriceTypeName(priceType);

                GridColumn columnSmartMove = lorriTix.Resources.Controls.ctlSpreadViewComplete_it.GetGridColumn(controls.grid, (object)ColumnId.SmartMove, controls.grid.PrimaryGrid, 252, 148) as GridColumn;
                GridColumn columnSmarMoveTicks = lorriTix.Resources.Controls.ctlSpreadViewComplete_it.GetGridColumn(controls.grid, (object)ColumnId.SmarMoveTicks, controls.grid.PrimaryGrid, 273, 377) as GridColumn;
                GridColumn columnSmarMoveInterval = lorriTix.Resources.Controls.ctlSpreadViewComplete_it.GetGridColumn(controls.grid, (object)ColumnId.SmarMoveInterval, controls.grid.PrimaryGrid, 817, 857) as GridColumn;

                if (priceType == TradeLimitPrice.NONE)
                {
                    if (columnSmartMove != null)
                    {
                        row.Cells[columnSmartMove].Value = false;
                        row.Cells[columnSmartMove].ReadOnly = true;
                    }
                    if (columnSmarMoveTicks != null)
                        row.Cells[columnSmarMoveTicks].ReadOnly = true;
                    if (columnSmarMoveInterval != null)
                        row.Cells[columnSmarMoveInterval].ReadOnly = true;
                }
                else
                {
                    if (columnSmartMove != null)
                        row.Cells[columnSmartMove].ReadOnly = false;
                    if (columnSmarMoveTicks != null)
                        row.Cells[columnSmarMoveTicks].ReadOnly = false;
                    if (columnSmarMoveInterval != null)
                        row.Cells[columnSmarMoveInterval].ReadOnly = false;
                }
            }

            // The clicked row is cleared only after a change has been applied. The early returns
            // above leave it set, and the next mouse-up replaces it anyway.
            this._tupleKeyPriceTypeRowClicked = null;
        }

        /// <summary>
        /// Turns a price type into the fixed English text shown in the price-type column. Any value
        /// not listed returns an empty string.
        /// </summary>
        private static string GetPriceTypeName(TradeLimitPrice priceType)
        {
            switch (priceType)
            {
                case TradeLimitPrice.Bid:
                    {
                        return "Bid";
                    }

                case TradeLimitPrice.Ask:
                    {
                        return "Ask";
                    }

                case TradeLimitPrice.Last:
                    {
                        return "Last";
                    }

                case TradeLimitPrice.NONE:
                    {
                        return "None";
                    }

                case TradeLimitPrice.Snap:
                    {
                        return "Snap";
                    }

                case TradeLimitPrice.Trade:
                    {
                        return "Trade";
                    }

                case TradeLimitPrice.Vwap:
                    {
                        return "Vwap";
                    }

                default:
                    {
                        return string.Empty;
                    }
            }
        }

        /// <summary>
        /// Disposes the components container when it exists, then defers to the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a filled panel holding the grid, and a seven-item context menu in the
        /// order None, Last, Ask, Vwap, Bid, Snap, Trade, going by the tags set in the constructor.
        /// It writes into the controls object, which must already exist, and it sets this.Font,
        /// which the constructor later copies to the grid.
        /// </summary>
        private void InitializeComponent()
        {
            controls.panel = new PanelEx();
            controls.grid = new beeSuperGrid();
            tlsStripPrice = new ContextMenuStrip();
            tsPriceTypeNone = new ToolStripMenuItem();
            controls.exportMenuItem = new ToolStripMenuItem();
            tsPriceTypeAsk = new ToolStripMenuItem();
            controls.clearMenuItem = new ToolStripMenuItem();
            controls.pairMenuItem = new ToolStripMenuItem();
            controls.removeMenuItem = new ToolStripMenuItem();
            tsPriceTypeTrade = new ToolStripMenuItem();
            controls.panel.SuspendLayout();
            tlsStripPrice.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel
            // 
            controls.panel.CanvasColor = Color.Empty;
            controls.panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            controls.panel.Controls.Add(controls.grid);
            controls.panel.DisabledBackColor = Color.Empty;
            controls.panel.Dock = DockStyle.Fill;
            controls.panel.Location = new Point(0, 0);
            controls.panel.Name = lorriTix.Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 0, null, 542937350);
            controls.panel.Size = new Size(730, 437);
            controls.panel.Style.Alignment = StringAlignment.Center;
            controls.panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            controls.panel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            controls.panel.Style.Border = eBorderType.SingleLine;
            controls.panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            controls.panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            controls.panel.Style.GradientAngle = 90;
            controls.panel.TabIndex = 0;
            // 
            // grid
            // 
            controls.grid.Dock = DockStyle.Fill;
            lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.SetExpandButtonType(controls.grid, DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None, '\u02E2', 713);
            controls.grid.LicenseKey = PairChartControl.DecodeString(1, 34843292, 9, typeof(lorriTix.CellColumnKind));
            controls.grid.Location = new Point(0, 0);
            controls.grid.Name = SpreadUtilities.GetCachedString(null, 0, 1529762867);
            lorriTix.frmOverspreadNotification.ConfigureGridPanel(controls.grid.PrimaryGrid, false, '\u0249', 633);
            lorriTix.ctlSpreadViewTechnical.SetGridPanelOption(controls.grid.PrimaryGrid, true, 577, 608);
            lorriTix.Resources.Forms.frmManualPair_it.ApplyGridPanelOptions(controls.grid.PrimaryGrid, true, 330, 328);
            controls.grid.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            controls.grid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            controls.grid.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Square;
            controls.grid.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            controls.grid.PrimaryGrid.GroupByRow.WatermarkText = PairChartControl.DecodeString(3, 34843255, 10, typeof(lorriTix.AssetActionReason));
            lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders_it.ApplyGridPanelSettings(controls.grid.PrimaryGrid, false, 802, '\u0368');
            SpreadChartControl2.ConfigureGrid(controls.grid.PrimaryGrid, true, 256, 299);
            controls.grid.PrimaryGrid.RowHeaderIndexOffset = 1;
            controls.grid.PrimaryGrid.RowHeaderWidth = 40;
            CointegrationGridPanel.ConfigureContainer(controls.grid.PrimaryGrid, false, 401, 446);
            lorriTix.Resources.Forms.frmManualPair_it.ApplyGridPanelOptions(controls.grid.PrimaryGrid, false, 993, 994);
            lorriTix.ctlSpreadViewTechnical.SetGridPanelOption(controls.grid.PrimaryGrid, true, 927, 957);
            SpreadChartControl2.ConfigureGrid(controls.grid.PrimaryGrid, false, 425, 389);
            controls.grid.Size = new Size(730, 437);
            controls.grid.TabIndex = 0;
            controls.grid.Text = lorriTix.Resources.Forms.frmSpreadSymbols.DecodeSymbolKeyAlt(null, 8, null, 868755705);
            // 
            // tlsStripPrice
            // 
            tlsStripPrice.Items.AddRange(new ToolStripItem[] { tsPriceTypeNone, controls.exportMenuItem, tsPriceTypeAsk, controls.clearMenuItem, controls.pairMenuItem, controls.removeMenuItem, tsPriceTypeTrade });
            tlsStripPrice.Name = PairChartControl.DecodeString(0, 34843368, 9, typeof(ChartControl.CursorMovedEventHandler));
            tlsStripPrice.Size = new Size(143, 158);
            // 
            // tsPriceTypeNone
            // 
            tsPriceTypeNone.Name = lorriTix.Resources.Classes.Filters.DecodeCachedString(4, 23, null, 1323793342);
            tsPriceTypeNone.Size = new Size(142, 22);
            tsPriceTypeNone.Text = PairChartControl.DecodeString(5, 34843297, 8, typeof(lorriTix.Resources.Classes.Filters));
            tsPriceTypeNone.ToolTipText = PairChartControl.DecodeString(1, 34843301, 4, typeof(SpreadUtilities));
            // 
            // exportMenuItem
            // 
            controls.exportMenuItem.Name = lorriTix.Resources.Forms.MainForm.Common.DecodeString(null, null, 1098416048, 2);
            controls.exportMenuItem.Size = new Size(142, 22);
            controls.exportMenuItem.Text = lorriTix.ctlSpreadViewTechnical.DecodeString(2, 1, 1381633351, null);
            controls.exportMenuItem.ToolTipText = lorriTix.ctlSpreadViewTechnical.DecodeString(0, 8, 1381633373, null);
            // 
            // tsPriceTypeAsk
            // 
            tsPriceTypeAsk.Name = SpreadUtilities.GetCachedString(null, 1, 1529762883);
            tsPriceTypeAsk.Size = new Size(142, 22);
            tsPriceTypeAsk.Text = lorriTix.Resources.Classes.Filters.DecodeString(1, 'b', 1780461039, 2);
            tsPriceTypeAsk.ToolTipText = PairChartControl.DecodeString(2, 34843203, 0, typeof(lorriTix.ctlCointegrationResult.CreateViewContext));
            // 
            // clearMenuItem
            // 
            controls.clearMenuItem.Name = lorriTix.Resources.Forms.frmSpreadSymbols.DecodeSymbolKeyAlt(null, 2, null, 868755683);
            controls.clearMenuItem.Size = new Size(142, 22);
            controls.clearMenuItem.Text = lorriTix.Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 8, null, 542937426);
            controls.clearMenuItem.ToolTipText = PairChartControl.DecodeString(5, 34843152, 6, typeof(TradeOrder));
            // 
            // pairMenuItem
            // 
            controls.pairMenuItem.Name = lorriTix.Resources.Forms.frmSpreadSymbols.DecodeSymbolKeyAlt(null, 7, null, 868755482);
            controls.pairMenuItem.Size = new Size(142, 22);
            controls.pairMenuItem.Text = lorriTix.Resources.Classes.AssetInternalPosition.DecodeString(7, null, 567993828);
            controls.pairMenuItem.ToolTipText = PairChartControl.DecodeString(8, 34843617, 5, typeof(lorriTix.Resources.Forms.frmSpreadGridView));
            // 
            // removeMenuItem
            // 
            controls.removeMenuItem.Name = lorriTix.Resources.Forms.frmSpreadSymbols.DecodeSymbolKeyAlt(null, 8, null, 868755457);
            controls.removeMenuItem.Size = new Size(142, 22);
            controls.removeMenuItem.Text = lorriTix.Resources.Forms.frmSpreadSymbols.DecodeSymbolKeyAlt(null, 4, null, 868755495);
            controls.removeMenuItem.ToolTipText = PairChartControl.DecodeString(4, 34843615, 0, typeof(lorriTix.Resources.Forms.MainForm.Views));
            // 
            // tsPriceTypeTrade
            // 
            tsPriceTypeTrade.Name = lorriTix.Resources.Forms.MainForm.Common.DecodeString(null, null, 1098416039, 0);
            tsPriceTypeTrade.Size = new Size(142, 22);
            tsPriceTypeTrade.Text = lorriTix.Resources.Classes.Filters.DecodeCachedString(8, 12, null, 1323793375);
            tsPriceTypeTrade.ToolTipText = lorriTix.Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 5, null, 542937447);
            // 
            // RealMarketSettingsView
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(controls.panel);
            this.Font = new Font(lorriTix.Resources.Classes.Filters.DecodeCachedString(2, 16, null, 1323793349), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Name = lorriTix.Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 0, null, 542937486);
            this.Size = new Size(730, 437);
            controls.panel.ResumeLayout(false);
            tlsStripPrice.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
