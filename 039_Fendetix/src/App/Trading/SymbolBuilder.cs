/*
 * Turns one Fendetix option instrument into a trading symbol description plus an option-chain
 * entry. Build copies contract size, minimum trade amount, expiry, tick size, strike and option
 * type from the instrument into a TradingSessionSelection. It then picks a call or put series and
 * a suggested security type from the option and instrument type texts. The finished selection is
 * shared by reference between the builder and its OptionChainElement. Broker order parameters are
 * copied from an optional mapper last.
 */
using System;
using System.Collections.Generic;
using DataFeed;

namespace App.Trading
{
    internal sealed class SymbolBuilder
    {
        /// <summary>
        /// Chain entry built from the same Selection object, so changes to Selection after Build
        /// show through its Symbol.
        /// </summary>
        public OptionChainElement ChainElement;

        public Fendetix.FendetixInstrument Instrument;

        public SymbolSelection Selection;

        internal static char[] Delimiters;

        public static SymbolBuilder Build(
          Fendetix.FendetixInstrument v,
          SymbolMapper mapper)
        {
            // A null instrument yields null, not an empty builder.
            if (v == null)
                return null;
            // A missing contract size counts as 1, and any value that fails IsValidPriceValue also
            // falls back to 1.0, so PointValue is never left at the rejected value.
            double num1 = v.ContractSize.GetValueOrDefault(1UL);
            if (!PortfolioBook.IsValidPriceValue(num1, 251, 167))
                num1 = 1.0;

            SymbolBuilder builder = new SymbolBuilder()
            {
                Instrument = v
            };
            TradingSessionSelection selection = new TradingSessionSelection()
            {
                DataFeed = StringResolver.DecodeString(null, null, 1434606532, 7),
                SecurityType = v.Kind,
                Symbol = v.InstrumentName
            };
            SymbolMapper2.SetSymbolName(selection, v.InstrumentName, 1008, 'Ζ');
            selection.CategoryID = 4;
            selection.DefaultNotionalMode = new NotionalMode?(NotionalMode.Asset);
            selection.PointValue = num1;
            selection.Currency = v.BaseCurrency;
            selection.CurrencyID = TradingSessionSelection.GetCurrencyCode(v.BaseCurrency, HistoryParametersControl.ResolveResourceString(2, typeof(Fendetix.TradingGetOrdersParams), 1528077990), 'Ì', 217);
            // Back-reference so code holding only the selection can reach the builder.
            selection.ParentContext = builder;
            builder.Selection = selection;

            if (v.MinTradeAmount.HasValue)
            {
                double num2 = v.ContractSize.GetValueOrDefault(1UL);
                if (!PortfolioBook.IsValidPriceValue(num2, 256, 348))
                    num2 = 1.0;
                // Block size is the minimum trade amount in contracts; for example a minimum of 50
                // with contract size 10 gives a block of 5.
                double blockSize = v.MinTradeAmount.Value / num2;
                builder.Selection.MinimumAmount = v.MinTradeAmount.Value;
                builder.Selection.OrdersQuantityBlockSize = blockSize;
            }
            // This runs before the contract size overwrites MinimumAmount below, so the digit
            // count comes from the minimum trade amount when one exists.
            builder.Selection.OrdersQuantityDecimalDigits = OrderAmountRequest.GetDecimalPrecision(builder.Selection.MinimumAmount, 261, 353);

            if (v.ExpirationTimestamp.HasValue)
            {
                DateTime expiry = FendetixSocketClient.CharBuffers(v.ExpirationTimestamp.Value);
                builder.Selection.Expiry = Fendetix.Resources.Fendetix.ToLocalDateTime(ref expiry, 213, '¶');
            }

            // Replaces the minimum trade amount stored above; only the precision and block size
            // keep that earlier value.
            if (v.ContractSize.HasValue)
                builder.Selection.MinimumAmount = v.ContractSize.Value;

            if (v.TickSize.HasValue)
            {
                // A single entry keyed at negative infinity, so no price lies below the key and
                // one tick size is set for the whole range.
                SortedDictionary<double, double> tickSizes = new SortedDictionary<double, double>();
                tickSizes.Add(double.NegativeInfinity, v.TickSize.Value);
                builder.Selection.SetTicksMap(tickSizes);
            }

            builder.Selection.LocalSymbol = v.OptionType;
            if (v.Strike.HasValue)
                builder.Selection.Strike = v.Strike.Value;

            OptionSeries series;
            // Only this option type text gives a call; any other value, including an unset one, is
            // handled as a put.
            if (PortfolioBook.AreStringsEqual(v.OptionType, ControlHelper.DecodeText(5, '\u008C', 544009647), 606, 'ɾ'))
            {
                series = OptionSeries.CALL;
                if (PortfolioBook.AreStringsEqual(v.InstrumentType, ControlHelper.DecodeText(0, '\u009C', 544009649), 884, '͔'))
                {
                    builder.Selection.SuggestedSecurityType = new SecurityType?(SecurityType.FX_OPTION_BLACKSCHOLES_CALL_FENDETIX);
                    // Clears the Asset notional mode set earlier, leaving no default for this
                    // instrument type.
                    builder.Selection.DefaultNotionalMode = new NotionalMode?();
                }
                else
                {
                    builder.Selection.SuggestedSecurityType = new SecurityType?(SecurityType.FX_OPTION_BLACKSCHOLES_CALL_FENDETIX_CRYPTO);
                }
            }
            else
            {
                series = OptionSeries.PUT;
                if (PortfolioBook.AreStringsEqual(v.InstrumentType, ControlHelper.DecodeText(1, 'y', 544009648), 119, 'W'))
                {
                    builder.Selection.SuggestedSecurityType = new SecurityType?(SecurityType.FX_OPTION_BLACKSCHOLES_PUT_FENDETIX);
                    builder.Selection.DefaultNotionalMode = new NotionalMode?();
                }
                else
                {
                    builder.Selection.SuggestedSecurityType = new SecurityType?(SecurityType.FX_OPTION_BLACKSCHOLES_PUT_FENDETIX_CRYPTO);
                }
            }

            // Premium and delta conventions depend only on instrument type, for calls and puts
            // alike.
            if (HistoryParametersControl.IsStringMatch(v.InstrumentType, ControlHelper.DecodeText(3, 'ú', 544009650), 'ȟ', 567))
            {
                builder.Selection.SuggestedPremiumConvention = new FXPremiumConvention?(FXPremiumConvention.CounterInUnits);
                builder.Selection.SuggestedDeltaConvention = new FXDeltaConvention?(FXDeltaConvention.SpotPremiumAdjusted);
            }

            // Expiry and strike are copied as they stand now; later edits to Selection do not
            // update these two fields.
            builder.ChainElement = new OptionChainElement()
            {
                Expiry = builder.Selection.Expiry,
                Strike = builder.Selection.Strike,
                Symbol = builder.Selection,
                Series = series
            };

            // Parameters are copied only when the mapper, its selection and its parameters all
            // exist; otherwise the selection keeps its own.
            if (mapper != null && mapper.Selection != null && mapper.Selection.BrokerOrderParameters != null)
                builder.Selection.BrokerOrderParameters = BrokerOrderParameters.CreateCopyOrEmpty(mapper.Selection.BrokerOrderParameters);
            return builder;
        }
    }
}
