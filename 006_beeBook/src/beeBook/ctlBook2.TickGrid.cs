/*
 * Adds incoming ticks to the top of the order grid as rows holding time, price, volume and a
 * marker for the price move since the previous row, and keeps the grid at no more than 100 rows.
 * When no market depth object is set, it also merges the batch into one tick and uses it to fill
 * the bid and ask depth rows. The grid update starts with a begin-update call, and the finally
 * block always runs the grid-changed notification and panel reset, even if adding a row throws.
 */
using DataFeed;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using calneVo;
using beeUI;
using zalneBex;
using beeSettings;
using DevComponents.DotNetBar;

namespace beeBook
{
    public partial class ctlBook2 : UserControl
    {
        private void UpdateTickGrid(List<DataFeed.Tick> e)
        {
            // A null batch or a missing chart source leaves both the grid and the depth rows
            // untouched.
            if ((e == null) || (bookView.ChartSource is null)) { return; }
            // Despite its name, this list collects the ticks that will be shown: those with a
            // valid price that pass the volume check.
            List<Tick> itemsToRemove = new List<Tick>();
            foreach (var item in e)
            {
                if (bookView.ChartSource.IsValidPrice(item.Price))
                {
                    if (ButtonStyle.ControlHelpers.IsInvalidPrice(item.TradeVolume, 's', '>')) { continue; }
                    itemsToRemove.Add(item);
                }
            }
            global::beeBook.Resources.beeBook.BeginPanelUpdate(OrderGrid.PrimaryGrid, 586, 611);
            try
            {
                // The first shown tick is compared with the current bid value, and each later tick
                // with the tick before it. Example: start 10.0, ticks 10.5, 10.5, 10.2 give the
                // rising text, then the unchanged text, then the falling text.
                double previousPrice = ButtonStyle.ControlHelpers.GetThreadSafeValue(BidPrice, 199, '¸');
                foreach (Tick item in itemsToRemove)
                {
                    GridRow gridRow = new GridRow();

                    foreach (var unused in OrderGrid.PrimaryGrid.Columns)
                        gridRow.Cells.Add(new GridCell());

                    // Inserting at index 0 puts newer rows above older ones, so the batch's last
                    // tick ends up first.
                    OrderGrid.PrimaryGrid.Rows.Insert(0, gridRow);

                    gridRow.Cells[bookView.StatusColumn.Name].Value = item.Time.ToString(global::beeBook.Resources.beeBook.ControlAccessors.DecodeStringResource(null, 709096039, 1, 'Ù'));
                    gridRow.Cells[bookView.NoteColumn.Name].Value = item.Price;
                    gridRow.Cells[TotalColumn.Name].Value = item.TradeVolume;

                    if (Math.Abs(item.Price - previousPrice) > double.Epsilon)
                    {
                        if (item.Price > previousPrice)
                            gridRow.Cells[bookView.TotalColumn.Name].Value = global::beeBook.Resources.beeBook.DecodeText(null, 1821901990, 24, 2);
                        else
                            gridRow.Cells[bookView.TotalColumn.Name].Value = global::beeBook.Resources.beeBook.DecodeText(null, 1821901918, 16, 1);
                    }
                    else
                        gridRow.Cells[bookView.TotalColumn.Name].Value = global::beeBook.Resources.beeBook.ControlAccessors.DecodeStringResource(null, 709095815, 1, '¨');

                    previousPrice = item.Price;
                }
                // Rows are removed from the bottom, so the oldest ticks are dropped first.
                while (OrderGrid.PrimaryGrid.Rows.Count > 100)
                    OrderGrid.PrimaryGrid.Rows.RemoveAt(OrderGrid.PrimaryGrid.Rows.Count - 1);
            }
            finally
            {
                OnGridChanged(null, EventArgs.Empty);
                global::beeBook.Resources.beeBook.ControlAccessors.ResetGridPanel(OrderGrid.PrimaryGrid, 247, 141);
            }

            if (marketDepth != null) return;

            // The first tick acts as the accumulator and is changed in place; each later tick
            // overwrites only the fields whose values are valid.
            Tick lastTick = null;
            foreach (Tick item in e)
            {
                if (lastTick == null)
                {
                    lastTick = item;
                    continue;
                }

                if (bookView.ChartSource.IsValidPrice(item.AskPrice))
                    lastTick.AskPrice = item.AskPrice;
                if (item.AskSize.IsValidPrice())
                    lastTick.AskSize = item.AskSize;

                if (bookView.ChartSource.IsValidPrice(item.BidPrice))
                    lastTick.BidPrice = item.BidPrice;
                if (item.BidSize.IsValidPrice())
                    lastTick.BidSize = item.BidSize;

                if (bookView.ChartSource.IsValidPrice(item.Price))
                    lastTick.Price = item.Price;
                if (item.TradeVolume.IsValidPrice())
                    lastTick.TradeVolume = item.TradeVolume;
            }

            // An empty batch yields no tick, so the depth rows keep their current values.
            if (lastTick == null) return;

            // Offers is set to zero, and both the bid and the ask side are written to depth row 0.
            MarketDepthItem depthItem = new MarketDepthItem(null) { Offers = 0, Price = lastTick.BidPrice, Size = lastTick.BidSize };
            FillDepthRow(depthItem, 0, MarketDepthSide.Bid);
            depthItem = new MarketDepthItem(null) { Offers = 0, Price = lastTick.AskPrice, Size = lastTick.AskSize };
            FillDepthRow(depthItem, 0, MarketDepthSide.Ask);
        }
    }

}
