/*
 * Handles mouse input on the chain preview grid and lists the expiries it shows. Top-level rows of
 * superGrid carry an expiry selection in their Tag. Double-clicking one of them toggles its
 * expansion, and when it opens, that selection is stored in expirySelection. Nested rows carry a
 * ChainGridElement holding a Put and a Call option. Clicks on put-side or call-side columns toggle
 * the matching option in chainElements, notify listeners through FireOnAddOption or
 * FireOnRemoveOption, and then rewrite a marker cell in the Caption or Price column.
 * GetVisibleExpiries reads the same top-level Tags back out.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using galdaLio;
using Rectangle = System.Drawing.Rectangle;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using DataFeed;
using App.OptionInfo;

namespace IxroLio.UI.Controls {
    public partial class ctlChainPreview : AbstractPartControl {

        #region Event Handlers

        /// <summary>
        /// Right clicks are ignored here so they are left to ShowContextMenu.
        /// </summary>
        private void HandleCellDoubleClick(object d, GridCellDoubleClickEventArgs e) {
            if (e.MouseEventArgs.Button == MouseButtons.Right) return;
            if (e.GridPanel == superGrid.PrimaryGrid) {
                GridRow expiryRow = e.GridCell.GridRow;
                expiryRow.Expanded = !expiryRow.Expanded;
                // A selection is stored only when a row opens. Collapsing a row leaves
                // expirySelection pointing at the last expiry that was opened.
                if (!expiryRow.Expanded) return;
                var selection = expiryRow.Tag as DataFeed.OptionChainTradingClassExpirySelection;
                if (selection == null) return;
                expirySelection = selection;
                return;
            }

            var element = e.GridCell.GridRow.Tag as ChainGridElement;
            if (element == null) return;
            var tag = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (tag == null) return;
            var column = (ChainColumn)tag.columnID;

            // Put side covers every column ordered from Caption through the one numbered 3. A
            // double-click anywhere in that block toggles the put, not only a click on its caption
            // cell.
            if (column >= ChainColumn.Caption && (int)column <= 3) {
                // Listeners hear about a removal before the option leaves chainElements. An add
                // happens only when FireOnAddOption returns true, so a listener can refuse it, and
                // then the cell text stays unchanged.
                if (chainElements.Contains(element.Put.Option)) {
                    FireOnRemoveOption(element.Put.Option);
                    chainElements.Remove(element.Put.Option);
                    // The marker is written to the Caption cell of the same row, whichever put
                    // column was double-clicked.
                    GridCell cellStaticOptionSecurity = superGrid.GetCell(e.GridCell.GridRow, ChainColumn.Caption) as GridCell;
                    if (cellStaticOptionSecurity == null) return;
                    cellStaticOptionSecurity.Value = ChainLookup.GetText(1936993499, 15L, 0);
                } else if (FireOnAddOption(element.Put.Option)) {
                    chainElements.Add(element.Put.Option);
                    GridCell cellStaticOptionSecurity = superGrid.GetCell(e.GridCell.GridRow, ChainColumn.Caption) as GridCell;
                    if (cellStaticOptionSecurity == null) return;
                    cellStaticOptionSecurity.Value = ChainLookup.GetText(1936993517, 4L, 1);
                }
            } else if ((int)column >= 7 && column <= ChainColumn.Price) {
                if (chainElements.Contains(element.Call.Option)) {
                    FireOnRemoveOption(element.Call.Option);
                    chainElements.Remove(element.Call.Option);
                    if (superGrid.GetCell(e.GridCell.GridRow, ChainColumn.Price) is GridCell cellStaticFutureSecurity) {
                        cellStaticFutureSecurity.Value = ChainLookup.GetText(1936993497, 8L, 2);
                    }
                } else if (FireOnAddOption(element.Call.Option)) {
                    chainElements.Add(element.Call.Option);
                    if (superGrid.GetCell(e.GridCell.GridRow, ChainColumn.Price) is GridCell cellStaticFutureSecurity) {
                        cellStaticFutureSecurity.Value = ChainLookup.GetText(1936993514, 3L, 6);
                    }
                }
            }
        }

        /// <summary>
        /// Single clicks act only on the Caption and Price cells themselves, while double-clicks
        /// accept the whole put or call block. Primary-grid rows are skipped because they hold
        /// expiries, not options.
        /// </summary>
        private void HandleCellClick(object d, GridCellClickEventArgs e) {
            if (e.MouseEventArgs.Button == MouseButtons.Right) return;
            if (e.GridPanel == superGrid.PrimaryGrid) return;

            var element = e.GridCell.GridRow.Tag as ChainGridElement;
            if (element == null) return;
            var tag = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (tag == null) return;
            var column = (ChainColumn)tag.columnID;

            if (column == ChainColumn.Caption) {
                if (chainElements.Contains(element.Put.Option)) {
                    FireOnRemoveOption(element.Put.Option);
                    chainElements.Remove(element.Put.Option);
                    if (superGrid.GetCell(e.GridCell.GridRow, ChainColumn.Caption) is GridCell cellStaticOptionSecurity) {
                        cellStaticOptionSecurity.Value = ChainLookup.GetText(1936993500, 6L, 7);
                    }
                } else if (FireOnAddOption(element.Put.Option)) {
                    chainElements.Add(element.Put.Option);
                    if (superGrid.GetCell(e.GridCell.GridRow, ChainColumn.Caption) is GridCell cellStaticOptionSecurity) {
                        cellStaticOptionSecurity.Value = ChainLookup.GetText(1936993515, 5L, 7);
                    }
                }
            } else if (column == ChainColumn.Price) {
                if (chainElements.Contains(element.Call.Option)) {
                    FireOnRemoveOption(element.Call.Option);
                    chainElements.Remove(element.Call.Option);
                    if (superGrid.GetCell(e.GridCell.GridRow, ChainColumn.Price) is GridCell cellStaticFutureSecurity) {
                        cellStaticFutureSecurity.Value = ChainLookup.GetText(1936993500, 0L, 7);
                    }
                } else if (FireOnAddOption(element.Call.Option)) {
                    chainElements.Add(element.Call.Option);
                    if (superGrid.GetCell(e.GridCell.GridRow, ChainColumn.Price) is GridCell cellStaticFutureSecurity) {
                        cellStaticFutureSecurity.Value = ChainLookup.GetText(1936993517, 12L, 1);
                    }
                }
            }
        }

        /// <summary>
        /// The menu opens at Cursor.Position, a screen coordinate, rather than at the
        /// control-relative e.Location.
        /// </summary>
        private void ShowContextMenu(object d, MouseEventArgs e) {
            if (e.Button != MouseButtons.Right) return;
            contextMenu.Show(Cursor.Position);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Collects the selection of every top-level row, whether or not that row is expanded. Rows
        /// whose Tag is not a selection are skipped.
        /// </summary>
        public List<DataFeed.OptionChainTradingClassExpirySelection> GetVisibleExpiries() {
            var ro = new List<DataFeed.OptionChainTradingClassExpirySelection>();
            foreach (GridElement current in superGrid.PrimaryGrid.Rows) {
                var gl = current as GridRow;
                if (gl != null) {
                    var selection = gl.Tag as DataFeed.OptionChainTradingClassExpirySelection;
                    if (selection != null) {
                        ro.Add(selection);
                    }
                }
            }
            // List.Sort uses the default comparer of the selection type, so that type must be
            // comparable whenever more than one expiry is present.
            ro.Sort();
            return ro;
        }

        #endregion

    }
}
