/*
 * Fetches currencies, supported index names and index prices over an open websocket, and filters
 * cached instruments by kind. Each network method builds a request, serializes it with
 * ConvertToString and registers a response handler in callbacks under the request's MessageID. It
 * then queues the text in outgoingMessages and blocks in WaitForValue on a local counter that the
 * handler increments. The handler writes captured locals that the method reads once the wait ends.
 * The currencies, indexPrices and instrumentsByCurrency collections are shared with the rest of
 * the class, and exceptions are logged and turned into a null or NaN result.
 */
using zalneBex;
using Logger = zalneBex.Logger;
using Fendetix;
using Fendetix.Common;
using Fendetix.Enums;
using Fendetix.Properties;
using Fendetix.Subscriptions;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using WebSocketSharp;

namespace App.Trading
{
	internal sealed partial class FendetixSocketClient : IDisposable
	{
		#region Methods

		#region Private

		/// <summary>
		/// Upserts each currency from the reply into currencies by its Currency code, so a
		/// duplicate code in the reply leaves the last entry. An early return on a closed socket or
		/// empty request text leaves currencies untouched, including BTC.
		/// </summary>
		private void LoadCurrencies()
		{
			try
			{
				// The handler closure captures these three locals; if no reply sets them, the
				// empty list means the loop below adds nothing.
				bool authenticationSuccessful = false;
				long completedCount = 0;
				List<FendetixCurrency> fendetixCurrencies = new List<FendetixCurrency>();

				if (socket == null || socket.ReadyState != WebSocketState.Open)
					return;

				DataGetCurrenciesRequest dataGetCurrenciesRequest = new DataGetCurrenciesRequest();
				string requestMessage = ConvertToString(dataGetCurrenciesRequest);
				if (string.IsNullOrEmpty(requestMessage))
					return;

				Action<string> onResponse = (response) =>
				{
					DataGetCurrenciesResponse response2 = JsonConvert.DeserializeObject<DataGetCurrenciesResponse>(response);
					if (response2 != null)
					{
						// A reply without Result counts as failure, so the list is reset to empty
						// and the server error is logged.
						authenticationSuccessful = response2.Result != null;
						if (authenticationSuccessful)
							fendetixCurrencies = response2.Result.ToList();
						else
						{
							fendetixCurrencies = new List<FendetixCurrency>();
							DataGetCurrenciesResponse.LogError(response2.Error, nameof(DataGetCurrenciesResponse));
						}
					}
					else
					{
						fendetixCurrencies = new List<FendetixCurrency>();
						Logger.DFFendetix.ErrorFormat(ConstantStrings.Error, nameof(DataGetCurrenciesResponse), FIXStrings.CouldNotDeserializeResponse);
					}

					Interlocked.Increment(ref completedCount);
				};

				// The handler is registered before the message is queued, so it is in place when
				// the reply can come back; any handler still held under the same ID is replaced.
				callbacks.AddOrUpdate(
					dataGetCurrenciesRequest.MessageID,
					onResponse,
					(key, existingValue) => onResponse);

				outgoingMessages.Enqueue(requestMessage);
				// Blocks until the handler has run. Only after that are authenticationSuccessful
				// and fendetixCurrencies read, because the handler assigns them.
				WaitForValue(ref completedCount);

				Logger.DFFendetix.DebugFormat(ConstantStrings.DataGetCurrenciesCallCompleted, authenticationSuccessful, fendetixCurrencies != null ? fendetixCurrencies.Count : 0);

				foreach (var fendetixCurrency in fendetixCurrencies)
				{
					currencies.AddOrUpdate(
						fendetixCurrency.Currency,
						fendetixCurrency,
						(key, value) => fendetixCurrency);
				}

				// BTC is upserted after the server entries, so a BTC entry from the reply is
				// overwritten by one with only these two fields set.
				var btcCurrency = new FendetixCurrency()
				{
					Currency = "BTC",
					CurrencyLong = "Bitcoin"
				};

				currencies.AddOrUpdate(
					btcCurrency.Currency,
					btcCurrency,
					(key, value) => btcCurrency);
			}
			catch (Exception ex)
			{
				// Currencies already upserted before an exception stay in the collection.
				Logger.DFFendetix.Error(ex);
			}
		}

