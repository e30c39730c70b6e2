/*
 * Event handlers for the book control. They open an order editor overlay for the latest pending
 * combo order, start and stop the repaint timer, and size the grid columns to the grid's width.
 * They also push prices from grid clicks, bid changes and the open position into PriceBox. Every
 * price path goes through UpdateCurrentPrice, which passes the value through
 * ButtonStyle.ComputeTickPrice with bookView.ChartSource and does nothing while no chart source is
 * set. StartRefreshTimer also calls ResizeGridColumns directly when no timer exists.
 */
using DataFeed;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using beeUI;
using zalneBex;
using calneVo;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.SuperGrid;
using beeSettings;
using global::beeBook.Resources;

namespace beeBook
{
    public partial class ctlBook2 : UserControl
    {
        /// <summary>
        /// Opens an edit overlay for the most recent pending order. It gives up silently, or with a
        /// message dialog, at the first check that fails.
        /// </summary>
        private void ShowOrderEditor(object e, EventArgs m)
        {
            if (bookView.ChartSource == null)
                return;

            var bestAskBid = bookView.ChartSource.GetPendingOrders();
            // GetPendingOrders must return a non-empty List<RealMarketOrder>. Null, any other type
            // or an empty list shows the message dialog and stops.
            if (!(bestAskBid is List<RealMarketOrder> orders) || orders.Count < 1)
            {
                global::beeBook.Resources.beeBook.ControlAccessors.ShowTaskDialog<string, IWin32Window, string>(global::beeBook.Resources.beeBook.OrderEditMessage(), global::beeBook.Resources.beeBook.OrderEditCaption(), true, null, '\u0373', 820);
                return;
            }

            // Sorting ascending by RequestDateTime and taking the last item picks the most
            // recently requested order. If that order is not a ComboRealMarketOrder, the editor is
            // not opened, even when an earlier order is one.
            var lastbestAsk = orders.OrderBy(p => p.RequestDateTime).LastOrDefault() as ComboRealMarketOrder;
            if (lastbestAsk == null)
            {
                global::beeBook.Resources.beeBook.ControlAccessors.ShowTaskDialog<string, IWin32Window, string>(global::beeBook.Resources.beeBook.OrderEditMessage(), global::beeBook.Resources.beeBook.OrderEditCaption(), true, null, '\u01D7', 400);
                return;
            }

            object DSource = null;
            // Only the first required data feed name is used. A null or empty name leaves DSource
            // null, so the method returns with no message.
            var DsourceName = bookView.ChartSource?.GetRequiredDataFeeds().FirstOrDefault();
            if (!string.IsNullOrEmpty(DsourceName))
                DSource = ButtonStyle.FindDataFeedByName(DsourceName, 438, '\u01CE');
            if (!(DSource is IDataFeed DataSource))
                return;

            var priceRequest = ButtonStyle.GetMultiLegRequest(lastbestAsk, '\u0218', '\u0216');
            if (!(priceRequest is MultiLegOrderRequest multiLegRequest))
                return;

            // A missing request price and one the chart source rejects both end the method without
            // a dialog.
            double? limitprice = lastbestAsk.GetRequestPrice();
            if (!limitprice.HasValue)
                return;
            if (!bookView.ChartSource.IsValidPrice(limitprice))
                return;

            // The editor is bound to the resolved feed, placed by three SetControlBounds calls
            // measured from MainLayout, and given MainLayout's full height.
            var overlay3 = new CtlGenericEditOrder(DataSource);
            global::beeBook.Resources.beeBook.SetControlBounds(overlay3, global::beeBook.Resources.beeBook.ControlAccessors.MeasureControlEdge(bookView.MainLayout, 334, '\u011E'), '\u02E7', 710);
            global::beeBook.Resources.beeBook.SetControlBounds(overlay3, global::beeBook.Resources.beeBook.ControlAccessors.MeasureControlEdge(bookView.MainLayout, 849, '\u0300'), '\u00D1', 243);
            global::beeBook.Resources.beeBook.SetControlBounds(overlay3, global::beeBook.Resources.beeBook.ControlAccessors.MeasureControlEdge(bookView.MainLayout, 607, '\u020D'), '\u014F', 364);
            overlay3.Height = bookView.MainLayout.Height;
            overlay3.Visible = true;

            overlay3.SetOrderRequest(multiLegRequest);
            // Cancel and submit both only remove the overlay from this control's Controls. The
            // handlers are attached before the overlay is added.
            overlay3.OnCancel += (s, a) =>
            {
                base.Controls.Remove(overlay3);
            };
            overlay3.OnSubmit += (s, a) =>
            {
                base.Controls.Remove(overlay3);
            };
            base.Controls.Add(overlay3);
            overlay3.BringToFront();
        }

