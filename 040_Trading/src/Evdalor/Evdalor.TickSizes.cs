/*
 * Answers tick-size and symbol queries for the data feed and owns its market data socket. Each
 * tick calculation starts in GetMinTick, which the next, previous and rounding methods all call,
 * so a change there moves every price step. GetMinTick tries the selection's multi-level tick map
 * first, then cached snapshot levels keyed by TickID, then the import contract size, and falls
 * back to 0.001. Multi-leg symbols always get 0.001. The socket field is shared by the
 * subscription methods, which do nothing while it is null, and each new socket gets quote and
 * depth handlers in StartDatafeedSocket.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using NextLib;

using calneVo;

using DataFeed;
using SymbolManagerConnector2;
using Evdalor.Resources;

using beeUI;
using zalneBex;
using DevComponents.Editors.ExpressionEditor;
using renlaVel;
using Evdalor.Controls;
using Trading.Helpers;

namespace Evdalor
{
    public partial class Evdalor : IDataFeed
    {
        #region Query Market

        public double GetMinTick( DataFeed.SymbolSelection Selection, double Price )
        {
            // A null selection gets the 0.001 default rather than an exception, so callers can ask
            // before a symbol is chosen.
            if (Selection == null)
                return 0.001;
            // A tick map takes priority over the cached levels and the contract size.
            if (Selection.TicksMap != null)
                return GetMinMultiLevelTick( Selection, Price );

            if (!MarketCache.PointsByKey.TryGetValue( Selection.TickID, out List<PriceSnapshot> levels ))
                levels = null;

            // With no cached levels, the import contract size is used as the tick when it passes
            // the price validity check.
            if (levels == null)
            {
                if (ChartDataSource.IsValidPriceValue( Selection.ImportContractSize ))
                    return Selection.ImportContractSize;
                return 0.001;
            }

            // Each snapshot acts as a price band: Bid is the inclusive lower bound, Ask the
            // exclusive upper bound, and Last the tick. For example, with one band Bid 0, Ask 10
            // and Last 0.01, price 5 gives 0.01, while price 10 fails the Ask test and ends at
            // 0.001.
            foreach (PriceSnapshot t in levels)
            {
                if (t == null)
                    continue;
                if (t.Bid > Price)
                    continue;
                if (t.Ask <= Price)
                    continue;

                return t.Last;
            }

            // Reached when no band contains the price, including when the list is empty.
            return 0.001;
        }

        public double GetMinTick(DataFeed.MultiLegSymbol Selection, double Price)
        {
            return 0.001;
        }

        public double GetNextTick(SymbolSelection selection, double price)
        {
            var minTick = GetMinTick(selection, price);
            // The price is first snapped to the tick grid and then moved up by one tick, so the
            // result lies on the grid.
            return price.RoundTick(minTick) + minTick;
        }

        public double GetNextTick(MultiLegSymbol selection, double price)
        {
            var minTick = GetMinTick(selection, price);
            return price.RoundTick(minTick) + minTick;
        }

        public double GetPrevTick(SymbolSelection selection, double price)
        {
            var minTick = GetMinTick(selection, price);
            // This is the mirror of GetNextTick: the price is snapped to the grid and then moved
            // down one tick.
            var modVal = price.RoundTick(minTick);
            return modVal - minTick;
        }

        public double GetPrevTick(MultiLegSymbol selection, double price)
        {
            var minTick = GetMinTick(selection, price);
            return price.RoundTick(minTick) - minTick;
        }

        public int GetSubscribedCount()
        {
            if (m_datafeedSocket == null)
                return 0;
            return m_datafeedSocket.SymbolCount();
        }

        public void QuoteRequest( DataFeed.SymbolSelection Selection )
        {
        }

        public void QuoteRequest(DataFeed.MultiLegSymbol Selection)
        {
        }

        /// <summary>
        /// Both restart methods only remove the symbol from the socket. They add nothing back here.
        /// </summary>
        public void RestartMarketDepth( DataFeed.SymbolSelection Selection )
        {
            if (m_datafeedSocket == null)
                return;
            if (Selection == null)
                return;

            m_datafeedSocket.RemoveSymbol( Selection.Symbol );
        }

        public void RestartMarketDepth(DataFeed.MultiLegSymbol Selection)
        {
        }

        public void RestartSubscription(DataFeed.SymbolSelection Selection)
        {
            if (m_datafeedSocket == null)
                return;
            if (Selection == null)
                return;

            m_datafeedSocket.RemoveSymbol( Selection.Symbol );
        }

        public void RestartSubscription(MultiLegSymbol Selection)
        {

        }

        public double RoundTick( DataFeed.SymbolSelection Selection, double Price )
        {
            double adjusted = GetMinTick( Selection, Price );
            Price = Price.RoundTick( adjusted );

            return Price;
        }
        
        public double RoundTick(DataFeed.MultiLegSymbol Selection, double Price)
        {
            double adjusted = GetMinTick(Selection, Price);
            Price = Price.RoundTick(adjusted);

            return Price;
        }
        #endregion

        #region Datafeed Socket

        private void StartDatafeedSocket( int port )
        {
            // An existing socket is disposed before it is replaced, so only one socket is ever
            // held.
            if (m_datafeedSocket != null)
                StopDatafeedSocket();
            m_datafeedSocket = new MarketDataFeed( this, port );
            m_datafeedSocket.AddNewQuote( new DataFeed.NewQuoteHandler( OnQuoteReceived ) );
            m_datafeedSocket.AddDepthUpdated( new DataFeed.UpdateMarketDepthHandler( OnDepthReceived ) );
        }

        private void StopDatafeedSocket()
        {
            if (m_datafeedSocket != null)
                m_datafeedSocket.Dispose();
            m_datafeedSocket = null;
        }

        private void ReconnectDatafeedSocket()
        {
            // The field is cleared before StartDatafeedSocket is called. Otherwise that call would
            // dispose the old socket before its state is copied and its channel is reused.
            var temp = m_datafeedSocket;
            if (temp != null)
            {
                m_datafeedSocket = null;
                StartDatafeedSocket(temp.GetChannel());
                m_datafeedSocket.CopyFrom(temp);
                temp.Dispose();
            }
        }
        #endregion

        public int CompareOrderSymbols(SymbolSelection s1, SymbolSelection s2)
        {
            // Compare at symbol level first
            var compare = CompareRealtimeSymbols(s1, s2);
            // Reaching past this check with compare 0 means both selections are non-null, because
            // a single null already gave a nonzero result.
            if (compare != 0 || s1 == null)
                return compare;

            // If there is no broker data or the same broker then check at Order symbol level
            if (s1.BrokerOrderParameters == null && s2.BrokerOrderParameters == null)
                return 0;
            // A selection without broker parameters sorts after one that has them, just as null
            // selections sort last.
            if (s1.BrokerOrderParameters == null)
                return 1;
            if (s2.BrokerOrderParameters == null)
                return -1;

            return String.Compare(s1.BrokerOrderParameters.Account, s2.BrokerOrderParameters.Account);
        }

        public int CompareRealtimeSymbols(SymbolSelection s1, SymbolSelection s2)
        {
            if (s1 == null && s2 == null)
            {
                return 0;
            }
            else if (s1 == null)
            {
                return 1;
            }
            else if (s2 == null)
            {
                return -1;
            }

            // Selections are ordered by data feed name first and by identifier second.
            var compare = String.Compare(s1.DataFeed, s2.DataFeed);
            if (compare != 0)
                return compare;

            return String.Compare(s1.Identifier, s2.Identifier);
        }

        public bool EditSymbol(SymbolSelection Selection)
        {
            return false;
        }

        public void FillInfoFutureBlock(ctlInfoFutureBlock control)
        {
        }

        public Dividends GetDividends(SymbolSelection symbol)
        {
            return null;
        }
        
        public IList<DataFeed.SymbolSelection> GetFuturesChain(DataFeed.SymbolSelection selection, bool ignoreCache = false)
        {
            if (selection == null)
                return null;
            if (string.IsNullOrEmpty(selection.Symbol))
                return null;

            List<InstrumentRecord> futures = null;
            string targetSymbol = selection.Symbol;
            // A non-empty entry in the symbol map replaces the requested symbol for the underlying
            // lookup.
            if (MarketCache.SymbolMap.TryGetValue(selection.Symbol, out string useSymbol) && !string.IsNullOrEmpty(useSymbol))
                targetSymbol = useSymbol;

            if (UNDERLYINGS_DATA.TryGetValue(targetSymbol, out EvdalorUnderlyingSearchData underlyingSymbol) && underlyingSymbol != null)
                futures = underlyingSymbol.GetFutures();

            // An unknown underlying gives an empty list, while a null or empty symbol gives null.
            if (futures == null)
                return new List<SymbolSelection>();

            List<SymbolSelection> list = new List<SymbolSelection>();
            foreach( InstrumentRecord i in futures)
            {
                // Records that cannot be converted are skipped. Each kept symbol gets its own copy
                // of the default account, or null when no default account is set.
                SymbolSelection s = GetSymbolFromAnagraphyItem( i );
                if (s == null)
                    continue;
                s.BrokerOrderParameters = m_defaultAccount?.CreateCopy();
                list.Add(s);
            }

            CtlLogin.LogCache.InfoFormat("Evdalor: Found {0} futures for symbol {1}", selection.Name, list.Count.ToString());

            return list;
        }
    }
}
