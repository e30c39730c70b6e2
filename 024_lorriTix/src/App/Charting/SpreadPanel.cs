/*
 * Shows the orders of a PairSpread as rows of a SuperGrid panel, newest BaseTime first, with each
 * row tagged by its order. The constructor builds the columns from a list of GenericColumnTag
 * entries. It uses a parent form's font when one is found, and otherwise a temporary 9-point font.
 * LoadRows rebuilds the rows from scratch, while RefreshRows keeps existing rows, matches them by
 * OrderId through GetRowWithValueID and adds rows for new orders; both hand each row to
 * SetGridRow, which picks every cell's value from its column's ColumnId. The static helpers at the
 * end are one-line wrappers whose code arguments are not used.
 */
using DataFeed;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using beeUI;
using System.Drawing;
using zalneBex;
using beeSettings;

namespace App.Charting
{
    internal sealed partial class SpreadPanel : GridPanel
    {
        /// <summary>
        /// Identifies the columns of the spread view.
        /// </summary>
        internal enum ColumnId
        {
            /// <summary>
            /// Members take the implicit values 0 to 10 in the order listed, from EventTime = 0 to
            /// InitialPrice = 10. SetGridRow casts each tag's columnID back to this enum, so
            /// reordering members changes which case a stored value selects.
            /// </summary>
            EventTime,
            Result,
            ExecutionPrice,
            Price,
            Profit,
            Status,
            Comment,
            CreatedTime,
            PositionValue,
            LimitPrice,
            InitialPrice
        }

        //##################################################################################
        #region CTORS

        static SpreadPanel()
        {
            // As a static constructor, this call runs once per application domain, before the
            // first SpreadPanel is built or any static helper below is called.
            lorriTix.Resources.Controls.ctlCointegrationMonitor.InitializeResolver();
        }

        public SpreadPanel(GridElement parent = null)
        {
            // Columns are created first, so every setting applied below acts on a panel that
            // already holds its full column set.
            Constructor_CreateColumns(parent);

            lorriTix.Resources.Controls.ctlSpreadViewComplete.SetRowHeadersVisible<GridPanel>(this, true, 698, 766);

            lorriTix.Resources.Forms.frmManualPair_it.ApplyGridPanelOptions<GridPanel>(this, false, 655, 651);

            CointegrationGridPanel.ConfigureContainer<GridContainer>(this, true, 775, 823);

            lorriTix.Resources.Controls.Columns_it.SetMultiSelect<GridPanel>(this, false, 'ʆ', 'ʠ');

            ((GridElement)lorriTix.Resources.Forms.MainForm.Scanner.GetGroupByRow<GridPanel>(this, '}', 28)).Visible = false;
            // LoadRows and RefreshRows only ever add top-level rows, and the tree button and tree
            // lines are turned off here.
            this.ExpandButtonType = ExpandButtonType.Square;
            this.ShowTreeButton = false;
            this.ShowTreeButtons = false;
            this.ShowTreeLines = false;
        }

