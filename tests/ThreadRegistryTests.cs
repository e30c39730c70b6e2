using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Xunit;

namespace Tests.IQFeedReaders
{
    // 068_App: the reader thread of each IQFeed socket (App.SymbolSelection.ThreadRegistry).
    public class ThreadRegistryTests
    {
        private const BindingFlags Members = BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        // A session whose socket is disposed while its reader is still registered: the reader ends
        // instead of failing on every pass.
        [Fact]
        public void ReaderEndsWhenItsSocketIsDisposed()
        {
            Type registry = Type.GetType("App.SymbolSelection.ThreadRegistry, 068_App", true);
            object session = Activator.CreateInstance(Type.GetType("App.SymbolSelection.ClientSession, 068_App", true), true);
            object stop = registry.GetField("StopRequested", Members).GetValue(null);
            stop.GetType().GetProperty("Value").SetValue(stop, false);

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            client.Connect(listener.LocalEndpoint);
            Socket service = listener.AcceptSocket();
            listener.Stop();
            session.GetType().GetField("Socket", Members).SetValue(session, client);
            try
            {
                registry.GetMethod("StartWorker", Members).Invoke(null, new[] { session });
                var workers = (IDictionary)registry.GetField("workers", Members).GetValue(null);
                var reader = (Thread)workers[session];
                Assert.False(reader.Join(200));
                client.Dispose();
                Assert.True(reader.Join(3000));
            }
            finally
            {
                registry.GetMethod("StopWorker", Members).Invoke(null, new[] { session });
                service.Dispose();
            }
        }
    }
}
