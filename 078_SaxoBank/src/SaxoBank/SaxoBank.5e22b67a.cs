/*
 * Builds a label-to-text table of pre-trade costs and margin effects for a multi-leg order, read
 * from the pre-check result attached to a market order draft. GetMargins returns null unless the
 * request is a MarketOrderDraft carrying a pre-check. Otherwise it fills the MarginsItem's Items
 * dictionary in a fixed order: costs in instrument currency, costs in account currency, cash
 * required, totals and conversion rate, then buy/sell margin impact. Each value is added only when
 * present, and margin figures are currency-formatted only when a symbol can be resolved for their
 * currency.
 */
using App.Streaming;
using calneVo;
using DataFeed;
using System.Collections.Generic;

namespace SaxoBank
{
	public partial class SaxoBank : IDataFeed
	{
		/// <summary>
		/// Returns null for a request of any other type or one without a pre-check. Otherwise it
		/// always returns an item, which has no entries if every value is absent.
		/// </summary>
		public MarginsItem GetMargins(MultiLegOrderRequest Request)
		{
			// The pre-check result is read from MultiLegPreCheck on the draft type, so the request
			// must first be cast to MarketOrderDraft.
			MarketOrderDraft draft = Request as MarketOrderDraft;
			if (draft == null)
			{
				return null;
			}
			PreCheckMultiLegOrderResponse preCheck = draft.MultiLegPreCheck;
			if (preCheck == null)
			{
				return null;
			}
			MarginsItem marginsItem = new MarginsItem();
			// Every entry goes through Dictionary.Add, which throws on a repeated key, so each
			// looked-up label must differ from all others added in the same call.
			Dictionary<string, string> items = marginsItem.Items;
			// One nullable holder is reused for every figure, not just the commission. Each block
			// overwrites it before testing HasValue.
			decimal? commission;
			// Each cost block is skipped as a whole when its breakdown object is null. Within it,
			// unset fees are left out rather than written as zero.
			if (preCheck.Cost != null)
			{
				commission = preCheck.Cost.Commission;
				if (commission.HasValue)
				{
					items.Add(AppHelpers.ResolveLabel(199653446, null, 2), commission.Value.ToString());
				}
				commission = preCheck.Cost.ExchangeFee;
				if (commission.HasValue)
				{
					items.Add(StreamingClient.DecodeString(null, typeof(ChartInfo), 377744817, 7), commission.Value.ToString());
				}
				commission = preCheck.Cost.GuaranteedStopFee;
				if (commission.HasValue)
				{
					items.Add(JsonRestSerializer.LookupCachedString(1039703165, null, 2), commission.Value.ToString());
				}
				commission = preCheck.Cost.StampDuty;
				if (commission.HasValue)
				{
					items.Add(PayloadAttribute.DecodeString(null, 1173310399, 0), commission.Value.ToString());
				}
			}
			if (preCheck.CostInAccountCurrency != null)
			{
				commission = preCheck.CostInAccountCurrency.Commission;
				if (commission.HasValue)
				{
					items.Add(PayloadAttribute.DecodeString(null, 1173310345, 2), commission.Value.ToString());
				}
				commission = preCheck.CostInAccountCurrency.ExchangeFee;
				if (commission.HasValue)
				{
					items.Add(AccountSelector.DecodeString(21, 1, 985545443, 6), commission.Value.ToString());
				}
				commission = preCheck.CostInAccountCurrency.GuaranteedStopFee;
				if (commission.HasValue)
				{
					items.Add(NotBookedDetailPanel.DecodeString(null, 7, 12, 226538269), commission.Value.ToString());
				}
				commission = preCheck.CostInAccountCurrency.StampDuty;
				if (commission.HasValue)
				{
					items.Add(DocumentRecord.DecodeString(151596635, null, 7), commission.Value.ToString());
				}
			}
			// Cash required starts as the plain decimal text. It is replaced with a
			// currency-formatted string only when the currency is non-empty and a symbol is found
			// for it. For example, 1250.5 with an unresolved currency stays as the decimal's
			// ToString output.
			commission = preCheck.EstimatedCashRequired;
			if (commission.HasValue)
			{
				string cashRequired = commission.Value.ToString();
				if (!ClientDetailsPanel.IsNullOrEmptyString<string>(preCheck.EstimatedCashRequiredCurrency, 'ʩ', 650))
				{
					string cashSymbol = string.Empty;
					if (!BracketOrderPanel.TryGetSymbol<string>(preCheck.EstimatedCashRequiredCurrency, ref cashSymbol, 284, 321))
					{
						// Resets the symbol in case the failed lookup wrote to it, so the
						// non-empty check below sees an empty string.
						cashSymbol = string.Empty;
					}
					if (!ClientDetailsPanel.IsNullOrEmptyString<string>(cashSymbol, 'ș', 570))
					{
						// The decimal is cast to double for formatting, so very large or very
						// precise amounts may be rounded.
						cashRequired = ClientDetailsPanel.FormatCurrency<string>((double)commission.Value, cashSymbol, 267, 322);
					}
				}
				items.Add(StreamingClient.DecodeString(null, typeof(ErrorCode), 377744812, 0), cashRequired);
			}
			commission = preCheck.EstimatedTotalCost;
			if (commission.HasValue)
			{
				items.Add(DocumentRecord.DecodeString(151596724, null, 1), commission.Value.ToString());
			}
			commission = preCheck.EstimatedTotalCostInAccountCurrency;
			if (commission.HasValue)
			{
				items.Add(ComboBoxHelper.DecodeString(null, 8, 1590168950), commission.Value.ToString());
			}
			// The conversion rate is added as plain decimal text and is never given a currency
			// symbol.
			commission = preCheck.InstrumentToAccountConversionRate;
			if (commission.HasValue)
			{
				items.Add(JsonRestSerializer.LookupCachedName(1906112673, 0, null), commission.Value.ToString());
			}
			// Without margin impact data, the item holds only the cost entries gathered above.
			if (preCheck.MarginImpactBuySell == null)
			{
				return marginsItem;
			}
			string symbol = string.Empty;
			if (!ClientDetailsPanel.IsNullOrEmptyString<string>(preCheck.MarginImpactBuySell.Currency, 'ɟ', 636))
			{
				if (!BracketOrderPanel.TryGetSymbol<string>(preCheck.MarginImpactBuySell.Currency, ref symbol, 720, 653))
				{
					symbol = string.Empty;
				}
			}
			// When no symbol is resolved, because the currency is empty or the lookup failed, the
			// nine margin figures are added as raw decimal text and the method returns here. The
			// code after this branch handles the same nine fields with formatted values.
			if (ClientDetailsPanel.IsNullOrEmptyString<string>(symbol, 'ΐ', 947))
			{
				commission = preCheck.MarginImpactBuySell.InitialMarginAvailableBuy;
				if (commission.HasValue)
				{
					items.Add(ComboBoxHelper.DecodeString(null, 2, 1590168854), commission.Value.ToString());
				}
				commission = preCheck.MarginImpactBuySell.InitialMarginAvailableCurrent;
				if (commission.HasValue)
				{
					items.Add(JsonRestSerializer.LookupCachedName(1906112841, 0, null), commission.Value.ToString());
				}
				commission = preCheck.MarginImpactBuySell.InitialMarginAvailableSell;
				if (commission.HasValue)
				{
					items.Add(AppHelpers.ResolveText(null, 595815642, 7, null), commission.Value.ToString());
				}
				commission = preCheck.MarginImpactBuySell.InitialMarginBuy;
				if (commission.HasValue)
				{
					items.Add(AppHelpers.ResolveLabel(199654333, null, 5), commission.Value.ToString());
				}
				commission = preCheck.MarginImpactBuySell.InitialMarginSell;
				if (commission.HasValue)
				{
					items.Add(StreamingClient.DecodeString(null, typeof(MarginImpactKeys), 377744774, 0), commission.Value.ToString());
				}
				commission = preCheck.MarginImpactBuySell.MaintenanceMarginBuy;
				if (commission.HasValue)
				{
					items.Add(JsonRestSerializer.LookupCachedString(1039703184, null, 8), commission.Value.ToString());
				}
				commission = preCheck.MarginImpactBuySell.MaintenanceMarginSell;
				if (commission.HasValue)
				{
					items.Add(PayloadAttribute.DecodeString(null, 1173310306, 2), commission.Value.ToString());
				}
				commission = preCheck.MarginImpactBuySell.MarginBuy;
				if (commission.HasValue)
				{
					items.Add(AccountSelector.DecodeString(9, 28, 985544979, 1), commission.Value.ToString());
				}
				commission = preCheck.MarginImpactBuySell.MarginSell;
				if (commission.HasValue)
				{
					items.Add(NotBookedDetailPanel.DecodeString(null, 1, 10, 226538443), commission.Value.ToString());
				}
				return marginsItem;
			}
			// Same fields and order as the raw branch. Each label comes from its own lookup call,
			// and each value is formatted with the resolved symbol.
			commission = preCheck.MarginImpactBuySell.InitialMarginAvailableBuy;
			if (commission.HasValue)
			{
				items.Add(ComboBoxHelper.DecodeString(null, 8, 1590168860), ClientDetailsPanel.FormatCurrency<string>((double)commission.Value, symbol, 668, 725));
			}
			commission = preCheck.MarginImpactBuySell.InitialMarginAvailableCurrent;
			if (commission.HasValue)
			{
				items.Add(JsonRestSerializer.LookupCachedName(1906112845, 4, null), ClientDetailsPanel.FormatCurrency<string>((double)commission.Value, symbol, 965, 908));
			}
			commission = preCheck.MarginImpactBuySell.InitialMarginAvailableSell;
			if (commission.HasValue)
			{
				items.Add(AppHelpers.ResolveText(null, 595815643, 6, null), ClientDetailsPanel.FormatCurrency<string>((double)commission.Value, symbol, 132, 205));
			}
			commission = preCheck.MarginImpactBuySell.InitialMarginBuy;
			if (commission.HasValue)
			{
				items.Add(AppHelpers.ResolveLabel(199654329, null, 1), ClientDetailsPanel.FormatCurrency<string>((double)commission.Value, symbol, 827, 882));
			}
			commission = preCheck.MarginImpactBuySell.InitialMarginSell;
			if (commission.HasValue)
			{
				items.Add(StreamingClient.DecodeString(null, typeof(AccountType), 377744770, 4), ClientDetailsPanel.FormatCurrency<string>((double)commission.Value, symbol, 720, 665));
			}
			commission = preCheck.MarginImpactBuySell.MaintenanceMarginBuy;
			if (commission.HasValue)
			{
				items.Add(JsonRestSerializer.LookupCachedString(1039703197, null, 5), ClientDetailsPanel.FormatCurrency<string>((double)commission.Value, symbol, 132, 205));
			}
			commission = preCheck.MarginImpactBuySell.MaintenanceMarginSell;
			if (commission.HasValue)
			{
				items.Add(PayloadAttribute.DecodeString(null, 1173310309, 5), ClientDetailsPanel.FormatCurrency<string>((double)commission.Value, symbol, 665, 720));
			}
			commission = preCheck.MarginImpactBuySell.MarginBuy;
			if (commission.HasValue)
			{
				// The last two margin figures use ToCurrencyString on the decimal directly instead
				// of FormatCurrency, so they skip the conversion to double.
				items.Add(AccountSelector.DecodeString(17, 5, 985544978, 0), calneVo.Extensions.ToCurrencyString(commission.Value, symbol));
			}
			commission = preCheck.MarginImpactBuySell.MarginSell;
			if (commission.HasValue)
			{
				items.Add(NotBookedDetailPanel.DecodeString(null, 2, 23, 226538440), calneVo.Extensions.ToCurrencyString(commission.Value, symbol));
			}
			return marginsItem;
		}
	}
}
