using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;
using WebSocketSharp;
using WebSocketSharp.Server;
using Xunit;

namespace Tests.TradingRoomPart
{
    /// <summary>
    /// Job 39 (trading room) against a small socket.io 0.9 peer on 127.0.0.1: handshake over HTTP,
    /// then "type:id:endpoint:data" frames over a WebSocket.
    /// </summary>
    public class TradingRoomTests
    {
        /// <summary>Events the room sent, by name, with their first argument parsed.</summary>
        static readonly BlockingCollection<Tuple<string, JObject>> Received = new BlockingCollection<Tuple<string, JObject>>();

        class Peer : WebSocketBehavior
        {
            protected override void OnOpen() { Send("1::"); }

            protected override void OnMessage(MessageEventArgs e)
            {
                string[] f = e.Data.Split(new[] { ':' }, 4);
                if (f[0] != "5")
                    return;
                JObject evt = JObject.Parse(f[3]);
                string name = (string)evt["name"];
                JArray args = (JArray)evt["args"];
                Received.Add(Tuple.Create(name, args.Count > 0 ? JObject.Parse((string)args[0]) : null));
                string reply = null;
                if (name == "ask_auth") reply = "{\"success\":true,\"id\":\"sock-1\"}";
                if (name == "get_room_list") reply = "{\"message\":\"2 rooms\",\"rooms\":[]}";
                if (name == "connect_to_room") reply = "{\"success\":\"true\",\"status\":\"joined\",\"members\":[\"anna\",{\"username\":\"bob\"}]}";
                if (reply != null && f[1].EndsWith("+"))
                    Send("6:::" + f[1].TrimEnd('+') + "+[" + reply + "]");
            }
        }

        static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        static Tuple<string, JObject> Next(string name)
        {
            Tuple<string, JObject> t;
            while (Received.TryTake(out t, 5000))
                if (t.Item1 == name)
                    return t;
            throw new TimeoutException("no " + name);
        }

        static void WaitFor(Func<bool> done)
        {
            for (int i = 0; i < 100 && !done(); i++)
                Thread.Sleep(50);
        }

        [Fact]
        public void RoomLogsInJoinsAChannelAndSendsAMessage()
        {
            int port = FreePort();
            var server = new HttpServer(IPAddress.Loopback, port);
            server.OnGet += (s, e) =>
            {
                byte[] body = Encoding.ASCII.GetBytes("sid-1:60:60:websocket");
                e.Response.ContentLength64 = body.Length;
                e.Response.OutputStream.Write(body, 0, body.Length);
                e.Response.Close();
            };
            server.AddWebSocketService<Peer>("/socket.io/1/websocket/sid-1");
            server.Start();
            try
            {
                var ctl = new global::TradingRoom.ctlTradingRoom();
                var roomList = new ManualResetEventSlim();
                global::TradingRoom.TradingRoom.OnRoomListEvent onList = () => roomList.Set();
                global::TradingRoom.TradingRoom.OnRoomList += onList;
                global::TradingRoom.TradingRoom.clientUrl = "http://127.0.0.1:" + port;
                global::TradingRoom.TradingRoom.SetInitialization(ctl, true);

                global::TradingRoom.TradingRoom.DoConnect();
                Assert.True(global::TradingRoom.TradingRoom.connected);

                // login: the reply's session id is kept and the room list is asked for and loaded
                global::TradingRoom.TradingRoom.DoAskAuth("anna", "pw");
                Assert.Equal("anna", (string)Next("ask_auth").Item2["username"]);
                Next("get_room_list");
                Assert.True(roomList.Wait(5000));
                Assert.Equal("sock-1", global::TradingRoom.TradingRoom.my_socket_id);
                global::TradingRoom.TradingRoom.OnRoomList -= onList;

                // joining a channel: the reply opens its tab with its members and status
                var controller = new global::TradingRoom.ControllerItem { idcanale = 7, nome = "Room 7", tradingRoom = ctl };
                global::TradingRoom.TradingRoom.ConnectToRoom(controller, "false");
                Assert.Equal("7", (string)Next("connect_to_room").Item2["idcanale"]);
                WaitFor(() => ctl.Rooms.ContainsKey(7) && ctl.Rooms[7].lstMembers.Items.Count == 2);
                Assert.Equal(new object[] { "anna", "bob" }, new[] { ctl.Rooms[7].lstMembers.Items[0], ctl.Rooms[7].lstMembers.Items[1] });
                Assert.Equal(1, controller.this_socket);

                // a message sent to the channel reaches the server with its channel, text and colour
                global::TradingRoom.TradingRoom.SendMessage(controller, "buy ES", Color.PaleGreen);
                JObject sent = Next("channel_message").Item2;
                Assert.Equal("7", (string)sent["idcanale"]);
                Assert.Equal("buy ES", (string)sent["message"]);
                Assert.Equal("PaleGreen", (string)sent["settings"]["color"]);

                global::TradingRoom.TradingRoom.OnProcessExit();
                Next("logout");
                Assert.False(global::TradingRoom.TradingRoom.connected);
            }
            finally
            {
                server.Stop();
            }
        }
    }
}
