/*
 * Routes a trade response either to a popup dialog or to a handler obtained from the Saxo client,
 * and parses binary websocket buffers into messages whose JSON payloads can be deserialized.
 * ParseWebSocketMessages splits one buffer into framed messages, and DeserializePayload turns a
 * single message's payload into a typed object. Exceptions in both the display path and the parse
 * path are caught rather than thrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using zalneBex;
using Newtonsoft.Json;
using SaxoBank;

namespace SymbolSelection;

internal sealed partial class QuoteSubscriptionManager : IDisposable
{
    private void ShowTradeMessage(TradeMessageResponse response)
    {
        var context = new ResponseContext();
        context.Owner = this;
        context.TradeResponse = response;
        try
        {
            // A null response does nothing; the catch below logs any failure instead of throwing.
            if (context.TradeResponse == null)
            {
                return;
            }

            bool isPopup = false;
            if (context.TradeResponse.DisplayType.HasValue)
            {
                // Only an explicit Popup display type opens a dialog; a missing display type or
                // any other value falls through to the handler call at the end.
                if (context.TradeResponse.DisplayType.Value == MessageDisplayType.Popup)
                {
                    isPopup = true;
                }
            }

            if (isPopup)
            {
                var dialog = new DialogContext();
                string title = context.TradeResponse.DialogBoxTitle;
                string message = string.Empty;
                // The header gets its own line before the body, so header "X" and body "Y" give
                // "X\r\nY"; an empty header leaves just the body.
                if (!string.IsNullOrEmpty(context.TradeResponse.MessageHeader))
                {
                    message = string.Format("{0}\r\n", context.TradeResponse.MessageHeader);
                }

                if (!string.IsNullOrEmpty(context.TradeResponse.MessageBody))
                {
                    message = message + context.TradeResponse.MessageBody;
                }

                dialog.Form = OrderTicketForm.ShowMessageForm<string, IWin32Window, string>(title, message, true, null, 881, 793);
                // If no form comes back, control falls through to the non-popup handler below.
                if (dialog.Form != null)
                {
                    dialog.ClosedCallback = context.NotifyTrade;
                    dialog.DisposeCallback = dialog.SubscribeFormClosed;
                    // A form that is already disposed will not raise its own close, so the trade
                    // notification is invoked here directly.
                    if (dialog.Form.IsDisposed)
                    {
                        dialog.ClosedCallback?.Invoke();
                        return;
                    }

                    // The subscription step touches the form, so it is marshalled onto the form's
                    // UI thread when called from another thread.
                    if (dialog.Form.InvokeRequired)
                    {
                        ((Control)dialog.Form).Invoke(new MethodInvoker(dialog.InvokeDispose));
                    }
                    else
                    {
                        dialog.DisposeCallback?.Invoke();
                    }

                    return;
                }
            }

            // The null-conditional call skips delivery when the lookup on saxoClient yields null.
            ႥႭႣ.ႤႨ(saxoClient)?.ႼႼ(context.TradeResponse);
        }
        catch (Exception ex)
        {
            Logger.DFSaxo.Error(ex);
        }
    }

    private static IList<WebSocketMessage> ParseWebSocketMessages(byte[] data)
    {
        // A null or empty buffer returns null, not an empty list.
        if (data != null && data.Length >= 1)
        {
            var list = new List<WebSocketMessage>();
            long messageId = 0L;
            long payloadLength = 0L;
            byte referenceLength = 0;
            byte[] payload = null;
            int offset = 0;
            try
            {
                while (true)
                {
                    // Each frame is 8-byte id, 2 skipped bytes, 1-byte reference length, reference
                    // text, 1-byte format, 4-byte payload length, then payload; reference "ab"
                    // with a 5-byte payload spans 8+2+1+2+1+4+5 = 23 bytes.
                    messageId = BitConverter.ToInt64(data, offset);
                    offset += 8;
                    offset += 2;
                    referenceLength = data[offset];
                    offset++;
                    string referenceID = Encoding.UTF8.GetString(data, offset, referenceLength);
                    offset += referenceLength;
                    byte paylodFormat = data[offset];
                    offset++;
                    payloadLength = BitConverter.ToUInt32(data, offset);
                    offset += 4;
                    payload = new byte[payloadLength];
                    Array.Copy(data, offset, payload, 0, payloadLength);
                    offset += (int)payloadLength;
                    var item = new WebSocketMessage
                    {
                        MessageID = messageId,
                        ReferenceID = referenceID,
                        PayloadFormat = paylodFormat,
                        Payload = payload
                    };
                    list.Add(item);
                    // The loop stops once the offset reaches the end of the buffer; a truncated
                    // frame throws instead.
                    if (offset >= data.Length)
                    {
                        return list;
                    }
                }
            }
            catch
            {
            }

            // After a parse error, the messages completed before the bad frame are still returned.
            return list;
        }

        return null;
    }

    private static T DeserializePayload<T>(WebSocketMessage message)
    {
        // The payload is read as UTF-8 JSON, so binary payload formats are not handled here.
        return JsonConvert.DeserializeObject<T>(Encoding.UTF8.GetString(message.Payload));
    }
}
