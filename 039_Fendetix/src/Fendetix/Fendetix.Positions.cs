/*
 * Implements the position, account, subscription and order members of this feed's IDataFeed
 * interface. Open positions are looked up in positionStore.PositionItems by symbol, kept only when
 * their direction is buy or sell, and turned into OpenPosition values. Each async variant starts
 * the matching synchronous method on a task, returns a new request Guid at once and hands the
 * result to the caller's callback. Account strings are built from the BrokerOrderParameters of
 * each market cache's selection and parsed back into BrokerOrderParameters. The multi-leg
 * subscription, DOM, tick and order members do nothing, echo their input, report NOT_CONNECTED or
 * return failure.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using App.Trading;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using renlaVel;
using zalneBex;
using beeSettings;

namespace Fendetix
{
    public partial class Fendetix : IDataFeed
    {
        #region Open positions

        /// <summary>
        /// Returns OpenPosition.Empty for a null selection, a missing store, an empty symbol, an
        /// unknown symbol, or a position whose direction is not buy or sell in any letter case.
        /// </summary>
        public OpenPosition GetOpenPositionBySymbol(SymbolSelection Selection)
        {
            if (Selection == null)
            {
                return OpenPosition.Empty;
            }

            if (positionStore.PositionItems == null)
            {
                return OpenPosition.Empty;
            }

            if (string.IsNullOrEmpty(Selection.Symbol))
            {
                return OpenPosition.Empty;
            }

            if (!positionStore.PositionItems.TryGetValue(Selection.Symbol, out var pi))
            {
                pi = null;
            }

            // This covers both a failed lookup and a symbol that is stored with a null value.
            if (pi == null)
            {
                return OpenPosition.Empty;
            }

            // The null-conditional ToLower turns a missing Direction into null, so such a position
            // fails the buy/sell test below.
            var direction = pi.Direction?.ToLower();
            var kind = pi.Kind?.ToLower();

            if (direction != "buy" && direction != "sell")
            {
                return OpenPosition.Empty;
            }

            var ret = new OpenPosition
            {
                ProfitLoss = pi.FloatingProfitLossUSD.GetValueOrDefault(),
                AveragePrice = pi.AveragePrice.GetValueOrDefault(),
            };

            // For futures, Size is read as an amount in the second currency, and the quantity
            // comes from dividing it by the average price. For example, Size 1000 at AveragePrice
            // 50000 gives Quantity 0.02. If there is no average price, Quantity keeps its default
            // value.
            if (kind == "future")
            {
                if (pi.AveragePrice.HasValue)
                {
                    ret.Quantity = pi.Size.GetValueOrDefault() / pi.AveragePrice.Value;
                }

                ret.QuantitySecondCurrency = pi.Size;
            }
            else
            {
                // For other kinds, Size is already the quantity, and the USD average price is
                // reported as the second-currency price.
                ret.Quantity = pi.Size.GetValueOrDefault();
                ret.AveragePriceSecondCurrency = pi.AveragePriceUSD;
            }

            ret.BrokerParameters = BrokerOrderParameters.CreateCopyOrEmpty(Selection.BrokerOrderParameters);
            return ret;
        }

        /// <summary>
        /// The Guid is returned without waiting for the task, so onCompleted can run on a pool
        /// thread before or after the caller receives the id. The callback is the only way the
        /// position reaches the caller.
        /// </summary>
        public Guid GetOpenPositionBySymbolAsync(SymbolSelection Selection, OnGetOpenPositionBySymbolAsyncCompletedDelegate onCompleted)
        {
            Guid requestId = Guid.NewGuid();

            Task.Factory.StartNew(() =>
            {
                OpenPosition position = GetOpenPositionBySymbol(Selection);
                onCompleted(this, requestId, position);
            });

            return requestId;
        }

        public List<SymbolSelection> GetSymbolsWithOpenPosition()
        {
            var ret = new List<SymbolSelection>();

            var openPositions = positionStore.PositionItems;
            if (openPositions == null)
            {
                return ret;
            }

            // Dictionary keys are ignored. Each position is matched to a selection through its
            // InstrumentName, and positions with no known selection are skipped. Two positions
            // with the same instrument would add that selection twice.
            foreach (var pair in openPositions)
            {
                var position = pair.Value;

                if (position == null)
                {
                    continue;
                }

                var direction = position.Direction?.ToLower();
                if (direction != "buy" && direction != "sell")
                {
                    continue;
                }

                if (!SymbolSelections.TryGetValue(position.InstrumentName, out var selection))
                {
                    selection = null;
                }

                if (selection != null)
                {
                    ret.Add(selection);
                }
            }

            return ret;
        }

        public Guid GetSymbolsWithOpenPositionAsync(OnGetSymbolsWithOpenPositionCompletedDelegate onCompleted)
        {
            Guid requestId = Guid.NewGuid();

            Task.Factory.StartNew(() =>
            {
                var result = GetSymbolsWithOpenPosition();
                onCompleted(this, requestId, result);
            });

            return requestId;
        }

        /// <summary>
        /// Works the same way as the other async wrappers: a request id is returned at once and the
        /// callback gets the result of GetAllOpenPositions from a task.
        /// </summary>
        public Guid GetAllOpenPositionsAsync(OnGetAllOpenPositionsAsyncCompletedDelegate onCompleted)
        {
            Guid requestId = Guid.NewGuid();

            Task.Factory.StartNew(() =>
            {
                var result = GetAllOpenPositions();
                onCompleted(this, requestId, result);
            });

            return requestId;
        }

        #endregion

        #region Accounts

        public AccountsDetailsControl GetAccountDetailsControl()
        {
            // A new control is built on every call from the current client and market caches.
            return new AccountsTabsControl(client, GetMarketCaches());
        }

        public List<string> GetAccounts(string deposit)
        {
            // The deposit argument is not used, so every known account string is returned.
            return GetAllAccountStrings();
        }

        public string GetAccountString(BrokerOrderParameters parameters)
        {
            // Produces "FEEDNAME [Name] Account". A null argument gives an empty string, not null.
            return parameters != null ? $"{DATAFEED_NAME} [{parameters.Name}] {parameters.Account}" : string.Empty;
        }

        public List<string> GetAllAccountStrings()
        {
            var list = new List<string>();

            // Caches whose value, selection or broker parameters are null are skipped, so each
            // listed account has usable parameters.
            foreach (var pair in GetMarketCaches())
            {
                if (pair.Value == null)
                {
                    continue;
                }

                if (pair.Value.Selection == null)
                {
                    continue;
                }

                if (pair.Value.Selection.BrokerOrderParameters == null)
                {
                    continue;
                }

                list.Add(GetAccountString(pair.Value.Selection.BrokerOrderParameters));
            }

            // Sorts with the default string comparer, so the order follows the account string
            // text.
            list.Sort();
            return list;
        }

        public List<BrokerOrderParameters> GetAllAccounts()
        {
            var list = new List<BrokerOrderParameters>();

            foreach (var pair in GetMarketCaches())
            {
                if (pair.Value == null)
                {
                    continue;
                }

                if (pair.Value.Selection == null)
                {
                    continue;
                }

                if (pair.Value.Selection.BrokerOrderParameters == null)
                {
                    continue;
                }

                list.Add(pair.Value.Selection.BrokerOrderParameters);
            }

            // Sorted by GetAccountKey rather than by the display string.
            return list.OrderBy(GetAccountKey).ToList();
        }

        public BrokerOrderParameters GetBrokerOrderParametersFromAccountString(string accountString)
        {
            if (string.IsNullOrEmpty(accountString))
            {
                return null;
            }

            // Removes the feed name prefix written by GetAccountString, so "Name [label] account"
            // becomes "label] account". The following check then compares the label with the feed
            // name, so only a label equal to DATAFEED_NAME is accepted.
            accountString = accountString.Replace($"{DATAFEED_NAME} [", string.Empty);

            // Worked example with feed name F: "F [F] Main 123" becomes "F] Main 123" after the
            // replace, then splits into "F" and " Main 123". The label "F" passes the check below.
            var data = accountString.Split(']');
            if (data == null)
            {
                return null;
            }

            if (data.Length < 2)
            {
                return null;
            }

            if (data[0].Trim() != DATAFEED_NAME)
            {
                return null;
            }

            // "Main 123" gives Name "Main" and Account "123". Tokens after the second are dropped,
            // and a double space yields an empty Account.
            data = data[1].Trim().Split(' ');
            if (data == null)
            {
                return null;
            }

            if (data.Length < 2)
            {
                return null;
            }

            return new BrokerOrderParameters
            {
                Name = data[0].Trim(),
                Account = data[1].Trim()
            };
        }

        #endregion

        #region Subscription

        /// <summary>
        /// No subscription is made. onComplete is called at once, on the caller's thread, with
        /// NOT_CONNECTED, and withPreciseVolume and withCache are ignored.
        /// </summary>
        public void Subscribe(MultiLegSymbol Selection, bool withPreciseVolume = true, bool withCache = true, OnMultiLegSubscriptionCompletedDelegate onComplete = null)
        {
            if (onComplete != null)
            {
                onComplete(Selection, SubscriptionConnectionResult.NOT_CONNECTED);
            }
        }

        public void UnSubscribe(MultiLegSymbol Selection)
        {
        }

        /// <summary>
        /// As with Subscribe, no depth feed starts and the callback gets NOT_CONNECTED at once.
        /// </summary>
        public void SubscribeMarketDepth(MultiLegSymbol Selection, int numRows, OnMultiLegSubscriptionCompletedDelegate onComplete = null)
        {
            if (onComplete != null)
            {
                onComplete(Selection, SubscriptionConnectionResult.NOT_CONNECTED);
            }
        }

        public void UnSubscribeMarketDepth(MultiLegSymbol Selection)
        {
        }

        public void RestartSubscription(MultiLegSymbol Selection)
        {
        }

        public void RestartMarketDepth(MultiLegSymbol Selection)
        {
        }

        #endregion

        #region Misc

        public FrmBaseDOM CreateDOM(MultiLegSymbol symbol, double last)
        {
            // No DOM window is provided, so callers receive null.
            return null;
        }

        /// <summary>
        /// The price comes back unchanged because no tick size is applied; GetPrevTick does the
        /// same.
        /// </summary>
        public double GetNextTick(MultiLegSymbol selection, double price)
        {
            return price;
        }

        public double GetPrevTick(MultiLegSymbol selection, double price)
        {
            return price;
        }

        public void QuoteRequest(MultiLegSymbol Selection)
        {
        }

        #endregion

        #region Orders

        /// <summary>
        /// Every request is rejected, with OrderID set to Guid.Empty and a fixed error text.
        /// </summary>
        public bool PlaceOrder(MultiLegOrderRequest Request, out Guid OrderID, out string Error)
        {
            OrderID = Guid.Empty;
            Error = "Unsupported request";
            return false;
        }

        #endregion
    }
}
