using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using DataFeed;
using zalneBex;
using beeUI;
using SaxoBank.Resources;
using SaxoBank.Resources.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using System.Windows.Forms;
using renlaVel;
using Newtonsoft.Json;
using calneVo;
using Newtonsoft.Json.Linq;
using beeSettings;

namespace SaxoBank
{
    using SymbolSelection = DataFeed.SymbolSelection;
    /// <summary>
    /// Represents the SaxoBank implementation of IDataFeedBase
    /// </summary>
    public partial class SaxoBank : IDataFeed
    {
        #region IDataFeedBase Members
        

        #region OpenPositions

        /// <summary>
        /// Gets an open position by SymbolSelection
        /// </summary>
        /// <param name="Selection">The SymbolSelection of the open position to get</param>
        /// <returns>The open position that is associated with the passed in SymbolSelection. If no open position is associated with the passed in SymbolSelection, returns OpenPosition.Empty</returns>
        public OpenPosition GetOpenPositionBySymbol(SymbolSelection Selection)
        {
            if (Selection == null)
            {
                return OpenPosition.Empty;
            }

            object id = BuildSymbolKey(Selection);
            // A missing key leaves the record null, which falls through to OpenPosition.Empty
            // below.
            if (!OpenPositionRecord.Instances.TryGetValue(id as string, out OpenPositionRecord record))
            {
                record = null;
            }

            if (record == null)
            {
                return OpenPosition.Empty;
            }

            return record.GetOpenPosition();
        }

        /// <summary>
        /// Gets an open position by SymbolSelection Asynchronously
        /// </summary>
        /// <param name="Selection">The SymbolSelection of the open position to get</param>
        /// <param name="onCompleted">The method to call when the open position has been retrieved</param>
        /// <returns>The id of the request</returns>
        public Guid GetOpenPositionBySymbolAsync(SymbolSelection Selection, OnGetOpenPositionBySymbolAsyncCompletedDelegate onCompleted)
        {
            Guid id = Guid.NewGuid();

            Task t = new Task(() =>
            {
                var position = this.GetOpenPositionBySymbol(Selection);

                // The callback is marshalled to the main thread so handlers can update the UI. The
                // returned id lets the caller match the callback to its request.
                Globals.BeginInvokeMainThread(new Action(() => { onCompleted(this, id, position); }));
            });

            t.Start();

            return id;
        }

        /// <summary>
        /// Gets all symbols that have an open position
        /// </summary>
        /// <returns>All symbols that have an open position</returns>
        public List<SymbolSelection> GetSymbolsWithOpenPosition()
        {
            var result = new List<SymbolSelection>();

            // Enumerating the shared Instances collection may run on a background task while other
            // code changes it.
            foreach (var kvp in OpenPositionRecord.Instances)
            {
                if (kvp.Value == null) continue;

                if (kvp.Value.GetSymbol3() == null) continue;

                // Quantities within double.Epsilon of zero are treated as flat and left out.
                if (kvp.Value.GetOpenPosition() == null || Math.Abs(kvp.Value.GetOpenPosition().Quantity) < double.Epsilon) continue;

                // The account string is written back onto the shared symbol object that the record
                // returns, so callers see the updated account.
                if (kvp.Value.GetSymbol3().BrokerOrderParameters != null)
                {
                    kvp.Value.GetSymbol3().BrokerOrderParameters.Account = GetAccountString(kvp.Value.GetSymbol3().BrokerOrderParameters);
                }
                
                result.Add(kvp.Value.GetSymbol3());
            }

            return result;
        }

        /// <summary>
        /// Gets all symbols that have an open position asynchronously
        /// </summary>
        /// <param name="onCompleted">The method to call when the symbols have been retrieved</param>
        /// <returns>The id of the request</returns>
        public Guid GetSymbolsWithOpenPositionAsync(OnGetSymbolsWithOpenPositionCompletedDelegate onCompleted)
        {
            var g = Guid.NewGuid();

            Task t = new Task(() =>
            {
                var temp = this.GetSymbolsWithOpenPosition();
                Globals.BeginInvokeMainThread(new Action(() => { onCompleted(this, g, temp); }));
            });

            t.Start();
            return g;
        }