		/// <summary>
		/// Returns the index names for a kind, or null on a closed socket, empty request text, an
		/// unreadable reply, a reply without Result, or an exception. A null or empty kind is
		/// replaced by the value from ResolveResourceString.
		/// </summary>
		private string[] GetSupportedIndexes(string kind)
		{
			try
			{
				bool callWasSuccessful = false;
				long requestId = 0;
				string[] instruments = null;

				if (string.IsNullOrEmpty(kind))
					kind = HistoryParametersControl.ResolveResourceString(6, typeof(UserChangesSubscriptionData), 1528078278);

				if (socket == null || socket.ReadyState != WebSocketState.Open)
					return null;

				FendetixGetSupportedIndexesRequest getIndexesRequest = new FendetixGetSupportedIndexesRequest();
				getIndexesRequest.Parameters.Kind = kind;

				string requestMessage = ConvertToString(getIndexesRequest);
				if (string.IsNullOrEmpty(requestMessage))
					return null;

				Action<string> onResponse = (response) =>
				{
					FendetixGetSupportedIndexesResponse response2 = JsonConvert.DeserializeObject<FendetixGetSupportedIndexesResponse>(response);
					if (response2 != null)
					{
						// A null Result leaves instruments null without logging; only a failed
						// deserialization is logged.
						callWasSuccessful = response2.Result != null;
						if (callWasSuccessful)
							instruments = response2.Result.ToArray();
					}
					else
					{
						instruments = null;
						Logger.DFFendetix.ErrorFormat(ConstantStrings.Error, nameof(FendetixGetSupportedIndexesResponse), FIXStrings.CouldNotDeserializeResponse);
					}

					// requestId only signals completion to WaitForValue; it never holds a message
					// ID.
					Interlocked.Increment(ref requestId);
				};

				callbacks.AddOrUpdate(
					getIndexesRequest.MessageID,
					onResponse,
					(key, existingValue) => onResponse);

				outgoingMessages.Enqueue(requestMessage);
				WaitForValue(ref requestId);

				Logger.DFFendetix.DebugFormat(ConstantStrings.DataGetSupportedIndexesCallCompleted, kind, callWasSuccessful, instruments != null ? instruments.Length : 0);

				return instruments;
			}
			catch (Exception ex)
			{
				Logger.DFFendetix.Error(ex);
			}
			return null;
		}

		#endregion

		#region Public

		/// <summary>
		/// Checks the indexPrices cache first and only queries the server on a miss. The cache key
		/// can differ from currency, but the request always sends currency as given.
		/// </summary>
		public double GetIndexPrice(string currency)
		{
			try
			{
				double indexPrice = double.NaN;
				long requestId = 0;

				string indexName = currency;
				// When currency matches this test, the cache key is rebuilt from two
				// NormalizeString passes plus a suffix; otherwise the key is currency unchanged.
				if (HistoryParametersControl.IsStringMatch(indexName, ControlHelper.DecodeText(0, '£', 544008364), 'ı', 280))
					indexName = HistoryParametersControl.NormalizeString(HistoryParametersControl.NormalizeString(indexName, 785, 871), 26, 109) + ControlHelper.DecodeText(8, 'ë', 544008356);

				// A cached NaN counts as a miss, so the method falls through to a server request.
				if (indexPrices.TryGetValue(indexName, out double index))
				{
					if (!double.IsNaN(index))
					{
						return index;
					}
				}

				if (socket == null || socket.ReadyState != WebSocketState.Open)
					return double.NaN;

				// The emptiness check runs only after the cache lookup, so an empty currency still
				// reaches indexPrices.
				if (string.IsNullOrEmpty(currency))
					return double.NaN;

				DataGetIndexRequest getIndexPriceRequest = new DataGetIndexRequest();
				getIndexPriceRequest.Parameters.Currency = currency;

				string requestMessage = ConvertToString(getIndexPriceRequest);
				if (string.IsNullOrEmpty(requestMessage))
					return double.NaN;

				Action<string> onResponse = (response) =>
				{
					DataGetIndexResponse response2 = JsonConvert.DeserializeObject<DataGetIndexResponse>(response);
					if (response2 != null)
					{
						// A reply without Result leaves indexPrice at NaN, which the method
						// returns.
						if (response2.Result != null)
							indexPrice = response2.Result.GetValue();
					}
					else
					{
						Logger.DFFendetix.ErrorFormat(ConstantStrings.Error, nameof(DataGetHistoricalDataResponse), FIXStrings.CouldNotDeserializeResponse);
					}

					Interlocked.Increment(ref requestId);
				};

				callbacks.AddOrUpdate(
					getIndexPriceRequest.MessageID,
					onResponse,
					(key, existingValue) => onResponse);

				outgoingMessages.Enqueue(requestMessage);
				WaitForValue(ref requestId);

				Logger.DFFendetix.DebugFormat(ConstantStrings.DataGetHistoricalDataCallCompleted, indexPrice.ToString(LoginPanel.DecodeResourceStringWithForm(788259080, null, null, 0), CultureInfo.InvariantCulture));

				return indexPrice;
			}
			catch (Exception ex)
			{
				Logger.DFFendetix.Error(ex);
			}
			return double.NaN;
		}

