/*
 * Handles two socket replies whose first argument is JSON. A failed room-list reply shows its
 * reason, while a successful one stores the socket id and calls GetRoomList. A disconnect shows
 * its reason and resets the shared connection state.
 */
using System;
using SocketIOClient.Messages;
using Newtonsoft.Json;

namespace TradingRoom
{
    public partial class TradingRoom
    {
        private static void HandleRoomListReply(object e)
        {
            var action = e as JsonEncodedEventMessage;
            dynamic x = JsonConvert.DeserializeObject(action.Args[0].ToString());

            var success = x["success"];
            if (!Convert.ToBoolean(success))
            {
                // When the reply has no reason, genericErrorMessage is shown instead.
                var error = (string)x["reason"] ?? genericErrorMessage;
                tradingRoom.UpdateStatusBar(error);

                beeUI.beeDialogs.ShowTaskError(
                    global::TradingRoom.Resources.TradingRoom.GetResourceString07(), error);
                return;
            }

            // The id is stored only after success, and before GetRoomList runs.
            my_socket_id = x["id"];
            GetRoomList();
        }

        private static void HandleDisconnect(object e)
        {
            var action = e as JsonEncodedEventMessage;
            dynamic x = JsonConvert.DeserializeObject(action.Args[0].ToString());

            var error = (string)x["reason"] ?? genericErrorMessage;
            tradingRoom.UpdateStatusBar(error);

            // State is cleared before closing, and the null check lets this run when no socket
            // exists.
            connected = false;
            my_socket_id = string.Empty;

            if (socket != null)
            {
                socket.Close();
            }
        }
    }
}