        /// <summary>
        /// Gets all open positions that are associated with the current Account asynchronously
        /// </summary>
        /// <param name="onCompleted">The method to call when the open positions are returned</param>
        /// <returns>The id of the request</returns>
        public Guid GetAllOpenPositionsAsync(OnGetAllOpenPositionsAsyncCompletedDelegate onCompleted)
        {
            var requestId = Guid.NewGuid();

            Task task = new Task(() =>
            {
                SymbolSelection[] selections = this.GetSymbolsWithOpenPosition().ToArray();
                if (selections.Length == 0)
                {
                    // Unlike the other async methods, results are sent to the async thread pool
                    // rather than the main thread, so the callback must not touch UI controls
                    // directly.
                    Task.Run(()=>
                    {
                        // The positions argument is null when nothing is open, not an empty dictionary.
                        onCompleted(this, requestId, null);
                    });
                    return;
                }

                var positions = new ConcurrentDictionary<SymbolSelection, OpenPosition>();

                for (int i = 0; i < selections.Length; i++)
                {
                    var selection = selections[i];

                    OpenPosition position = this.GetOpenPositionBySymbol(selection);
                    // Reference comparison with the Empty sentinel, so a position can drop out
                    // between listing and lookup and be skipped.
                    if (position == OpenPosition.Empty)
                        continue;

                    positions[selection] = position;
                }

                Task.Run(() => { onCompleted(this, requestId, positions); });
            });

            task.Start();
            return requestId;
        }


