using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using IB;
using IBApi;
using Xunit;

namespace Tests.IbContractDetails
{
    /// <summary>
    /// 067_IB against a local listener standing in for TWS: the feed's request dispatcher asks for a
    /// contract's details, they come back over the TWS client, and the IB part's contract
    /// serialization (the contract cache form) keeps them.
    /// </summary>
    public class IbContractTests
    {
        [Fact]
        public void ContractDetailsFromLocalTwsSurviveTheContractCacheForm()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            List<string> request = null;
            Task server = Task.Run(() =>
            {
                using (TcpClient tws = listener.AcceptTcpClient())
                {
                    NetworkStream stream = tws.GetStream();
                    ReadExactly(stream, 4 + 4 + 10);
                    WriteFrame(stream, Fields("176", "20260101 10:00:00 EST"));
                    ReadFrame(stream);
                    request = Encoding.ASCII.GetString(ReadFrame(stream)).TrimEnd('\0').Split('\0').ToList();
                    // CONTRACT_DATA (10) as a server of version 176 sends it, then CONTRACT_DATA_END (52).
                    WriteFrame(stream, Fields("10", request[2], "ES", "FUT", "20261218", "0", "", "CME", "USD", "ESZ6", "ES", "ES", "551601561",
                        "0.25", "50", "LMT,MKT", "CME", "1", "11004968", "E-mini S&P 500", "", "202612", "", "", "", "US/Central", "", "", "", "0", "0",
                        "1", "ES", "IND", "67", "20261218", "", "1", "1", "1"));
                    WriteFrame(stream, Fields("52", "1", request[2]));
                    Thread.Sleep(300);
                }
            });

            var wrapper = new DetailsWrapper();
            var signal = new EReaderMonitorSignal();
            var client = new EClientSocket(wrapper, signal);
            client.eConnect("127.0.0.1", port, 0);
            // The feed sends every request through its dispatcher's queue and sending thread.
            var dispatcher = new OrderEntry.RequestDispatcher(client);
            dispatcher.EnqueueContractDetails(42, new Contract { Symbol = "ES", SecType = "FUT", Exchange = "CME", Currency = "USD", LastTradeDateOrContractMonth = "202612" });
            var reader = new EReader(client, signal);
            reader.Start();
            for (DateTime end = DateTime.Now.AddSeconds(5); !wrapper.Ended && DateTime.Now < end;)
            {
                Task.Run(() => signal.waitForSignal()).Wait(200);
                reader.processMsgs();
            }
            dispatcher.Stop();
            client.eDisconnect();
            server.Wait(5000);
            listener.Stop();

            Assert.Equal(new[] { "9", "8", "42", "0", "ES", "FUT", "202612" }, request.Take(7));
            Contract received = Assert.Single(wrapper.Details).Contract;
            Assert.Equal(551601561, received.ConId);

            // The contracts cache writes each contract as a marked block; a contract without a
            // delta-neutral part (the usual case) and one with it must both read back whole.
            var stream2 = new MemoryStream();
            var writer = new BinaryWriter(stream2);
            writer.WriteContract(received);
            var hedged = new Contract { Symbol = "ES", ConId = 1, DeltaNeutralContract = new DeltaNeutralContract { ConId = 2, Delta = 0.5, Price = 10 } };
            writer.WriteContract(hedged);
            writer.WriteContract(null);
            stream2.Position = 0;
            var binReader = new BinaryReader(stream2);
            Contract cached = binReader.ReadContract();
            Contract cachedHedged = binReader.ReadContract();
            Assert.Null(binReader.ReadContract());

            Assert.Equal(new object[] { "ES", "FUT", "20261218", "CME", "USD", "ESZ6", "ES", "50", 551601561, null },
                new object[] { cached.Symbol, cached.SecType, cached.LastTradeDateOrContractMonth, cached.Exchange, cached.Currency, cached.LocalSymbol, cached.TradingClass, cached.Multiplier, cached.ConId, cached.DeltaNeutralContract });
            Assert.Equal(new object[] { 1, 2, 0.5, 10.0 }, new object[] { cachedHedged.ConId, cachedHedged.DeltaNeutralContract.ConId, cachedHedged.DeltaNeutralContract.Delta, cachedHedged.DeltaNeutralContract.Price });
        }

        private static byte[] Fields(params string[] fields)
        {
            return Encoding.ASCII.GetBytes(string.Concat(fields.Select(f => f + "\0")));
        }

        private static void WriteFrame(Stream stream, byte[] payload)
        {
            byte[] length = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(payload.Length));
            stream.Write(length, 0, 4);
            stream.Write(payload, 0, payload.Length);
        }

        private static byte[] ReadFrame(Stream stream)
        {
            int length = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(ReadExactly(stream, 4), 0));
            return ReadExactly(stream, length);
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            for (int read = 0; read < count;)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n == 0) throw new EndOfStreamException();
                read += n;
            }
            return buffer;
        }
    }

    /// <summary>The shared IB recording wrapper, also keeping the contract details it is handed.</summary>
    internal class DetailsWrapper : Tests.TwsApiClient.RecordingWrapper, EWrapper
    {
        public readonly List<ContractDetails> Details = new List<ContractDetails>();
        public volatile bool Ended;

        void EWrapper.contractDetails(int reqId, ContractDetails contractDetails) { lock (Details) Details.Add(contractDetails); }
        void EWrapper.contractDetailsEnd(int reqId) { Ended = true; }
    }
}
