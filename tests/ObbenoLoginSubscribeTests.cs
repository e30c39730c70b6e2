extern alias ObbenoFeed;
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using DataFeed;
using Xunit;
using ObbenoBroker = ObbenoFeed::Obbeno.Obbeno;

namespace Tests.ObbenoLoginSubscribe
{
    // 086_SymbolGrid: the feed's own path: Login starts its session (bridge and request queue), a subscription queues a
    // bridge to the server (the ObbenoHost setting, this machine, port 5333), which sends the symbol as its request line.
    public class ObbenoLoginSubscribeTests
    {
        [Fact]
        public void LoggedInFeedSubscribingSendsTheSymbolLineToTheServer()
        {
            var listener = new TcpListener(IPAddress.Loopback, 5333);
            listener.Start();
            var feed = new ObbenoBroker();
            try
            {
                Assert.True(feed.Login(feed.GetLoginControl()));
                SubscriptionConnectionResult? result = null;
                feed.Subscribe(new SymbolSelection { Symbol = "FTSEMIB" }, true, true, (s, r) => result = r);
                Assert.Equal(SubscriptionConnectionResult.Pending, result);

                Assert.True(listener.Server.Poll(10000000, SelectMode.SelectRead), "the feed did not connect");
                using (TcpClient server = listener.AcceptTcpClient())
                {
                    NetworkStream stream = server.GetStream();
                    stream.ReadTimeout = 5000;
                    var received = new StringBuilder();
                    var buffer = new byte[256];
                    while (!received.ToString().EndsWith(Environment.NewLine))
                    {
                        int read = stream.Read(buffer, 0, buffer.Length);
                        if (read <= 0)
                            break;
                        received.Append(Encoding.ASCII.GetString(buffer, 0, read));
                    }
                    Assert.Equal("FTSEMIB" + Environment.NewLine, received.ToString());
                }
            }
            finally
            {
                feed.LogOut();
                listener.Stop();
            }
            Assert.False(feed.IsConnected());
        }
    }
}
