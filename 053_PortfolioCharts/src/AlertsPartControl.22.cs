/*
 * Keeps one grid row per security of the strategy context and refreshes the values those rows
 * show. RefreshRows walks every row, nested containers included, between BeginDataUpdate and
 * EndDataUpdate. It queues rows whose security is disposed for removal and refills rows whose
 * security still has a position. RebuildSecurityRows reconciles the top-level rows with the
 * context's ordered security list and then fills each row. Both methods read the shared
 * strategyContext and gridFont and apply the same close-date fallback.
 */
using System;
using System.Collections.Generic;

using galdaLio;

using DevComponents.DotNetBar.SuperGrid;

using IxroLio.UI;

namespace PortfolioCharts
{
    internal sealed partial class AlertsPartControl : AbstractPartControl
    {
        private sealed partial class CellElement : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            #region Methods
            /// <summary>
            ///     Update all rows from strategy portfolio
            /// </summary>
            public void RefreshRows()
            {
                // With no context there are no positions to read, so the grid is left exactly as
                // it is.
                if (strategyContext == null)
                    return;

                DateTime dtClose;

                try
                {
                    // RefreshData runs only in full redraw mode, and only when recalculation is
                    // not driven from the calendar.
                    if (strategyContext.RedrawMode == StrategyRedrawMode.Full && !strategyContext.FullRecalcFromCalendar)
                        RefreshData();

                    dtClose = strategyContext.NowAnalysisDate;
                    // Treats DateTime.MinValue, DateTime.MaxValue and any date in 1970 as an unset
                    // value, so a close date of 1970-01-01 becomes the current local time.
                    if (dtClose == DateTime.MinValue || dtClose == DateTime.MaxValue || dtClose.Year == 1970)
                        dtClose = DateTime.Now;

                    int heightOfRows;

                    heightOfRows = DefaultRowHeight;
                    // Falls back to 22 pixels when DefaultRowHeight is zero or negative.
                    if (heightOfRows < 1)
                        heightOfRows = 22;

                    // Batches all row edits, and the finally block closes the batch even if
                    // filling a row throws.
                    BeginDataUpdate();

                    List< GridRow> fundNode;

                    fundNode = new List< GridRow>();
                    // Takes a flat snapshot of all rows, so rows can later be removed from Rows
                    // without changing a collection that is being enumerated.
                    CollectRows(Rows, ref fundNode);

                    List< GridRow> grpNode;

                    grpNode = new List< GridRow>();
                    foreach (GridRow itemPortfolio in fundNode)
                    {
                        if (itemPortfolio == null)
                            continue;

                        Security sec;

                        sec = itemPortfolio.Tag as Security;

                        if (sec != null)
                        {
                            if (sec.IsDisposed)
                            {
                                // Disposed securities are only queued here and are removed after
                                // the loop has finished.
                                grpNode.Add(itemPortfolio);
                                continue;
                            }

                            // A row whose security has no position keeps its old values and its
                            // old height.
                            if (strategyContext.GetPosition(sec) == null)
                                continue;

                            itemPortfolio.RowHeight = heightOfRows;
                            FillRowDetails(itemPortfolio, sec, dtClose);
                        }
                    }

                    foreach (GridRow row in grpNode)
                        Rows.Remove(row);
                }
                finally { EndDataUpdate(); }
            }

            /// <summary>
            ///     Apply the grid font to the cells
            /// </summary>
            public void ApplyFont()
            {
                // Sets the default cell style's font, the same gridFont that FillRowDetails passes
                // for each row.
                DefaultVisualStyles.CellStyles.Default.Font = gridFont;
            }

            /// <summary>
            ///     Collect all rows, nested ones included
            /// </summary>
            private void CollectRows(GridItemsCollection items, ref List< GridRow> rows)
            {
                if (items == null || rows == null)
                    return;

                // Depth-first: each row is added before the rows of any container it holds, so the
                // list follows display order.
                foreach (GridElement item in items)
                {
                    GridRow row = item as GridRow;
                    if (row != null)
                        rows.Add(row);

                    GridContainer container = item as GridContainer;
                    if (container != null)
                        CollectRows(container.Rows, ref rows);
                }
            }

            /// <summary>
            ///     Update rows with new values from portfolio strategy
            /// </summary>
            private void RebuildSecurityRows()
            {
                if (strategyContext == null)
                    return;

                DateTime dtClose;

                List< galdaLio.Security> securitiesForCtx;

                securitiesForCtx = strategyContext.GetOrderedSecuritiesList();
                // A null list leaves the grid unchanged, while an empty list clears every row.
                if (securitiesForCtx == null)
                    return;

                if (securitiesForCtx.Count < 1)
                    Rows.Clear();
                else
                {
                    dtClose = strategyContext.NowAnalysisDate;
                    if (dtClose == DateTime.MinValue || dtClose == DateTime.MaxValue || dtClose.Year == 1970)
                        dtClose = DateTime.Now;

                    var secs = new List< GridRow>();

                    // Each matched security is removed from securitiesForCtx, so only securities
                    // without a row remain afterwards. If two rows carry the same security, the
                    // first one matches and the second is marked for removal. Rows with no
                    // Security tag are marked for removal as well.
                    var onEnum = Rows.GetEnumerator();
                    try
                    {
                        while (onEnum.MoveNext())
                        {
                            var btn = onEnum.Current as GridRow;
                            if (btn == null)
                                continue;

                            var itemSec = btn.Tag as Security;
                            if (itemSec == null)
                            {
                                secs.Add(btn);
                                continue;
                            }

                            if (securitiesForCtx.Contains(itemSec))
                                securitiesForCtx.Remove(itemSec);
                            else
                                secs.Add(btn);
                        }
                    }
                    finally { (onEnum as IDisposable)?.Dispose(); }

                    // Removes the marked rows only after the enumeration has ended.
                    foreach (var fig in secs)
                        Rows.Remove(fig);

                    // Appends one row for each remaining security at the end of Rows, in list
                    // order, and tags it with that security.
                    var onEnum1 = securitiesForCtx.GetEnumerator();
                    try
                    {
                        while (onEnum1.MoveNext())
                        {
                            var btn = onEnum1.Current;

                            var row = new GridRow();
                            row.Nullify(this);
                            row.Tag = btn;

                            Rows.Add(row);
                        }
                    }
                    finally { onEnum1.Dispose(); }

                    // Fills every top-level row that carries a Security. Unlike RefreshRows, this
                    // does not descend into containers or check for a position.
                    var onEnum2 = Rows.GetEnumerator();
                    try
                    {
                        while (onEnum2.MoveNext())
                        {
                            var btn = onEnum2.Current as GridRow;
                            if (btn == null)
                                continue;

                            var itemSec = btn.Tag as Security;
                            if (itemSec == null)
                                continue;

                            FillRowDetails(btn, itemSec, dtClose);
                        }
                    }
                    finally { (onEnum2 as IDisposable)?.Dispose(); }
                }
            }

            /// <summary>
            /// Gives both refresh paths a single call into PortfolioGridRow, so they pass the same
            /// arguments and the same font.
            /// </summary>
            private void FillRowDetails(GridRow row, Security itemSec, DateTime dtClose)
            {
                PortfolioGridRow.FillValuesForRowIn(row, itemSec, dtClose, gridFont);
            }
            #endregion
        }
    }
}
