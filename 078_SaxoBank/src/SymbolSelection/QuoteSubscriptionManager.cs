/*
 * Tracks price and multi-leg quote subscriptions and reports on them, and talks to the Saxo REST
 * API to create and delete them. Creation POSTs a request and, on 201 Created, deserializes the
 * reply and applies its initial snapshot to the local entry with the same reference ID, so that
 * entry must already be in the map before the POST. Removal takes the local entry out by reference
 * ID and then sends a DELETE for it. Reporting reads the subscription maps, and
 * ProcessOrderResponses drains queued order activity responses one at a time.
 */
using calneVo;
using zalneBex;
using DataFeed;
using RestSharp;
using SaxoBank;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace SymbolSelection
{
    sealed partial class QuoteSubscriptionManager : IDisposable
    {
        #region -- Public Methods --

        public List<ConnectedItemInfo> GetConnectedItems()
        {
            List<ConnectedItemInfo> connectedItemInfos = new List<ConnectedItemInfo>();

            foreach (KeyValuePair<string, PriceSubscription> subscribedPrice in subscriptions)
            {
                // Null entries and entries without a symbol selection are skipped, since Key, Name
                // and Symbol are all built from the selection.
                if (subscribedPrice.Value == null  ||  subscribedPrice.Value.GetSymbolSelection() == null)
                    continue;

                ConnectedItemInfo ci = new ConnectedItemInfo()
                {
                    Key = "Quote_" + subscribedPrice.Value.GetSymbolSelection().Name,
                    Function = ConnectedItemFunction.NONE,
                    NumSubscriptions = subscribedPrice.Value.Count,
                    Name = subscribedPrice.Value.GetSymbolSelection().Name,
                    Symbol = subscribedPrice.Value.GetSymbolSelection().SecurityType + ":" + subscribedPrice.Value.GetSymbolSelection().LocalSymbol,
                    SymbolSelection = subscribedPrice.Value.GetSymbolSelection(),
                    DataFeed = saxoClient
                };

                connectedItemInfos.Add(ci);
            }

            foreach (KeyValuePair<string, DepthSubscription> subscribedPriceAlert in multiLegSubscriptions)
            {
                if (subscribedPriceAlert.Value == null  ||  subscribedPriceAlert.Value.GetMultiLegSymbol() == null)
                    continue;

                ConnectedItemInfo ci = new ConnectedItemInfo()
                {
                    Key = "PriceAlert_" + subscribedPriceAlert.Value.GetMultiLegSymbol(),
                    Function = ConnectedItemFunction.NONE,
                    NumSubscriptions = subscribedPriceAlert.Value.RefCount,
                    Name = subscribedPriceAlert.Value.GetMultiLegSymbol().ToString(),
                    Symbol = string.Empty,
                    MultiLegSymbol = subscribedPriceAlert.Value.GetMultiLegSymbol(),
                    DataFeed = saxoClient
                };

                connectedItemInfos.Add(ci);
            }

            return connectedItemInfos;
        }

        /// <summary>
        /// Counts every map entry, including null ones that GetConnectedItems skips, so the two
        /// results can differ.
        /// </summary>
        public int GetSubscriptionCount()
        {
            int legacyMarketItemsCount = subscriptions.Count;
            int multiLegItemsCount = multiLegSubscriptions.Count;

            return legacyMarketItemsCount + multiLegItemsCount;
        }

        public DateTime GetLastUpdated()
        {
            return LastHeartbeat.Value;
        }

        public void ProcessOrderResponses()
        {
            ActivityOrderResponse activityOrderResponse;

            // Loops until the queue reports empty, so responses enqueued while draining are
            // handled in the same call.
            while (PendingActivities.TryDequeue(out activityOrderResponse))
            {
                ProcessOrderResponse(activityOrderResponse);
            }
        }

        #endregion -- Public Methods --

        #region -- Subscribing Methods --

        private void SendPriceSubscription(PriceSubscriptionRequest request)
        {
            if (request == null) return;

            // Without a client nothing is sent and nothing is logged.
            if (saxoClient == null  ||  saxoClient.RestClient == null) return;

            var restRequest = new RestRequest(SAXO_SUBSCRIPTION_URL, Method.POST) { RequestFormat = DataFormat.Json };
            restRequest.Serializer = SerializerHelper.GetSerializer();

            restRequest.AddJsonBody(request);

            var response = saxoClient.RestClient.Execute(restRequest) as IRestResponse;
            // Only 201 Created counts as success; any other status is logged and the body is not
            // read.
            if (response.StatusCode != HttpStatusCode.Created)
            {
                Logger.DFSaxo.ErrorFormat("SubscribeItem - Error: {0}", response.StatusCode.ToString()); return;
            }

            // Deserialization and snapshot handling are wrapped so a malformed body is logged
            // rather than thrown to the caller.
            try
            {
                PriceSubscriptionResponse resp = Newtonsoft.Json.JsonConvert.DeserializeObject<PriceSubscriptionResponse>(response.Content);
                if (resp != null  &&  resp.Snapshot != null)
                {
                    PriceSubscription subscriptionData;
                    // The snapshot is applied only if an entry with the returned reference ID is
                    // already registered; otherwise it is dropped.
                    if (PositionSubscriptions.TryGetValue(resp.ReferenceID, out subscriptionData)  &&  subscriptionData != null)
                    {
                        ApplyPriceResponse(subscriptionData, resp.Snapshot);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.DFSaxo.Error(ex);
            }
        }

        private void SendMultiLegSubscription(PriceSubscriptionMultiLegRequest request)
        {
            if (request == null) return;

            if (saxoClient == null  ||  saxoClient.RestClient == null) return;

            var restRequest = new RestRequest(SAXO_SUBSCRIPTION_MULTILEG_URL, Method.POST) { RequestFormat = DataFormat.Json };
            restRequest.Serializer = SerializerHelper.GetSerializer();

            restRequest.AddJsonBody(request);

            var response = saxoClient.RestClient.Execute(restRequest) as IRestResponse;
            if (response.StatusCode != HttpStatusCode.Created)
            {
                Logger.DFSaxo.ErrorFormat("SubscribeItem - Error: {0}", response.StatusCode.ToString()); return;
            }

            try
            {
                PriceSubscriptionMultiLegResponse resp = Newtonsoft.Json.JsonConvert.DeserializeObject<PriceSubscriptionMultiLegResponse>(response.Content);

                if (resp != null  &&  resp.Snapshot != null)
                {
                    DepthSubscription subscriptionData;
                    // Same flow as the single-leg path, but the snapshot is published as a
                    // multi-leg tick.
                    if (MultiLegSubscriptions.TryGetValue(resp.ReferenceID, out subscriptionData)  &&  subscriptionData != null)
                    {
                        PublishMultiLegTick(subscriptionData, resp.Snapshot);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.DFSaxo.Error(ex);
            }
        }

        private void RemoveSubscriptions(List<string> referenceIds)
        {
            // Null or empty lists return before the client is checked.
            if (referenceIds == null || referenceIds.Count < 1)
                return;

            if (saxoClient == null  ||  saxoClient.RestClient == null) return;

            foreach (string referenceId in referenceIds)
            {
                if (string.IsNullOrEmpty(referenceId))
                    continue;

                PriceSubscription subData;
                // The local entry is removed before the DELETE is sent, so a failed DELETE leaves
                // it gone locally and only logs the status.
                if (PositionSubscriptions.TryRemove(referenceId, out subData))
                {
                    // With account key A and reference ID R the URL is the base URL followed by
                    // "A/R".
                    string Url = string.Format("{0}{1}/{2}", SAXO_SUBSCRIPTION_URL, accountKey, referenceId);
                    var restRequest = new RestRequest(Url, Method.DELETE);

                    // Execute
                    var response = (IRestResponse)saxoClient.RestClient.Execute(restRequest);
                    // Both 202 Accepted and 204 No Content count as a successful unsubscribe.
                    if (response.StatusCode != HttpStatusCode.Accepted  &&  response.StatusCode != HttpStatusCode.NoContent)
                    {
                        Logger.DFSaxo.ErrorFormat("UnsubscribeItem {1} - Error: {0}", response.StatusCode.ToString(), Url);
                    }
                    // Skips the multi-leg lookup, so an ID found among price subscriptions is
                    // never also removed from the multi-leg map.
                    continue;
                }

                DepthSubscription subActData;
                // IDs present in neither map are ignored without any request.
                if (!MultiLegSubscriptions.TryRemove(referenceId, out subActData))
                {
                    continue;
                }

                string UrlAct = string.Format("{0}{1}/{2}", SAXO_SUBSCRIPTION_MULTILEG_URL, accountKey, referenceId);
                var restRequestAct = new RestRequest(UrlAct, Method.DELETE);

                // Execute
                var responseAct = (IRestResponse)saxoClient.RestClient.Execute(restRequestAct);
                if (responseAct.StatusCode != HttpStatusCode.Accepted  &&  responseAct.StatusCode != HttpStatusCode.NoContent)
                {
                    Logger.DFSaxo.ErrorFormat("UnsubscribeItem {1} - Error: {0}", responseAct.StatusCode.ToString(), UrlAct);
                }
            }
        }

        #endregion -- Subscribing Methods --
    }
}
