/*
 * Supplies the values of a depth-of-market grid on demand. FillCellValue answers the SuperGrid's
 * cell value request by reading the level index from the row's Tag and the column kind from the
 * column's Tag. Row 0 shows prices and sizes from the current tick of the selected symbol. Other
 * rows, and the offer counts of row 0, come from the shared MarketDepth snapshot. Each shown value
 * is stored in the cell's Tag as a CellInfo, so the next request can compare against it and set a
 * rise or fall highlight. When the options check box is ticked, prices go through ConvertPrice and
 * are rounded to two decimals.
 */
using calneVo;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using System;

namespace App.Trading {
    internal sealed partial class BookFeedControl : CtlBaseBook {
        /// <summary>
        /// Selection handed to the current-tick lookup that feeds row 0 of the book.
        /// </summary>
        protected readonly ThreadSafeObject<SymbolSelection> SharedSelection;
        protected SymbolSelection CurrentSymbol;
        protected readonly ThreadSafeObject<OpenPosition> SharedPosition;
        /// <summary>
        /// In FillCellValue this also bounds the row level: rows whose Tag is larger than it get no
        /// value.
        /// </summary>
        protected Int32 DecimalPlaces;
        protected Boolean IsActive2;
        protected ThreadSafeObject<OrderSnapshot> CellCache;
        protected ThreadSafeDouble LastPrice;
        /// <summary>
        /// Depth snapshot read by FillCellValue; when it is null, only row 0's tick values are
        /// shown.
        /// </summary>
        protected MarketDepth Depth;

        private SymbolSelection selectedSymbol;
        private Object DataLock;

        private System.Windows.Forms.Panel mainPanel;
        private DevComponents.DotNetBar.SuperTabControl TabControl;
        private DevComponents.DotNetBar.SuperGrid.GridColumn priceColumn;
        private DevComponents.DotNetBar.SuperTabItem detailsTab;
        protected DevComponents.Editors.IntegerInput CountInput;

        protected DataFeedUI.TextBoxPriceControl PriceBox;
        protected DevComponents.DotNetBar.SuperGrid.GridColumn BidColumn;
        protected DevComponents.DotNetBar.SuperGrid.GridColumn AskColumn;
        private System.Windows.Forms.Panel bottomPanel;
        protected DevComponents.DotNetBar.LabelX TitleLabel;
        protected System.Windows.Forms.Label CellFormatter;
        private System.Windows.Forms.Panel ControlStrings;
        protected System.Windows.Forms.Label AmountLabel;
        private System.Windows.Forms.Panel ChangePanel;
        protected System.Windows.Forms.Label CountBytes;
        protected beeUI.beeTableLayoutPanel LayoutPanel;

        protected DevComponents.DotNetBar.Controls.ComboBoxEx SymbolCombo;
        /// <summary>
        /// Its enableCheckBox decides whether book prices are converted and rounded to two
        /// decimals.
        /// </summary>
        private ProgressForm.FormControls OptionsPanel;

