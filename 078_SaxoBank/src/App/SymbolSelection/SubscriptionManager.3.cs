/*
 * Starts and stops streaming price subscriptions for single instruments and multi-leg symbols, and
 * starts the positions subscription. Each subscribe call first registers the subscription in a
 * dictionary keyed by instrument or display name, and a repeat call for the same key only bumps
 * RetryCount on the stored entry, so it works as a reference count. Only the first caller builds a
 * request, files it in a second dictionary by ReferenceID, and sends it. Each unsubscribe call
 * decrements the count and, once it reaches zero, drops both dictionary entries and sends a REST
 * DELETE.
 */
using calneVo;
using zalneBex;
using beeSettings;
using DevComponents.DotNetBar;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Net;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid.Style;
using Newtonsoft.Json;
using RestSharp;
using SaxoBank;
using IPosition = DataFeed.IPosition;

namespace App.SymbolSelection
{
    using SymbolSelection = DataFeed.SymbolSelection;

    internal sealed partial class SubscriptionManager : IDisposable
    {
        /// <summary>
        /// Returns without subscribing when the symbol is null or when the built subscription has
        /// no AssetKind or Uic, because the request needs both values.
        /// </summary>
        private void ProcessSymbolSubscription(SymbolSelection symbol)
        {
            if (symbol == null)
                return;

            PriceSubscription subscription = new PriceSubscription(symbol);

            var assetType = subscription.AssetKind();

            if (assetType == null)
                return;

            var uic = subscription.Uic();

            if (uic == null)
                return;

            // AddOrUpdate returns the stored value, so for a key already present the lambda
            // increments that entry's RetryCount and returns it. That differs from the new object,
            // so the method stops here and no second request is sent.
            if (activeSubscriptions.AddOrUpdate(subscription.InstrumentKey(), subscription,
                    (key, existing) =>
                    {
                        existing.RetryCount++;
                        return existing;
                    }) != subscription)
                return;

            subscription.Request = new PriceSubscriptionRequest(session.StreamingKey,
                subscription.AssetKind().Value, subscription.Uic().Value);

            if (subscription.Request == null)
                return;

            // The order's account key is copied into the request only if it matches one of the
            // session client's accounts. Otherwise Arguments keeps whatever the request
            // constructor set.
            if (symbol.BrokerOrderParameters != null
                && !string.IsNullOrEmpty(symbol.BrokerOrderParameters.AccountKey)
                && session.Client != null
                && session.Client.Accounts != null
                && session.Client.Accounts.Any(c => c.AccountKey == symbol.BrokerOrderParameters.AccountKey)
                && subscription.Request.Arguments != null)
                subscription.Request.Arguments.AccountKey = symbol.BrokerOrderParameters.AccountKey;

            // Indexes the subscription by the request's ReferenceID, replacing any entry under the
            // same id, so both it and the instrument-key entry exist before the request goes out.
            priceSubscriptions.AddOrUpdate(
                subscription.Request.ReferenceID,
                subscription, (referenceID, subscr) => subscription);

            SendPriceSubscriptionRequest(subscription.Request);
        }
        /// <summary>
        /// Uses the same reference-counting flow as single symbols, but the entry is keyed by the
        /// CachedAccount's DisplayName() and filed in multiLegSubscriptions and cachedAccounts.
        /// </summary>
        private void SubscribeMultiLeg(MultiLegSymbol symbol)
        {
            if (symbol == null)
                return;

            CachedAccount subscription;

            subscription = new CachedAccount(symbol);

            if (multiLegSubscriptions.AddOrUpdate(subscription.DisplayName(), subscription,
                    (key, existing) =>
                    {
                        existing.RetryCount++;
                        return existing;
                    }) != subscription)
                return;

            subscription.Request = new PriceSubscriptionMultiLegRequest(session.StreamingKey, symbol);

            if (subscription.Request == null)
                return;

            // Collects the distinct non-empty account keys across all legs. Legs with a null Key,
            // null order parameters or an empty account key are skipped.
            HashSet<string> accountKeys = new HashSet<string>();

            foreach (var leg in symbol)
            {
                if (leg.Key == null) continue;
                if (leg.Key.BrokerOrderParameters == null) continue;
                if (string.IsNullOrEmpty(leg.Key.BrokerOrderParameters.AccountKey)) continue;
                accountKeys.Add(leg.Key.BrokerOrderParameters.AccountKey);
            }

            // An account key is set only when every leg that carries one agrees. For example, legs
            // with A, A and none give the set {A}, so A is used, while legs with A and B give a
            // count of 2, so none is set.
            if (accountKeys.Count == 1 && session.Client != null && session.Client.Accounts != null)
            {
                // Joining a one-element set yields that single key.
                string accountKey = string.Join(string.Empty, accountKeys);

                if (session.Client.Accounts.Any(c => c.AccountKey == accountKey)
                    && subscription.Request.Arguments != null)
                    subscription.Request.Arguments.AccountKey = accountKey;
            }

            cachedAccounts.AddOrUpdate(
                subscription.Request.ReferenceID,
                subscription, (referenceID, subscr) => subscription);

            SendMultiLegSubscriptionRequest(subscription.Request);
        }
        /// <summary>
        /// Releases one reference to a single-instrument subscription, rebuilding the same key from
        /// SecurityType and LocalSymbol that was used when it was stored.
        /// </summary>
        private void UnsubscribeSymbol(SymbolSelection symbol)
        {
            PriceSubscription subscriptionRequest;

            if (symbol == null)
                return;

            if (session.Client == null)
                return;

            if (session.Client.RestClient == null)
                return;

            string key = InstrumentKey.GetKey(symbol.SecurityType, symbol.LocalSymbol);

            if (!activeSubscriptions.TryGetValue(key, out subscriptionRequest))
                return;

            if (subscriptionRequest == null)
                return;

            // A count still above zero after the decrement means other callers still hold this
            // subscription, so nothing is removed or sent.
            if (--subscriptionRequest.RetryCount != 0)
                return;

            // Local entries are removed before the DELETE is sent, so they are gone even if the
            // server call fails.
            activeSubscriptions.TryRemove(key, out _);

            if (string.IsNullOrEmpty(subscriptionRequest.ReferenceId()))
                return;

            priceSubscriptions.TryRemove(subscriptionRequest.ReferenceId(), out _);

            // The interpolated string joins the Uris pieces, and string.Format then fills its {0}
            // and {1} with the streaming key and the reference id.
            string lastTransactionsUrl = string.Format($"{Uris.Transactions}{Uris.UnsibscribeApi}{Uris.Contract}", session.StreamingKey, subscriptionRequest.ReferenceId());

            var request = new RestRequest(lastTransactionsUrl, Method.DELETE);

            var reply = session.Client.RestClient.Execute(request);
            // Only 202 Accepted and 204 No Content count as success. Any other status is logged,
            // with no retry.
            if (reply.StatusCode != HttpStatusCode.Accepted && reply.StatusCode != HttpStatusCode.NoContent)
                LogFactory.GetLogger().ErrorFormat("Error unsubscribe exercises stock: {0} {1}", reply.StatusCode.ToString(), lastTransactionsUrl);
        }
        private void UnsubscribeMultiLeg(MultiLegSymbol multiLegSymbol)
        {
            CachedAccount subscription;

            if (multiLegSymbol == null)
                return;

            if (session.Client == null)
                return;

            if (session.Client.RestClient == null)
                return;

            // Looks the entry up by multiLegSymbol.Key, whereas SubscribeMultiLeg stores it under
            // DisplayName().
            string key = multiLegSymbol.Key;

            if (!multiLegSubscriptions.TryGetValue(key, out subscription))
                return;

            if (subscription == null)
                return;

            // Other holders remain while the count is non-zero.
            if (--subscription.RetryCount != 0)
                return;

            multiLegSubscriptions.TryRemove(key, out _);

            if (string.IsNullOrEmpty(subscription.ReferenceId()))
                return;

            cachedAccounts.TryRemove(subscription.ReferenceId(), out _);

            string lastTransactionsUrl = string.Format(Uris.Transactions + Uris.UnsibscribeApi + Uris.Contract, session.StreamingKey, subscription.ReferenceId());

            var request = new RestRequest(lastTransactionsUrl, Method.DELETE);

            var reply = session.Client.RestClient.Execute(request);
            if (reply.StatusCode != HttpStatusCode.Accepted && reply.StatusCode != HttpStatusCode.NoContent)
                LogFactory.GetLogger().ErrorFormat("Error unsubscribe exercises multileg: {0} {1}", reply.StatusCode.ToString(), lastTransactionsUrl);
        }
        //позиции
        private void SubscribePositions()
        {
            // Positions need the client, its REST client and UserDetails, because the ClientKey
            // for the request comes from UserDetails.
            if (session.Client == null)
                return;

            if (session.Client.RestClient == null)
                return;

            if (session.Client.UserDetails == null)
                return;

            PositionsSubscriptionRequest requestPositions = new PositionsSubscriptionRequest(session.StreamingKey);

            // ClientKey is filled in only when the constructor left Arguments null.
            if (requestPositions.Arguments == null)
                requestPositions.Arguments = new PositionRequest
                {
                    ClientKey = session.Client.UserDetails.ClientKey
                };

            // positionsSubscription is stored only when the overload reports success, so a failed
            // send leaves the previous value in place.
            if (!SubscribePositions(requestPositions))
                return;

            positionsSubscription = requestPositions;

        }
    }
}