        /// <summary>
        /// Reads one cached fill's signed amount and open price. Returns false, with both outputs
        /// left as NaN only when a field is null, when a fill is null, zero-sized, zero-priced or
        /// has a closed, closing or squared status. A fill with no status counts as open.
        /// </summary>
        private static bool TryGetAmountAndPrice(KeyValuePair<string, CacheEntry> entry, out double amount, out double price)
        {
            price = amount = Double.NaN;
            if (entry.Value == null)
            {
                return false;
            }
            if (entry.Value.GetPosition() == null)
            {
                return false;
            }
            if (entry.Value.GetPosition().PositionBase == null)
            {
                return false;
            }
            if (entry.Value.GetPosition().PositionBase.Amount == null)
                return false;
            if (entry.Value.GetPosition().PositionBase.OpenPrice == null)
                return false;
            amount = (double)(entry.Value.GetPosition().PositionBase.Amount.Value);
            price = (double)(entry.Value.GetPosition().PositionBase.OpenPrice.Value);
            if (Math.Abs(amount) < double.Epsilon)
                return false;
            if (Math.Abs(price) < double.Epsilon)
                return false;
            var status = entry.Value.GetPosition().PositionBase.Status;
            if (!status.HasValue)
                return true;
            switch (status.Value)
            {
                case PositionStatus.Closed:
                case PositionStatus.Closing:
                case PositionStatus.Square:
                case PositionStatus.SquaredAndClosed:
                    return false;
                default:
                    return true;
            }
        }
        /// <summary>
        /// A cache entry matches only when security type, local symbol and account are all equal. A
        /// null BrokerOrderParameters on either side never matches, even when both are null.
        /// </summary>
        private static bool MatchesSymbol(KeyValuePair<string, CacheEntry> entry, SymbolSelection selection)
        {
            if (selection == null)
            {
                return false;
            }
            if (entry.Value == null)
            {
                return false;
            }
            if (entry.Value.GetSymbol2() == null)
            {
                return false;
            }
            if (entry.Value.GetSymbol2().SecurityType != selection.SecurityType)
            { return false; }
            if (entry.Value.GetSymbol2().LocalSymbol != selection.LocalSymbol)
            { return false; }
            if (selection.BrokerOrderParameters == null)
                return false;
            if (entry.Value.GetSymbol2().BrokerOrderParameters == null)
                return false;
            if (entry.Value.GetSymbol2().BrokerOrderParameters.Account != selection.BrokerOrderParameters.Account)
            { return false; }
            return true;
        }
        /// <summary>
        /// Walks the fills in key order, oldest first by DateTime, because the averaging depends on
        /// order. Returns false only for a null dictionary; an empty or all-skipped dictionary
        /// returns true with zero totals.
        /// </summary>
        private static bool TryComputeTotals(SortedDictionary<DateTime, CacheEntry> positions, out double amount, out double price, out double profitLoss)
        {
            price = amount = profitLoss = 0D;
            if (positions == null)
            {
                return false;
            }
            foreach (var v in positions)
            {
                if (v.Value == null)
                    continue;
                if (v.Value.GetPosition() == null)
                    continue;
                if (v.Value.GetPosition().PositionBase == null)
                    continue;
                if (v.Value.GetPosition().PositionBase.Amount == null)
                    continue;
                if (v.Value.GetPosition().PositionBase.OpenPrice == null)
                    continue;
                var x = (double)(v.Value.GetPosition().PositionBase.Amount.Value);
                var y = (double)(v.Value.GetPosition().PositionBase.OpenPrice.Value);

                if (Math.Abs(x) < double.Epsilon)
                    continue;
                if (Math.Abs(y) < double.Epsilon)
                    continue;
                // Profit or loss is summed for every usable fill, including fills that reduce or
                // close the position. A fill without a PositionView adds no profit or loss.
                if (v.Value.GetPosition().PositionView != null && v.Value.GetPosition().PositionView.ProfitLossOnTrade != null)
                {
                    profitLoss += (double)(v.Value.GetPosition().PositionView.ProfitLossOnTrade.Value);
                }

                // A zero running amount, either at the start or after a flatten, seeds the amount
                // and price from this fill.
                if (Math.Abs(amount) < double.Epsilon)
                {
                    amount = x;
                    price = y;
                    continue;
                }

                // A fill is reducing when its sign is opposite to the running amount. For example,
                // a running amount of 100 followed by a fill of -30 is reducing.
                bool reducing = amount > 0 ? x < 0 : x > 0;
                if (reducing)
                {
                    // An equal-sized opposite fill flattens the position. Price is reset so the
                    // next fill starts a fresh average at line 276.
                    if (Math.Abs(Math.Abs(x) - Math.Abs(amount)) < double.Epsilon)
                    {
                        price = 0;
                        amount = 0;
                        continue;
                    }

                    // A partial reduction keeps the existing average price. For example, 100 at 10
                    // followed by -30 leaves 70 at 10.
                    if (Math.Abs(x) < Math.Abs(amount))
                    {
                        amount = amount + x;
                        continue;
                    }

                    // The fill is larger than the open amount, so the position flips side. The
                    // remainder takes the new fill's price, so 100 at 10 followed by -150 at 12
                    // gives -50 at 12.
                    amount = amount + x;
                    price = y;
                    continue;
                }

                // Adding to the same side takes a size-weighted average. For example, 100 at 10
                // plus 50 at 13 gives 150 at 11.
                var weighted = amount * price + x * y;
                amount = amount + x;
                price = weighted / amount;
            }

            return true;
        }

        /// <summary>
        /// The key has the form SecurityType_LocalSymbol_Account, with an empty account part when
        /// there are no broker parameters. It must stay in step with the keys in
        /// OpenPositionRecord.Instances, or lookups will miss.
        /// </summary>
        internal static string BuildSymbolKey(SymbolSelection selection)
        {
            if (selection == null)
            {
                return string.Empty;
            }
            return string.Format("{0}_{1}_{2}", selection.SecurityType, selection.LocalSymbol,
                selection.BrokerOrderParameters == null
                    ? string.Empty
                    : selection.BrokerOrderParameters.Account);
        }
        #endregion
        #endregion
    }
}
