/*
 * Turns a FendetixInstrument into an InstrumentMapping that pairs the instrument with a
 * SymbolSelection. A type comparison against a fixed string picks the branch: a plain
 * SymbolSelection with a point value, or a ContractSelection with multiplier notional. Shared
 * steps then fill in the quote currency, expiry or category, quantity rules, a tick map, and data
 * carried over from an optional existing InstrumentSymbol.
 */
namespace App.Trading;

using DataFeed;
using Fendetix;
using System;
using System.Collections.Generic;

/// <summary>
/// Holds the source instrument and the selection built from it.
/// </summary>
internal sealed class InstrumentMapping
{
	public FendetixInstrument Instrument;
	public SymbolSelection Selection;

	/// <summary>
	/// Returns null for a null instrument. The symbol argument may be null, and then nothing is
	/// carried over from it.
	/// </summary>
	public static InstrumentMapping FromInstrument(FendetixInstrument instrument, InstrumentSymbol symbol)
	{
		if (instrument == null)
			return null;

		var selection = new InstrumentMapping { Instrument = instrument };

		if (ProgressForm.AreStringsEqual<string, string>(instrument.InstrumentType, EmbeddedAssemblyResolver.DecryptString(752559169, 1, 8L, typeof(AccountGetSubAccountsRequest)), 469, 'ǌ'))
		{
			// A missing ContractSize becomes 1, and so does a value that IsPriceValid rejects, so
			// PointValue is always set.
			double pointValue = instrument.ContractSize ?? 1;
			if (!EmbeddedAssemblyResolver.ResourceAssemblyLoader.IsPriceValid(pointValue, 699, 699))
				pointValue = 1;

			var combo = new SymbolSelection
			{
				DataFeed = ChannelNameFormatter.DecodeInt(null, 1636928109, 0),
				SecurityType = instrument.Kind,
				Symbol = instrument.InstrumentName
			};
			Converter.ApplyInstrumentName<SymbolSelection, string>(combo, instrument.InstrumentName, 710, '\u02F3');
			combo.CategoryID = 2;
			combo.Currency = instrument.BaseCurrency;
			combo.CurrencyID = FendetixOrderRequest.GetCurrencyCode<string, string>(instrument.BaseCurrency, ChannelNameBuilder.GetString('\u00A5', 1298078654, typeof(JsonRestSerializer), 0), 814, 883);
			combo.SuggestedSecurityType = SecurityType.CFD;
			combo.OrdersQuantityDecimalDigits = 2;
			combo.StrategyEngine = StrategyEngineType.Native;
			combo.PointValue = pointValue;
			selection.Selection = combo;
		}
		else
		{
			// ContractSelection is assigned to a SymbolSelection-typed field below, so the shared
			// steps that follow apply to both branches.
			var contract = new ContractSelection
			{
				DataFeed = ChannelNameFormatter.DecodeInt(null, 1636928107, 6),
				SecurityType = instrument.Kind,
				Symbol = instrument.InstrumentName
			};
			Converter.ApplyInstrumentName<SymbolSelection, string>(contract, instrument.InstrumentName, 353, '\u0154');
			contract.CategoryID = 2;
			contract.Currency = instrument.BaseCurrency;
			contract.CurrencyID = FendetixOrderRequest.GetCurrencyCode<string, string>(instrument.BaseCurrency, ChannelNameBuilder.GetString('\u0092', 1298078653, typeof(global::Fendetix.Fendetix.RequestEnvelope), 3), 185, 228);
			contract.DefaultNotionalMode = NotionalMode.Multiplier;
			// The result is CFD when the type matches a second fixed string and Forex otherwise.
			contract.SuggestedSecurityType = ProgressForm.AreStringsEqual<string, string>(instrument.InstrumentType, EmbeddedAssemblyResolver.DecryptString(752559169, 1, 0L, typeof(DataGetCurrenciesResponse)), 799, '\u0306') ? SecurityType.CFD : SecurityType.Forex;
			contract.OrdersQuantityDecimalDigits = 6;
			contract.StrategyEngine = StrategyEngineType.Native;
			// Details points back to the enclosing mapping, so the contract and the mapping refer
			// to each other.
			contract.Details = selection;
			selection.Selection = contract;
		}

		// The quote currency id comes from looking up QuoteCurrency; when no currency is found, -1
		// is stored.
		global::Fendetix.Resources.beeBook.SetQuoteCurrencyId<SymbolSelection>(selection.Selection, InstrumentSymbol.FindCurrency(instrument.QuoteCurrency)?.Chain ?? -1, 281, 267);

		if (instrument.ExpirationTimestamp.HasValue)
		{
			var expiry = FendetixClient.FromUnixMilliseconds(instrument.ExpirationTimestamp.Value);
			var localExpiry = HelperMethods.ConvertToLocalTime(ref expiry, 670, 645);
			// The expiry is kept only while the field read from the local time is below 3000.
			// Otherwise the selection gets category 20, the same as having no expiry, and it is
			// linked to the existing symbol's selection when one is present.
			if (ProgressForm.GetDateTimeField(ref localExpiry, 'q', '\v') < 3000)
				selection.Selection.Expiry = localExpiry;
			else
			{
				selection.Selection.CategoryID = 20;
				if (symbol != null && symbol.Selection != null)
					HelperMethods.AssignHistoricalSymbol<SymbolSelection, SymbolSelection>(symbol.Selection, selection.Selection, 268, 259);
			}
		}
		else
			selection.Selection.CategoryID = 20;

		if (instrument.MinTradeAmount.HasValue)
		{
			// The minimum trade amount also becomes the block size. For example, a MinTradeAmount
			// of 0.01 makes both values 0.01.
			selection.Selection.MinimumAmount = instrument.MinTradeAmount.Value;
			selection.Selection.OrdersQuantityBlockSize = instrument.MinTradeAmount.Value;

			selection.Selection.UseAmountAsQuantity = true;
			// Both hints format the block size using a culture from GetCulture. One of them also
			// includes the base currency.
			if (ProgressForm.AreStringsEqual<string, string>(instrument.InstrumentType, EmbeddedAssemblyResolver.DecryptString(752559170, 2, 2L, typeof(FendetixClient.InstrumentGroupState)), 562, '\u022B'))
				selection.Selection.QuantityFieldHint = global::Fendetix.Resources.beeBook.FormatText<object, object, string>(global::Fendetix.Resources.Fendetix.GetString(1, 1023190386, 13L), instrument.BaseCurrency, selection.Selection.OrdersQuantityBlockSize.ToString(Converter.GetString(5L, '8', 551954088, 0), (IFormatProvider)ChannelNameFormatter.GetCulture('\u013A', 344)), 792, '\u0347');
			else
				selection.Selection.QuantityFieldHint = HelperMethods.FormatString<object, string>(FendetixOrderRequest.DecryptText(0, 1237255831, null), selection.Selection.OrdersQuantityBlockSize.ToString(Converter.GetString(9L, 'D', 551954089, 1), (IFormatProvider)ChannelNameFormatter.GetCulture('\u028D', 751)), '\u0218', 522);
		}
		else if (ProgressForm.AreStringsEqual<string, string>(instrument.InstrumentType, EmbeddedAssemblyResolver.DecryptString(752559172, 4, 12L, typeof(InstrumentLookup)), 444, '\u01A6'))
			selection.Selection.QuantityFieldHint = Converter.GetString(3L, '\u001B', 551954083, 2);

		// Broker order parameters are taken from the existing symbol only when the symbol, its
		// selection and its parameters are all non-null.
		if (symbol != null && symbol.Selection != null && symbol.Selection.BrokerOrderParameters != null)
			selection.Selection.BrokerOrderParameters = BrokerOrderParameters.CreateCopyOrEmpty(symbol.Selection.BrokerOrderParameters);

		if (instrument.TickSize.HasValue)
		{
			// The single key is negative infinity, which sorts before every price, so one tick
			// size covers the whole map. With no TickSize, no map is set.
			var map = new SortedDictionary<double, double>();
			map.Add(double.NegativeInfinity, instrument.TickSize.Value);
			selection.Selection.SetTicksMap(map);
		}

		return selection;
	}
}
