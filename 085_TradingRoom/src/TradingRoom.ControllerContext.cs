/*
 * Handles JSON event messages from a Socket.IO connection for a trading room controller. Each
 * handler parses the message's first argument as dynamic JSON and compares one field with an
 * expected value. On a match, HandleMessage resets the button caption, shows a status, closes the
 * channel named in the response and invokes roomDisconnectedHandlers with the controller's
 * idcanale; otherwise it shows an error in the status bar and a dialog. ProcessMessage returns on
 * a match and otherwise shows a status text.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar;
using SocketIOClient;
using SocketIOClient.Messages;
using Newtonsoft;
using Newtonsoft.Json;
using beeUI;
using TradingRoom.Resources;

namespace TradingRoom
{
    public partial class TradingRoom
    {
        private sealed partial class ControllerContext
        {
            internal void HandleMessage(object e)
            {
                JsonEncodedEventMessage message = e as JsonEncodedEventMessage;

                // Only Args[0] is read; any further arguments are ignored.
                dynamic json = message.Args[0].ToString();
                // Because the result is dynamic, the key lookups and comparisons below are
                // resolved at runtime.
                dynamic response = JsonConvert.DeserializeObject(json);

                if (response[ControllerItem.DecodeString(5, 835501197, 5, '§')] == ControllerItem.DecodeString(3, 835501212, 2, '>'))
                {
                    // A null text falls back to genericErrorMessage, so the status bar never
                    // receives null.
                    string status = response[ControllerItem.DecodeString(11, 835501296, 1, 'T')] ?? TradingRoom.genericErrorMessage;

                    Controller.tradingRoom.SetButtonCaption(Controller, true);
                    Controller.tradingRoom.UpdateStatusBar(status);

                    Controller.tradingRoom.CloseChannel(response[ControllerItem.DecodeString(13, 835501260, 0, 'P')].ToString());

                    // Copying the delegate to a local first means the null check and the call see
                    // the same handler list.
                    OnRoomDisconnectedEvent handler = TradingRoom.roomDisconnectedHandlers;
                    if (handler != null)
                        handler(Controller.idcanale);
                }
                else
                {
                    string error = response[ControllerItem.DecodeString(2, 835501298, 3, 'É')] ?? TradingRoom.genericErrorMessage;

                    Controller.tradingRoom.UpdateStatusBar(error);

                    beeDialogs.ShowTaskError(global::TradingRoom.Resources.TradingRoom.GetResourceString07(), error, false, null);
                }
            }
        }

        private sealed partial class CallSiteInitializer
        {
            public ControllerItem Controller;

            internal void ProcessMessage(object e)
            {
                JsonEncodedEventMessage message = e as JsonEncodedEventMessage;

                dynamic json = message.Args[0].ToString();
                dynamic response = JsonConvert.DeserializeObject(json);

                // A match means nothing is shown.
                if (response[ControllerItem.DecodeString(15, 835501192, 0, 'ì')] == ControllerItem.DecodeString(11, 835501210, 4, '\u000F'))
                    return;

                string status = response[ControllerItem.DecodeString(9, 835501305, 8, '.')] ?? TradingRoom.genericErrorMessage;

                Controller.tradingRoom.UpdateStatusBar(status);
            }
        }
    }
}
