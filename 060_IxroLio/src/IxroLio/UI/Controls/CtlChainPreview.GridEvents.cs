/*
 * Mouse handling for the option chain grid. Double-clicking an expiry row in the primary grid
 * expands or collapses it, and expanding records that expiry as the selected one. Clicks and
 * double-clicks on option rows in the nested panels add or remove the call or put leg in the set
 * of selected options. A leg already in the set raises a removal and is dropped; otherwise it is
 * added only when TryAddOption succeeds. Right-clicks skip the cell handlers and open the context
 * menu.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using beeUI;
using DevComponents.DotNetBar.SuperGrid;

using DataFeed;

namespace IxroLio.UI.Controls
{
    public sealed partial class CtlChainPreview : AbstractPartControl
    {
        #region Event handling
        private void HandleCellDoubleClick(object d, GridCellDoubleClickEventArgs e) {
            // Right-button events are left to ShowContextMenu, so a right double-click never
            // changes selection or expansion.
            if (e.MouseEventArgs.Button == MouseButtons.Right)
               return;

            GridRow gridRow = e.GridCell.GridRow;

            // expiry rows live in the primary grid, option rows in the nested panels
            if (e.GridPanel == superGrid.PrimaryGrid) {
               gridRow.Expanded = !gridRow.Expanded;

               // Expansion is toggled first, so collapsing a row returns here and keeps the
               // previously selected expiry; only the expanding double-click records one.
               if (!gridRow.Expanded)
                  return;

               if (!(gridRow.Tag is OptionChainTradingClassExpirySelection expiry))
                  return;

               underlyingInfo.SelectedExpiry = expiry;
               return;
            }

            if (!(gridRow.Tag is ChainRow chainRow))
               return;

            if (!(e.GridCell.GridColumn.Tag is GenericColumnTag columnTag))
               return;

            // The column tag's id is read as a ColumnKey, and the range checks below rely on the
            // enum's numeric order.
            ColumnKey selectedColumn = (ColumnKey) columnTag.columnID;

            // A double-click anywhere in Column0 to Column3 acts on the call leg, and Column7 to
            // Column10 acts on the put leg; columns between the two ranges do nothing.
            if (selectedColumn >= ColumnKey.Column0 && selectedColumn <= ColumnKey.Column3) {
               var callElement = chainRow.CallLeg.Element;

               // Removal is raised before the set is updated. If TryAddOption returns false, the
               // set and the marker cell stay unchanged.
               if (underlyingInfo.SelectedOptions.Contains(callElement)) {
                  RaiseRemoveOption(callElement);
                  underlyingInfo.SelectedOptions.Remove(callElement);

                  // Column0 is the call side's marker cell and Column10 is the put side's.
                  if (superGrid.GetCell(gridRow, ColumnKey.Column0) is GridCell cell)
                     cell.Value = "";
               } else if (TryAddOption(callElement)) {
                  underlyingInfo.SelectedOptions.Add(callElement);

                  if (superGrid.GetCell(gridRow, ColumnKey.Column0) is GridCell cell)
                     cell.Value = "";
               }
            } else if (selectedColumn >= ColumnKey.Column7 && selectedColumn <= ColumnKey.Column10) {
               var putElement = chainRow.PutLeg.Element;

               if (underlyingInfo.SelectedOptions.Contains(putElement)) {
                  RaiseRemoveOption(putElement);
                  underlyingInfo.SelectedOptions.Remove(putElement);

                  if (superGrid.GetCell(gridRow, ColumnKey.Column10) is GridCell cell)
                     cell.Value = "";
               } else if (TryAddOption(putElement)) {
                  underlyingInfo.SelectedOptions.Add(putElement);

                  if (superGrid.GetCell(gridRow, ColumnKey.Column10) is GridCell cell)
                     cell.Value = "";
               }
            }
         }

        private void HandleCellClick(object d, GridCellClickEventArgs e) {
            if (e.MouseEventArgs.Button == MouseButtons.Right)
               return;

            // Single clicks on expiry rows are ignored, so expanding them needs a double-click.
            if (e.GridPanel == superGrid.PrimaryGrid)
               return;

            GridRow gridRow = e.GridCell.GridRow;

            if (!(gridRow.Tag is ChainRow chainRow))
               return;

            if (!(e.GridCell.GridColumn.Tag is GenericColumnTag genericColumnTag))
               return;

            ColumnKey gridColumn = (ColumnKey) genericColumnTag.columnID;

            // A single click toggles a leg only on its own marker column, unlike a double-click,
            // which accepts the whole side's range.
            if (gridColumn == ColumnKey.Column0) {
               var callElement = chainRow.CallLeg.Element;

               if (underlyingInfo.SelectedOptions.Contains(callElement)) {
                  RaiseRemoveOption(callElement);
                  underlyingInfo.SelectedOptions.Remove(callElement);

                  if (superGrid.GetCell(gridRow, ColumnKey.Column0) is GridCell cell)
                     cell.Value = "";
               } else if (TryAddOption(callElement)) {
                  underlyingInfo.SelectedOptions.Add(callElement);

                  if (superGrid.GetCell(gridRow, ColumnKey.Column0) is GridCell cell)
                     cell.Value = "";
               }
            } else if (gridColumn == ColumnKey.Column10) {
               var putElement = chainRow.PutLeg.Element;

               if (underlyingInfo.SelectedOptions.Contains(putElement)) {
                  RaiseRemoveOption(putElement);
                  underlyingInfo.SelectedOptions.Remove(putElement);

                  if (superGrid.GetCell(gridRow, ColumnKey.Column10) is GridCell cell)
                     cell.Value = "";
               } else if (TryAddOption(putElement)) {
                  underlyingInfo.SelectedOptions.Add(putElement);

                  if (superGrid.GetCell(gridRow, ColumnKey.Column10) is GridCell cell)
                     cell.Value = "";
               }
            }
        }

        private void ShowContextMenu(object d, MouseEventArgs e) {
            if (e.Button != MouseButtons.Right)
               return;

            // The menu opens at Cursor.Position, the pointer's screen position, rather than at the
            // event's control-relative location.
            contextMenu.Show(Cursor.Position);
        }

        #endregion

        #region Helpers

        public List<OptionChainTradingClassExpirySelection> GetVisibleExpiries()
        {
            List<OptionChainTradingClassExpirySelection> expiries = new List<OptionChainTradingClassExpirySelection>();

            // Only the primary grid's top-level rows are scanned, collapsed ones included. Nested
            // option rows and rows without an expiry tag are skipped.
            foreach (GridElement element in superGrid.PrimaryGrid.Rows) {
                if (!(element is GridRow gridRow))
                    continue;

                OptionChainTradingClassExpirySelection ctx = gridRow.Tag as OptionChainTradingClassExpirySelection;

                if (ctx == null)
                    continue;

                expiries.Add(ctx);
            }

            // The list is sorted with the type's default comparison, so its order may differ from
            // the rows' order in the grid.
            expiries.Sort();

            return expiries;
        }
        #endregion
    }
}
