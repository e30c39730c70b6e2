/*
 * Asks the server over the open socket connection for the supported indexes of a given kind, and
 * blocks until a reply arrives. A request is serialized, and its callback is registered in
 * pendingCallbacks under the request's message ID. The serialized text is then queued in
 * pendingMessages, and the result is read from the shared ChannelRequest state after waiting.
 */
using System;
using zalneBex;
using Fendetix;
using WebSocketSharp;

namespace App.Trading
{
    internal sealed partial class FendetixClient : IDisposable
    {
        /// <summary>
        /// Returns null when the socket is not open, when serialization yields nothing, when the
        /// handler did not enable the request, or when any exception occurs.
        /// </summary>
        private string[] SubscribeIndexPrices(string kind)
        {
            try
            {
                FendetixClient.ChannelRequest obj = new FendetixClient.ChannelRequest();

                if(LoginForm2.IsNullOrEmptyText(kind, 1000, 898))
                {
                    kind = ChannelNameBuilder.GetName('u', 1298078431, typeof(IndexPriceSubscriptionParams), 5);
                }

                if (connection.Socket == null || ChannelNameBuilder.GetReadyState(connection.Socket, '˲', 699) != WebSocketState.Open)
                {
                    return null;
                }

                // Reset before registering the callback: WaitForResponse watches CompletionCount,
                // and IsEnabled decides success.
                obj.IsEnabled = false;
                obj.CompletionCount = 0;

                var req = new FendetixGetSupportedIndexesRequest();
                (req as FendetixGetSupportedIndexesRequest).Parameters.Kind = kind;

                string reqId = ToSafeString(req);

                if (LoginForm2.IsNullOrEmptyText(reqId, 522, 608))
                {
                    return null;
                }

                obj.Indexes = null;
                obj.Callback = new Action<string>(obj.HandleSupportedIndexes);

                // Registering before enqueueing means a quick reply still finds its handler.
                pendingCallbacks.AddOrUpdate(
                    (req as FendetixGetSupportedIndexesRequest).MessageID, 
                    obj.Callback, 
                    obj.GetCallback
                    );

                pendingMessages.Enqueue(reqId);

                WaitForResponse(ref obj.CompletionCount);

                if (!obj.IsEnabled)
                {
                    return null;
                }

                global::Fendetix.Resources.Fendetix.WriteDebug<object, object, string, Logger, object>(
                    FendetixOrderRequest.GetFendetixLogger(165, 206),
                    BookNativeMethods.GetString(1L, 'Í', 551953600, 8),
                    kind,
                    (object)obj.IsEnabled,
                    (object)(obj.Indexes != null ? obj.Indexes.Length : 0),
                    286,
                    'ń');

                return obj.Indexes;
            }
            catch (Exception ex)
            {
                Logger.DFFendetix.Error(ex);
            }

            return null;
        }
    }
}
