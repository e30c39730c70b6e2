/*
 * Builds an InstrumentMapper and its SelectionHolder from a Fendetix instrument, filling in the
 * symbol settings the data feed uses. The mapper and the selection hold references to each other.
 * Expiry decides the category: a dated instrument keeps category 2, and a missing or far-future
 * expiry gives category 20. In the far-future case the selection also becomes the catalog's
 * perpetual. Minimum amount, tick size and broker order parameters are set only when the
 * instrument or catalog supplies them.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;

using WebSocketSharp;
using WebSocketSharp.Net;
using DataFeed;
using beeUI;
using calneVo;
using beeHistoricalData;
using zalneBex;
using DevComponents.DotNetBar;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using System.Net.NetworkInformation;
using System.Net.Configuration;
using System.Net.Sockets;
using RestSharp;
using System.Globalization;
using Fendetix.Resources;

namespace App.Instruments
{
    internal sealed class InstrumentMapper
    {
        public global::Fendetix.FendetixInstrument Instrument;
        public DataFeed.SymbolSelection Selection;

        public static InstrumentMapper FromInstrument(global::Fendetix.FendetixInstrument instrument, SymbolCatalog catalog)
        {
            // A null instrument yields null rather than a mapper, so callers must check the
            // result.
            if (instrument == null)
                return null;

            InstrumentMapper mapper = new InstrumentMapper() { Instrument = instrument };

            SelectionHolder ss = new SelectionHolder()
            {

                DataFeed = global::Fendetix.Fendetix.DataFeedName,
                SecurityType = instrument.Kind,
                Symbol = instrument.InstrumentName,

            };
            ss.Description = instrument.InstrumentName;

            // This is the category for dated instruments; the expiry checks below may replace it
            // with 20.
            ss.CategoryID = 2;
            ss.DefaultNotionalMode = DataFeed.NotionalMode.CurrencyUnits;
            ss.Currency = instrument.BaseCurrency;
            ss.CurrencyID = DataFeed.CurrenciesList.GetCurrencyID(instrument.BaseCurrency);
            ss.SuggestedSecurityType = DataFeed.SecurityType.CRYPTO;
            ss.OrdersQuantityDecimalDigits = 6;
            ss.StrategyEngine = DataFeed.StrategyEngineType.NonConcurrent;
            ss.Mapper = mapper;
            mapper.Selection = ss;

            if (SymbolCatalog.PrimaryCurrency != null)
                ss.Exchange = SymbolCatalog.PrimaryCurrency.Exchange;

            if (instrument.ExpirationTimestamp.HasValue)
            {
                DateTime expiryDate = DateHelper2.FromUnixMilliseconds(instrument.ExpirationTimestamp.Value).ToLocalTime();
                // The year is tested after conversion to local time, so a timestamp falling in
                // year 3000 or later is treated as perpetual.
                if (expiryDate.Year < 3000)
                {
                    ss.Expiry = expiryDate;
                }
                else
                {
                    // Perpetual instruments carry a far-future expiry
                    ss.CategoryID = 20;
                    if (catalog != null && catalog.Selection != null)
                        catalog.Selection.Perpetual = ss;
                }
            }
            else
            {
                // With no expiry timestamp the category is also 20, but the catalog's perpetual
                // slot is left unchanged.
                ss.CategoryID = 20;
            }

            // Without a minimum trade amount, MinimumAmount and OrdersQuantityBlockSize keep
            // whatever the SelectionHolder starts with.
            if (instrument.MinTradeAmount.HasValue)
            {
                ss.MinimumAmount = instrument.MinTradeAmount.Value;
                ss.OrdersQuantityBlockSize = instrument.MinTradeAmount.Value;
            }
            ss.UseAmountAsQuantity = true;
            ss.QuantityFieldHint = $"{Strings.Contracts} {Strings.of} {ss.OrdersQuantityBlockSize.ToString(NumberFormatInfo.InvariantInfo)}";

            ss.QuantityFieldHint = $"#{Strings.Contracts}";

            if (catalog != null && catalog.Selection != null && catalog.Selection.BrokerOrderParameters != null)
            {
                ss.BrokerOrderParameters = BrokerOrderParameters.CreateCopyOrEmpty(catalog.Selection.BrokerOrderParameters);
            }
            
            if (instrument.TickSize.HasValue)
            {
                // The map has one entry keyed at negative infinity, the lowest double, so the
                // single tick size sits below every possible price key.
                var ticksMap = new SortedDictionary<double, double>() { { double.NegativeInfinity, instrument.TickSize.Value } };
                ss.SetTicksMap(ticksMap);
            }

            return mapper;

        }
    }
}
