/*
 * Tracks single-instrument and multi-leg price subscriptions held by a REST session, and reports,
 * creates and removes them. GetConnectedItems and GetSubscriptionCount read two subscription
 * dictionaries: a single-instrument one and a multi-leg one. The send methods POST a request to
 * chart/v2/charts and route the returned snapshot by ReferenceID to an entry in priceSubscriptions
 * or cachedAccounts. RemoveSubscriptions takes ids out of those same two dictionaries and sends a
 * DELETE for each one removed. ProcessPendingResponses separately drains queued order responses.
 */
using SaxoBank.Resources.Forms;
using calneVo;
using zalneBex;
using Newtonsoft.Json;
using RestSharp;
using RestSharp.Serializers;
using SaxoBank;
using System;
using System.Collections.Generic;
using System.Net;

namespace App.SymbolSelection
{
    internal sealed partial class SubscriptionManager : IDisposable
    {
        public List<DataFeed.ConnectedItemInfo> GetConnectedItems()
        {
            // A new list is built on every call, so callers get a snapshot and not a live view of
            // the dictionaries.
            var list = new List<DataFeed.ConnectedItemInfo>();
            foreach (KeyValuePair<string, PriceSubscription> item in activeSubscriptions)
            {
                // Entries with a null value or null selection are skipped, so no record is built
                // from a missing symbol; for example SecurityType Stock with LocalSymbol ABC gives
                // Key and Symbol "Stock:ABC".
                if (item.Value == null || item.Value.Selection() == null)
                {
                    continue;
                }

                list.Add(new DataFeed.ConnectedItemInfo
                {
                    Key = $"{item.Value.Selection().SecurityType}:{item.Value.Selection().LocalSymbol}",
                    Function = DataFeed.ConnectedItemFunction.MarketDepth,
                    NumSubscriptions = item.Value.RetryCount,
                    Name = item.Value.Selection().BuildAvailableSymbolsContractName(),
                    Symbol = $"{item.Value.Selection().SecurityType}:{item.Value.Selection().LocalSymbol}",
                    SymbolSelection = item.Value.Selection(),
                    DataFeed = session.Client
                });
            }

            // Multi-leg entries get the fixed MLGPRICE prefix in their key and an empty Symbol;
            // the legs are carried in MultiLegSymbol instead.
            foreach (KeyValuePair<string, CachedAccount> item2 in multiLegSubscriptions)
            {
                if (item2.Value == null || item2.Value.Symbol() == null)
                {
                    continue;
                }

                list.Add(new DataFeed.ConnectedItemInfo
                {
                    Key = $"{"MLGPRICE"}:{item2.Value.Symbol()}",
                    Function = DataFeed.ConnectedItemFunction.MarketDepth,
                    NumSubscriptions = item2.Value.RetryCount,
                    Name = item2.Value.Symbol().MultiLegSymbolToString(),
                    Symbol = string.Empty,
                    MultiLegSymbol = item2.Value.Symbol(),
                    DataFeed = session.Client
                });
            }

            return list;
        }

        public int GetSubscriptionCount()
        {
            // Entries with null values are counted here but skipped by GetConnectedItems, so this
            // total can exceed that list's length.
            return activeSubscriptions.Count + multiLegSubscriptions.Count;
        }

        public DateTime GetLastUpdateTime()
        {
            return lastHeartbeat.Value;
        }

        public void ProcessPendingResponses()
        {
            ActivityOrderResponse result;
            // TryDequeue keeps draining until the queue is empty, handing each response to
            // ProcessOrderUpdate in dequeue order; items added while the loop runs may be handled
            // in the same call.
            while (activityOrderQueue.TryDequeue(out result))
            {
                ProcessOrderUpdate(result);
            }
        }

        private void SendPriceSubscriptionRequest(PriceSubscriptionRequest request)
        {
            // A missing request or client makes the call a silent no-op, with nothing logged.
            if (request is null || session.Client is null || session.Client.y is null)
            {
                return;
            }

            RestRequest restRequest = new RestRequest("chart/v2/charts", Method.POST);
            restRequest.RequestFormat = DataFormat.Json;
            restRequest.JsonSerializer = NewtonsoftJsonSerializer.Default;
            restRequest.AddJsonBody(request);
            IRestResponse response = session.Client.y.Execute(restRequest);
            // Only 201 Created counts as success; any other status is logged by name and no
            // subscription is updated.
            if (response.StatusCode != HttpStatusCode.Created)
            {
                Logger dFSaxo = Logger.DFSaxo;
                string format = ResourcesSaxo.Ⴄ("FEErSDdOIxEx");
                HttpStatusCode statusCode = response.StatusCode;
                dFSaxo.ErrorFormat(format, statusCode.ToString());
                return;
            }

            try
            {
                PriceSubscriptionResponse priceSubscriptionResponse = JsonConvert.DeserializeObject<PriceSubscriptionResponse>(response.Content);
                // A response without a snapshot carries nothing to apply, so it is dropped
                // quietly.
                if (priceSubscriptionResponse == null || priceSubscriptionResponse.Snapshot == null)
                {
                    return;
                }

                // The ReferenceID selects the local subscription; if that id was removed
                // meanwhile, or maps to null, the snapshot is discarded.
                if (!priceSubscriptions.TryGetValue(priceSubscriptionResponse.ReferenceID, out var value) || value == null)
                {
                    return;
                }

                ApplyPriceUpdate(value, priceSubscriptionResponse.Snapshot);
            }
            catch (Exception ex)
            {
                // Parse or apply failures are logged and swallowed, so a bad payload never reaches
                // the caller.
                Logger.DFSaxo.Error(ex);
            }
        }

