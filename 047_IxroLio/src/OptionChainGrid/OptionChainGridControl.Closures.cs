using System;
using System.Collections.Generic;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Options;
using IxroLio.UI.Forms.Chain;

namespace OptionChainGrid
{
    /// <summary>
    /// The compiler-made closure classes of OptionChainGridControl, lost from the source and
    /// written from their uses (the fields the callers set, the methods they hand on).
    /// </summary>
    internal sealed partial class OptionChainGridControl
    {
        private sealed class DelegateCache
        {
            public static readonly DelegateCache Instance = new DelegateCache();
            public static Func<List<GridRow>, bool> RowFilter;

            internal bool AcceptAllRows(List<GridRow> rows) => true;

            // update factory of cellIndexes.AddOrUpdate(cell, 0, ...): the entry goes back to 0
            internal int GetDefaultCellLevel(GridCell cell, int level) => 0;
        }

        /// <summary>Takes the rows parked in gridRows and leaves it empty.</summary>
        private sealed class GridRowSource
        {
            public List<GridRow> Rows;

            internal List<GridRow> CaptureRows(List<GridRow> rows)
            {
                Rows = rows;
                return null;
            }
        }

        /// <summary>Strike filter and order of BuildStrategyRows around the underlying price Offset.</summary>
        private sealed class RowContext
        {
            public OptionChainGridControl Owner;
            public double Offset;

            internal bool ContainsStrike(double strike) => Owner.gridHost.priceValues.Contains(strike);

            internal double OffsetStrike(double strike) => Math.Abs(strike - Offset);
        }

        private sealed class ExpiryDialogClosure
        {
            public OptionChainGridControl Owner;
            public FrmCustomFilterExpiries Dialog;

            internal void OnExpiryFilterClosed(object sender, EventArgs e)
            {
                Owner.ApplyExpirySelections(Dialog.Result);
            }
        }

        private sealed class StrikeDialogClosure
        {
            public OptionChainGridControl Owner;
            public frmCustomFilterStrikes Dialog;

            internal void OnStrikeFilterClosed(object sender, EventArgs e)
            {
                Owner.ImpliedVolatilities = Dialog.SelectedStrikes;
            }
        }

        private sealed partial class CellRemovalClosure
        {
            /// <summary>
            /// Runs later, from the comparison timer the handler queues it on: books the new
            /// quantity (AddOptionTrade, which nothing else calls) and takes the cell out of
            /// cellIndexes, so the next fill writes it again.
            /// </summary>
            internal void RemoveCellEntry()
            {
                Owner.BookCellValue(Cell, Option, Value);
            }
        }

        private sealed class CellRemovalByKeyClosure
        {
            public OptionChainGridControl Owner;
            public GridCell Cell;
            public Option Option;
            public double Value;

            internal void RemoveCellEntryByKey()
            {
                Owner.BookCellValue(Cell, Option, Value);
            }
        }

        private void RemoveOptionEntry(GridEditEventArgs e, Option option, double value)
        {
            BookCellValue(e.GridCell, option, value);
        }

        private void BookCellValue(GridCell cell, Option option, double value)
        {
            AddOptionTrade(option, value);
            int level;
            cellIndexes?.TryRemove(cell, out level);
        }

        private void ColorizeRowCells(GridRow row)
        {
            foreach (GridCell cell in row.Cells)
                ColorizeCell(cell);
        }
    }
}
