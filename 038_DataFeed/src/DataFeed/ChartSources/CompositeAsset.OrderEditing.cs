/*
 * Edits combo orders that this composite chart source placed, and reads the trailing stop price. A
 * popup-driven quantity change and a direct price-and-quantity change both look the order up by id
 * and require it to be a combo order tracked in OrderLegCounts. Each then updates the order's
 * request fields, clears its legs and rebuilds one leg per entry in assetCounts from that asset's
 * data feed default market order. Only the price path reclassifies the order against the current
 * composite value and notifies external status. Exceptions are logged, not rethrown.
 */
using App.Charting;
using calneVo;
using zalneBex;
using beeUI;
using DataFeed.Resources;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Windows.Forms;
using DataFeed.Selections;

namespace DataFeed.ChartSources
{
    public partial class CompositeAsset : IChartSource
    {
        /// <summary>
        /// removeOrderFromChart is set false at entry and never changed, so callers always get
        /// false.
        /// </summary>
        public override void ChangeOrderQuantity(Guid id, Control parentControl, Point location, out bool removeOrderFromChart)
        {
            removeOrderFromChart = false;
            // Declared outside the try so the finally block can dispose the popup even when setup
            // or display throws.
            FrmChartOrderQuantity editQtyPopup = null;
            try
            {
                var baseSerie = barSeries.Value;
                if (baseSerie == null) return;
                if (parentControl == null) return;
                var rm = RealMarketOrder.GetByID(id);
                var order = rm as ComboRealMarketOrder;
                if (order == null || !OrderLegCounts.ContainsKey(order)) return;
                editQtyPopup = new FrmChartOrderQuantity((int)IChartSourceAssetsSettingsControl.ScaleValue(order.RequestQuantity, 200, '¨'));
                // Parent bounds in screen coordinates, used to keep the popup inside the parent.
                var parentRectangle = new Rectangle(parentControl.PointToScreen(parentControl.Location), parentControl.Size);
                if (location.X < parentRectangle.Left) location.X = parentRectangle.Left;
                if (location.Y < parentRectangle.Top) location.Y = parentRectangle.Top;
                // Keeps a 4-pixel margin: with Right 800, popup width 200 and X 700, 700+200+4
                // exceeds 800, so X becomes 596.
                if (location.X + editQtyPopup.Width + 4 > parentRectangle.Right)
                    location.X = parentRectangle.Right - editQtyPopup.Width - 4;
                if (location.Y + editQtyPopup.Height + 4 > parentRectangle.Bottom)
                    location.Y = parentRectangle.Bottom - editQtyPopup.Height - 4;
                editQtyPopup.Location = location;
                // A cancelled dialog or an unchanged quantity returns before anything on the order
                // is modified.
                if (editQtyPopup.ShowDialog() != DialogResult.OK) return;
                if (editQtyPopup.Quantity == order.RequestQuantity) return;
                order.RequestQuantity = editQtyPopup.Quantity;
                // Legs are rebuilt from scratch, and an asset with no feed or no default order is
                // skipped silently, so the order can end with fewer legs than assets.
                order.ClearLegs();
                foreach (var kvp in assetCounts)
                {
                    var asset = kvp.Key;
                    if (asset == null) continue;
                    var quantity = order.RequestQuantity * asset.GetSymbolSelection();
                    // A leg whose scaled quantity is effectively zero is skipped rather than added
                    // as an empty order.
                    if (Math.Abs(quantity) < double.Epsilon) continue;
                    // A key that is not a SingleAsset throws here, and the catch logs it after the
                    // quantity is already changed and the legs cleared.
                    var baseSymbol = ((SingleAsset)asset).GetSymbolSelection();
                    if (!(baseSymbol is SymbolSelection baseSecurity)) continue;
                    var feed = AvailableDataFeeds.GetBySymbolSelection(baseSecurity);
                    if (!(feed is IDataFeed dataFeed)) continue;
                    var def = dataFeed.GetDefaultMarketOrder(baseSecurity, quantity);
                    if (def is OrderRequest req)
                        order.AddLeg(req);
                }
            }
            catch (Exception exception)
            {
                Logger.Main.Error(exception);
            } finally
            {
                editQtyPopup?.Dispose();
            }
        }

        /// <summary>
        /// id is passed by ref but not reassigned here; the method returns true only after the
        /// order is updated and the notification is sent.
        /// </summary>
        public override bool EditOrderPriceQuantity(ref Guid id, double price, double quantity)
        {
            try
            {
                // Rounding first means a move smaller than one tick fails the equality check below
                // and returns false.
                price = RoundTick(price);
                var rm = RealMarketOrder.GetByID(id);
                if (!(rm is ComboRealMarketOrder order)) return false;
                if (!OrderLegCounts.ContainsKey(order)) return false;
                var originalPrice = order.GetRequestPrice();
                if (!originalPrice.HasValue) return false;
                if (Math.Abs(price - originalPrice.Value) < double.Epsilon) return false;
                // No order field has been changed yet, so failing to get the composite value
                // leaves the order as it was.
                if (!TryCalculateValue(out var currentPrice)) return false;
                OrderPriceSide priceSide;
                // Only fields that already hold a value are overwritten, so a stop order keeps
                // only its trigger and a limit order only its price.
                if (order.RequestTrigger.HasValue)
                    order.RequestTrigger = price;
                if (order.RequestPrice.HasValue)
                    order.RequestPrice = price;

                // With a current value of 100, a new price of 98 is classed as lower than the
                // asset price, while an exact match is treated as market.
                if (Math.Abs(price - currentPrice) > double.Epsilon)
                    priceSide = price < currentPrice ? OrderPriceSide.OrderPriceLowerThanAssetPrice : OrderPriceSide.OrderPriceHigherThanAssetPrice;
                else
                {
                    priceSide = OrderPriceSide.OrderPriceMarket;
                }
                order.SetPriceSide(priceSide);
                order.RequestQuantity = quantity;
                order.ClearLegs();
                foreach (var kvp in assetCounts)
                {
                    var asset = kvp.Key;
                    if (asset == null) continue;
                    var qty = order.RequestQuantity * asset.GetSymbolSelection();
                    if (Math.Abs(qty) < double.Epsilon) continue;
                    var symbol = ((SingleAsset)asset).GetSymbolSelection();
                    if (!(symbol is SymbolSelection security)) continue;
                    var feed = AvailableDataFeeds.GetBySymbolSelection(security);
                    if (!(feed is IDataFeed dataFeed)) continue;
                    var def = dataFeed.GetDefaultMarketOrder(security, qty);
                    if (def is OrderRequest req)
                        order.AddLeg(req);
                }

                NotifyExternalOrderStatus(order);
                return true;
            }
            catch (Exception exception)
            {
                Logger.Main.Error(exception);
                return false;
            }
        }

        public override double GetCurrentTrailingStopPrice()
        {
            try
            {
                // NaN means there is no trailing stop, and the same value is returned when reading
                // the price throws.
                if (trailingStop == null) return double.NaN;
                return trailingStop.LastOrderPrice;

            }
            catch (Exception exception)
            {
                Logger.Main.Error(exception);
                return double.NaN;
            }
        }
    }
}