        /// <summary>
        /// Follows the same steps as SendPriceSubscriptionRequest against the same endpoint, but it
        /// parses the multi-leg response type and resolves it through cachedAccounts to
        /// PublishMultiLegQuote.
        /// </summary>
        private void SendMultiLegSubscriptionRequest(PriceSubscriptionMultiLegRequest request)
        {
            if (request is null || session.Client is null || session.Client.y is null)
            {
                return;
            }

            RestRequest restRequest = new RestRequest("chart/v2/charts", Method.POST);
            restRequest.RequestFormat = DataFormat.Json;
            restRequest.JsonSerializer = NewtonsoftJsonSerializer.Default;
            restRequest.AddJsonBody(request);
            IRestResponse response = session.Client.y.Execute(restRequest);
            if (response.StatusCode != HttpStatusCode.Created)
            {
                Logger dFSaxo = Logger.DFSaxo;
                string format = "OSEnFX8qLB5YbitFbkVeLSBzXzdGdyU=";
                HttpStatusCode statusCode = response.StatusCode;
                dFSaxo.ErrorFormat(ResourcesSaxo.Ⴄ(format), statusCode.ToString());
                return;
            }

            try
            {
                PriceSubscriptionMultiLegResponse priceSubscriptionMultiLegResponse = JsonConvert.DeserializeObject<PriceSubscriptionMultiLegResponse>(response.Content);
                if (priceSubscriptionMultiLegResponse == null || priceSubscriptionMultiLegResponse.Snapshot == null)
                {
                    return;
                }

                if (!cachedAccounts.TryGetValue(priceSubscriptionMultiLegResponse.ReferenceID, out var value) || value == null)
                {
                    return;
                }

                PublishMultiLegQuote(value, priceSubscriptionMultiLegResponse.Snapshot);
            }
            catch (Exception ex)
            {
                Logger.DFSaxo.Error(ex);
            }
        }

        private void RemoveSubscriptions(List<string> ids)
        {
            // A null or empty id list, or a missing client, means nothing is removed locally or
            // remotely.
            if (ids is null || ids.Count < 1 || session.Client is null || session.Client.y is null)
            {
                return;
            }

            foreach (string item in ids)
            {
                // Null or empty ids are skipped rather than turned into a bare streaming-key URL.
                if (string.IsNullOrEmpty(item))
                {
                    continue;
                }

                // The DELETE goes out only when a local entry was actually removed, so an unknown
                // id, or a repeat of an id already handled earlier in the list, sends no request.
                if (priceSubscriptions.TryRemove(item, out var _))
                {
                    string url = $"{session.StreamingKey}/{item}";
                    RestRequest deleteRequest = new RestRequest(url, Method.DELETE);
                    IRestResponse response = session.Client.y.Execute(deleteRequest);
                    HttpStatusCode statusCode = response.StatusCode;
                    // Both 202 Accepted and 204 No Content count as success; any other status is
                    // logged with the URL, but the local entry stays removed.
                    if (statusCode != HttpStatusCode.Accepted && statusCode != HttpStatusCode.NoContent)
                    {
                        Logger dFSaxo = Logger.DFSaxo;
                        string format = "OSEnFX8qLB5YbitFbkVeLSBzXzdGdyU=";
                        dFSaxo.ErrorFormat(ResourcesSaxo.Ⴄ(format), statusCode.ToString(), url);
                    }
                }
                else if (cachedAccounts.TryRemove(item, out var _))
                {
                    string multiLegUrl = $"{session.StreamingKey}/{item}";
                    RestRequest deleteRequest = new RestRequest(multiLegUrl, Method.DELETE);
                    IRestResponse response = session.Client.y.Execute(deleteRequest);
                    HttpStatusCode statusCode = response.StatusCode;
                    if (statusCode != HttpStatusCode.Accepted && statusCode != HttpStatusCode.NoContent)
                    {
                        Logger dFSaxo2 = Logger.DFSaxo;
                        string format2 = "OSEnFX8qLB5YbitFbkVeLSBzXzdGdyU=";
                        dFSaxo2.ErrorFormat(ResourcesSaxo.Ⴄ(format2), statusCode.ToString(), multiLegUrl);
                    }
                }
            }
        }
    }
}
