/*
 * Turns Socket.IO JSON events into trading-room UI updates: each handler parses the event's first
 * argument as JSON and calls into the owning TradingRoom. The room handler shows a status and
 * reloads rooms; the channel handler, bound to one ControllerItem, opens that channel's tab and
 * members or reports failure.
 */
using DevComponents.DotNetBar;
using Newtonsoft.Json;
using SocketIOClient.Messages;

namespace TradingRoom
{
    public partial class TradingRoom
    {
        private sealed partial class RoomMessageHandler
        {
            internal void HandleMessage(object e)
            {
                var response = e as JsonEncodedEventMessage;
                // Holding the text as dynamic makes DeserializeObject bind at run time, so its
                // result can be indexed by key.
                dynamic room = response.Args[0].ToString();
                var result = JsonConvert.DeserializeObject(room);
                string message = result["message"] ?? genericErrorMessage;
                tradingRoom.UpdateStatusBar(message);

                tradingRoom.LoadRooms(result.rooms.ToString());

                // Subscribers run only after the room list is reloaded; with none attached the
                // call is skipped.
                roomListHandlers?.Invoke();
            }
        }

        private sealed class ChannelMessageHandler
        {
            /// <summary>
            /// Must be set before HandleMessage runs, since every UI call goes through its
            /// tradingRoom.
            /// </summary>
            public ControllerItem Controller;

            internal void HandleMessage(object e)
            {
                var response = e as JsonEncodedEventMessage;
                dynamic room = response.Args[0].ToString();
                var result = JsonConvert.DeserializeObject(room);
                // Only a success value equal to the text true takes the join path.
                if (result["success"] == "true")
                {
                    string status = result["status"] ?? genericErrorMessage;
                    Controller.tradingRoom.SetButtonCaption(Controller, false);
                    Controller.tradingRoom.UpdateStatusBar(status);
                    Controller.tradingRoom.AddChannelTab(Controller);
                    Controller.tradingRoom.LoadMembers(result.members.ToString());
                }
                else
                {
                    string message = result["message"] ?? genericErrorMessage;
                    Controller.tradingRoom.UpdateStatusBar(message);
                    // Failure text goes to both the status bar and an error dialog.
                    beeUI.beeDialogs.ShowTaskError(global::TradingRoom.Resources.TradingRoom.GetResourceString07(), message);
                }
            }
        }

        private sealed partial class ControllerContext
        {
            public ControllerItem Controller;
        }
    }
}
