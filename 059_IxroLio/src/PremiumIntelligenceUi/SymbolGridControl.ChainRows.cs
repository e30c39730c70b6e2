/*
 * Manages the rows of the symbol grids: it attaches a fetched option chain to a symbol row,
 * chooses which expiries and strike count that row uses, and then removes the matching pending row
 * from the secondary grid. Pending rows live in gridRowsById keyed by a Guid, so the Guid passed
 * to ApplyOptionChain and QueueRowUpdate must be the one the row was registered under. Symbol rows
 * in formContext.Grid carry a SymbolDefinition tag, which ApplyOptionChain and ReloadRows read and
 * update. ResizeGridToRows fits superGrid's height to its remaining rows after each removal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using zalneBex;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Tools.LongShortPremiumIntelligence;
using Cell = DevComponents.DotNetBar.SuperGrid.GridCell;

namespace PremiumIntelligenceUi
{
    internal sealed partial class SymbolGridControl : UserControl
    {
        /// <summary>
        /// Stores chain e on the SymbolDefinition tagged on row d, sets its expiries and strike
        /// count, then removes pending row m. The returns at the control-state checks and the null
        /// checks on d and e exit before the removal step, so m stays pending in those cases; a
        /// missing tag or a row no longer in the main grid jumps straight to the removal.
        /// </summary>
        private void ApplyOptionChain(DevComponents.DotNetBar.SuperGrid.GridRow d, DataFeed.OptionChain e, System.Guid m, System.Collections.Generic.List<DataFeed.OptionChainTradingClassExpirySelection> x = null, System.Nullable<int> z = default(System.Nullable<int>))
        {
            if (IxroLio.Tools.Resources.ctlStrategyEvaluator.IsControlActive<Control>(this, 'R', 'H'))
                return;

            if (IxroLio.Tools.Resources.ctlMontecarlo.IsControlDisposing<Control>(this, 416, 453))
                return;

            try
            {
                if (d == null)
                    return;

                if (e == null)
                    return;

                if (!(IxroLio.Tools.ctlOptionEvaluatorChart3D.GetElementTag<GridElement>(d, '˥', 751) is SymbolDefinition sdef))
                    goto RemovePendingRow;

                if (!formContext.Grid.PrimaryGrid.Rows.Contains(d))
                    goto RemovePendingRow;

                sdef.Chain = e;

                if (x != null)
                {
                    // Only selections that pass IsFutureExpiry are kept, and an empty filtered
                    // list leaves any previous Expiries unchanged.
                    x = x.Where(ExpirySelectionCache.Instance.IsFutureExpiry).ToList();

                    if (x.Count > 0)
                        sdef.Expiries = x;
                }

                // The default picks run only when no expiries are set yet, either from an earlier
                // call or from x.
                if (sdef.Expiries == null)
                {
                    var s = IxroLio.Tools.ctlOptionEvaluatorChart3D.GetTradingClass<DataFeed.OptionChain>(e, 'Ƙ', 440);

                    var z0 = e.GetExpiries(s);

                    var now = IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.GetTimestamp(367, 261);
                    var today = IxroLio.Tools.ctlOptionEvaluator.GetDate(ref now, 999, 'Ϫ');

                    // The list is sorted before the FindNearest lookups.
                    z0.Sort();

                    // Each nearest date is removed from z0 right after it is picked, so the later
                    // lookups cannot return the same expiry twice.
                    var z1 = calneVo.Extensions.FindNearest(z0, IxroLio.Tools.SerializationSupport.AddDateUnits(ref today, 1, '˂', '˛'));
                    z0.Remove(z1);

                    var z2 = calneVo.Extensions.FindNearest(z0, IxroLio.Tools.SerializationSupport.AddDateUnits(ref today, 6, 'Ù', 'Ã'));
                    z0.Remove(z2);

                    var z3 = calneVo.Extensions.FindNearest(z0, IxroLio.Tools.SerializationSupport.AddDateUnits(ref today, 3, '̝', '̇'));
                    z0.Remove(z3);

                    var z4 = calneVo.Extensions.FindNearest(z0, IxroLio.Tools.SerializationSupport.AddDateUnits(ref today, 2, '#', '9'));
                    z0.Remove(z4);

                    var z5 = calneVo.Extensions.FindNearest(z0, IxroLio.Tools.SerializationSupport.AddDateUnits(ref today, 1, '\u001E', '\u0004'));
                    z0.Remove(z5);

                    var s0 = new List<OptionChainTradingClassExpirySelection>();

                    // Each candidate from z5 to z2 is added only if it is neither
                    // DateTime.MinValue nor DateTime.MaxValue and it passes IsEarlierThan against
                    // the next pick up, so the list is filled from z5 upward.
                    if (IxroLio.Tools.DpdCalculator.IsDateDifferent(z5, DateTime.MinValue, 657, 751))
                    {
                        if (IxroLio.Tools.DpdCalculator.IsDateDifferent(z5, DateTime.MaxValue, 433, 463))
                        {
                            if (IxroLio.Tools.ctlMontecarlo.IsEarlierThan(z5, z4, 81, 89))
                            {
                                s0.Add(new OptionChainTradingClassExpirySelection(s, z5));
                            }
                        }
                    }

                    if (IxroLio.Tools.DpdCalculator.IsDateDifferent(z4, DateTime.MinValue, 666, 740))
                    {
                        if (IxroLio.Tools.DpdCalculator.IsDateDifferent(z4, DateTime.MaxValue, 180, 202))
                        {
                            if (IxroLio.Tools.ctlMontecarlo.IsEarlierThan(z4, z3, 579, 587))
                            {
                                s0.Add(new OptionChainTradingClassExpirySelection(s, z4));
                            }
                        }
                    }

                    if (IxroLio.Tools.DpdCalculator.IsDateDifferent(z3, DateTime.MinValue, 894, 768))
                    {
                        if (IxroLio.Tools.DpdCalculator.IsDateDifferent(z3, DateTime.MaxValue, 809, 855))
                        {
                            if (IxroLio.Tools.ctlMontecarlo.IsEarlierThan(z3, z2, 163, 171))
                            {
                                s0.Add(new OptionChainTradingClassExpirySelection(s, z3));
                            }
                        }
                    }

                    if (IxroLio.Tools.DpdCalculator.IsDateDifferent(z2, DateTime.MinValue, 112, 14))
                    {
                        if (IxroLio.Tools.DpdCalculator.IsDateDifferent(z2, DateTime.MaxValue, 760, 646))
                        {
                            if (IxroLio.Tools.ctlMontecarlo.IsEarlierThan(z2, z1, 256, 264))
                            {
                                s0.Add(new OptionChainTradingClassExpirySelection(s, z2));
                            }
                        }
                    }

                    // z1 has no pick above it to compare with, so it only has to avoid the two
                    // sentinel values.
                    if (IxroLio.Tools.DpdCalculator.IsDateDifferent(z1, DateTime.MinValue, 844, 818))
                    {
                        if (z1 != DateTime.MaxValue)
                        {
                            s0.Add(new OptionChainTradingClassExpirySelection(s, z1));
                        }
                    }

                    // The list may be empty when no candidate passes its checks.
                    sdef.Expiries = s0;
                }

                // Strikes
                if( z.HasValue )
                {
                    // Only counts from 1 to 100000 are applied; a missing or out-of-range z leaves
                    // NumStrikes and the Strikes cell as they were.
                    if( z.Value > 0 )
                    {
                        if( z.Value <= 100000 )
                        {
                            sdef.NumStrikes = z.Value;

                            var z6 = formContext.Grid.GetCell(d, ColumnIdMain.Strikes);

                            if( z6 != null )
                                z6.Value = z.Value;
                        }
                    }
                }
            }
            catch( Exception z7 )
            {
                // A failure is logged and control then falls through to the removal step, so the
                // pending row is still cleaned up.
                Logger.Iceberg.Error(z7);
            }

            RemovePendingRow:
            try
            {
                // Nothing happens if m was never registered or was already removed, so repeated
                // calls for the same id do no harm.
                if (!gridRowsById.TryRemove(m, out var z7))
                    return;

                if (z7 == null)
                    return;

                superGrid.PrimaryGrid.Rows.Remove(z7);

                // The grid is refitted after the removal, and it is hidden once the last pending
                // row is gone.
                ResizeGridToRows();
            }
            catch (Exception z8)
            {
                Logger.Iceberg.Error(z8);
            }
        }

        /// <summary>
        /// Looks up the pending row for id z and runs state.ApplyText on the control's thread
        /// through Invoke, which waits until that call finishes.
        /// </summary>
        private void QueueRowUpdate(int d, int e, string m, string x, System.Nullable<System.Guid> z)
        {
            // The state object is built before the checks and is discarded when any of them
            // returns early.
            var state = new RowState();
            state.Owner = this;
            state.Text = m;

            if (!z.HasValue)
                return;

            // TryGetValue writes the row straight into state.Row, so ApplyText later works on that
            // row.
            if (!gridRowsById.TryGetValue(z.Value, out state.Row))
                return;

            if (state.Row == null)
                return;

            if (IxroLio.Tools.Resources.ctlStrategyEvaluator.IsControlActive<Control>(this, 'ǽ', 'ǧ'))
                return;

            if (IxroLio.Tools.Resources.ctlMontecarlo.IsControlDisposing<Control>(this, 671, 762))
                return;

            Invoke(new System.Windows.Forms.MethodInvoker(state.ApplyText));
        }

        /// <summary>
        /// Writes e into the Status cell of row d in superGrid and then autosizes its columns to
        /// fit the new text.
        /// </summary>
        private void SetCellText(DevComponents.DotNetBar.SuperGrid.GridRow d, string e)
        {
            if (d == null)
                return;

            // A row that is no longer in superGrid is ignored.
            if (!superGrid.PrimaryGrid.Rows.Contains(d))
                return;

            if (!(IxroLio.Tools.Forms.frmOptionEvaluator.GetGridCell<GridRow, object, beeUI.beeSuperGrid>(superGrid, d, ColumnIdVolatility.Status, 281, 286) is Cell c))
                return;

            c.Value = e;

            beeUI.GridStyle.AutoSizeColumns(superGrid.PrimaryGrid, superGrid.Font);
        }

        /// <summary>
        /// Fits superGrid to its rows, so the height is rows × row height + header height; for
        /// example, 3 rows of height 22 with a 25-pixel header give 91.
        /// </summary>
        private void ResizeGridToRows()
        {
            // An empty grid is hidden rather than shrunk to just its header.
            if (superGrid.PrimaryGrid.Rows.Count == 0)
            {
                superGrid.Visible = false;
                return;
            }

            superGrid.Height = superGrid.PrimaryGrid.Rows.Count * AnalysisGridPanel.GetRowHeight<GridPanel>(superGrid.PrimaryGrid, 'ʤ', 716) + superGrid.PrimaryGrid.ColumnHeader.RowHeight;
            superGrid.Visible = true;

            beeUI.GridStyle.AutoSizeColumns(superGrid.PrimaryGrid, superGrid.Font);
        }

        /// <summary>
        /// Refreshes the Last cell of the first row in the main grid that has a SymbolDefinition
        /// tag, setting it from that definition's Last value.
        /// </summary>
        private void ReloadRows(string d)
        {
            foreach (var element in formContext.Grid.PrimaryGrid.Rows)
            {
                var dGridRow = element as GridRow;

                object tag = null;

                if (dGridRow != null)
                    tag = IxroLio.Tools.Forms.frmVolatilityCalculator.GetElementTag<GridElement>(dGridRow, 573, 'ɓ');

                // Rows without a SymbolDefinition tag, or not GridRow instances, are skipped.
                if (!(tag is SymbolDefinition sdef))
                    continue;

                if (!(IxroLio.Tools.Forms.frmOptionEvaluator.GetGridCell<GridRow, object, beeUI.beeSuperGrid>(formContext.Grid, dGridRow, ColumnIdMain.Last, 390, 385) is Cell cell))
                    continue;

                IxroLio.Tools.Resources.ctlMarketStrategy.SetCellValue<GridCell, object>(cell, sdef.Last, 204, 215);

                IxroLio.Tools.LongShortPremiumIntelligence.CtlPremiumIntelligence.InvalidateGridElement<GridElement>(cell, 658, 746);
                IxroLio.Tools.SerializationSupport.InvalidateCellStyle<GridCell>(cell, 700, 'ˊ');

                // Invalidate marks the grid for repaint and Update paints it at once; the break
                // then ends the loop after this first updated row.
                formContext.Grid.Invalidate();
                formContext.Grid.Update();
                break;
            }
        }
    }
}
