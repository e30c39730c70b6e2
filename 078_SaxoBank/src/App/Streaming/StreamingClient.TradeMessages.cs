/*
 * Turns streaming trade messages and binary websocket frames into objects the client can use.
 * ShowTradeMessage shows each message either as a popup dialog or as a new row in the shared trade
 * message form, depending on its display type. ParseMessages splits a byte buffer into
 * WebSocketMessage records. DeserializePayload then reads one record's payload as UTF-8 JSON.
 */
using SaxoBank.Resources.Forms;
using SaxoBank.Resources;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Timers;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using SaxoBank;
using WebSocketSharp;
using DevComponents.DotNetBar.SuperGrid;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using zalneBex;

namespace App.Streaming
{
    sealed partial class StreamingClient : IDisposable
    {
        #region Private Methods
        /// <summary>
        /// Any exception raised while showing the message is logged and not rethrown, so a bad
        /// message cannot break the caller.
        /// </summary>
        private void ShowTradeMessage(TradeMessageResponse c)
        {
            var context = new MessageContext();
            context.Owner = this;
            context.Message = c;

            try
            {
                if (c == null)
                    return;

                bool flag = false;
                // Only an explicit Popup display type opens a dialog; a missing DisplayType goes
                // to the message form like any other type.
                if ((c.DisplayType.HasValue) ?
                    (c.DisplayType.Value == MessageDisplayType.Popup) : false)
                    flag = true;

                if(flag)
                {
                    var dialog = new DialogState();

                    string title = c.DialogBoxTitle;
                    string text = string.Empty;

                    if (!string.IsNullOrEmpty(c.MessageHeader))
                        text = c.MessageHeader;

                    // Header and body are joined with no separator, so header "Order" and body
                    // "Filled" give "OrderFilled"; either part may be empty.
                    if (!string.IsNullOrEmpty(c.MessageBody))
                        text = string.Concat(text, c.MessageBody);

                    dialog.Host = WinFormsNotifyPopupUtil.ShowPopupDialog(title, text, true, null);

                    if(dialog.Host != null)
                    {
                        dialog.OnCompleted = new Action(context.Complete);
                        dialog.OnCancelled = new Action(dialog.Cancel);

                        // When the host form is already gone, the completion callback runs at once
                        // in place of the dialog, so the context is still completed.
                        if (dialog.Host.IsDisposed || dialog.Host.Disposing)
                        {
                            Action onCompleted = dialog.OnCompleted;
                            if (onCompleted != null)
                                onCompleted();
                            return;
                        }

                        // Invoke is synchronous, so this call waits until Run has finished on the
                        // host's UI thread.
                        if (dialog.Host.InvokeRequired)
                        {
                            dialog.Host.Invoke(new MethodInvoker(dialog.Run));
                        }
                        else
                        {
                            dialog.Run();
                        }
                    }
                }
                else
                {
                    // The form comes from EnsureInstance with the session's connector; a null
                    // result drops the message silently.
                    TradeMessageForm messageForm = TradeMessageForm.EnsureInstance(session.Connector);

                    if (messageForm != null)
                        messageForm.AddMessageRow(c);
                }
            }
            catch (Exception exc)
            {
                zalneBex.Logger.DFSaxo.Error(exc);
            }
        }
        #endregion Private Methods

        #region Private Static Methods
        /// <summary>
        /// Each frame holds an 8-byte id, 2 skipped bytes, a 1-byte reference length, the ASCII
        /// reference, a 1-byte payload format, a 4-byte payload length and the payload.
        /// BitConverter reads the numbers in the machine's byte order.
        /// </summary>
        private static IList<WebSocketMessage> ParseMessages(byte[] c)
        {
            // A null or empty buffer gives null, not an empty list.
            if ((c == null ||
                c.Length < 1))
                return null;

            var d = new List<WebSocketMessage>();

            int offset = 0;

            try
            {
                while (true)
                {
                    long messageId = BitConverter.ToInt64(c, offset);

                    offset += 8;

                    offset += 2;

                    byte length = c[offset];
                    offset++;

                    // The reference id can be at most 255 bytes long because its length is stored
                    // in a single byte.
                    string referenceId = Encoding.ASCII.GetString(c, offset, length);

                    offset += length;

                    byte payloadFormat = c[offset];
                    offset++;

                    int payloadLength = BitConverter.ToInt32(c, offset);

                    offset += 4;

                    var payload = new byte[payloadLength];
                    Array.Copy(c, offset, payload, 0, payloadLength);

                    offset += payloadLength;

                    var message = new WebSocketMessage
                    {
                        MessageID = messageId,
                        ReferenceID = referenceId,
                        PayloadFormat = payloadFormat,
                        Payload = payload
                    };

                    d.Add(message);

                    // A truncated frame throws before this point; the empty catch then returns the
                    // frames parsed before it.
                    if (offset >= c.Length)
                        break;
                }
            }
            catch { }

            return d;
        }

        /// <summary>
        /// PayloadFormat is not checked here; the payload is always decoded as UTF-8 JSON.
        /// </summary>
        private static T DeserializePayload<T>(WebSocketMessage c)
        {
            return JsonConvert.DeserializeObject<T>(Encoding.UTF8.GetString(c.Payload));
        }
        #endregion Private Static Methods
    }
}
