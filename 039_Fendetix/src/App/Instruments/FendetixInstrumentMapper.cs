/*
 * Builds a data-feed symbol selection and an option chain entry from one instrument.
 * FromInstrument fills the selection from the instrument's optional fields and links the selection
 * and the mapper to each other. It then builds the chain element from the finished selection and,
 * when the catalog has them, copies broker order parameters.
 */
using DataFeed;
using System;
using System.Collections.Generic;

namespace App.Instruments
{
	internal sealed class FendetixInstrumentMapper
	{
		/// <summary>
		/// Built last, so it picks up the expiry and strike already set on Selection.
		/// </summary>
		public DataFeed.OptionChainElement OptionChain;

		public Fendetix.FendetixInstrument Instrument;

		public DataFeed.SymbolSelection Selection;

		public static FendetixInstrumentMapper FromInstrument(Fendetix.FendetixInstrument e, SymbolCatalog m)
		{
			if (e == null)
			{
				return null;
			}

			// A null instrument yields null, so callers must check the result.
			FendetixInstrumentMapper mapper = new FendetixInstrumentMapper { Instrument = e };

			InstrumentSymbol symbol = new InstrumentSymbol
			{
				DataFeed = InstrumentSymbol.GetString(1812384644, 4, 0, null),
				SecurityType = e.Kind,
				Symbol = e.InstrumentName
			};
			ByteCodes.SetValue<DataFeed.SymbolSelection, string>(symbol, e.InstrumentName, 475, 466);
			symbol.CategoryID = 4;
			symbol.DefaultNotionalMode = DataFeed.NotionalMode.Currency;
			symbol.Currency = e.BaseCurrency;
			symbol.CurrencyID = ControlFinder.Resolve<string, string>(e.BaseCurrency, ByteCodes.GetString(2, 863594004, 3), '˵', 683);
			// The symbol and mapper refer to each other through Mapper and Selection.
			symbol.Mapper = mapper;
			mapper.Selection = symbol;

			if (e.MinTradeAmount.HasValue)
			{
				mapper.Selection.MinimumAmount = e.MinTradeAmount.Value;
				mapper.Selection.OrdersQuantityBlockSize = e.MinTradeAmount.Value;
				mapper.Selection.OrdersQuantityDecimalDigits = JsonPopulator.GetDecimalDigits(mapper.Selection.MinimumAmount, 824, 795);
			}

			if (e.ExpirationTimestamp.HasValue)
			{
				DateTime expiry = DateHelper2.FromUnixTime(e.ExpirationTimestamp.Value);
				mapper.Selection.Expiry = ResourceApplier.GetDate(ref expiry, 604, 631);
			}

			// If both amounts are present, the contract size replaces MinimumAmount, while the
			// block size and decimal digits keep the trade-amount value.
			if (e.ContractSize.HasValue)
			{
				mapper.Selection.MinimumAmount = e.ContractSize.Value;
			}

			if (e.TickSize.HasValue)
			{
				// A single key at negative infinity makes one tick size apply at every price.
				SortedDictionary<double, double> ticks = new SortedDictionary<double, double> { { double.NegativeInfinity, e.TickSize.Value } };
				mapper.Selection.SetTicksMap(ticks);
			}

			mapper.Selection.LocalSymbol = e.OptionType;
			if (e.Strike.HasValue)
			{
				mapper.Selection.Strike = e.Strike.Value;
			}

			DataFeed.OptionSeries series;
			// Any option type that does not match, including null, is treated as a put.
			if (JsonPopulator.AreEqual<string, string>(e.OptionType, HandlerContainer.Identifiers.GetString(7, null, 22, 1025355153), 'ʰ', 686))
			{
				series = DataFeed.OptionSeries.Call;
				mapper.Selection.SuggestedSecurityType = DataFeed.SecurityType.CallOption;
			}
			else
			{
				series = DataFeed.OptionSeries.Put;
				mapper.Selection.SuggestedSecurityType = DataFeed.SecurityType.PutOption;
			}

			mapper.Selection.SuggestedPremiumConvention = DataFeed.FXPremiumConvention.PercentForeign;
			mapper.Selection.SuggestedDeltaConvention = DataFeed.FXDeltaConvention.SpotPremiumAdjusted;

			mapper.OptionChain = new DataFeed.OptionChainElement
			{
				Expiry = mapper.Selection.Expiry,
				Strike = mapper.Selection.Strike,
				Symbol = mapper.Selection,
				Series = series
			};

			// Parameters are copied only when the catalog, its selection and its parameters are
			// all non-null, and otherwise they are left unset.
			if (m != null
				&& JsonPopulator.IsNotEqual<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(m.Selection, null, 807, '̑')
				&& m.Selection.BrokerOrderParameters != null)
			{
				mapper.Selection.BrokerOrderParameters = DataFeed.BrokerOrderParameters.CreateCopyOrEmpty(m.Selection.BrokerOrderParameters);
			}

			return mapper;
		}
	}
}