        /// <summary>
        /// Handles the grid's cell value request; any exception is logged rather than passed on to
        /// the grid.
        /// </summary>
        private void FillCellValue(Object sender, GridGetCellValueEventArgs e) {
            if (e == null)
                return;
            // Cleared first so that every early return leaves the cell blank.
            e.Value = null;
            if (e.GridCell == null)
                return;
            // Value this cell showed on the last request, used below to pick the highlight.
            var previous = e.GridCell.Tag as CellInfo;
            try {
                if (e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
                    return;
                if (e.GridCell.GridRow.Tag == null || e.GridCell.GridColumn.Tag == null)
                    return;

                var level = -1;
                var column = DOMColumns.None;
                // A Tag of the wrong type makes the cast throw; the cell then stays blank and
                // nothing is logged.
                try {
                    level = (Int32)e.GridCell.GridRow.Tag;
                    column = (DOMColumns)e.GridCell.GridColumn.Tag;
                } catch {
                    return;
                }

                // Level 0 is the top row fed from the tick; with DecimalPlaces at 5, levels 0 to 5
                // are filled.
                if (level < 0 || level > DecimalPlaces)
                    return;
                if (column == DOMColumns.None)
                    return;

                // Millisecond counter used to time how long a highlight stays on.
                var tickTime = Environment.TickCount;

                // Row 0 takes its price and size from the live tick. These values are kept even
                // though the depth lookup below gives nothing for those columns at level 0.
                if (level == 0) {
                    var tick = FendetixOrderRequest.GetCurrentTick(SharedSelection.Value, 223, 244) as Tick;
                    if (tick != null) {
                        var tickValue = double.NaN;
                        switch (column) {
                            case DOMColumns.AskPrice:
                                tickValue = Converter.GetAskPrice(tick, 262, 355);
                                if (OptionsPanel.enableCheckBox.Checked)
                                    tickValue = Math.Round(ConvertPrice(tickValue), 2);
                                break;
                            case DOMColumns.AskSize:
                                tickValue = ChannelNameFormatter.GetAskSize(tick, '\u000F', 'h');
                                break;
                            case DOMColumns.BidPrice:
                                tickValue = LoginForm2.GetBidPrice(tick, '\u0342', 779);
                                if (OptionsPanel.enableCheckBox.Checked)
                                    tickValue = Math.Round(ConvertPrice(tickValue), 2);
                                break;
                            case DOMColumns.BidSize:
                                tickValue = EmbeddedAssemblyResolver.GetBidSize(tick, 567, '\u020D');
                                break;
                        }

                        // A rise marks Bid and a fall marks Ask. An unchanged value within 100 ms
                        // keeps the old highlight and its start time, so the flash ends 100 ms
                        // after the change. For example, Bid set at 1000 and the same value asked
                        // for at 1050 keeps Bid with time 1000; at 1120 it drops to None.
                        if (calneVo.Extensions.IsValidPrice(tickValue)) {
                            var tickHighlight = BookHighlightStatus.None;
                            if (previous != null) {
                                var previousValue = previous.CurrentValue;
                                if (calneVo.Extensions.IsValidPrice(previousValue) && tickValue > previousValue) {
                                    tickHighlight = BookHighlightStatus.Bid;
                                } else if (calneVo.Extensions.IsValidPrice(previousValue) && tickValue < previousValue) {
                                    tickHighlight = BookHighlightStatus.Ask;
                                } else if (tickTime - previous.TickTime < 100) {
                                    tickHighlight = previous.Highlight;
                                    tickTime = previous.TickTime;
                                }
                            }
                            e.Value = tickValue;
                            e.GridCell.Tag = new CellInfo() { CurrentValue = tickValue, Highlight = tickHighlight, TickTime = tickTime };
                        }
                    }
                }

                // Copied to a local so the whole lookup uses one snapshot even if the field is
                // replaced meanwhile.
                var depth = Depth;
                if (depth == null)
                    return;

                // A level missing on one side yields null, which leaves that side's columns empty.
                MarketDepthItem ask;
                if (!depth.AskOrders.TryGetValue(level, out ask))
                    ask = null;
                MarketDepthItem bid;
                if (!depth.BidOrders.TryGetValue(level, out bid))
                    bid = null;

                var value = double.NaN;
                switch (column) {
                    case DOMColumns.AskPrice:
                        // Level 0 price and size are skipped here because the tick already
                        // supplied them. Offer counts have no tick source, so they come from the
                        // depth at every level.
                        if (ask != null && level != 0) {
                            value = ask.Price;
                            if (OptionsPanel.enableCheckBox.Checked)
                                value = Math.Round(ConvertPrice(value), 2);
                        }
                        break;
                    case DOMColumns.AskOffers:
                        if (ask != null)
                            value = ask.Offers;
                        break;
                    case DOMColumns.AskSize:
                        if (ask != null && level != 0)
                            value = ask.Size;
                        break;
                    case DOMColumns.BidPrice:
                        if (bid != null && level != 0) {
                            value = bid.Price;
                            if (OptionsPanel.enableCheckBox.Checked)
                                value = Math.Round(ConvertPrice(value), 2);
                        }
                        break;
                    case DOMColumns.BidOffers:
                        if (bid != null)
                            value = bid.Offers;
                        break;
                    case DOMColumns.BidSize:
                        if (bid != null && level != 0)
                            value = bid.Size;
                        break;
                }

                // Same highlight rule as for the tick value above, with the stored CellInfo
                // replaced by this value.
                if (calneVo.Extensions.IsValidPrice(value)) {
                    var highlight = BookHighlightStatus.None;
                    if (previous != null) {
                        var previousValue = previous.CurrentValue;
                        if (calneVo.Extensions.IsValidPrice(previousValue) && value > previousValue) {
                            highlight = BookHighlightStatus.Bid;
                        } else if (calneVo.Extensions.IsValidPrice(previousValue) && value < previousValue) {
                            highlight = BookHighlightStatus.Ask;
                        } else if (tickTime - previous.TickTime < 100) {
                            highlight = previous.Highlight;
                            tickTime = previous.TickTime;
                        }
                    }
                    e.Value = value;
                    e.GridCell.Tag = new CellInfo() { CurrentValue = value, Highlight = highlight, TickTime = tickTime };
                } else if (level != 0 || column == DOMColumns.AskOffers || column == DOMColumns.BidOffers) {
                    e.GridCell.Tag = null;
                }
            } catch (Exception ex) {
                // Errors are only logged; the cell keeps whatever Value was set before the
                // failure.
                zalneBex.Logger.Main.Error(ex);
            }
        }
    }
}
