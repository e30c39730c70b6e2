/*
 * Keeps one shared Socket.IO client for the trading room and routes both server-pushed messages
 * and request replies through it. DoConnect builds the client, hooks its open and close events and
 * the pushed channels, then sets the shared connected flag only if the socket reports the Open
 * state. Each request method turns a small dictionary into JSON and emits it with a callback;
 * per-call handler objects carry the ControllerItem so each reply reaches the right room. When the
 * connection closes, a timer retries after ten seconds, up to three times in a row, and a
 * successful open resets that count. SetInitialization must run first, because DoConnect does
 * nothing while tradingRoom is null.
 */
using SocketIOClient;
using SocketIOClient.Messages;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TradingRoom
{
    public partial class TradingRoom
    {
        /// <summary>
        /// Private multicast delegates behind the public static events below; the custom add/remove
        /// accessors combine into these fields, so subscribers pile up across every user of this
        /// static class.
        /// </summary>
        private static OnRoomDisconnectedEvent roomDisconnectedHandlers;
        private static OnNewMessagesChangedEvent newMessagesHandlers;
        private static OnForcedDisconnectEvent forcedDisconnectHandlers;
        private static OnRoomListEvent roomListHandlers;

        /// <summary>
        /// Form stile MdiParent (in questo caso ho solo un'implementazione di ctlTradingRoom, ma potrei anche avere due TabPage !)
        /// </summary>
        public static System.Windows.Forms.Form mainForm;
        /// <summary>
        /// Set through SetInitialization; when true, DoConnect does not subscribe to the
        /// "channel_message_wait" channel.
        /// </summary>
        public static bool IsAdmin;        
        /// <summary>
        /// Control used for status bar updates on close; DoConnect returns at once while this is
        /// null.
        /// </summary>
        public static ctlTradingRoom tradingRoom;

        // Client serrato
        public static SocketIOClient.Client socket;
        /// <summary>
        /// Read once at type initialisation; the fallback is used only when the "TradingRoomUrl"
        /// app setting is absent.
        /// </summary>
        public static string clientUrl = System.Configuration.ConfigurationManager.AppSettings["TradingRoomUrl"] ?? "http://chat.example:8080";
        public static string genericErrorMessage = global::TradingRoom.Resources.TradingRoom.GetResourceString12();

        // dati sessione
        public static bool connected = false;
        /// <summary>
        /// Cleared to an empty string whenever the session is torn down: on process exit, on
        /// DoLogout while not connected, and on every connection close.
        /// </summary>
        public static string my_socket_id;


        // susseguono diversi eventi che inducono un riconnect per poi interromperlo, a seconda della situazione
        protected static int reconnectCounter = 0;
        // Logica di riconnect preventiva (finchè non si riconnette, la tabella non torna enabled)
        protected static System.Windows.Forms.Timer tmrReconnect = null;

        /// <summary>
        /// The four events expose the private delegate fields; handlers are added or removed with
        /// plain delegate combination, so adding the same handler twice makes it run twice.
        /// </summary>
        public static event OnRoomDisconnectedEvent OnRoomDisconnected
        {
            add { roomDisconnectedHandlers += value; }
            remove { roomDisconnectedHandlers -= value; }
        }

        public static event OnNewMessagesChangedEvent OnNewMessagesChanged
        {
            add { newMessagesHandlers += value; }
            remove { newMessagesHandlers -= value; }
        }

        public static event OnForcedDisconnectEvent OnForcedDisconnect
        {
            add { forcedDisconnectHandlers += value; }
            remove { forcedDisconnectHandlers -= value; }
        }

        public static event OnRoomListEvent OnRoomList
        {
            add { roomListHandlers += value; }
            remove { roomListHandlers -= value; }
        }

        /// <summary>
        /// Raises OnNewMessagesChanged on the caller's thread with the given count; with no
        /// subscribers the null-conditional call does nothing.
        /// </summary>
        public static void NotifyNewMessages(int counter)
        {
            newMessagesHandlers?.Invoke(counter);
        }

        /// <summary>
        /// For dependency injection
        /// </summary>
        /// <param name="ctl"></param>
        public static void SetInitialization(ctlTradingRoom ctl, bool isAdmin)
        {
            // Must be called before DoConnect, which needs a non-null control, and before any
            // close event, which updates this control's status bar.
            tradingRoom = ctl;
            IsAdmin = isAdmin;
        }

        /// <summary>
        /// Sends LOGOUT without a callback only while the session is marked connected, then clears
        /// the session state and closes the socket.
        /// </summary>
        public static void OnProcessExit()
        {
            if (!connected)
                return;

            socket.Emit(frmTradingRoom.Intercambio.SocketNames.LOGOUT, null);

            connected = false;
            my_socket_id = string.Empty;
            if (socket != null)
                socket.Close();
        }

        public static void DoConnect()
        {
            if (tradingRoom == null)
                return;

            // When already connected, no new client is built, and the switch below only checks the
            // existing socket's state.
            if (!connected)
                try
                {
                    socket = new Client(clientUrl);
                    socket.SocketConnectionClosed += SocketConnectionClosed;
                    socket.Opened += Socket_Opened;

                    // Each handler delegate is created on first use and cached in a static field
                    // on RoomMessageHandler, so later reconnects register the same delegate
                    // instances rather than new ones.
                    socket.On("broadcast message", RoomMessageHandler.OnFirstMessage ?? (RoomMessageHandler.OnFirstMessage = RoomMessageHandler.Instance.ApplyRoomUpdate));

                    socket.On("channel_message", RoomMessageHandler.OnSecondMessage ?? (RoomMessageHandler.OnSecondMessage = RoomMessageHandler.Instance.HandleConnectionError));

                    socket.On("room_list", RoomMessageHandler.OnThirdMessage ?? (RoomMessageHandler.OnThirdMessage = RoomMessageHandler.Instance.HandleThirdMessage));

                    // solo per gestioni di default
                    if (!IsAdmin)
                        socket.On("channel_message_wait", RoomMessageHandler.OnFourthMessage ?? (RoomMessageHandler.OnFourthMessage = RoomMessageHandler.Instance.HandleFourthMessage));

                    socket.Connect();
                }
                catch (Exception ex)
                {
                    beeUI.beeDialogs.ShowTaskError(global::TradingRoom.Resources.TradingRoom.GetResourceString07(), ex.Message);
                }

            // ReadyState is compared by its string name: only "Open" marks the session connected;
            // any other state shows an error dialog and leaves connected as it was.
            switch (socket.ReadyState.ToString())
            {
                case "Open":
                    connected = true;
                    break;
                default:
                    beeUI.beeDialogs.ShowTaskError(global::TradingRoom.Resources.TradingRoom.GetResourceString07(), global::TradingRoom.Resources.TradingRoom.GetResourceString05());
                    break;
            }

            // No code here !
        }

        protected static void Socket_Opened(object sender, EventArgs e)
        {
            // Resets the retry count, so a later close starts again with a full three attempts.
            reconnectCounter = 0;
        }

        public static void SocketConnectionClosed(object sender, EventArgs e)
        {
            // Counts closes with no Opened event in between: closes one to three each schedule a
            // retry, while the fourth close in a row shows an error dialog and schedules nothing.
            reconnectCounter++;
            if (reconnectCounter <= 3)
            {
                // Interval is in milliseconds, so the retry fires ten seconds after the close.
                tmrReconnect = new Timer()
                {
                    Interval = 10000
                };
                tmrReconnect.Tick += TmrReconnect_Tick;
                tmrReconnect.Enabled = true;
            }
            else
                beeUI.beeDialogs.ShowTaskError(global::TradingRoom.Resources.TradingRoom.GetResourceString07(), global::TradingRoom.Resources.TradingRoom.GetResourceString06());

            // The status bar update and state clearing happen on every close, whether or not a
            // retry was scheduled.
            tradingRoom.UpdateStatusBar(global::TradingRoom.Resources.TradingRoom.GetResourceString04());
            connected = false;
            my_socket_id = string.Empty;
            if (socket != null)
                socket.Close();

            // No code here !
        }

        protected static void TmrReconnect_Tick(object sender, EventArgs e)
        {
            // The timer is used for a single shot: it is stopped, disposed and cleared before
            // DoConnect runs, so each scheduled close leads to one retry.
            tmrReconnect.Stop();
            tmrReconnect.Dispose();
            tmrReconnect = null;

            DoConnect();
        }

        #region Request task naming
        public static void DoAskAuth(string user, string pwd)
        {
            var auth = new Dictionary<string, string>()
            {
                { "username", user },
                { "pwd", pwd }
            };

            // Credentials go as a JSON object with "username" and "pwd"; the reply callback is
            // cached once in OnAuthResult like the other callbacks.
            socket.Emit("ask_auth", Newtonsoft.Json.JsonConvert.SerializeObject(auth), null, RoomMessageHandler.OnAuthResult ?? (RoomMessageHandler.OnAuthResult = HandleRoomListReply));
        }

        public static void DoLogout()
        {
            // While connected, LOGOUT is emitted with HandleDisconnect as its reply callback, and
            // local state is left to that path; otherwise the state is cleared and the socket
            // closed at once.
            if (connected)
            {
                socket.Emit(frmTradingRoom.Intercambio.SocketNames.LOGOUT, null, null, RoomMessageHandler.OnLogoutResult ?? (RoomMessageHandler.OnLogoutResult = HandleDisconnect));
                return;
            }

            connected = false;
            my_socket_id = string.Empty;
            if (socket != null)
                socket.Close();
        }

        public static void GetRoomList()
        {
            socket.Emit("get_room_list", null, null, RoomMessageHandler.OnRoomListResult ?? (RoomMessageHandler.OnRoomListResult = RoomMessageHandler.Instance.HandleMessage));
        }

        public static void ConnectToRoom(ControllerItem ctrl, string disconnect_others)
        {
            // A fresh handler per call holds the controller, so the reply to this particular room
            // request is processed with the right ControllerItem.
            var context = new ChannelMessageHandler();
            context.Controller = ctrl;
            var json = new Dictionary<string, string>()
            {
                { "idcanale", ctrl.idcanale.ToString() }
                ,{ "disconnect_others", disconnect_others }
            };
            socket.Emit("connect_to_room", Newtonsoft.Json.JsonConvert.SerializeObject(json), null, new Action<object>(context.HandleMessage));
        }

        public static void DoDisconnectFromRoom(ControllerItem ctrl)
        {
            // Same pattern as ConnectToRoom, with a ControllerContext holding the controller for
            // the reply.
            var context = new ControllerContext();
            context.Controller = ctrl;
            var json = new Dictionary<string, string>()
            {
                { "idcanale", ctrl.idcanale.ToString() }
            };
            socket.Emit("disconnect_from_room", Newtonsoft.Json.JsonConvert.SerializeObject(json), null, new Action<object>(context.HandleMessage));
        }

        public static void SendMessage(ControllerItem ctrl, string text, Color textColor)
        {
            var context = new CallSiteInitializer();
            context.Controller = ctrl;
            // The dynamic value type lets the nested settings dictionary sit next to the string
            // fields; "user" is always sent empty.
            var json = new Dictionary<string, dynamic>()
            {
                { "idcanale", ctrl.idcanale.ToString() },
                { "message", text },
                { "user",  "" },
                {   "settings", new Dictionary<string, object>()
                    {
                        {"color", textColor }
                    }
                }
            };

            socket.Emit("channel_message", Newtonsoft.Json.JsonConvert.SerializeObject(json), null, new Action<object>(context.ProcessMessage));
        }

        public static void DoChangePermission(ControllerItem ctrl, string new_permission)
        {
            // The reply to the permission change is routed to UpdateStatusFromMessage on a handler
            // bound to this controller.
            var context = new StatusMessageHandler();
            context.Controller = ctrl;
            var json = new Dictionary<string, string>()
            {
                { "idcanale", ctrl.idcanale.ToString() }
                ,{ "new_permission", new_permission }
            };
            socket.Emit("ask_change_permission", Newtonsoft.Json.JsonConvert.SerializeObject(json), null, new Action<object>(context.UpdateStatusFromMessage));
        }
        #endregion

        [Serializable]
        private sealed partial class RoomMessageHandler
        {
            /// <summary>
            /// One shared instance supplies the methods behind the cached server-message delegates;
            /// the static fields start null and are filled the first time DoConnect or a request
            /// method needs them.
            /// </summary>
            public static readonly RoomMessageHandler Instance = new RoomMessageHandler();
            public static Action<IMessage> OnFirstMessage;
            public static Action<IMessage> OnSecondMessage;
            public static Action<IMessage> OnThirdMessage;
            public static Action<IMessage> OnFourthMessage;
            public static Action<object> OnAuthResult;
            public static Action<object> OnLogoutResult;
            public static Action<object> OnRoomListResult;
        }
    }
}
