/*
 * Creates, reads and renews three server-side streaming subscriptions over REST: positions,
 * activities and trade messages. Each is created by POSTing a request object as JSON, and only a
 * 201 Created response counts as success. It is removed by a DELETE on a path built from the
 * session ClientKey and the request's ReferenceID. The position and trade-message requests also
 * read the initial snapshot in the Created response and pass each item to HandlePositionUpdate or
 * ShowTradeMessage. Each Refresh method deletes the current subscription, calls
 * RefreshReferenceID, then posts the same request object again. Refresh does nothing unless a
 * subscription request is already stored, in session.PositionSubscription, activitySubscription or
 * session.OrderMessageSubscription.
 */
using System;
using System.Net;
using Newtonsoft.Json;
using RestSharp;
using SaxoBank;

namespace App.Streaming
{
    internal sealed partial class StreamingClient
    {
        /// <summary>
        /// This method subscribes to open position subscriptions
        /// </summary>
        /// <param name="positionSubscription">This method subscribes to a specific position. The object implements the request object.</param>
        private bool SubscribePositions(PositionsSubscriptionRequest positionSubscription)
        {
            // A missing client returns false before any request is sent, the same result as a
            // failed POST.
            if (this.session.OEClient == null) return false;
            if (this.session.OEClient.restClient == null) return false;
            if (positionSubscription == null) return false;

            var request = new RestRequest("trade/v1/positions/subscriptions", Method.POST) { RequestFormat = DataFormat.Json };
            // The body is serialized with the project's JsonRestSerializer rather than RestSharp's
            // default serializer.
            request.JsonSerializer = JsonRestSerializer.Create();
            request.AddBody(positionSubscription);

            request.AddQueryParameter("QueryName", "QueryValue");
            IRestResponse response = this.session.OEClient.restClient.Execute(request);

            // Any status other than 201, including 200, is logged and returns false, and the
            // response body is not read.
            if (response.StatusCode != HttpStatusCode.Created) {
                zalneBex.Logger.DFSaxo.Error("SaxoBank.BeeSaxoBankAPIExecution.InitilizePositionSubscription() " +
                    "InitilizePositionSubscription() webClient call DID NOT return an Accept response: " + response.StatusCode.ToString());
                return false;
            }

            /*
           Execute request for available positions and deserialize the information
           */
            try {
                // A parse or handler exception is caught and logged but still returns true,
                // because the subscription was already created; false means only that creation
                // failed.
                var responseObject = JsonConvert.DeserializeObject<PositionsSubscriptionResponse>(response.Content);
                if (responseObject != null) {
                    if (responseObject.Snapshot != null) {
                        if (responseObject.Snapshot.Data != null) {
                            // A missing or empty snapshot skips the handler. With three positions
                            // in Data, HandlePositionUpdate is called three times, in array order.
                            if (responseObject.Snapshot.Data.Length > 0) {
                                var objs = responseObject.Snapshot.Data;
                                for (int i = 0; i < objs.Length; i++) {
                                    var snapshot = objs[i];
                                    this.HandlePositionUpdate(snapshot);
                                }
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                zalneBex.Logger.DFSaxo.Error(ex);
            }

            return true;
        }

        private void RefreshPositions() {
            if (this.session.OEClient == null) return;
            if (this.session.OEClient.restClient == null) return;

            // Only an already stored position request can be renewed; otherwise no DELETE is sent.
            if (this.session.PositionSubscription == null) return;

            // With ClientKey "K" and ReferenceID "R1", this deletes
            // trade/v1/positions/subscriptions/K/R1.
            var request = new RestRequest(string.Format("trade/v1/positions/subscriptions/{0}/{1}", this.session.ClientKey, this.session.PositionSubscription.ReferenceID), Method.DELETE);

            IRestResponse response = this.session.OEClient.restClient.Execute(request);

            // Both 202 and 204 count as a successful delete. On any other status the method stops,
            // so no new subscription is posted.
            if (response.StatusCode != HttpStatusCode.Accepted && response.StatusCode != HttpStatusCode.NoContent) {
                zalneBex.Logger.DFSaxo.Error("SaxoBankApiExecution.UpdatePosition().DELETED raw response: " + response.StatusCode.ToString());
                return;
            }
            // The ReferenceID is refreshed before the same request object is posted again, so the
            // new POST carries whatever id RefreshReferenceID leaves. The result of
            // SubscribePositions is not checked.
            this.session.PositionSubscription.RefreshReferenceID();
            this.SubscribePositions(this.session.PositionSubscription);
        }

        private void SubscribeActivities() {
            if (this.session.OEClient == null) return;
            if (this.session.OEClient.restClient == null) return;

            // If the constructor leaves Arguments null, the subscription defaults to the Orders
            // activity only.
            var newAPositionRequest = new ActivitiesSubscriptionRequest(this.session.ClientKey);
            if (newAPositionRequest.Arguments == null) {
                newAPositionRequest.Arguments = new ActivityRequest
                {
                    Activities = new[]
                    {
                        ActivityType.Orders
                    }
                };
            }

            if (this.TrySubscribeActivities(newAPositionRequest) == false) {
                return;
            }

            // The request is stored only after a 201 response, so RefreshActivities has nothing to
            // renew after a failed subscribe.
            this.activitySubscription = newAPositionRequest;
        }

        private bool TrySubscribeActivities(ActivitiesSubscriptionRequest actionSubscription)
        {
            if (this.session.OEClient == null) return false;
            if (this.session.OEClient.restClient == null) return false;
            if (actionSubscription == null) return false;

            var request = new RestRequest("trade/v1/activities/subscriptions", Method.POST) { RequestFormat = DataFormat.Json };
            request.JsonSerializer = JsonRestSerializer.Create();
            request.AddBody(actionSubscription);

            IRestResponse response = this.session.OEClient.restClient.Execute(request);

            // Unlike the position and trade-message subscriptions, no snapshot is read from this
            // response. Success depends only on the 201 status.
            if (response.StatusCode != HttpStatusCode.Created)
            {
                zalneBex.Logger.DFSaxo.ErrorFormat("SaxoBank.BeeSaxoBankAPIExecution.SubscribeOrders() " +
                    "webClient call DID NOT return an Accept response: {0}", response.StatusCode.ToString());
                return false;
            }

            return true;
        }

        private void RefreshActivities() {
            if (this.session.OEClient == null) return;
            if (this.session.OEClient.restClient == null) return;

            // Without a stored activity request no DELETE is sent.
            if (this.activitySubscription == null) return;

            var request = new RestRequest(string.Format("trade/v1/activities/subscriptions/{0}/{1}",
                this.session.ClientKey, this.activitySubscription.ReferenceID), Method.DELETE);

            IRestResponse response = this.session.OEClient.restClient.Execute(request);

            // A status other than 202 or 204 leaves the current ReferenceID unchanged and skips
            // the new POST.
            if (response.StatusCode != HttpStatusCode.Accepted && response.StatusCode != HttpStatusCode.NoContent) {
                zalneBex.Logger.DFSaxo.ErrorFormat("SaxoBankApiExecution.DeleteActivitySubscription().DELETE raw response: {0}",
                    response.StatusCode.ToString());
                return;
            }

            this.activitySubscription.RefreshReferenceID();
            // The boolean result is ignored, and activitySubscription keeps the refreshed request
            // whether or not the POST succeeds.
            this.TrySubscribeActivities(this.activitySubscription);
        }

        private void SubscribeTradeMessages()
        {
            if (this.session.OEClient == null)
            {
                return;
            }

            if (this.session.OEClient.restClient == null)
            {
                return;
            }

            // A new request is built for the session ClientKey on each call.
            var tradeMessageSubscription = new TradeMessagesSubscriptionRequest(this.session.ClientKey);
            if (this.TrySubscribeTradeMessages(tradeMessageSubscription) == false)
            {
                return;
            }

            // The request is stored on the session only after the server returns 201, and
            // RefreshTradeMessages later reads it from there.
            this.session.OrderMessageSubscription = tradeMessageSubscription;
        }

        /// <summary>
        /// This method subscribes to account trade messages.
        /// </summary>
        /// <param name="tradeMessageSubscription">This method subscribes to a specific account. The object implements the request object.</param>
        private bool TrySubscribeTradeMessages(TradeMessagesSubscriptionRequest tradeMessageSubscription)
        {
            // Returns false with no request sent when either client is missing or no request
            // object is given.
            if (this.session.OEClient == null) return false;
            if (this.session.OEClient.restClient == null) return false;
            if (tradeMessageSubscription == null) return false;

            var request = new RestRequest("trade/v1/messages/subscriptions", Method.POST) { RequestFormat = DataFormat.Json };
            request.JsonSerializer = JsonRestSerializer.Create();
            request.AddBody(tradeMessageSubscription);

            IRestResponse response = this.session.OEClient.restClient.Execute(request);

            // Non-201 responses are logged and return false, and the snapshot below is not read.
            if (response.StatusCode != HttpStatusCode.Created)
            {
                zalneBex.Logger.DFSaxo.ErrorFormat("SaxoBank.BeeSaxoBankAPIExecution.InitilizeTradeMessageSubscription() " +
                    "webClient call DID NOT return an Accept response: {0}", response.StatusCode.ToString());
                return false;
            }

            try
            {
                // Trade messages use Snapshot.Results, where positions use Snapshot.Data. An
                // exception while parsing or displaying is logged, and the method still returns
                // true.
                var responseObject = JsonConvert.DeserializeObject<TradeMessagesSubscriptionResponse>(response.Content);
                if (responseObject != null)
                {
                    if (responseObject.Snapshot != null)
                    {
                        if (responseObject.Snapshot.Results != null)
                        {
                            // Each result is passed to ShowTradeMessage in array order. An absent
                            // or empty Results array shows nothing.
                            if (responseObject.Snapshot.Results.Length > 0)
                            {
                                var snapshots = responseObject.Snapshot.Results;
                                for (int i = 0; i < snapshots.Length; i++)
                                {
                                    var snapshot = snapshots[i];
                                    this.ShowTradeMessage(snapshot);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.DFSaxo.Error(ex);
            }

            return true;
        }

        private void RefreshTradeMessages()
        {
            if (this.session.OEClient == null) return;
            if (this.session.OEClient.restClient == null) return;
            // Renewal needs a request stored by a successful SubscribeTradeMessages call.
            if (this.session.OrderMessageSubscription == null) return;

            var request = new RestRequest(string.Format("trade/v1/messages/subscriptions/{0}/{1}",
                this.session.ClientKey,
                this.session.OrderMessageSubscription.ReferenceID), Method.DELETE);
            IRestResponse response = this.session.OEClient.restClient.Execute(request);
            // Only 202 or 204 continue to the new POST; any other status is logged and the old
            // ReferenceID stays.
            if (response.StatusCode != HttpStatusCode.Accepted && response.StatusCode != HttpStatusCode.NoContent)
            {
                zalneBex.Logger.DFSaxo.ErrorFormat("SaxoBankApiExecution.Delete().DELETE raw response: {0}", response.StatusCode.ToString());
                return;
            }

            this.session.OrderMessageSubscription.RefreshReferenceID();
            // The same request object is posted again with its refreshed ReferenceID. Its snapshot
            // is shown again, and the boolean result is ignored.
            this.TrySubscribeTradeMessages(this.session.OrderMessageSubscription);
        }
    }
}
