/*
 * Manages three account subscriptions over REST: positions, activities (posted to the
 * historical-changes path) and trade messages. Each subscribe path POSTs a JSON request and treats
 * only 201 Created as success; positions and trade messages then pass the items of the returned
 * snapshot to HandlePositionResponse or ShowTradeMessage. Activities and trade-message requests
 * are kept in activeSubscription once their POST succeeds, and each reset method reads the stored
 * request back from there. A reset DELETEs the subscription by account key and reference id, then
 * on 202 or 204 gives the same request a new reference id and posts it again. Every call is a
 * blocking Execute on saxoClient.Client, and each method does nothing when that client is null.
 */
using System;
using System.Linq;
using RestSharp;
using zalneBex;
using Newtonsoft.Json;
using DataFeed;
using System.Net.WebSockets;
using System.Collections.Concurrent;
using SaxoBank;


namespace SymbolSelection
{
    internal sealed partial class QuoteSubscriptionManager : IDisposable
    {

        /// <summary>
        /// Send the API the position subscription request - retrieves initial status
        /// </summary>
        bool SubscribePositions(PositionsSubscriptionRequest p)
        {
            // A null client or request returns false without any HTTP call, so the caller sees the
            // same result as an HTTP failure.
            if (this.saxoClient == null || this.saxoClient.Client == null || p == null)
                return false;

            IRestResponse response;
            IRestRequest request3 = new RestRequest(SaxoBank.Resources.Saxo.ServicePath.Portfolio.Positions, Method.POST);
            request3.RequestFormat = DataFormat.Json;
            // The body is written by the serializer from ByteCache rather than RestSharp's
            // default, so its JSON shape follows that serializer's settings.
            request3.JsonSerializer = ByteCache.CreateJsonSerializer();

            request3.AddJsonBody(p);

            // The header value is the word Bearer, a space and the access token: a token abc gives
            // "Bearer abc".
            request3.AddHeader(RESOURCES.AUTHORIZATION, string.Format("{0} {1}", "Bearer", this.saxoClient.AccessToken));

            response = this.saxoClient.Client.Execute(request3);
            // Only 201 Created counts as success; any other status, 200 included, is logged and
            // returns false.
            if (response.StatusCode != System.Net.HttpStatusCode.Created)
            {
                Logger.Streamer.ErrorFormat("An Error Occured During Positions Subscription Request Status :- {0}", response.StatusCode);
                return false;
            }
            try
            {
                // Once the subscription is created the method returns true whatever the body
                // holds: a missing snapshot, null data, an empty array or a parse failure all end
                // in true.
                var detailResp = JsonConvert.DeserializeObject<PositionsSubscriptionResponse>(response.Content);
                if (!(detailResp is PositionsSubscriptionResponse))
                    return true;

                if ((detailResp as PositionsSubscriptionResponse).Snapshot == null)
                    return true;
                if ((detailResp as PositionsSubscriptionResponse).Snapshot.Data == null)
                    return true;
                if ((detailResp as PositionsSubscriptionResponse).Snapshot.Data.Length == 0)
                    return true;

                // Snapshot positions go to HandlePositionResponse one at a time in array order,
                // before this method returns.
                foreach (var each in (detailResp as PositionsSubscriptionResponse).Snapshot.Data)
                {
                    this.HandlePositionResponse(each);
                }

                return true;

            }
            catch (Exception ex)
            {
                // An exception from parsing or from HandlePositionResponse is logged and the loop
                // stops, so positions after the failing one are not handled, yet the method still
                // returns true.
                Logger.DFSaxo.Error(ex as Exception);
            }
            return true;

        }