		/// <summary>
		/// Unlike GetIndexPrice, the normalized name serves both as the cache key and as the
		/// instrument name in the request.
		/// </summary>
		public double GetIndexPriceByName(string v)
		{
			try
			{
				double indexPrice = double.NaN;
				long requestId = 0;

				if (string.IsNullOrEmpty(v))
					return double.NaN;

				v = HistoryParametersControl.NormalizeString(v, 1008, 903);

				if (indexPrices.TryGetValue(v, out double index))
				{
					if (!double.IsNaN(index))
					{
						return index;
					}
				}

				if (socket == null || socket.ReadyState != WebSocketState.Open)
					return double.NaN;

				DataGetIndexPriceRequest getIndexPriceRequest = new DataGetIndexPriceRequest();
				getIndexPriceRequest.Parameters.IndexInstrumentName = v;

				string requestMessage = ConvertToString(getIndexPriceRequest);
				if (string.IsNullOrEmpty(requestMessage))
					return double.NaN;

				Action<string> onResponse = (response) =>
				{
					DataGetIndexPriceResponse response2 = JsonConvert.DeserializeObject<DataGetIndexPriceResponse>(response);
					if (response2 != null)
					{
						if (response2.Result != null)
							indexPrice = response2.Result.IndexPrice ?? double.NaN;
					}
					else
					{
						Logger.DFFendetix.ErrorFormat(ConstantStrings.Error, nameof(DataGetIndexPriceResponse), FIXStrings.CouldNotDeserializeResponse);
					}

					Interlocked.Increment(ref requestId);
				};

				callbacks.AddOrUpdate(
					getIndexPriceRequest.MessageID,
					onResponse,
					(key, existingValue) => onResponse);

				outgoingMessages.Enqueue(requestMessage);
				WaitForValue(ref requestId);

				// Invariant culture keeps the decimal separator in the log independent of the
				// machine's locale.
				Logger.DFFendetix.DebugFormat(ConstantStrings.DataGetIndexPriceCallCompleted, indexPrice.ToString(LoginPanel.DecodeResourceStringWithForm(788259082, null, null, 2), CultureInfo.InvariantCulture));

				return indexPrice;
			}
			catch (Exception ex)
			{
				Logger.DFFendetix.Error(ex);
			}
			return double.NaN;
		}

		/// <summary>
		/// Looks up the list under v after two NormalizeString passes, returning null when there is
		/// no entry or the entry is null. Otherwise it returns a new list of the instruments whose
		/// Kind equals the text "future", which is empty if none match.
		/// </summary>
		public List<FendetixInstrument> GetFuturesInstruments(string v)
		{
			if (instrumentsByCurrency.TryGetValue(HistoryParametersControl.NormalizeString(HistoryParametersControl.NormalizeString(v, 168, 222), 832, 823), out var list))
			{
				if (list == null)
					return null;
				return list.Where(i => i.Kind == InstrumentKindValue.future.ToString()).ToList();
			}
			return null;
		}

		/// <summary>
		/// Same lookup as GetFuturesInstruments with different NormalizeString arguments, keeping
		/// only the instruments whose Kind equals "option".
		/// </summary>
		public List<FendetixInstrument> GetOptionsInstruments(string v)
		{
			if (instrumentsByCurrency.TryGetValue(HistoryParametersControl.NormalizeString(HistoryParametersControl.NormalizeString(v, 147, 229), 768, 887), out var list))
			{
				if (list == null)
					return null;
				return list.Where(i => i.Kind == InstrumentKindValue.option.ToString()).ToList();
			}
			return null;
		}

		#endregion

		#endregion
	}
}
