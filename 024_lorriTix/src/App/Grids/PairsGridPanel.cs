/*
 * Shows the orders of one pair position as rows of a SuperGrid panel, one row per non-null order,
 * newest entry time first. The constructor builds eleven columns from GenericColumnTag
 * descriptions, six of them hidden, and styles them with the font of the owner's form when one can
 * be found. LoadRows clears the panel and rebuilds it, while ReloadRows keeps existing rows,
 * refreshes those that FindRow matches by order Id and appends rows for the rest. Both hand each
 * row to FillRow, which writes the visible cells according to the ColumnId stored in each column's
 * tag. The class also has small static helpers that touch a control, ribbon, grid or chart area
 * only when two arguments XOR to a set value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace App.Grids
{
    #region class PairsGridPanel

    internal sealed class PairsGridPanel : GridPanel
    {
        /// <summary>
        /// Each value is stored in one column tag and read back in FillRow's switch, and the
        /// members follow the order of the column list. A new member needs both a column tag and a
        /// switch case; the switch has no default, so without a case its cells stay empty.
        /// </summary>
        internal enum ColumnId
        {
            Symbol,
            EntryTime,
            Delta,
            Amount,
            Value,
            Status,
            Note,
            LimitType,
            Target,
            UpdatedAt,
            Threshold
        }

        public PairsGridPanel(GridElement owner = null)
        {
            // Columns are created before the panel flags and tree settings below are applied.
            InitializeColumns(owner);
            global::lorriTix.ctlSpreadViewComplete.SetPanelFlag(this, true, 'ę', 383);
            global::lorriTix.Resources.Controls.CtlPairsPortfolio_it.SetPanelFlag(this, false, 'Ϯ', 959);
            global::lorriTix.Resources.Controls.Columns_it.SetContainerFlag(this, true, 331, 'ĕ');
            global::lorriTix.Resources.Controls.Columns_it.SetPanelFlag(this, false, 1004, 'ό');
            (global::lorriTix.Resources.Forms.MainForm.Views_it.GetPanelElement(this, 691, 678) as GridElement).Visible = false;
            // Tree buttons and tree lines are turned off, so rows show as a flat list.
            ExpandButtonType = ExpandButtonType.Square;
            ShowTreeButton = false;
            ShowTreeButtons = false;
            ShowTreeLines = false;
        }

        private void InitializeColumns(GridElement owner)
        {
            // Symbol through Value are visible; Status through Threshold start hidden. Amount and
            // Value use CurrencyGridCell, which FillRow checks for when it sets a currency symbol.
            var columns = new List<global::beeUI.GenericColumnTag>
            {
                new global::beeUI.GenericColumnTag
                {
                    Alignment = Alignment.MiddleLeft,
                    AutoSize = true,
                    columnID = ColumnId.Symbol,
                    HeaderText = global::lorriTix.Resources.Controls.ctlSpreadViewComplete_it.GetString(null, 4, 93580991),
                    ReadOnly = true
                },
                new global::beeUI.GenericColumnTag
                {
                    Alignment = Alignment.MiddleRight,
                    AutoSize = true,
                    columnID = ColumnId.EntryTime,
                    HeaderText = global::lorriTix.Resources.Forms.frmInvalidData.GetString(123386969, 6, typeof(global::lorriTix.Resources.Controls.ctlSpreadViewComplete), null),
                    ReadOnly = true
                },
                new global::beeUI.GenericColumnTag
                {
                    Alignment = Alignment.MiddleRight,
                    AutoSize = true,
                    columnID = ColumnId.Delta,
                    HeaderText = global::lorriTix.Resources.Controls.ctlSpreadViewComplete_it.GetString(null, 4, 93581128),
                    ReadOnly = true
                },
                new global::beeUI.GenericColumnTag
                {
                    Alignment = Alignment.MiddleRight,
                    AutoSize = true,
                    columnID = ColumnId.Amount,
                    HeaderText = global::lorriTix.Resources.Forms.frmInvalidData.GetString(123386996, 1, typeof(global::lorriTix.ctlCointegrationMonitor.MonitorEntry), null),
                    ReadOnly = true,
                    CellType = typeof(global::beeUI.CurrencyGridCell)
                },
                new global::beeUI.GenericColumnTag
                {
                    Alignment = Alignment.MiddleRight,
                    AutoSize = true,
                    columnID = ColumnId.Value,
                    HeaderText = global::lorriTix.Resources.Controls.ctlCointegrationResult_it.GetString(6, '\u0002', 1998528633, 13),
                    ReadOnly = true,
                    CellType = typeof(global::beeUI.CurrencyGridCell)
                },
                new global::beeUI.GenericColumnTag
                {
                    Alignment = Alignment.MiddleLeft,
                    AutoSize = true,
                    columnID = ColumnId.Status,
                    HeaderText = global::lorriTix.Resources.Forms.frmManualPair.GetString(525014429, null, 4),
                    ReadOnly = true,
                    IsVisible = false
                },
                new global::beeUI.GenericColumnTag
                {
                    // Note is the only column that does not set ReadOnly.
                    Alignment = Alignment.MiddleLeft,
                    AutoSize = true,
                    columnID = ColumnId.Note,
                    HeaderText = global::lorriTix.Resources.Classes.CointegrationPair.GetString(530211056, typeof(CaptionHelper), 2),
                    IsVisible = false
                },
                new global::beeUI.GenericColumnTag
                {
                    Alignment = Alignment.MiddleLeft,
                    AutoSize = true,
                    columnID = ColumnId.LimitType,
                    HeaderText = RealMarketSettingsForm.DecodeCachedString('\u0083', 1, 447324260),
                    ReadOnly = true,
                    IsVisible = false
                },
                new global::beeUI.GenericColumnTag
                {
                    Alignment = Alignment.MiddleRight,
                    AutoSize = true,
                    columnID = ColumnId.Target,
                    HeaderText = global::lorriTix.Resources.Controls.ctlCointegrationResult_it.GetString(6, '£', 1998528594, 17),
                    ReadOnly = true,
                    IsVisible = false
                },
                new global::beeUI.GenericColumnTag
                {
                    Alignment = Alignment.MiddleLeft,
                    AutoSize = true,
                    columnID = ColumnId.UpdatedAt,
                    HeaderText = global::lorriTix.Resources.Classes.CointegrationPair.GetString(530211069, typeof(global::lorriTix.ctlCointegrationMonitor.MonitorState), 7),
                    ReadOnly = true,
                    IsVisible = false
                },
                new global::beeUI.GenericColumnTag
                {
                    Alignment = Alignment.MiddleRight,
                    AutoSize = true,
                    columnID = ColumnId.Threshold,
                    HeaderText = AmbientHelper.GetString(null, 1622751439, 4),
                    ReadOnly = true,
                    IsVisible = false
                }
            };

            // Stays null unless the owner's grid and its parent form are both found and GetFont
            // returns a Font.
            Font font = null;

            // With no owner the form lookup is skipped and the default font below is used.
            if (owner != null && ChartSettingsForm.GetSuperGrid(owner, 900, 976) != null)
            {
                var form = global::lorriTix.Resources.Forms.MainForm.Scanner.FindParentForm(ChartSettingsForm.GetSuperGrid(owner, 558, 634), 701, 690) as System.Windows.Forms.Form;

                if (form != null)
                    font = global::lorriTix.Resources.Controls.ctlSpreadViewTechnical_it.GetFont(form, 7, 26) as Font;
            }

            if (font != null)
            {
                // The form's font is not disposed here, unlike the default font below.
                global::beeUI.GenericColumnTag.CreateColumns(this, columns, font);
                global::beeUI.GridStyle.SetGridPanelStyle(this, font);
                // Returning here keeps the default font from being created.
                return;
            }

            // Fallback 9-point regular font, used only when no form font was found.
            var defaultFont = new Font(global::lorriTix.Resources.Forms.frmManualPair.GetString(525014302, null, 5), 9f, FontStyle.Regular);

            try
            {
                global::beeUI.GenericColumnTag.CreateColumns(this, columns, defaultFont);
                global::lorriTix.Resources.Forms.frmSpreadGridView.ApplyPanelStyle<GridPanel, Font>(this, defaultFont, 554, 631);
            }
            finally
            {
                // Disposed in finally, so this font is only valid during the two calls above, even
                // if one of them throws.
                defaultFont.Dispose();
            }
        }

        /// <summary>
        /// Rebuilds the panel from scratch for the given position. A null position, a null order
        /// list or an empty list leaves the panel empty, because the rows are cleared first.
        /// </summary>
        public void LoadRows(PairPosition position)
        {
            // Paired with base.EndDataUpdate in the finally block, which runs on every exit: the
            // early returns, a normal end and a logged exception.
            CointegrationMonitorPanel.BeginGridUpdate(this, 770, 789);

            try
            {
                global::lorriTix.Resources.Forms.frmSpreadGridView.ClearRows(this, 169, 217);

                if (position == null)
                    return;

                // Unlike ReloadRows this is a direct cast, so a Legs result that is not an
                // IList<PairOrder> throws, and the catch below logs it.
                var orders = (IList<PairOrder>)position.Legs();

                if (orders == null)
                    return;

                if (orders.Count < 1)
                    return;

                // Null orders are left out before the sort, which reads EntryTime on every order.
                foreach (var order in orders.Where(o => o != null).OrderByDescending(o => o.EntryTime()))
                {
                    if (order == null)
                        continue;

                    // Each row carries its order as its tag; FindRow later reads that tag to match
                    // orders by Id.
                    var row = new GridRow();
                    global::lorriTix.Resources.Forms.MainForm.Common.SetTag<GridElement, object>(row, order, 565, 'ɒ');
                    global::lorriTix.Resources.Forms.MainForm.Views.InitializeRow<GridPanel, GridRow>(row, this, 'É', 'â');
                    ((DevComponents.DotNetBar.SuperGrid.Primitives.CustomCollection<GridElement>)ColumnCollectionHelper.GetRows(this, 891, '͆')).Add(row);
                    // The row is added to the panel before FillRow runs, so its cells are filled
                    // in place.
                    FillRow(row, order);
                }
            }
            catch (Exception ex)
            {
                // An exception stops the loop; rows added before it stay in the panel.
                global::zalneBex.Logger.Overspread.Error(ex);
            }
            finally
            {
                base.EndDataUpdate();
            }
        }

        /// <summary>
        /// Updates the panel without clearing it. A row whose order Id is found is refilled in
        /// place, and any other order gets a new row at the end. Rows whose orders are no longer in
        /// the position are never removed here, and existing rows keep their position whatever the
        /// sort order.
        /// </summary>
        public void ReloadRows(PairPosition position)
        {
            CointegrationMonitorPanel.BeginGridUpdate(this, 593, 582);

            try
            {
                if (position == null)
                    return;

                // With as, a Legs result of another type gives null and returns quietly, where
                // LoadRows would throw and log.
                var orders = position.Legs() as IList<PairOrder>;

                if (orders == null)
                    return;

                if (orders.Count < 1)
                    return;

                foreach (var order in orders.Where(o => o != null).OrderByDescending(o => o.EntryTime()))
                {
                    if (order == null)
                        continue;

                    // FindRow scans every row for each order, so the cost grows with rows times
                    // orders.
                    var existingRow = FindRow(order);

                    if (existingRow != null)
                    {
                        FillRow(existingRow, order);
                        continue;
                    }

                    // Same row setup as in LoadRows: tag, initialize, add, then fill.
                    var row = new GridRow();
                    global::lorriTix.Resources.Forms.MainForm.Common.SetTag<GridElement, object>(row, order, 778, 'ͭ');
                    global::lorriTix.Resources.Forms.MainForm.Views.InitializeRow<GridPanel, GridRow>(row, this, 'Ý', 'ö');
                    ((DevComponents.DotNetBar.SuperGrid.Primitives.CustomCollection<GridElement>)ColumnCollectionHelper.GetRows(this, 556, 'ȑ')).Add(row);
                    FillRow(row, order);
                }
            }
            catch (Exception ex)
            {
                global::zalneBex.Logger.Overspread.Error(ex);
            }
            finally
            {
                base.EndDataUpdate();
            }
        }

        /// <summary>
        /// Writes one order's values into the row's cells, one column at a time. Only visible
        /// columns are filled, so a hidden column that is later shown stays empty until the row is
        /// filled again.
        /// </summary>
        private void FillRow(GridRow row, PairOrder order)
        {
            if (row == null)
                return;

            if (order == null)
                return;

            // The enumerator is walked by hand, and the finally block disposes it when it
            // implements IDisposable, as a foreach would.
            var columns = (IEnumerator)global::lorriTix.Resources.Forms.MainForm.Common.GetItemEnumerator(SpreadStatisticsPanel.GetColumns(this, 703, 691), 'Î', 'Á');

            try
            {
                while (columns.MoveNext())
                {
                    var column = (GridColumn)columns.Current;

                    if (column == null)
                        continue;

                    if (!global::lorriTix.Resources.Forms.MainForm.Common.IsVisible<GridElement>(column, 557, 'ɓ'))
                        continue;

                    var cell = CaptionHelper.GetCell(global::lorriTix.ctlSpreadViewAssetsZScore.GetCells(row, 858, 850), column, '˦', 701) as GridCell;

                    if (cell == null)
                        continue;

                    // Amount and Value cells are CurrencyGridCell. Their symbol is set before the
                    // value, and only when IsEmptyText returns false for the order's currency;
                    // otherwise the cell keeps its current symbol.
                    var currencyCell = cell as global::beeUI.CurrencyGridCell;

                    if (currencyCell != null)
                    {
                        var currency = order.Currency();

                        if (!AssetActionsGridView.IsEmptyText(currency, 'c', 47))
                            StartupForm.SetCurrencySymbol(currencyCell, currency, 801, 877);
                    }

                    // Columns without a GenericColumnTag are skipped after the currency step, so
                    // they still get a symbol but never a value.
                    var tag = PairsSpreadView.GetTag<GridElement>(column, 'ʨ', '˝') as global::beeUI.GenericColumnTag;

                    if (tag == null)
                        continue;

                    // An exception while reading or writing one column's value is dropped, so the
                    // remaining columns of the row are still filled.
                    try
                    {
                        switch ((ColumnId)tag.columnID)
                        {
                            case ColumnId.Symbol:
                                CellValueSetter.SetValue<object, GridCell>(cell, order.Symbol(), 606, 558);
                                break;
                            case ColumnId.EntryTime:
                                var entryTime = order.EntryTime();
                                // EntryTime is passed by ref to FormatDate, so a local copy is
                                // taken first.
                                CellValueSetter.SetValue<object, GridCell>(cell, global::lorriTix.Resources.Classes.CointegrationPair_it.FormatDate(ref entryTime, global::lorriTix.Resources.Controls.ctlCointegrationResult_it.GetString(1, '\u000C', 1998528556, 17), '̷', 'ͱ'), 3, 115);
                                break;
                            case ColumnId.Delta:
                                CellValueSetter.SetValue<object, GridCell>(cell, order.GetDelta(), 480, 400);
                                break;
                            case ColumnId.Amount:
                                CellValueSetter.SetValue<object, GridCell>(cell, order.Amount(), 316, 332);
                                break;
                            case ColumnId.Value:
                                CellValueSetter.SetValue<object, GridCell>(cell, order.GetValue(), 328, 312);
                                break;
                            case ColumnId.Status:
                                CellValueSetter.SetValue<object, GridCell>(cell, PairOrder.GetStatusName(order.Status()), 359, 279);
                                break;
                            case ColumnId.Note:
                                CellValueSetter.SetValue<object, GridCell>(cell, order.Note(), 993, 913);
                                break;
                            case ColumnId.LimitType:
                                cell.Value = PairOrder.GetLimitName(order.LimitType());
                                break;
                            case ColumnId.Target:
                                cell.Value = order.Target();
                                break;
                            case ColumnId.UpdatedAt:
                                cell.Value = order.UpdatedAt().ToString(global::lorriTix.Resources.Controls.ctlCointegrationResult_it.GetString(5, 'µ', 1998528552, 5));
                                break;
                            case ColumnId.Threshold:
                                cell.Value = order.Threshold();
                                break;
                        }
                    }
                    catch
                    {
                    }
                }
            }
            finally
            {
                var disposable = columns as IDisposable;

                if (disposable != null)
                    disposable.Dispose();
            }
        }

        private GridRow FindRow(PairOrder order)
        {
            if (order == null)
                return null;

            // Returns the first row whose tagged PairOrder has an Id that AreEqual matches with
            // the given order's Id; rows without a PairOrder tag are skipped.
            foreach (GridRow row in (DevComponents.DotNetBar.SuperGrid.Primitives.CustomCollection<GridElement>)ColumnCollectionHelper.GetRows(this, 340, 'ũ'))
            {
                if (row == null)
                    continue;

                var rowOrder = PairsSpreadView.GetTag<GridElement>(row, 'ͩ', '̜') as PairOrder;

                if (rowOrder == null)
                    continue;

                if (!global::lorriTix.Resources.Forms.frmSpreadGridView_it.AreEqual(rowOrder.Id(), order.Id(), 694, 747))
                    continue;

                return row;
            }

            // Also returned for a null order, so ReloadRows then adds a new row.
            return null;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetControlVisibility<T0>(T0 control, bool value, int first, int second)
            where T0 : System.Windows.Forms.Control
        {
            // Only two results act: an XOR of 92 sets AllowDrop and 93 sets Visible. For example,
            // first 90 and second 6 give 92, so AllowDrop is set. Any other pair does nothing.
            switch ((first ^ second) - 92)
            {
                case 0:
                    control.AllowDrop = value;
                    break;
                case 1:
                    control.Visible = value;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.ElementStyle GetBackgroundStyle<T0>(T0 ribbon, short first, short second)
            where T0 : DevComponents.DotNetBar.RibbonControl
        {
            // Any XOR other than 100 returns null without touching the ribbon.
            if ((first ^ second) - 100 != 0)
                return null;

            return ribbon.BackgroundStyle;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetRibbonText<T0, T1>(T1 localization, T0 text, int first, int second)
            where T0 : class
            where T1 : DevComponents.DotNetBar.RibbonLocalization
        {
            // An XOR of 125 sets MinimizeRibbonText and 126 sets QatDialogPlacementCheckbox. The
            // cast through object throws InvalidCastException when text is a non-null object that
            // is not a string; a null text passes and clears the property.
            switch ((first ^ second) - 125)
            {
                case 0:
                    localization.MinimizeRibbonText = (string)(object)text;
                    break;
                case 1:
                    localization.QatDialogPlacementCheckbox = (string)(object)text;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void EndGridUpdate<T0>(T0 grid, short first, short second)
            where T0 : DevComponents.DotNetBar.SuperGrid.SuperGridControl
        {
            // EndUpdate is called only when the XOR is 108; otherwise the call does nothing.
            if ((first ^ second) - 108 == 0)
                grid.EndUpdate();
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Drawing.Size GetClientSize<T0>(T0 control, char first, int second)
            where T0 : System.Windows.Forms.Control
        {
            // The char is widened to int before the XOR. Any result other than 71 returns a zero
            // width and height instead of the control's ClientSize.
            if ((first ^ second) - 71 != 0)
                return default(System.Drawing.Size);

            return control.ClientSize;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetBackImageAlignment<T0>(T0 area, System.Windows.Forms.DataVisualization.Charting.ChartImageAlignmentStyle alignment, int first, char second)
            where T0 : System.Windows.Forms.DataVisualization.Charting.ChartArea
        {
            // The alignment is applied only when the XOR is 9; otherwise the area is left
            // unchanged.
            if ((second ^ first) - 9 == 0)
                area.BackImageAlignment = alignment;
        }
    }

    #endregion class PairsGridPanel
}