        /// <summary>
        /// Deletes the stored positions subscription and posts the same request again under a new
        /// reference id.
        /// </summary>
        void ResetPositionsSubscription()
        {
            if (this.saxoClient == null || this.saxoClient.Client == null)
                return;

            // With no stored position request there is nothing to delete, so no HTTP call is made.
            if (this.activeSubscription.PositionRequest == null)
                return;

            IRestResponse response;
            // The DELETE path is the positions path, then the account key, then the request's
            // reference id, each joined by a slash.
            IRestRequest request3 = new RestRequest(string.Concat(SaxoBank.Resources.Saxo.ServicePath.Portfolio.Positions, "/", this.accountKey, "/", this.activeSubscription.PositionRequest.ReferenceID), Method.DELETE);
            response = this.saxoClient.Client.Execute(request3);

            // Both 202 Accepted and 204 NoContent count as a successful delete; any other status
            // is logged and the old subscription is left in place.
            if ((response.StatusCode != System.Net.HttpStatusCode.Accepted) && (response.StatusCode != System.Net.HttpStatusCode.NoContent))
            {
                Logger.Streamer.ErrorFormat("Position Subscription Request Status :- {0}", response.StatusCode);
                return;
            }
            if ((response.StatusCode == System.Net.HttpStatusCode.Accepted) || (response.StatusCode == System.Net.HttpStatusCode.NoContent))
            {
                // The id is refreshed before the re-post, so the new subscription does not carry
                // the id that was just deleted; the result of SubscribePositions is not checked,
                // so a failed re-post shows only in the log.
                this.activeSubscription.PositionRequest.RefreshReferenceID();
                SubscribePositions(this.activeSubscription.PositionRequest);
            }
        }

        /// <summary>
        /// Send an Activities subscription request - retrieves initial status
        /// </summary>
        void SubscribeActivities()
        {
            if (this.saxoClient == null || this.saxoClient.Client == null)
                return;

            object obj;
            // The request is built for the current account key; if its constructor leaves
            // Arguments null, a default asking for Orders activities only is filled in.
            obj = new ActivitiesSubscriptionRequest(this.accountKey);
            if ((obj as ActivitiesSubscriptionRequest).Arguments == null)
            {
                (obj as ActivitiesSubscriptionRequest).Arguments = new SubscriptionActivityRequest();
                (obj as ActivitiesSubscriptionRequest).Arguments.Activities = new ActivityType[] { ActivityType.Orders };
            }
            // The request is stored only when the POST returns 201, so a failed attempt leaves the
            // earlier active request in place.
            if (PostActivitiesSubscription((obj as ActivitiesSubscriptionRequest)))
                this.activeSubscription.ActivitySubscriptionRequest = (obj as ActivitiesSubscriptionRequest);
        }

