using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using DataFeed;
using RestSharp;
using SaxoBank;

namespace SymbolSelection
{
    internal sealed partial class QuoteSubscriptionManager : IDisposable
    {
        private void StartPriceSubscription(DataFeed.SymbolSelection c)
        {
            var holder = new SymbolSelectionHolder();
            holder.Selection = c;
            if (InstrumentRecord.AreSymbolsEqual<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(holder.Selection, null, 'ȿ', 518))
            {
                return;
            }
            holder.Target = new PriceSubscription(holder.Selection);
            var assetType = holder.Target.GetAssetType();
            if (!assetType.HasValue)
            {
                return;
            }
            var uic = holder.Target.GetUic();
            if (!uic.HasValue)
            {
                return;
            }
            // The add returns whatever value ends up stored for this key; when that is not the
            // newly built target, a stream already exists for the key and no second request is
            // sent.
            if (subscriptions.AddOrUpdate(holder.Target.GetReferenceKey(), holder.Target, holder.SelectTarget) != holder.Target)
            {
                return;
            }
            // Both values were checked for null above, so reading Value here cannot throw.
            holder.Target.request = new PriceSubscriptionRequest(accountKey, holder.Target.GetAssetType().Value, holder.Target.GetUic().Value);
            if (holder.Target.request == null)
            {
                return;
            }
            // The account key from the selection's broker parameters replaces the default account
            // key only when the client's account list holds a matching entry; otherwise the
            // request keeps the default account key.
            if (AccountSelector.AreParametersEqual<BrokerOrderParameters, BrokerOrderParameters>(holder.Selection.BrokerOrderParameters, null, '@', 15)
                && !global::ResourceLookup.Ⴅ<string>(SymbolLoadingForm.GetAccount<BrokerOrderParameters>(holder.Selection.BrokerOrderParameters, 'ż', 355), 673, 670)
                && saxoClient != null
                && saxoClient.u != null
                && Enumerable.Any<AccountDetails>(saxoClient.u, holder.MatchesBrokerOrder)
                && holder.Target.request.Arguments != null)
            {
                holder.Target.request.Arguments.AccountKey = SymbolLoadingForm.GetAccount<BrokerOrderParameters>(holder.Selection.BrokerOrderParameters, '|', 99);
            }
            // This map is keyed by the request's reference id, and the stop path removes the entry
            // by that same id.
            PositionSubscriptions.AddOrUpdate(holder.Target.request.ReferenceID, holder.Target, holder.ReplaceTarget);
            SendPriceSubscription(holder.Target.request);
        }

        private void StopPriceSubscription(DataFeed.SymbolSelection c)
        {
            if (InstrumentRecord.AreSymbolsEqual<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(c, null, 'Ĝ', 293))
            {
                return;
            }
            if (saxoClient == null || saxoClient.x == null)
            {
                return;
            }
            string key = InstrumentKey.GetKey(c.SecurityType, c.LocalSymbol);
            PriceSubscription subscription;
            if (!subscriptions.TryGetValue(key, out subscription))
            {
                subscription = null;
            }
            if (subscription == null)
            {
                return;
            }
            // Counts shared use: each stop undoes one start, and only the stop that brings the
            // count to zero cancels the stream.
            subscription.Count--;
            if (subscription.Count != 0)
            {
                return;
            }
            // The entry leaves the local map before the cancellation request runs, so a failed
            // cancellation is only logged and the entry is not restored.
            subscriptions.TryRemove(key, out _);
            // With no reference id this check returns before the DELETE, so no cancellation
            // request is sent for this subscription.
            if (global::ResourceLookup.Ⴅ<string>(subscription.GetReferenceId(), 976, 1007))
            {
                return;
            }
            PositionSubscriptions.TryRemove(subscription.GetReferenceId(), out _);
            string url = GridItem.FormatText<string, object, object>(global::ResourceLookup.Ⴀ(typeof(MultiLegStrategyLegRequest), 3, 1091098608), accountKey, subscription.GetReferenceId(), '\u008F', 164);
            IRestResponse response = AccountSelector.ExecuteRequest<IRestRequest, RestClient>(saxoClient.x, new RestRequest(url, Method.DELETE), 640, 'ʍ');
            HttpStatusCode status = response.StatusCode;
            // 202 and 204 are the only statuses taken as success; any other response is logged
            // with its status and URL.
            if (status == HttpStatusCode.Accepted || status == HttpStatusCode.NoContent)
            {
                return;
            }
            ClientDetailsControl.GetLogger(58, 81).ErrorFormat(global::GridHelpers.ႳႠ(2, null, typeof(HistoricalChanges), 393606370), response.StatusCode.ToString(), url);
        }

