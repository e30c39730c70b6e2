using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using App.Trading;
using DataFeed;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests.FendetixSocketJobs
{
    /// <summary>
    /// 039_Fendetix's socket client against a WebSocket listener on 127.0.0.1 (the setting Fendetix.WebsocketUrl.Test points
    /// there): each job's request as the client's own code writes it. The listener answers every request with an error under
    /// the request's id, only so that the client's wait for the reply ends.
    /// </summary>
    public class FendetixSocketJobsTests
    {
        [Fact]
        public void Login_ConnectsToTheSettingAddressAndGreets_SignInStopsAtHiddenText()
        {
            using (var server = new LocalSocket())
            using (var client = server.Connect())
            {
                Assert.Equal("/ws/api/v2", server.Path);
                Assert.Equal("public/hello", (string)server.Next()["method"]);
                Assert.True(client.IsConnected());
                // The sign-in's random state token is cut by texts decoded from a table not in the source (String.Replace of "" throws).
                Assert.False(client.TryConnect(out var error));
                Assert.Equal(10L, error.Code);
                Assert.Null(server.NextOrNull());
            }
        }

        [Fact]
        public void BookSubscription_SendsTheSymbolsRawBookChannel()
        {
            using (var server = new LocalSocket())
            using (var client = server.Connect())
            {
                server.Next();
                client.SubscribeBook("BTC-PERPETUAL", out var error);
                JObject request = server.Next();
                Assert.Equal("public/subscribe", (string)request["method"]);
                Assert.Equal(new[] { "book.BTC-PERPETUAL.raw" }, request["params"]["channels"].ToObject<string[]>());
                Assert.Equal(-1L, error.Code);
            }
        }

        [Fact]
        public void History_SendsTheUpperCaseInstrumentResolutionAndMillisecondBounds()
        {
            using (var server = new LocalSocket())
            using (var client = server.Connect())
            {
                server.Next();
                var from = new DateTime(2026, 3, 5, 10, 0, 0, DateTimeKind.Utc);
                Assert.Null(client.GetHistoricalBars("btc-perpetual", from, from.AddHours(1), "60", Periodicity.Minutely, 1, false, out var error));
                JObject p = server.Next()["params"] as JObject;
                Assert.Equal("BTC-PERPETUAL", (string)p["instrument_name"]);
                Assert.Equal("60", (string)p["resolution"]);
                Assert.Equal(1772704800000UL, (ulong)p["start_timestamp"]);
                Assert.Equal(1772708400000UL, (ulong)p["end_timestamp"]);
            }
        }

        [Fact]
        public void Orders_FeedSendsABuyOfTheSymbolsQuantityAndTheClientCancelsByOrderId()
        {
            using (var server = new LocalSocket())
            using (var client = server.Connect())
            {
                server.Next();
                var feed = new Fendetix.Fendetix();
                typeof(Fendetix.Fendetix).GetField("client", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(feed, client);
                var symbol = new SymbolSelection { Symbol = "BTC-PERPETUAL", UseAmountAsQuantity = true, OrdersQuantityBlockSize = 5, MinimumAmount = 10 };
                OrderRequest request = feed.GetDefaultMarketOrder(symbol, 27);
                Assert.True(feed.PrepareOrder(request, out SingleRealMarketOrder order, out string error), error);

                Assert.False(feed.SendPreparedOrder(request, order.ID, out error));
                JObject buy = server.Next();
                Assert.Equal("private/buy", (string)buy["method"]);
                Assert.Equal("BTC-PERPETUAL", (string)buy["params"]["instrument_name"]);
                Assert.Equal(27d, (double)buy["params"]["amount"]);
                Assert.Equal(OrderStatus.NoExec, order.Status);

                Assert.Null(client.CancelOrder("ETH-349224", out var cancelError));
                JObject cancel = server.Next();
                Assert.Equal("private/cancel", (string)cancel["method"]);
                Assert.Equal("ETH-349224", (string)cancel["params"]["order_id"]);
            }
        }

        [Fact]
        public void Positions_AsksForTheCurrencysPositions()
        {
            using (var server = new LocalSocket())
            using (var client = server.Connect())
            {
                server.Next();
                Assert.Null(client.GetPositions("BTC"));
                JObject request = server.Next();
                Assert.Equal("private/get_positions", (string)request["method"]);
                Assert.Equal("BTC", (string)request["params"]["currency"]);
                Assert.Null(request["params"]["kind"]);
            }
        }

        /// <summary>A WebSocket listener on 127.0.0.1 (one client, unmasked text frames out): it keeps each text frame the
        /// client sends and answers it with an error under the frame's id.</summary>
        private sealed class LocalSocket : IDisposable
        {
            private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            private readonly BlockingCollection<JObject> frames = new BlockingCollection<JObject>();
            private TcpClient connection;
            public string Path;

            public LocalSocket()
            {
                listener.Start();
                new Thread(Serve) { IsBackground = true }.Start();
            }

            public FendetixSocketClient Connect()
            {
                Fendetixsetting.FendetixWebsocketUrl_Test.Value = "ws://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/ws/api/v2";
                return new FendetixSocketClient(true);
            }

            public JObject Next() => NextOrNull() ?? throw new TimeoutException("no request");

            public JObject NextOrNull() => frames.TryTake(out var frame, 5000) ? frame : null;

            private void Serve()
            {
                try
                {
                    connection = listener.AcceptTcpClient();
                    Stream stream = connection.GetStream();
                    string head = "";
                    while (!head.EndsWith("\r\n\r\n"))
                        head += (char)stream.ReadByte();
                    Path = head.Split(' ')[1];
                    string key = Array.Find(head.Split(new[] { "\r\n" }, StringSplitOptions.None), l => l.StartsWith("Sec-WebSocket-Key:", StringComparison.OrdinalIgnoreCase)).Substring(18).Trim();
                    string accept = Convert.ToBase64String(SHA1.Create().ComputeHash(Encoding.ASCII.GetBytes(key + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11")));
                    byte[] reply = Encoding.ASCII.GetBytes("HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\nSec-WebSocket-Accept: " + accept + "\r\n\r\n");
                    stream.Write(reply, 0, reply.Length);
                    while (true)
                    {
                        int opcode = stream.ReadByte() & 0x0F, b = stream.ReadByte();
                        long length = b & 0x7F;
                        if (length >= 126)
                        {
                            byte[] ext = Read(stream, length == 126 ? 2 : 8);
                            length = 0;
                            foreach (byte x in ext) length = length << 8 | x;
                        }
                        byte[] mask = (b & 0x80) != 0 ? Read(stream, 4) : new byte[4];
                        byte[] payload = Read(stream, (int)length);
                        for (int i = 0; i < payload.Length; i++) payload[i] ^= mask[i % 4];
                        if (opcode == 8) return;
                        if (opcode != 1) continue;
                        JObject frame = JObject.Parse(Encoding.UTF8.GetString(payload));
                        frames.Add(frame);
                        byte[] answer = Encoding.UTF8.GetBytes(new JObject { ["jsonrpc"] = "2.0", ["id"] = frame["id"], ["error"] = new JObject { ["code"] = -1, ["message"] = "local" } }.ToString(Newtonsoft.Json.Formatting.None));
                        stream.Write(new byte[] { 0x81, (byte)answer.Length }, 0, 2);
                        stream.Write(answer, 0, answer.Length);
                    }
                }
                catch (Exception) { }
            }

            private static byte[] Read(Stream stream, int count)
            {
                var buffer = new byte[count];
                for (int read = 0; read < count; )
                    read += Math.Max(1, stream.Read(buffer, read, count - read));
                return buffer;
            }

            public void Dispose()
            {
                connection?.Close();
                listener.Stop();
            }
        }
    }
}
