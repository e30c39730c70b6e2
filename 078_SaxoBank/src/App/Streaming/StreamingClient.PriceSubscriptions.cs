/*
 * Reference-counts streaming subscriptions for single instruments and multi-leg symbols. The first
 * subscribe for a key builds a request, files it under its reference ID and sends it, while repeat
 * subscribes only raise a revision count. Unsubscribing lowers that count, and when it reaches
 * zero the code drops both dictionary entries and sends a DELETE to the unsubscribe endpoint with
 * the session context ID and reference ID. An account key is copied onto a request only when it
 * matches an account on the session connection.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using DataFeed;
using RestSharp;
using SaxoBank;

namespace App.Streaming
{
    using SymbolSelection = DataFeed.SymbolSelection;
	internal sealed partial class StreamingClient : IDisposable
	{
		#region Subscribe
		private void SubscribePrices( SymbolSelection p_symbolSelected )
		{
			if ( p_symbolSelected == null ) return;

			QuoteSubscription currentPrice = new QuoteSubscription( p_symbolSelected );
			// Both asset type and UIC are needed to build the request, so a symbol lacking either
			// is not registered at all.
			if ( !currentPrice.AssetType().HasValue ) return;
			if ( !currentPrice.Uic().HasValue ) return;

			// AddOrUpdate returns the new object only when the key was absent; for an existing key
			// it raises that entry's revision and returns it. Comparing by reference therefore
			// tells whether this call owns the first subscription, and only that call goes on to
			// send a request.
			if ( SubscriptionsByContext.AddOrUpdate( currentPrice.Key(), currentPrice,
													 ( key, existing ) =>
													 {
														 existing.Revision++;
														 return existing;
													 } ) != currentPrice ) return;

			currentPrice.Request = new PriceSubscriptionRequest( session.ContextId, currentPrice.AssetType().Value, currentPrice.Uic().Value );

			BrokerOrderParameters _orderParameters = p_symbolSelected.BrokerOrderParameters;
			// The symbol's account is used only if the connection lists an account with that exact
			// key; otherwise the request keeps its default arguments.
			if ( currentPrice.Request != null && _orderParameters != null && !string.IsNullOrEmpty( _orderParameters.Account ) &&
				 session.Connection != null && session.Connection.Accounts != null &&
				 session.Connection.Accounts.Any( a => a.AccountKey == _orderParameters.Account ) &&
				 currentPrice.Request.Arguments != null )
			{
				currentPrice.Request.Arguments.AccountKey = _orderParameters.Account;
			}

			// This second index by reference ID is what the unsubscribe path clears.
			quoteSubscriptions.AddOrUpdate( currentPrice.Request.ReferenceID, currentPrice, ( key, existing ) => currentPrice );

			SendPriceSubscription( currentPrice.Request );
		}
		private void UnsubscribePrices( SymbolSelection p_symbolSelected )
		{
			if ( p_symbolSelected == null || session.Connection == null || session.Connection.RestClient == null ) return;

			string storedKey = InstrumentKey.GetKey( p_symbolSelected.SecurityType, p_symbolSelected.LocalSymbol );

			if ( !SubscriptionsByContext.TryGetValue( storedKey, out QuoteSubscription _prices ) || _prices == null ) return;

			_prices.Revision--;
			// A nonzero count after the decrement means other holders still use the stream, so
			// nothing is removed or sent.
			if ( _prices.Revision != 0 ) return;

			// The entry is removed before the reference ID is checked, so a subscription without a
			// reference ID is dropped locally and no DELETE is sent.
			SubscriptionsByContext.TryRemove( storedKey, out QuoteSubscription _existingValue );

			string _requestContext = _prices.ReferenceId();
			if ( string.IsNullOrEmpty( _requestContext ) ) return;

			quoteSubscriptions.TryRemove( _requestContext, out _existingValue );

			string _url = $"/streamingws/unsubscribe?contextid={session.ContextId}&referenceid={_requestContext}";
			IRestRequest _restRequest  = new RestRequest( _url, Method.DELETE );
			IRestResponse _restResponse = session.Connection.RestClient.Execute( _restRequest );
			// Only 202 Accepted and 204 No Content count as success. Any other status is logged
			// with the URL, but the local entries are already gone and there is no retry.
			if ( _restResponse.StatusCode != HttpStatusCode.Accepted && _restResponse.StatusCode != HttpStatusCode.NoContent )
				zalneBex.Logger.DFSaxo.ErrorFormat( "HttpStatus : {0}, {1}", _restResponse.StatusCode.ToString(), _url );
		}
		private void SubscribeMultiLeg( MultiLegSymbol p_symbolSelID )
		{
			if ( p_symbolSelID == null ) return;

			MultiLegSubscription currentPrice = new MultiLegSubscription( p_symbolSelID );

			if ( multiLegSubscriptions.AddOrUpdate( currentPrice.Key(), currentPrice,
													( key, existing ) =>
													{
														existing.revision++;
														return existing;
													} ) != currentPrice ) return;

			currentPrice.request = new PriceSubscriptionMultiLegRequest( session.ContextId, p_symbolSelID );
			if ( currentPrice.request == null ) return;

			HashSet<string> _accountSpecifics = new HashSet<string>();
			// The symbol is enumerated as a dictionary of leg selections. Distinct non-empty
			// account names are collected, and legs without an account are skipped.
			foreach ( var _instrument in (ConcurrentDictionary<SymbolSelection, double>) p_symbolSelID )
			{
				if ( _instrument.Key == null ) continue;
				if ( _instrument.Key.BrokerOrderParameters == null ) continue;
				if ( string.IsNullOrEmpty( _instrument.Key.BrokerOrderParameters.Account ) ) continue;

				_accountSpecifics.Add( _instrument.Key.BrokerOrderParameters.Account );
			}

			// An account is applied only when all legs that name one agree. For example, legs "A",
			// "A" and one without an account give one entry, which is used. Legs "A" and "B" give
			// two entries, so none is used.
			if ( _accountSpecifics.Count == 1 && session.Connection != null && session.Connection.Accounts != null )
			{
				// Joining a one-element set yields that element.
				string _accountSpecific = string.Join( string.Empty, _accountSpecifics );
				if ( session.Connection.Accounts.Any( a => a.AccountKey == _accountSpecific ) &&
					 currentPrice.request.Arguments != null )
				{
					currentPrice.request.Arguments.AccountKey = _accountSpecific;
				}
			}

			ActivitySubscriptions.AddOrUpdate( currentPrice.request.ReferenceID, currentPrice, ( key, existing ) => currentPrice );

			SendMultiLegSubscription( currentPrice.request );
		}
		private void UnsubscribeMultiLeg( MultiLegSymbol p_symbolSelected )
		{
			if ( p_symbolSelected == null || session.Connection == null || session.Connection.RestClient == null ) return;

			// Multi-leg entries are looked up by the symbol's identifier.
			string storedKey = p_symbolSelected.Identifier;

			if ( !multiLegSubscriptions.TryGetValue( storedKey, out MultiLegSubscription _priceMulti ) || _priceMulti == null ) return;

			_priceMulti.revision--;
			if ( _priceMulti.revision != 0 ) return;

			multiLegSubscriptions.TryRemove( storedKey, out MultiLegSubscription _existingValue );

			string _requestContext = _priceMulti.ReferenceId();
			if ( string.IsNullOrEmpty( _requestContext ) ) return;

			ActivitySubscriptions.TryRemove( _requestContext, out _existingValue );

			string _url = $"/streamingws/unsubscribe?contextid={session.ContextId}&referenceid={_requestContext}";
			IRestRequest _restRequest  = new RestRequest( _url, Method.DELETE );
			IRestResponse _restResponse = session.Connection.RestClient.Execute( _restRequest );
			if ( _restResponse.StatusCode != HttpStatusCode.Accepted && _restResponse.StatusCode != HttpStatusCode.NoContent )
				zalneBex.Logger.DFSaxo.ErrorFormat( "HttpStatus : {0}, {1}", _restResponse.StatusCode.ToString(), _url );
		}
		private void SubscribePositions()
		{
			if ( session.Connection == null || session.Connection.RestClient == null || session.Connection.Client == null ) return;

			PositionsSubscriptionRequest positionsSubscriptionRequest = new PositionsSubscriptionRequest( session.ContextId );
			// If no arguments are supplied, the request gets default arguments carrying the client
			// key.
			if ( positionsSubscriptionRequest.Arguments == null )
				positionsSubscriptionRequest.Arguments = new PositionRequest
														 {
															 ClientKey = session.Connection.Client.ClientKey
														 };

			// The request is stored on the session only when the send reports success.
			if ( SubscribePositions( positionsSubscriptionRequest ) )
				session.PositionsRequest = positionsSubscriptionRequest;
		}
		#endregion
	}
}