        /// <summary>
        /// Unlike the positions path, this reads only the status code and never parses a snapshot
        /// from the body.
        /// </summary>
        bool PostActivitiesSubscription(ActivitiesSubscriptionRequest c)
        {
            if (this.saxoClient == null || this.saxoClient.Client == null || c == null)
                return false;

            IRestResponse response;
            IRestRequest request3 = new RestRequest(SaxoBank.Resources.Saxo.ServicePath.HistoricalChanges, Method.POST);
            request3.RequestFormat = DataFormat.Json;
            request3.JsonSerializer = ByteCache.CreateJsonSerializer();
            request3.AddJsonBody(c);
            response = this.saxoClient.Client.Execute(request3);
            // As with positions, only 201 Created is success.
            if (response.StatusCode != System.Net.HttpStatusCode.Created)
            {
                Logger.Streamer.ErrorFormat("An Error Occured During Activities Subscription Request Status :- {0}", response.StatusCode);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Deletes the activities subscription and sends it again with a new reference
        /// </summary>
        void ResetActivitiesSubscription()
        {
            if (this.saxoClient == null || this.saxoClient.Client == null)
                return;

            if (this.activeSubscription.ActivitySubscriptionRequest == null)
                return;

            IRestResponse response;
            // The DELETE path is the historical-changes path, the account key and the stored
            // reference id.
            IRestRequest request3 = new RestRequest(string.Concat(SaxoBank.Resources.Saxo.ServicePath.HistoricalChanges, "/", this.accountKey, "/", this.activeSubscription.ActivitySubscriptionRequest.ReferenceID), Method.DELETE);
            response = this.saxoClient.Client.Execute(request3);

            if ((response.StatusCode != System.Net.HttpStatusCode.Accepted) && (response.StatusCode != System.Net.HttpStatusCode.NoContent))
            {
                Logger.Streamer.ErrorFormat("Refresh activities subscription failed. Status :- {0}", response.StatusCode);
                return;
            }
            //succes
            if ((response.StatusCode == System.Net.HttpStatusCode.Accepted) || (response.StatusCode == System.Net.HttpStatusCode.NoContent))
            {
                //refresh
                this.activeSubscription.ActivitySubscriptionRequest.RefreshReferenceID();
                // The new reference id is set before posting, and the post's result is not
                // checked.
                this.PostActivitiesSubscription(this.activeSubscription.ActivitySubscriptionRequest);
            }
        }

        /// <summary>
        /// Processes an trade messages subscription request
        /// </summary>
        void SubscribeTradeMessages()
        {
            if (this.saxoClient == null || this.saxoClient.Client == null)
                return;
            object obj;
            obj = new TradeMessagesSubscriptionRequest(this.accountKey);
            // The request becomes active only when PostTradeMessagesSubscription returns true.
            if (PostTradeMessagesSubscription(obj as TradeMessagesSubscriptionRequest))
                this.activeSubscription.TradeMessageRequest = (obj as TradeMessagesSubscriptionRequest);
        }

        /// <summary>
        /// Send Trade Messages subscription Msg to Streaming Connection
        /// </summary>
        bool PostTradeMessagesSubscription(TradeMessagesSubscriptionRequest c)
        {
            if (this.saxoClient == null || this.saxoClient.Client == null || c == null)
                return false;

            IRestResponse response;
            IRestRequest request3 = new RestRequest(SaxoBank.Resources.Saxo.ServicePath.TradeMessages, Method.POST);
            request3.RequestFormat = DataFormat.Json;
            request3.JsonSerializer = ByteCache.CreateJsonSerializer();
            request3.AddJsonBody(c);
            response = this.saxoClient.Client.Execute(request3);
            if (response.StatusCode != System.Net.HttpStatusCode.Created)
            {
                Logger.Streamer.ErrorFormat("An Error Occurred During Trade Messages Subscription Request Status :- {0}", response.StatusCode);
                return false;
            }
            try
            {
                // This snapshot keeps its items in Results, not Data, and at least one entry is
                // needed before anything is shown.
                var detailResp = JsonConvert.DeserializeObject<TradeMessagesSubscriptionResponse>(response.Content);
                if (detailResp is TradeMessagesSubscriptionResponse)
                {
                    if ((detailResp as TradeMessagesSubscriptionResponse).Snapshot != null && (detailResp as TradeMessagesSubscriptionResponse).Snapshot.Results != null && (detailResp as TradeMessagesSubscriptionResponse).Snapshot.Results.Length >= 1)
                    {
                        //process the subscription response
                        foreach (var each in (detailResp as TradeMessagesSubscriptionResponse).Snapshot.Results)
                        {
                            // Each trade message in the snapshot goes to ShowTradeMessage in array
                            // order.
                            this.ShowTradeMessage(each);
                        }
                        return true;

                    }
                }
                // A 201 response returns true even when the body has no snapshot or no results.
                return true;
            }
            catch (Exception ex)
            {
                // An exception from parsing or from ShowTradeMessage is logged and stops the loop,
                // and the method still returns true.
                Logger.DFSaxo.Error(ex as Exception);
            }
            return true;
        }

        /// <summary>
        /// Refresh Trade Messages subscription
        /// </summary>
        void ResetTradeMessagesSubscription()
        {
            if (this.saxoClient == null || this.saxoClient.Client == null)
                return;

            if (this.activeSubscription.TradeMessageRequest == null)
                return;

            IRestResponse response;
            // The DELETE path is the trade-messages path, the account key and the stored reference
            // id.
            IRestRequest request3 = new RestRequest(string.Concat(SaxoBank.Resources.Saxo.ServicePath.TradeMessages, "/", this.accountKey, "/", this.activeSubscription.TradeMessageRequest.ReferenceID), Method.DELETE);
            response = this.saxoClient.Client.Execute(request3);

            if ((response.StatusCode != System.Net.HttpStatusCode.Accepted) && (response.StatusCode != System.Net.HttpStatusCode.NoContent))
            {
                Logger.Streamer.ErrorFormat("Refresh trade messages subscription FAILED. Status :- {0}", response.StatusCode);
                return;
            }
            if ((response.StatusCode == System.Net.HttpStatusCode.Accepted) || (response.StatusCode == System.Net.HttpStatusCode.NoContent))
            {
                // As in the other resets, the reference id is replaced before the re-post and the
                // post's result is not checked.
                this.activeSubscription.TradeMessageRequest.RefreshReferenceID();
                this.PostTradeMessagesSubscription(this.activeSubscription.TradeMessageRequest);
            }
        }
    }
}
