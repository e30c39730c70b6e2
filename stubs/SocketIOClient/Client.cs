// Stand-in for SocketIOClient.Client (the old SocketIO4Net socket.io 0.9 client): the HTTP handshake,
// then a WebSocket (WebSocketSharp) carrying "type:id:endpoint:data" frames: events, acks, heartbeats.
// What is emitted before the connection opens is kept and sent once it is open.
using System;
using System.Collections.Generic;
using System.Net;
using SocketIOClient.Messages;
using WebSocketSharp;

namespace SocketIOClient
{
    public class Client : IDisposable
    {
        private readonly Uri uri;
        private WebSocket ws;
        private bool closing;
        private int ackCounter;
        private readonly Dictionary<string, List<Action<IMessage>>> handlers = new Dictionary<string, List<Action<IMessage>>>();
        private readonly Dictionary<int, Action<object>> callbacks = new Dictionary<int, Action<object>>();
        // Frames emitted before the connection opens, sent once it is open.
        private readonly Queue<string> pending = new Queue<string>();

        public event EventHandler Opened;
        public event EventHandler SocketConnectionClosed;

        public Client(string url)
        {
            uri = new Uri(url);
        }

        public WebSocketState ReadyState
        {
            get { return ws == null ? WebSocketState.Closed : ws.ReadyState; }
        }

        public void On(string eventName, Action<IMessage> action)
        {
            lock (handlers)
            {
                if (!handlers.ContainsKey(eventName))
                    handlers[eventName] = new List<Action<IMessage>>();
                handlers[eventName].Add(action);
            }
        }

        /// <summary>Handshake ("sid:heartbeat:close:transports"), then the websocket transport of that session.</summary>
        public void Connect()
        {
            string reply;
            using (var http = new WebClient())
                reply = http.DownloadString(new Uri(uri, "/socket.io/1/?t=" + DateTime.UtcNow.Ticks));
            string[] parts = reply.Split(':');
            if (parts.Length < 4 || Array.IndexOf(parts[3].Split(','), "websocket") < 0)
                throw new InvalidOperationException("socket.io handshake without websocket transport: " + reply);
            string scheme = uri.Scheme == "https" ? "wss" : "ws";
            closing = false;
            ws = new WebSocket(scheme + "://" + uri.Authority + "/socket.io/1/websocket/" + parts[0]);
            ws.OnOpen += (s, e) => { Flush(); Opened?.Invoke(this, EventArgs.Empty); };
            ws.OnMessage += (s, e) => OnFrame(e.Data);
            ws.OnClose += (s, e) => { if (!closing) SocketConnectionClosed?.Invoke(this, EventArgs.Empty); };
            ws.Connect();
        }

        public void Emit(string eventName, object payload)
        {
            Emit(eventName, payload, string.Empty, null);
        }

        public void Emit(string eventName, object payload, string endPoint, Action<object> callBack)
        {
            var msg = new JsonEncodedEventMessage(eventName, payload == null ? new object[0] : new[] { payload });
            string id = string.Empty;
            if (callBack != null)
                lock (callbacks)
                {
                    callbacks[++ackCounter] = callBack;
                    id = ackCounter + "+";
                }
            Send(new Message('5', id, endPoint, msg.ToJsonString()).Encoded);
        }

        public void Close()
        {
            closing = true;
            if (ws == null)
                return;
            if (ws.ReadyState == WebSocketState.Open)
                ws.Send(new Message('0', string.Empty, string.Empty, string.Empty).Encoded);
            ws.Close();
        }

        public void Dispose()
        {
            Close();
        }

        private void Send(string frame)
        {
            lock (pending)
                pending.Enqueue(frame);
            Flush();
        }

        private void Flush()
        {
            lock (pending)
                while (pending.Count > 0 && ws != null && ws.ReadyState == WebSocketState.Open)
                    ws.Send(pending.Dequeue());
        }

        private void OnFrame(string frame)
        {
            Message msg = Message.Parse(frame);
            switch (msg.MessageType)
            {
                case '0':
                    ws.Close();
                    break;
                case '2':
                    ws.Send(frame);
                    break;
                case '5':
                    List<Action<IMessage>> list;
                    lock (handlers)
                        handlers.TryGetValue(msg.Json.Name ?? string.Empty, out list);
                    if (list != null)
                        foreach (Action<IMessage> action in list.ToArray())
                            action(msg);
                    break;
                case '6':
                    // data: "ackId" or "ackId+[args]"
                    int plus = msg.MessageText.IndexOf('+');
                    int ackId = int.Parse(plus < 0 ? msg.MessageText : msg.MessageText.Substring(0, plus));
                    Action<object> callBack;
                    lock (callbacks)
                    {
                        if (callbacks.TryGetValue(ackId, out callBack))
                            callbacks.Remove(ackId);
                    }
                    callBack?.Invoke(JsonEncodedEventMessage.FromArgs(plus < 0 ? "[]" : msg.MessageText.Substring(plus + 1)));
                    break;
            }
        }
    }
}