        /// <summary>
        /// Creates columns.
        /// </summary>
        /// <param name="parent">parent grid element</param>
        private void Constructor_CreateColumns(GridElement parent)
        {
            // List with column descriptions
            var tempColumnDescriptions = new List<GenericColumnTag>()
            {
                new GenericColumnTag(){ Alignment = Alignment.MiddleLeft, AutoSize = true, columnID = ColumnId.EventTime,       HeaderText = lorriTix.Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 8, null, 542937561),                                  ReadOnly = true },
                new GenericColumnTag(){ Alignment = Alignment.MiddleRight, AutoSize = true, columnID = ColumnId.Result,         HeaderText = lorriTix.Resources.Forms.frmSpreadSymbols.DecodeSymbolKey(typeof(lorriTix.CointegrationPair.BuyTradeState), 54064259, null, 3), ReadOnly = true },
                new GenericColumnTag(){ Alignment = Alignment.MiddleRight, AutoSize = true, columnID = ColumnId.ExecutionPrice, HeaderText = lorriTix.Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 2, null, 542937578),                                  ReadOnly = true },
                new GenericColumnTag(){ Alignment = Alignment.MiddleRight, AutoSize = true, columnID = ColumnId.Price,          HeaderText = lorriTix.Resources.Forms.frmSpreadSymbols.DecodeSymbolKey(typeof(BacktestRunner.IdentityHolder), 54064495, null, 5),      ReadOnly = true, CellType = typeof(CurrencyGridCell)},
                new GenericColumnTag(){ Alignment = Alignment.MiddleRight, AutoSize = true, columnID = ColumnId.Profit,         HeaderText = lorriTix.Resources.Classes.AssetInternalPosition.DecodeString(1, null, 567993709),                                        ReadOnly = true, CellType = typeof(CurrencyGridCell)},
                new GenericColumnTag(){ Alignment = Alignment.MiddleLeft, AutoSize = true, columnID = ColumnId.Status,          HeaderText = SpreadUtilities.GetCachedString(null, 8, 1529763062),                                                                         ReadOnly = true, IsVisible = false},
                new GenericColumnTag(){ Alignment = Alignment.MiddleLeft, AutoSize = true, columnID = ColumnId.Comment,         HeaderText = lorriTix.Resources.Forms.frmSpreadSymbols.DecodeSymbolKeyAlt(null, 7, null, 868755523),                                   IsVisible = false},
                new GenericColumnTag(){ Alignment = Alignment.MiddleLeft, AutoSize = true, columnID = ColumnId.CreatedTime,     HeaderText = PairChartControl.DecodeString(5, 34843500, 3, typeof(ResourceKey)),                                                          ReadOnly = true, IsVisible = false},
                new GenericColumnTag(){ Alignment = Alignment.MiddleRight, AutoSize = true, columnID = ColumnId.PositionValue,  HeaderText = lorriTix.Resources.Classes.AssetInternalPosition.DecodeString(0, null, 567993673),                                        ReadOnly = true, IsVisible = false},
                new GenericColumnTag(){ Alignment = Alignment.MiddleLeft, AutoSize = true, columnID = ColumnId.LimitPrice,      HeaderText = lorriTix.Resources.Forms.frmSpreadSymbols.DecodeSymbolKeyAlt(null, 7, null, 868755531),                                   ReadOnly = true, IsVisible = false},
                new GenericColumnTag(){ Alignment = Alignment.MiddleRight, AutoSize = true, columnID = ColumnId.InitialPrice,   HeaderText = lorriTix.Resources.Classes.Filters.DecodeString(7, '\u0012', 1780460833, 14),                                            ReadOnly = true, IsVisible = false}
            };

            Font tempFont = null;      // font used in spread view
            System.Windows.Forms.Form form = null;
            // GetGridControl is called twice on the same parent: once to test for null and once to
            // pass to FindParentForm. A null parent, or one without that control, leaves form null
            // and leads to the fallback font.
            if (parent != null && CointegrationResultForm.GetGridControl<GridElement>(parent, 587, 519) != null)
                form = SpreadUtilities.FindParentForm<System.Windows.Forms.Control>(CointegrationResultForm.GetGridControl<GridElement>(parent, 618, 550), 255, 224);

            if (form != null)
                tempFont = CointegrationMonitorForm.GetControlFont<System.Windows.Forms.Control>(form, 56, 'B');

            if (tempFont != null)       // font of the parent form is not disposed here
            {
                GenericColumnTag.CreateColumns(this, tempColumnDescriptions, tempFont);
                GridStyle.SetGridPanelStyle(this, tempFont);
                // Returning here keeps the borrowed font out of the using block below, which would
                // dispose it.
                return;
            }

            // Fallback when no parent form font was found: a 9-point regular font whose family
            // name is returned by DecodeCachedString.
            tempFont = new Font(lorriTix.Resources.Classes.Filters.DecodeCachedString(6, 7, null, 1323793345), 9, FontStyle.Regular);

