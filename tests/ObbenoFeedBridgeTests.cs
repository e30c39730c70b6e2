extern alias ObbenoFeed;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;
using AsyncLogger = ObbenoFeed::SymbolGrid.AsyncLogger;
using ConnectionState = ObbenoFeed::ConnectionState;
using FeedBridge = ObbenoFeed::SymbolGrid.FeedBridge;
using LogLevel = ObbenoFeed::SymbolGrid.LogLevel;
using ObbenoBroker = ObbenoFeed::Obbeno.Obbeno;
using ValueTriple = ObbenoFeed::SymbolGrid.ValueTriple;

namespace Tests.ObbenoFeedBridge
{
    // 086_SymbolGrid: the feed's connection (SymbolGrid.FeedBridge) as its request queue opens it: a Connect request on
    // the queue opens a bridge to the server (the ObbenoHost setting, this machine, port 5333), which sends its request;
    // the server's reply line on a Messages bridge (symbol|time-price-time-price...) becomes the feed's bands for that
    // symbol, and the bridge then closes its connection.
    public class ObbenoBridgeTests
    {
        [Fact]
        public void ConnectRequestSendsItsLineAndTheReplyBecomesTheFeedsBands()
        {
            var listener = new TcpListener(IPAddress.Loopback, 5333);
            listener.Start();
            var feed = new ObbenoBroker();
            FeedBridge.Client = feed;
            FeedBridge.StartThreads();
            AsyncLogger.StartWorker();
            try
            {
                AsyncLogger.Enqueue(LogLevel.Connect, "FIB", ConnectionState.Messages, null);
                Assert.True(listener.Server.Poll(10000000, SelectMode.SelectRead), "the bridge did not connect");
                using (TcpClient server = listener.AcceptTcpClient())
                {
                    NetworkStream stream = server.GetStream();
                    stream.ReadTimeout = 5000;
                    var buffer = new byte[256];
                    int read = stream.Read(buffer, 0, buffer.Length);
                    Assert.StartsWith("FIB", Encoding.ASCII.GetString(buffer, 0, read));

                    byte[] reply = Encoding.ASCII.GetBytes("FIB|10-1.5-20-1.7\r\n");
                    stream.Write(reply, 0, reply.Length);

                    List<ValueTriple> bands = null;
                    var watch = Stopwatch.StartNew();
                    while (!feed.m_ticks.TryGetValue("FIB", out bands) && watch.ElapsedMilliseconds < 10000)
                        Thread.Sleep(20);
                    Assert.NotNull(bands);
                    Assert.Equal(2, bands.Count);
                    Assert.Equal(new[] { 0d, 10d, 1.5 }, new[] { bands[0].ValueA, bands[0].ValueB, bands[0].ValueC });
                    Assert.Equal(new[] { 10d, 20d, 1.7 }, new[] { bands[1].ValueA, bands[1].ValueB, bands[1].ValueC });

                    // Having its reply, the bridge closes: the server reads the end of the stream.
                    Assert.Equal(0, stream.Read(buffer, 0, buffer.Length));
                }
            }
            finally
            {
                AsyncLogger.StopWorker();
                FeedBridge.StopThreads();
                FeedBridge.Client = null;
                listener.Stop();
            }
        }

        [Fact]
        public void RepliesBeyondThe32ndLineOfOneChunkAreNotLost()
        {
            var listener = new TcpListener(IPAddress.Loopback, 5333);
            listener.Start();
            var feed = new ObbenoBroker();
            FeedBridge.Client = feed;
            FeedBridge.StartThreads();
            AsyncLogger.StartWorker();
            try
            {
                AsyncLogger.Enqueue(LogLevel.Connect, "FIB", ConnectionState.Messages, null);
                Assert.True(listener.Server.Poll(10000000, SelectMode.SelectRead), "the bridge did not connect");
                using (TcpClient server = listener.AcceptTcpClient())
                {
                    NetworkStream stream = server.GetStream();
                    stream.ReadTimeout = 5000;
                    var buffer = new byte[256];
                    stream.Read(buffer, 0, buffer.Length);

                    // 40 reply lines in one write (under the bridge's 1024-byte receive): each becomes its symbol's bands.
                    var burst = new StringBuilder();
                    for (int i = 0; i < 40; i++)
                        burst.Append("S" + i + "|10-1.5\r\n");
                    byte[] reply = Encoding.ASCII.GetBytes(burst.ToString());
                    stream.Write(reply, 0, reply.Length);

                    var watch = Stopwatch.StartNew();
                    while (feed.m_ticks.Count < 40 && watch.ElapsedMilliseconds < 10000)
                        Thread.Sleep(20);
                    Assert.Equal(40, feed.m_ticks.Count);
                    Assert.True(feed.m_ticks.ContainsKey("S39"));
                }
            }
            finally
            {
                AsyncLogger.StopWorker();
                FeedBridge.StopThreads();
                FeedBridge.Client = null;
                listener.Stop();
            }
        }
    }
}