        /// <summary>
        /// Change(-1, -1) stops further timer ticks. One final repaint then runs on the UI thread
        /// through Invoke, unless either control flag is set.
        /// </summary>
        private void StopRefreshTimer(object e)
        {
            if (bookView.RefreshTimer != null)
                bookView.RefreshTimer.Change(-1, -1);
            if (ButtonStyle.ControlHelpers.ReadControlFlag(this, 966, '\u03C9') || ButtonStyle.ControlHelpers.ReadControlFlag(this, 365, '\u017D'))
                return;
            Invoke(new MethodInvoker(() => { OnTimerRePaintDOMs(null, null); }));
        }

        private void StartRefreshTimer(object e, EventArgs m)
        {
            if (bookView.RefreshTimer == null)
            {
                ResizeGridColumns();
                return;
            }
            // The first tick comes after 250 ms and then repeats every 250 ms. With no timer, the
            // columns are resized once instead.
            bookView.RefreshTimer.Change(250, 250);
        }

        private void ResizeGridColumns()
        {
            try
            {
                if (ButtonStyle.ControlHelpers.ReadControlFlag(this, 324, '\u014B') || ButtonStyle.ControlHelpers.ReadControlFlag(this, 75, '['))
                    return;
                // The flags are read before marshalling, so the re-entered call on the UI thread
                // checks them again before it resizes.
                if (this.InvokeRequired)
                {
                    Invoke(new MethodInvoker(() => { ResizeGridColumns(); }));
                    return;
                }

                // A loaded book splits the grid into tenths. With width 1001, ccw = 100, ww = 150
                // and www = 250, which gives Symbol 97, Price 151, Bid 249, Highlight 249, Ask 151
                // and Volume 97.
                if (bookView.IsLoaded)
                {
                    var ccw = (bookView.DataGrid.PrimaryGrid.Size.Width - 1) / 10;
                    var ww = (int)(ccw * 1.5);
                    var www = (int)(ccw * 2.5);
                    bookView.SymbolColumn.Visible = true;
                    bookView.SymbolColumn.Width = ccw - 3;
                    PriceColumn.Width = ww + 1;
                    BidColumn.Width = www - 1;
                    HighlightColumn.Width = www - 1;
                    bookView.AskColumn.Width = ww + 1;
                    bookView.VolumeColumn.Width = ccw - 3;
                    bookView.VolumeColumn.Visible = true;
                    var zz = ccw + ww + www;

                    var zzz = 2;
                    int DOMgridRightSideStretch = bookView.DataGrid.PrimaryGrid.Size.Width - zz * zzz;
                    if (DOMgridRightSideStretch < 0)
                        DOMgridRightSideStretch = 0;
                    bookView.BidColumn.Width = DOMgridRightSideStretch - 1;
                }
                else
                {
                    // With no book loaded, Symbol and Volume are hidden at width 0. For width
                    // 1001, ww = 200 and www = 300, which gives Price and Ask 199 and Bid and
                    // Highlight 299.
                    var ccw = (bookView.DataGrid.PrimaryGrid.Size.Width - 1) / 10;
                    var ww = ccw * 2;
                    var www = ccw * 3;
                    bookView.SymbolColumn.Visible = false;
                    bookView.SymbolColumn.Width = 0;
                    PriceColumn.Width = ww - 1;
                    BidColumn.Width = www - 1;
                    HighlightColumn.Width = www - 1;
                    bookView.AskColumn.Width = ww - 1;
                    bookView.VolumeColumn.Width = 0;
                    bookView.VolumeColumn.Visible = false;
                    var zz = (ww + www) * 2;

                    int DOMgridRightSideStretch = bookView.DataGrid.PrimaryGrid.Size.Width - zz;
                    if (DOMgridRightSideStretch < 0)
                        DOMgridRightSideStretch = 0;
                    bookView.BidColumn.Width = DOMgridRightSideStretch - 1;
                }

                // The order grid's width, minus TotalColumn, a vertical scroll bar and one pixel,
                // is split into three equal integer parts.
                int w5 = (this.OrderGrid.PrimaryGrid.Size.Width - bookView.TotalColumn.Width - SystemInformation.VerticalScrollBarWidth - 1) / 3;
                bookView.StatusColumn.Width = w5 - 1;
                bookView.NoteColumn.Width = w5 - 1;
                this.TotalColumn.Width = w5 - 1;
            }
            catch (Exception ex)
            {
                // Any exception raised while sizing is logged here and not passed on to the
                // caller.
                zalneBex.Logger.Main.Error(ex);
            }
        }