            // This font is created by this method, so the using block disposes it once
            // CreateColumns and SetGridPanelStyle have both run.
            using (tempFont)
            {
                GenericColumnTag.CreateColumns(this, tempColumnDescriptions, tempFont);
                GridStyle.SetGridPanelStyle(this, tempFont);
            }
        }
        #endregion

        //##################################################################################
        #region METHODS

        public void LoadRows(PairSpread tempSelection)
        {
            // BeginDataUpdate is matched by EndDataUpdate in the finally block. Every exit
            // therefore ends the update, including the early returns and any exception that is
            // logged and swallowed below.
            BeginDataUpdate();

            try
            {
                // The clearing call comes before the null check, so it runs even when the
                // selection is null or has no legs.
                lorriTix.Resources.Controls.ctlSpreadViewControl.ClearGridRows<GridContainer>(this, 1001, '\u038D');

                if (tempSelection is null)
                    return;

                // Legs is only used when it is an IList of PairOrder; any other result counts as
                // having no orders.
                var tempResults = tempSelection.Legs();
                // A null list or a Count of 0 ends the load with no rows added.
                if (tempResults is null || tempResults.Count < 1)
                    return;

                // latest is first
                var tempOrderedResults = tempResults.Where(k => k != null).OrderByDescending(k => k.BaseTime);

                // Null orders are left out before the sort, which reads BaseTime on each element.
                foreach (var tempOrder in tempOrderedResults)
                {
                    if (tempOrder is null)
                        continue;

                    // Each row is tagged with its order before it is added; GetRowWithValueID
                    // later reads this tag to match rows by OrderId. Example: orders with BaseTime
                    // 10:05, 09:30 and 10:05 give the two 10:05 rows first, in their Legs order
                    // because OrderByDescending is stable, then the 09:30 row.
                    var tempRow = new GridRow();
                    SpreadUtilities.SetGridElementTag<GridElement, object>(tempRow, tempOrder, 'ŵ', 347);
                    lorriTix.QQResult.FillRowCells<GridRow, GridPanel>(tempRow, this, 117, '\u0010');
                    Rows.Add(tempRow);                        // add row to spread view

                    // SetGridRow runs after Rows.Add and reads each cell through gridRow[column],
                    // skipping anything that is not a GridCell. The row's cells must therefore be
                    // in place by now for any value to show.
                    SetGridRow(tempRow, tempOrder);
                }
            }
            catch (Exception ex) { Logger.Overspread.Error(ex); }
            finally
            {
                EndDataUpdate();
            }
        }

        public void RefreshRows(PairSpread tempSelection)
        {
            // Unlike LoadRows, nothing is cleared here. Existing rows stay, including rows whose
            // order is no longer among the legs.
            BeginDataUpdate();

            try
            {
                if (tempSelection is null)
                    return;

                var tempResults = tempSelection.Legs();
                if (tempResults is null || tempResults.Count < 1)
                    return;

                // latest is first
                var tempOrderedResults = tempResults.Where(k => k != null).OrderByDescending(k => k.BaseTime);

                foreach (var tempOrder in tempOrderedResults)
                {
                    if (tempOrder is null)
                        continue;

                    // Matching is by OrderId, not by reference, so a new PairOrder object for the
                    // same order updates the existing row in place. If several rows match, the
                    // first one in Rows wins.
                    var tempRow = GetRowWithValueID(tempOrder);
                    if (tempRow is GridRow)     // already exists
                    {
                        SetGridRow(tempRow, tempOrder);
                        continue;
                    }

                    // New orders are appended after all existing rows, so newest-first holds only
                    // among rows added in this pass. Example: with a row for a 09:00 order
                    // present, a new 10:00 order lands below it.
                    tempRow = new GridRow();
                    SpreadUtilities.SetGridElementTag<GridElement, object>(tempRow, tempOrder, 'ʦ', 648);
                    lorriTix.QQResult.FillRowCells<GridRow, GridPanel>(tempRow, this, 923, 'Ͼ');
                    Rows.Add(tempRow);                        // add row to spread view

                    SetGridRow(tempRow, tempOrder);
                }
            }
            catch (Exception ex) { Logger.Overspread.Error(ex); }
            finally
            {
                EndDataUpdate();
            }
        }

        /// <summary>
        /// Sets the cells of the visible columns of specified row to the values of specified trade order.
        /// </summary>
        private void SetGridRow(GridRow gridRow, Cointegration.PairOrder tempQuantifier)
        {
            // invalid arguments
            if (gridRow is null || tempQuantifier is null)
                return;

            // get all columns in spread view
            var tempColumns = Columns;

            // Columns are walked in their own order. A failure while filling one column is
            // swallowed by the empty catch, so the remaining columns are still filled.
            foreach (GridColumn tempColumn in tempColumns)
            {
                if (tempColumn is null)
                    continue;
                // Columns failing this check are left untouched and keep the value they held, so
                // such a column shows current data only after the row is set again.
                if (!SpreadChartView2.IsGridElementVisible<GridElement>(tempColumn, 569, 621))
                    continue;

                var tempCell = (GridCell)gridRow[tempColumn];
                if (!(tempCell is GridCell))
                    continue;

                // In the column list only Price and Profit declare CurrencyGridCell as their cell
                // type. The symbol is set only when the string check passes; otherwise the cell
                // keeps the symbol it had.
                var tempUserCell = tempCell as CurrencyGridCell;
                if (tempUserCell is CurrencyGridCell)
                {
                    string tempText = tempQuantifier.CurrencySymbol;
                    if (!SpreadUtilities.IsNullOrEmptyString<string>(tempText, 775, 769))
                        lorriTix.Properties.Resources.SetCurrencySymbol<CurrencyGridCell, string>(tempUserCell, tempText, 770, 833);
                }

                // The GenericColumnTag carries the ColumnId given in Constructor_CreateColumns. A
                // column without one gets no value, though a currency cell in it has already had
                // its symbol set.
                var tempTag = lorriTix.Resources.Forms.MainForm.Common.GetElementTag<GridElement>(tempColumn, 'Σ', 1018) as GenericColumnTag;
                if (!(tempTag is GenericColumnTag))
                    continue;

                try
                {
                    switch ((ColumnId)tempTag.columnID)     // column ID determines the displayed value
                    {
                        // BaseTime is copied to a local because FormatValue takes it by ref. The
                        // formatted string, not the DateTime, is stored in the cell.
                        case ColumnId.EventTime:
                            DateTime tempEventTime = tempQuantifier.BaseTime;
                            lorriTix.Resources.Controls.Columns_it.SetCellValue<object, GridCell>(tempCell, SpreadChartControl2.FormatValue<string>(ref tempEventTime, lorriTix.Resources.Classes.AssetInternalPosition.DecodeString(3, null, 567993505), 'ʏ', 714), 73, 96);
                            break;
                        case ColumnId.Result:
                            lorriTix.Resources.Controls.Columns_it.SetCellValue<object, GridCell>(tempCell, tempQuantifier.LastPrice, 718, 743);
                            break;
                        case ColumnId.ExecutionPrice:
                            lorriTix.Resources.Controls.Columns_it.SetCellValue<object, GridCell>(tempCell, tempQuantifier.Target, 560, 537);
                            break;
                        // The Price column is filled with the order's Profit, written straight to
                        // Value instead of through SetCellValue. CreatedTime, LimitPrice and
                        // InitialPrice are written the same way.
                        case ColumnId.Price:
                            tempCell.Value = tempQuantifier.Profit;
                            break;
                        case ColumnId.Profit:
                            lorriTix.Resources.Controls.Columns_it.SetCellValue<object, GridCell>(tempCell, tempQuantifier.CurrentValue, 601, 624);
                            break;
                        case ColumnId.Status:
                            lorriTix.Resources.Controls.Columns_it.SetCellValue<object, GridCell>(tempCell, Cointegration.PairOrder.StatusText(tempQuantifier.Status), 257, 296);
                            break;
                        case ColumnId.Comment:
                            lorriTix.Resources.Controls.Columns_it.SetCellValue<object, GridCell>(tempCell, tempQuantifier.Comment, 64, 105);
                            break;
                        case ColumnId.CreatedTime:
                            // The CreatedTime column shows ExpiryTime, turned into text with a
                            // format string returned by DecodeString.
                            tempCell.Value = tempQuantifier.ExpiryTime.ToString(lorriTix.Resources.Classes.AssetInternalPosition.DecodeString(6, null, 567993508));
                            break;
                        case ColumnId.PositionValue:
                            lorriTix.Resources.Controls.Columns_it.SetCellValue<object, GridCell>(tempCell, tempQuantifier.GetExitPrice(), 811, 770);
                            break;
                        case ColumnId.LimitPrice:
                            tempCell.Value = Cointegration.PairOrder.LimitTypeText(tempQuantifier.LimitType);
                            break;
                        case ColumnId.InitialPrice:
                            tempCell.Value = tempQuantifier.BasePrice;
                            break;
                        // An ID not listed leaves the cell unchanged.
                        default:
                            break;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Finds existing grid row in spread view that has the same internal ID as specified trade order.
        /// </summary>
        /// <param name="quantifier">trade order</param>
        /// <returns>grid row or null</returns>
        private GridRow GetRowWithValueID(Cointegration.PairOrder quantifier)
        {
            // invalid argument
            if (quantifier is null)
                return null;

            // This is a linear scan over all rows, so RefreshRows costs up to orders × rows
            // comparisons. For example, 50 orders against 200 rows means up to 10,000 OrderId
            // checks.
            foreach (GridRow item in Rows)
            {
                if (item is null)
                    continue;

                // Rows whose tag is not a PairOrder never match.
                if (lorriTix.Resources.Forms.MainForm.Common.GetElementTag<GridElement>(item, '͚', 771) is Cointegration.PairOrder tempValueItem)
                {
                    if (lorriTix.JohansenCointegrationResults.GuidsEqual(tempValueItem.OrderId, quantifier.OrderId, 'ɼ', 579))        // found equal value...
                        return item;                               // ... return value
                }
            }
            // A null result makes RefreshRows create and append a new row for the order.
            return null;
        }
        #endregion

        //##################################################################################
        #region HELPERS

        internal static GridColumn CellColumn<T0>(T0 cell, char code1, int code2) where T0 : GridCell
        {
            // Each helper in this region is a one-line wrapper, and its code arguments play no
            // part in the result.
            return cell.GridColumn;
        }

        internal static int ColorToArgb(ref Color color, int code1, char code2)
        {
            // The ref parameter is only read. Example: Color.Red gives 0xFFFF0000, which as an int
            // is -65536.
            return color.ToArgb();
        }

        internal static bool SelectionsDiffer<T0, T1>(T1 first, T0 second, short code1, short code2) where T0 : ChartSelection where T1 : ChartSelection
        {
            // Returns the outcome of the != operator on the two arguments, so two nulls give
            // false.
            return first != second;
        }

        internal static Periodicity GetPeriodicity<T0>(T0 pair, char code1, int code2) where T0 : PeriodicityPair
        {
            return pair.Periodicity;
        }

        internal static void SetTextAlignment<T0>(T0 style, DevComponents.DotNetBar.eStyleTextAlignment alignment, int code1, int code2) where T0 : DevComponents.DotNetBar.ElementStyle
        {
            // This sets TextLineAlignment, not TextAlignment, on the given style.
            style.TextLineAlignment = alignment;
        }

        internal static TickMark GetMajorTickMark<T0>(T0 axis, char code1, char code2) where T0 : Axis
        {
            return axis.MajorTickMark;
        }

        internal static Cursor GetCursorY<T0>(T0 chartArea, char code1, char code2) where T0 : ChartArea
        {
            return chartArea.CursorY;
        }

        internal static void SetTitleText<T0, T1>(T1 title, T0 text, int code1, char code2) where T0 : class where T1 : Title
        {
            // The text is cast through object to string. A non-string argument throws
            // InvalidCastException, while null is assigned as it is.
            title.Text = (string)(object)text;
        }

        internal static string CombinePaths<T0, T1>(T0 first, T1 second, char code1, short code2) where T0 : class where T1 : class
        {
            // Both arguments are cast to string the same way. Path.Combine throws
            // ArgumentNullException for a null part and returns a rooted second part alone; for
            // example, "C:\a" and "D:\b" give "D:\b".
            return System.IO.Path.Combine((string)(object)first, (string)(object)second);
        }

        internal static Color GetPointColor<T0>(T0 properties, char code1, short code2) where T0 : DataPointCustomProperties
        {
            // Returns the Color held on the given point properties.
            return properties.Color;
        }
        #endregion
    }
}
