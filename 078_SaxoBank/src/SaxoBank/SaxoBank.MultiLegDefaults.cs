/*
 * Builds default multi-leg orders, tick sizes, aggregated open positions, pending orders and
 * symbol checks for the SaxoBank data feed. A MultiLegSymbol is enumerated as pairs of leg symbol
 * (Key) and numeric leg ratio (Value), and most methods combine per-leg results from leg-level
 * overloads or the OpenPositionRecord.Instances cache. GetDefaultOrder builds on
 * GetDefaultMarketOrder, and RoundTick builds on GetMinTick. The async position query runs the
 * synchronous one on a task and passes its result to AsyncOperator under the Guid it returns.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DataFeed;
using RestSharp;
using zalneBex;
using beeUI;
using SaxoBank.Resources.Controls.AccountDetails;
namespace SaxoBank
{
    public partial class SaxoBank : IDataFeed
    {
        public MultiLegOrderRequest GetDefaultMarketOrder(MultiLegSymbol Selection, double Quantity)
        {
            if (Selection == null)
            {
                if (this.Logger != null)
                {
                    this.Logger.Warn("Simple market order");
                }
                return null;
            }
            // Rejects infinite, NaN or effectively zero quantities, because the quantity's sign
            // picks the side and its magnitude becomes the order size.
            if (double.IsInfinity(Quantity) || double.IsNaN(Quantity) || Math.Abs(Quantity) < double.Epsilon)
            {
                if (this.Logger != null)
                {
                    this.Logger.Warn(string.Format("Selected quantity is {0:#,0.###}.", Quantity));
                }
                return null;
            }
            var order = new MarketOrderDraft();
            order.SymbolSelection = null;
            order.MultiLeg = Selection;
            // The signed quantity sets the side, so -5 becomes a Sell of 5.
            order.Side = ((Quantity > 0) ? Side.Buy : Side.Sell);
            order.Quantity = Math.Abs(Quantity);
            order.BrokerOrderType = PlaceableOrderType.Market.ToString();
            // DateTime.MaxValue is the expiration used for this market draft.
            order.ExpirationDate = DateTime.MaxValue;
            return order;
        }
        public MultiLegOrderRequest GetDefaultOrder(MultiLegSymbol Selection, double Quantity, double LimitPrice, double currentPrice, DataFeed.OrderType OrderType)
        {
            // The price is applied after the market draft is built, so the side and quantity rules
            // of GetDefaultMarketOrder hold here too.
            var order = GetDefaultMarketOrder(Selection, Quantity);
            SetOrderPrice(order, currentPrice, LimitPrice, OrderType);
            return order;
        }
        public double RoundTick(MultiLegSymbol Selection, double Price)
        {
            double tick = GetMinTick(Selection, Price);
            // Rounds to the nearest multiple of the tick; with tick 0.01, 1.237 gives
            // Math.Round(123.7) = 124, then 1.24. Math.Round uses banker's rounding at exact
            // midpoints.
            return Math.Round(Price / tick) * tick;
        }
        public double GetMinTick(MultiLegSymbol Selection, double Price)
        {
            if (Selection == null)
            {
                // A null or empty selection falls back to a fixed tick of 0.001.
                return 0.001;
            }
            if (Selection.Count < 1)
            {
                return 0.001;
            }
            var result = double.PositiveInfinity;
            foreach (var sel in Selection)
            {
                // Takes the finest tick across all legs, using the absolute price for each leg
                // lookup; leg ticks of 0.05 and 0.01 give 0.01.
                result = Math.Min(result, GetMinTick(sel.Key, Math.Abs(Price)));
            }
            return result;
        }
        public BookSettingsControl GetAdditionalDOMControl(MultiLegSymbol symbol)
        {
            return null;
        }
        public List<string> GetKIDs(MultiLegOrderRequest Request)
        {
            return null;
        }
        public OpenPosition GetOpenPositionByMultiLegSymbol(MultiLegSymbol Selection)
        {
            if (Selection == null)
                return OpenPosition.Empty;
            if (Selection.Count < 1)
            {
                return OpenPosition.Empty;
            }
            List<double> ratio = new List<double>();
            HashSet<int> direction = new HashSet<int>();
            double averagePrice = 0;
            // Divides each leg's held quantity by its ratio to get how many combination units that
            // leg supports, and adds up the average prices weighted by the ratios.
            foreach (var sel in Selection)
            {
                // A skipped leg adds no ratio, so the count check after the loop turns it into an
                // empty position.
                if (sel.Key == null)
                    continue;
                if (sel.Value == 0)
                    continue;
                OpenPositionRecord record;
                // If any leg has no cached position record, the whole combination is treated as
                // not held.
                if (!OpenPositionRecord.Instances.TryGetValue(BuildSymbolKey(sel.Key), out record))
                {
                    return OpenPosition.Empty;
                }
                if (record == null || record.GetOpenPosition() == null)
                {
                    return OpenPosition.Empty;
                }
                var v = record.GetOpenPosition().Quantity / sel.Value;
                ratio.Add(v);
                direction.Add(System.Math.Sign(v));
                averagePrice += record.GetOpenPosition().AveragePrice * sel.Value;
            }
            // Every leg must have contributed a ratio, and all ratios must share one nonzero sign.
            if (ratio.Count != Selection.Count)
                return OpenPosition.Empty;
            if (direction.Count != 1)
                return OpenPosition.Empty;
            var dir = direction.FirstOrDefault();
            if (dir == 0)
                return OpenPosition.Empty;
            if (dir == int.MinValue)
                return OpenPosition.Empty;
            if (dir == int.MaxValue)
                return OpenPosition.Empty;
            // Returns the signed number of complete units held. For leg ratios 1 and -2 with
            // positions 10 and -16, the per-leg ratios are 10 and 8, and the result is 8.
            var result = dir * ratio.Select(x => Math.Abs(x)).Min();
            return new OpenPosition()
            {
                Quantity = result,
                AveragePrice = averagePrice
            };
        }
        public Guid GetOpenPositionByMultiLegSymbolAsync(MultiLegSymbol Selection, OnGetOpenPositionBySymbolAsyncCompletedDelegate onCompleted)
        {
            // The Guid goes back to the caller at once and is packed with the result, so the
            // caller can match the later callback to this request.
            var key = Guid.NewGuid();
            Task.Factory.StartNew(() =>
            {
                OpenPosition result;
                if (Selection == null)
                    result = OpenPosition.Empty;
                else
                    result = GetOpenPositionByMultiLegSymbol(Selection);
                IDictionary<string, object> args = new Dictionary<string, object>();
                args.Add("key", key);
                args.Add("onCompleted", onCompleted);
                args.Add("result", result);
                AsyncOperator.AppendCallback(args);
            });
            return key;
        }
        public List<SingleRealMarketOrder> GetPendingOrders(MultiLegSymbol Selection)
        {
            var result = new List<SingleRealMarketOrder>();
            if (Selection == null)
                return result;
            // Keeps only pending top-level orders with a symbol and a child list, where at least
            // one child is not a SingleRealMarketOrder or has a null Request. The request must be
            // multi-leg with an identifier equal to the selection's.
            foreach (var order in orders)
            {
                var mlorder = order.Value as SingleRealMarketOrder;
                if (mlorder == null)
                    continue;
                if (!mlorder.IsPending)
                    continue;
                if (mlorder.ParentOrder != null)
                    continue;
                if (mlorder.Symbol == null)
                    continue;
                if (mlorder.Childs == null)
                    continue;
                if (!mlorder.Childs.Any(x => (x as SingleRealMarketOrder)?.Request == null))
                    continue;
                var orq = mlorder.Request as MultiLegOrderRequest;
                if (orq == null)
                    continue;
                if (orq.MultiLeg == null)
                    continue;
                if (orq.MultiLeg.Identifier != Selection.Identifier)
                    continue;
                result.Add(mlorder);
            }
            return result;
        }
        public bool IsValidSymbol(MultiLegSymbol Selection)
        {
            if (Selection == null)
                return false;
            if (Selection.Count < 1)
                return false;
            // Symbols that belong to another data feed are rejected.
            if (Selection.DataFeed != this)
                return false;
            foreach (var sel in Selection)
            {
                // Legs with a null symbol are skipped, but a zero ratio or a leg that cannot be
                // used in multi-leg orders makes the whole selection invalid.
                if (sel.Key == null)
                    continue;
                if (sel.Value == 0)
                    return false;
                if (!sel.Key.CanBeUsedInMultiLeg)
                    return false;
            }
            return true;
        }
    }
}
