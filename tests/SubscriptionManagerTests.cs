using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using Xunit;

namespace Tests.IQFeedSubscriptions
{
    // 068_App: the IQFeed Level 1 subscriptions of the symbol selection (App.SymbolSelection.SubscriptionManager).
    // Its constructor reads the feed's port from the installed service (not here), so the manager is put
    // together from its fields; a local listener stands in for the service.
    public class IQFeedSubscriptionManagerTests
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        private static object NewManager()
        {
            Type type = Type.GetType("App.SymbolSelection.SubscriptionManager, 068_App", true);
            object manager = FormatterServices.GetUninitializedObject(type);
            foreach (string name in new[] { "Session", "SymbolToSelection", "Level1", "Subscribing" })
            {
                FieldInfo field = type.GetField(name, Members);
                field.SetValue(manager, Activator.CreateInstance(field.FieldType, true));
            }
            object session = type.GetField("Session", Members).GetValue(manager);
            FieldInfo subscriptions = session.GetType().GetField("Subscriptions", Members);
            subscriptions.SetValue(session, Activator.CreateInstance(subscriptions.FieldType));
            session.GetType().GetField("Token", Members).SetValue(session, new object());
            session.GetType().GetField("Context", Members).SetValue(session, Activator.CreateInstance(Type.GetType("App.SymbolSelection.FeedSession2, 068_App", true), true));
            return manager;
        }

        private static object Context(object manager)
        {
            object session = manager.GetType().GetField("Session", Members).GetValue(manager);
            return session.GetType().GetField("Context", Members).GetValue(session);
        }

        // The feed service reads a command up to its line end: the watch command of a new symbol carries one.
        [Fact]
        public void WatchCommandEndsWithLineEnd()
        {
            object manager = NewManager();
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            client.Connect(listener.LocalEndpoint);
            using (client)
            using (Socket service = listener.AcceptSocket())
            {
                listener.Stop();
                object context = Context(manager);
                context.GetType().GetField("Socket", Members).SetValue(context, client);
                manager.GetType().GetMethod("Subscribe", Members).Invoke(manager, new object[] { new DataFeed.SymbolSelection { Symbol = "AAPL" }, false, null });
                Assert.True(service.Poll(5000000, SelectMode.SelectRead));
                byte[] buffer = new byte[256];
                int count = service.Receive(buffer);
                Assert.Equal("wAAPL\r\n", Encoding.UTF8.GetString(buffer, 0, count));
            }
        }

        // An empty line from the feed holds back no later line: the fundamental line after it is stored.
        [Fact]
        public void EmptyLineHoldsBackNoLaterLine()
        {
            object manager = NewManager();
            MethodInfo received = manager.GetType().GetMethod("FeedOnTickReceived", Members);
            var fields = new string[58];
            for (int i = 0; i < fields.Length; i++)
            {
                fields[i] = string.Empty;
            }
            fields[0] = "F";
            fields[1] = "AAPL";
            fields[10] = "187.5";
            received.Invoke(manager, new object[] { Context(manager), "\n" + string.Join(",", fields) + "\n" });
            object quote = manager.GetType().GetMethod("FindQuote", Members).Invoke(manager, new object[] { "AAPL" });
            Assert.NotNull(quote);
        }
    }
}
