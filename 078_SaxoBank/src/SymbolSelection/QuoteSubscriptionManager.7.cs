/*
 * Holds per-instrument subscription state for the quote manager: a single-instrument price
 * subscription and a multi-leg depth subscription. Each constructor copies its input, derives
 * identifying values from it and builds a five-level depth object. The request field is assigned
 * from outside, and the reference ID getters return null until it is.
 */
using System;
using DataFeed;

namespace SymbolSelection
{
	internal sealed partial class QuoteSubscriptionManager : IDisposable
	{
		private sealed class PriceSubscription
		{
			private SaxoBank.AssetType? assetType;
			private readonly string referenceKey;
			private readonly MarketDepth depth;
			public SaxoBank.PriceSubscriptionRequest request;
			/// <summary>
			/// Starts at 1 for the subscriber that created this entry.
			/// </summary>
			public int Count = 1;
			private long? uic;
			private DataFeed.SymbolSelection symbolSelection;

			public SaxoBank.AssetType? GetAssetType()
			{
				return assetType;
			}

			public long? GetUic()
			{
				return uic;
			}

			public string GetReferenceKey()
			{
				return referenceKey;
			}

			public string GetReferenceId()
			{
				return request?.ReferenceID;
			}

			public DataFeed.SymbolSelection GetSymbolSelection()
			{
				return symbolSelection;
			}

			public MarketDepth GetMarketDepth()
			{
				return depth;
			}

			public PriceSubscription(DataFeed.SymbolSelection selection)
			{
				// A null selection leaves every field unset, so every getter except GetReferenceId
				// returns null, and that one does too until request is set.
				if (selection == null)
					return;

				symbolSelection = selection != null
					? (DataFeed.SymbolSelection)LoginForm.CloneSelection(selection, 'Y', '\r')
					: null;

				assetType = ByteLookup.ToAssetType(selection.SecurityType);
				// When ByteLookup yields no asset type, construction stops here and depth stays
				// null.
				if (!assetType.HasValue)
					return;

				try
				{
					long parsedUic;
					// A numeric LocalSymbol such as "211" becomes UIC 211; otherwise UIC stays
					// null and the key is built without it.
					if (long.TryParse(selection.LocalSymbol, out parsedUic))
						uic = parsedUic;

					var key = new SaxoBank.InstrumentKey
					{
						AssetType = assetType.Value,
						UIC = GetUic()
					};
					referenceKey = key.GetKey();
				}
				catch
				{
					// On failure referenceKey stays null, but depth is still created below.
					assetType = null;
					uic = null;
				}

				depth = new MarketDepth(symbolSelection, 5);
			}
		}

		private sealed class DepthSubscription
		{
			private readonly MultiLegSymbol symbol;
			public SaxoBank.PriceSubscriptionMultiLegRequest request;
			public int RefCount = 1;
			private string name;
			private MultiLegMarketDepth depth;

			public string GetMultiLegName()
			{
				return name;
			}

			public string GetMultiLegReferenceId()
			{
				return request?.ReferenceID;
			}

			public MultiLegSymbol GetMultiLegSymbol()
			{
				return symbol;
			}

			public MultiLegMarketDepth GetMultiLegDepth()
			{
				return depth;
			}

			public DepthSubscription(MultiLegSymbol multiLegSymbol)
			{
				// A null symbol leaves symbol, name and depth null.
				if (ReferenceEquals(multiLegSymbol, null))
					return;

				symbol = new MultiLegSymbol(multiLegSymbol);
				name = OAuthAuthenticator.GetSymbolIdentifier(multiLegSymbol, 503, 428) as string;
				depth = new MultiLegMarketDepth(symbol, 5);
			}
		}
	}
}
