extern alias ObbenoFeed;
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using DataFeed;
using Xunit;
using ObbenoBroker = ObbenoFeed::Obbeno.Obbeno;

namespace Tests.ObbenoUnsubscribe
{
    // 086_SymbolGrid: the feed's unsubscribe: UnSubscribe queues the close of the symbol's quote bridge (AsyncLogger's
    // Disconnect request), and the bridge closes its connection to the server (FeedBridge.Disconnect); until then the
    // subscription's connection stays open.
    public class ObbenoUnsubscribeTests
    {
        [Fact]
        public void UnsubscribingClosesTheSymbolsConnection()
        {
            var listener = new TcpListener(IPAddress.Loopback, 5333);
            listener.Start();
            var feed = new ObbenoBroker();
            try
            {
                Assert.True(feed.Login(feed.GetLoginControl()));
                var selection = new SymbolSelection { Symbol = "FTSEMIB" };
                feed.Subscribe(selection);
                Assert.True(listener.Server.Poll(10000000, SelectMode.SelectRead), "the feed did not connect");
                using (TcpClient server = listener.AcceptTcpClient())
                {
                    NetworkStream stream = server.GetStream();
                    stream.ReadTimeout = 5000;
                    var buffer = new byte[256];
                    int read = stream.Read(buffer, 0, buffer.Length);
                    Assert.StartsWith("FTSEMIB", Encoding.ASCII.GetString(buffer, 0, read));

                    // Subscribed, the connection stays open: nothing more arrives, not even its end.
                    Assert.False(server.Client.Poll(1500000, SelectMode.SelectRead), "the subscription's connection closed by itself");

                    feed.UnSubscribe(selection);
                    Assert.Equal(0, stream.Read(buffer, 0, buffer.Length));
                }
            }
            finally
            {
                feed.LogOut();
                listener.Stop();
            }
        }
    }
}
