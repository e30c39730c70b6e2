/*
 * Builds a snapshot of open positions from OrderSync.positionsBySymbol on a thread-pool task, adds
 * point value, lot size and broker parameters to each symbol, and passes the result to the
 * caller's completion callback. The rest declares the shapes that Newtonsoft.Json maps to and
 * from: a quote list, account and balance responses with their metadata, and error messages. Every
 * mapped member is optional, and nulls are skipped.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

using Newtonsoft.Json;

using zalneBex;
using DataFeed;
using OrderEntry;

namespace TelvaLio
{
	public partial class BririRio : DataFeed.IDataFeed
	{
		/// <summary>
		/// Returns at once while the work runs on Task.Run. The finally block calls the callback
		/// exactly once, whether the loop finishes or throws.
		/// </summary>
		public void GetAllOpenPositionsAsync(Guid requestId, OnGetAllOpenPositionsAsyncCompletedDelegate onGetAllOpenPositionsAsyncCompletedDelegate)
		{
			Task.Run(() =>
			{
				// Keys are newly built SymbolSelection objects. If two entries produce equal keys,
				// AddOrUpdate keeps the later position.
				var openPositionBySymbol = new ConcurrentDictionary<SymbolSelection, OpenPosition>();
				try
				{
					foreach (var openPositionBySymbolString in OrderSync.positionsBySymbol)
					{
						// Skips entries with no tuple, no symbol info (Item1) or no position
						// (Item2). Any skipped entry makes the count check below log a warning.
						if (openPositionBySymbolString.Value == null || openPositionBySymbolString.Value.Item1 == null || openPositionBySymbolString.Value.Item2 == null) continue;

						var symbolSelection = new SymbolSelection()
						{
							SymbolCategory = openPositionBySymbolString.Value.Item1.SymbolCategory,
							Symbol = openPositionBySymbolString.Value.Item1.Symbol
						};

						SymbolSelection si;
						// The cache key is the category string and the symbol joined by an
						// underscore, so category "FX" with symbol "EURUSD" looks up "FX_EURUSD".
						// On a miss or a null entry, PointValue and LotSize keep the values
						// SymbolSelection starts with.
						if (selectionCache != null && selectionCache.TryGetValue(openPositionBySymbolString.Value.Item1.CategoryAsString + "_" + openPositionBySymbolString.Value.Item1.Symbol, out si))
						{
							if (si != null)
							{
								symbolSelection.PointValue = si.PointValue;
								symbolSelection.LotSize = si.LotSize;
							}
						}

						// Broker parameters are copied only when the position has them.
						if (openPositionBySymbolString.Value.Item2.BrokerParameters != null)
							symbolSelection.BrokerOrderParameters = openPositionBySymbolString.Value.Item2.BrokerParameters;

						openPositionBySymbol.AddOrUpdate(symbolSelection, openPositionBySymbolString.Value.Item2, (e, m) => openPositionBySymbolString.Value.Item2);
					}

					// A mismatch is only logged; the result is still delivered even if it has
					// fewer entries.
					if (openPositionBySymbol.Count != OrderSync.positionsBySymbol.Count)
						Logger.DFRalvezo.Warn("BririRio.GetAllOpenPositionsAsync - Different Counts: " + OrderSync.positionsBySymbol.Count + " - " + openPositionBySymbol.Count);
				}
				catch (Exception ex)
				{
					Logger.DFRalvezo.Error(ex);
					// After any exception the callback gets null, not a partial dictionary, so
					// receivers must handle null.
					openPositionBySymbol = null;
				}
				finally
				{
					onGetAllOpenPositionsAsyncCompletedDelegate?.Invoke(this, requestId, openPositionBySymbol);
				}
			});
		}

		/// <summary>
		/// Ignores its arguments and replies on the thread pool with Guid.Empty and
		/// OpenPosition.Empty, not with the given requestId.
		/// </summary>
		public void GetOpenPositionBySymbolAsync(Guid requestId, string categoryAsString, string symbol, OnGetOpenPositionBySymbolAsyncCompletedDelegate callback)
		{
			//Not supported
			Task.Run(() => callback?.Invoke(this, Guid.Empty, OpenPosition.Empty));
		}
	}

	/// <summary>
	/// Each property reads and writes its own private field; lvl is nullable, so a missing level
	/// stays null and does not become zero.
	/// </summary>
	public class QuoteListModel
	{
		private string _id;
		private Nullable<int> _lvl;
		private QuoteModel[] _qt;
		private string _sdt;

		[JsonProperty(PropertyName = "id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string id { get { return _id; } set { _id = value; } }

		[JsonProperty(PropertyName = "lvl", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public Nullable<int> lvl { get { return _lvl; } set { _lvl = value; } }

		[JsonProperty(PropertyName = "qt", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public QuoteModel[] qt { get { return _qt; } set { _qt = value; } }

		[JsonProperty(PropertyName = "sdt", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string sdt { get { return _sdt; } set { _sdt = value; } }
	}


	/// <summary>
	/// Top-level wrapper holding the accounts collection and the response metadata.
	/// </summary>
	internal sealed class AccountsResponse
	{
		[JsonProperty(PropertyName = "accountsCollection", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public AccountsCollectionModel accountsCollection;

		[JsonProperty(PropertyName = "metadata", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public MetadataModel metadata;
	}

	internal sealed class AccountsCollectionModel
	{
		[JsonProperty(PropertyName = "accounts", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public AccountModel[] accounts;
	}

	/// <summary>
	/// Version and timestamp are kept as raw strings and are not parsed here.
	/// </summary>
	internal sealed class MetadataModel
	{
		[JsonProperty(PropertyName = "version", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string version;

		[JsonProperty(PropertyName = "timestamp", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string timestamp;
	}

	internal sealed class AccountModel
	{
		[JsonProperty(PropertyName = "name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string name;

		[JsonProperty(PropertyName = "iban", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string iban;

		[JsonProperty(PropertyName = "number", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string number;

		[JsonProperty(PropertyName = "type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string type;

		/// <summary>
		/// Nullable, so a missing flag stays null rather than reading as false.
		/// </summary>
		[JsonProperty(PropertyName = "isReadOnly", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public Nullable<bool> isReadOnly;
	}

	/// <summary>
	/// Holds the message for developers, the message for end users, and the code and id that
	/// identify an error.
	/// </summary>
	internal sealed class ErrorMessageModel
	{
		[JsonProperty(PropertyName = "developerMessage", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string developerMessage;

		[JsonProperty(PropertyName = "endUserMessage", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string endUserMessage;

		[JsonProperty(PropertyName = "errorCode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string errorCode;

		[JsonProperty(PropertyName = "errorId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string errorId;
	}

	internal sealed class BalancesResponse
	{
		[JsonProperty(PropertyName = "balancesCollection", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public BalancesCollectionModel balancesCollection;

		[JsonProperty(PropertyName = "metadata", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public MetadataModel metadata;
	}

	/// <summary>
	/// The currency is given once for the whole collection, next to the balances array.
	/// </summary>
	internal sealed class BalancesCollectionModel
	{
		[JsonProperty(PropertyName = "balances", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public BalanceModel[] balances;

		[JsonProperty(PropertyName = "currency", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string currency;
	}
}