        private void UpdateCurrentPrice(double price)
        {
            if (this.bookView.ChartSource == null)
            {
                return;
            }
            this.PriceBox.CurrentValue = ButtonStyle.ComputeTickPrice(this.bookView.ChartSource, price, 992, 947);
        }

        private void OnGridCellClick(object e, GridCellClickEventArgs m)
        {
            if (m == null || m.GridCell == null || m.GridCell.GridRow == null || m.GridCell.GridColumn == null)
                return;

            object g = null;
            var column = m.GridCell.GridColumn;
            // A click in Highlight, Ask or Volume takes its price from the row's HighlightColumn
            // cell. A click in Bid, Price or Symbol takes it from the BidColumn cell. Any other
            // column gives null and is ignored.
            if (column == this.HighlightColumn || column == bookView.AskColumn || column == bookView.VolumeColumn)
                g = m.GridCell.GridRow.Cells[this.HighlightColumn].Value;
            if (column == this.BidColumn || column == this.PriceColumn || column == bookView.SymbolColumn)
                g = m.GridCell.GridRow.Cells[this.BidColumn].Value;

            if (g == null)
                return;
            // The unboxing cast needs the cell value to be a boxed double.
            UpdateCurrentPrice((double)g);
        }

        private void OnBidChanged(Object e, EventArgs m)
        {
            UpdateCurrentPrice(BidPrice.Value);
        }

        private void OnPositionUpdated(object e, EventArgs m)
        {
            if (bookView.ChartSource == null)
                return;
            // The open position's average price is used only when one is found and the chart
            // source accepts it as a valid price.
            var position = ButtonStyle.FindOpenPosition(bookView.ChartSource, 420, '\u0186');
            if (position == null)
                return;
            if (bookView.ChartSource.IsValidPrice(new double?(position.AveragePrice)))
                UpdateCurrentPrice(position.AveragePrice);
        }

        private void OnQuantityEntered(object e, EventArgs m)
        {
            // The quantity is copied only while QuantityInput's flag is set and CenterPanel's text
            // parses as an integer. Otherwise QuantityInput keeps its value.
            if (!ButtonStyle.ControlHelpers.ReadControlFlag(QuantityInput, 517, '\u0214'))
                return;
            int quantity = 0;
            if (ButtonStyle.ControlHelpers.TryParseIntValue(bookView.CenterPanel.Text, ref quantity, 599, 618))
                QuantityInput.Value = quantity;
        }
    }
}