        private void StartMultiLegSubscription(MultiLegSymbol c)
        {
            var holder = new ResponseHolder();
            if (c == null)
            {
                return;
            }
            holder.Candidate = new DepthSubscription(c);
            // The add returns the stored value; when that is an existing strategy stream under
            // this name, the method returns early without sending a new request.
            if (multiLegSubscriptions.AddOrUpdate(holder.Candidate.GetMultiLegName(), holder.Candidate, holder.SelectCandidate) != holder.Candidate)
            {
                return;
            }
            holder.Candidate.request = new PriceSubscriptionMultiLegRequest(accountKey, c);
            if (holder.Candidate.request == null)
            {
                return;
            }
            // The set removes duplicates, so legs that share one account count once; legs compared
            // equal to null, legs failing the parameter check and legs skipped by the
            // account-string check add nothing.
            var accounts = new HashSet<string>();
            foreach (KeyValuePair<DataFeed.SymbolSelection, double> leg in c)
            {
                if (InstrumentRecord.AreSymbolsEqual<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(leg.Key, null, 'Z', 99))
                {
                    continue;
                }
                if (!AreOrderParametersEqual<BrokerOrderParameters, BrokerOrderParameters>(leg.Key.BrokerOrderParameters, null, 'ͥ', 815))
                {
                    continue;
                }
                if (global::ResourceLookup.Ⴅ<string>(SymbolLoadingForm.GetAccount<BrokerOrderParameters>(leg.Key.BrokerOrderParameters, '5', 42), 947, 908))
                {
                    continue;
                }
                accounts.Add(SymbolLoadingForm.GetAccount<BrokerOrderParameters>(leg.Key.BrokerOrderParameters, 'ϴ', 1003));
            }
            // A single account is applied only when every counted leg names the same one; legs
            // spread across two or more accounts keep the default account key.
            if (accounts.Count == 1 && saxoClient != null && saxoClient.u != null)
            {
                var matcher = new AccountKeyMatcher();
                // With exactly one element in the set, the join yields that account string
                // unchanged.
                matcher.ExpectedKey = string.Join(string.Empty, accounts);
                if (Enumerable.Any<AccountDetails>(saxoClient.u, matcher.MatchesAccount) && holder.Candidate.request.Arguments != null)
                {
                    holder.Candidate.request.Arguments.AccountKey = matcher.ExpectedKey;
                }
            }
            MultiLegSubscriptions.AddOrUpdate(holder.Candidate.request.ReferenceID, holder.Candidate, holder.ReplaceCandidate);
            SendMultiLegSubscription(holder.Candidate.request);
        }

        private void StopMultiLegSubscription(MultiLegSymbol c)
        {
            if (c == null || saxoClient == null || saxoClient.x == null)
            {
                return;
            }
            string name = OAuthAuthenticator.GetSymbolIdentifier<MultiLegSymbol>(c, 848, 779);
            DepthSubscription subscription;
            if (!multiLegSubscriptions.TryGetValue(name, out subscription))
            {
                subscription = null;
            }
            if (subscription == null)
            {
                return;
            }
            // Same reference counting as single-instrument streams: only the last stop removes the
            // entry and sends the DELETE.
            subscription.RefCount--;
            if (subscription.RefCount != 0)
            {
                return;
            }
            multiLegSubscriptions.TryRemove(name, out _);
            if (global::ResourceLookup.Ⴅ<string>(subscription.GetMultiLegReferenceId(), 861, 866))
            {
                return;
            }
            // The entry leaves the local maps even if the DELETE below fails; the failure is only
            // logged.
            MultiLegSubscriptions.TryRemove(subscription.GetMultiLegReferenceId(), out _);
            string url = GridItem.FormatText<string, object, object>(LoginForm.GetCachedString(1243750047, 8, 6), accountKey, subscription.GetMultiLegReferenceId(), 'ŭ', 326);
            IRestResponse response = AccountSelector.ExecuteRequest<IRestRequest, RestClient>(saxoClient.x, new RestRequest(url, Method.DELETE), 638, 'ɳ');
            HttpStatusCode status = response.StatusCode;
            if (status == HttpStatusCode.Accepted || status == HttpStatusCode.NoContent)
            {
                return;
            }
            ClientDetailsControl.GetLogger(604, 567).ErrorFormat(global::GridHelpers.ႳႠ(8, null, typeof(PlaceRelatedOrOcoOrder), 393606376), response.StatusCode.ToString(), url);
        }

        private void StartPositionsSubscription()
        {
            if (saxoClient == null || saxoClient.x == null || saxoClient.w == null)
            {
                return;
            }
            var request = new PositionsSubscriptionRequest(accountKey);
            // The client key is filled in only when the request was built without arguments;
            // arguments that are already present are kept unchanged.
            if (request.Arguments == null)
            {
                request.Arguments = new PositionRequest
                {
                    ClientKey = saxoClient.w.ClientKey
                };
            }
            // The request is stored as the active one only when subscribing reports success, so a
            // failed attempt leaves the earlier value in place.
            if (SubscribePositions(request))
            {
                activeSubscription.Ⴜ = request;
            }
        }
    }
}
