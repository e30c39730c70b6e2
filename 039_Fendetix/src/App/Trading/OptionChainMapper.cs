/*
 * Turns one exchange instrument record into a symbol selection and a matching option-chain entry.
 * Map copies the instrument's contract size, trade amounts, expiry, tick size and strike onto the
 * selection. It then picks a call or put series and a security type by comparing the option and
 * instrument type strings. The chain element is built last, from the finished selection, and
 * broker order parameters are copied over from an existing symbol when one is supplied.
 */
using DataFeed;
using Fendetix;
using System;
using System.Collections.Generic;

namespace App.Trading;

internal sealed class OptionChainMapper
{
	public OptionChainElement ChainElement;

	public FendetixInstrument Instrument;

	public SymbolSelection Selection;

	public static OptionChainMapper Map(FendetixInstrument instrument, InstrumentSymbol symbol)
	{
		// A null instrument yields null, not an empty mapper.
		if (instrument == null)
		{
			return null;
		}
		// A missing contract size counts as 1, and a value that fails the check also falls back to
		// 1.0.
		double pointValue = instrument.ContractSize.GetValueOrDefault(1uL);
		if (!EmbeddedAssemblyResolver.ResourceAssemblyLoader.IsPriceValid(pointValue, 24, 24))
		{
			pointValue = 1.0;
		}
		OptionChainMapper mapper = new OptionChainMapper
		{
			Instrument = instrument
		};
		EmbeddedAssemblyResolver selection = new EmbeddedAssemblyResolver
		{
			DataFeed = ControlHelpers.GetDataFeed(null, 1636928104, 5),
			SecurityType = instrument.Kind,
			Symbol = instrument.InstrumentName
		};
		BookNativeMethods.SetDescription<SymbolSelection, string>(selection, instrument.InstrumentName, 72, '}');
		selection.CategoryID = 4;
		selection.DefaultNotionalMode = NotionalMode.Inverse;
		selection.PointValue = pointValue;
		selection.Currency = instrument.BaseCurrency;
		selection.CurrencyID = FendetixOrderRequest.GetCurrencyCode<string, string>(instrument.BaseCurrency, AssemblyAccessor.DecryptString('a', 1298078649, typeof(FendetixInstrument), 7), 5, 88);
		// The selection and the mapper hold references to each other, so either one can reach the
		// other.
		selection.Tables = mapper;
		mapper.Selection = selection;
		if (instrument.MinTradeAmount.HasValue)
		{
			double contractSize = instrument.ContractSize.GetValueOrDefault(1uL);
			if (!EmbeddedAssemblyResolver.ResourceAssemblyLoader.IsPriceValid(contractSize, 203, 203))
			{
				contractSize = 1.0;
			}
			// Block size is the minimum trade amount in contracts, e.g. 10 with a contract size of
			// 100 gives 0.1.
			double blockSize = instrument.MinTradeAmount.Value / contractSize;
			mapper.Selection.MinimumAmount = instrument.MinTradeAmount.Value;
			mapper.Selection.OrdersQuantityBlockSize = blockSize;
		}
		// Digits are computed here, before the contract size may replace MinimumAmount below, so
		// they follow the minimum trade amount.
		mapper.Selection.OrdersQuantityDecimalDigits = global::Fendetix.Resources.Fendetix.GetDecimalDigits(mapper.Selection.MinimumAmount, 614, 557);
		if (instrument.ExpirationTimestamp.HasValue)
		{
			DateTime expiry = FendetixClient.FromUnixMilliseconds(instrument.ExpirationTimestamp.Value);
			mapper.Selection.Expiry = HelperMethods.ConvertToLocalTime(ref expiry, 790, 781);
		}
		if (instrument.ContractSize.HasValue)
		{
			// When present, the contract size overrides the minimum trade amount set above.
			mapper.Selection.MinimumAmount = instrument.ContractSize.Value;
		}
		if (instrument.TickSize.HasValue)
		{
			SortedDictionary<double, double> ticksMap = new SortedDictionary<double, double>();
			// A single key at negative infinity makes one tick size apply at every price.
			ticksMap.Add(double.NegativeInfinity, instrument.TickSize.Value);
			mapper.Selection.SetTicksMap(ticksMap);
		}
		mapper.Selection.LocalSymbol = instrument.OptionType;
		if (instrument.Strike.HasValue)
		{
			mapper.Selection.Strike = instrument.Strike.Value;
		}
		OptionSeries series;
		// Any option type that fails this comparison is treated as a put.
		if (ProgressForm.AreStringsEqual<string, string>(instrument.OptionType, EmbeddedAssemblyResolver.DecryptString(752559195, 0, 2L, typeof(FendetixClient.BookMessage)), 495, 'Ƕ'))
		{
			series = OptionSeries.Call;
			if (ProgressForm.AreStringsEqual<string, string>(instrument.InstrumentType, EmbeddedAssemblyResolver.DecryptString(752559170, 2, 7L, typeof(OrderBookPanel.PriceApplier)), 278, 'ď'))
			{
				mapper.Selection.SuggestedSecurityType = SecurityType.CallOption;
				// Clearing the notional mode undoes the Inverse default set earlier, for this
				// instrument type only.
				mapper.Selection.DefaultNotionalMode = null;
			}
			else
			{
				mapper.Selection.SuggestedSecurityType = SecurityType.InverseCallOption;
			}
		}
		else
		{
			series = OptionSeries.Put;
			if (ProgressForm.AreStringsEqual<string, string>(instrument.InstrumentType, EmbeddedAssemblyResolver.DecryptString(752559168, 0, 15L, typeof(BookFeedControl)), 642, 'ʛ'))
			{
				mapper.Selection.SuggestedSecurityType = SecurityType.PutOption;
				mapper.Selection.DefaultNotionalMode = null;
			}
			else
			{
				mapper.Selection.SuggestedSecurityType = SecurityType.InversePutOption;
			}
		}
		if (ProgressForm.AreStringsEqual<string, string>(instrument.InstrumentType, EmbeddedAssemblyResolver.DecryptString(752559169, 1, 6L, typeof(DataGetIndexPriceRequest)), 427, 'Ʊ'))
		{
			mapper.Selection.SuggestedPremiumConvention = FXPremiumConvention.BaseCurrency;
			mapper.Selection.SuggestedDeltaConvention = FXDeltaConvention.PremiumAdjusted;
		}
		// Built after expiry and strike are set, so the chain entry copies their final values.
		mapper.ChainElement = new OptionChainElement
		{
			Expiry = mapper.Selection.Expiry,
			Strike = mapper.Selection.Strike,
			Symbol = mapper.Selection,
			Series = series
		};
		// Parameters are copied only when all three links are non-null; otherwise the selection
		// keeps its own.
		if (symbol != null && symbol.Selection != null && symbol.Selection.BrokerOrderParameters != null)
		{
			mapper.Selection.BrokerOrderParameters = BrokerOrderParameters.CreateCopyOrEmpty(symbol.Selection.BrokerOrderParameters);
		}
		return mapper;
	}
}
