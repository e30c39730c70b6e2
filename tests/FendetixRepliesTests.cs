using System.Globalization;
using System.Threading;
using Fendetix;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests.FendetixReplies
{
    /// <summary>
    /// 039_Fendetix's reply records: the feed reads the JSON-RPC "result" of a trades reply and of a
    /// history reply into its own types; absent keys stay null and show as such in a trade's description.
    /// </summary>
    public class FendetixReplyTests
    {
        [Fact]
        public void TradeAndHistoryRepliesFillTheFeedsRecords()
        {
            JObject trades = JObject.Parse(@"{""jsonrpc"":""2.0"",""id"":""7"",""result"":{""trades"":[
                {""trade_seq"":1966031,""trade_id"":""ETH-2696097"",""timestamp"":1590484156350,""tick_direction"":0,""price"":203.8,
                 ""instrument_name"":""ETH-PERPETUAL"",""index_price"":203.72,""direction"":""sell"",""amount"":10.5}]}}");
            FendetixTrade trade = trades["result"]["trades"][0].ToObject<FendetixTrade>();

            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            string description;
            try { description = trade.GetDescription(); }
            finally { Thread.CurrentThread.CurrentCulture = culture; }

            string[] lines = description.Replace("\r\n", "\n").TrimEnd('\n').Split('\n');
            Assert.Equal(new[] { "Amount=10.5", "BlockTradeID=", "Direction=sell", "Fee=NULL", "FeeCurrency=", "IndexPrice=203.72",
                "InstrumentName=ETH-PERPETUAL", "ImpliedVolatility=NULL", "Label=", "Liquidation=", "Liquidity=", "MatchingID=", "OrderID=",
                "OrderType=", "PostOnly=", "Price=203.8", "ReduceOnly=", "SelfTrade=", "State=", "TickDirection=0",
                "Timestamp=1590484156350", "TradeID=ETH-2696097", "TradeSeq=1966031" }, lines);
            // Absent members are left out when the record is written back.
            Assert.DoesNotContain("fee", JsonConvert.SerializeObject(trade));

            var history = JObject.Parse(@"{""result"":{""volume"":[19.1,5.5],""ticks"":[1554373800000,1554377400000],""status"":""ok"",
                ""open"":[4963.4,4987.0],""low"":[4962.6,4970.1],""high"":[4992.2,4995.4],""close"":[4987.0,4986.4]}}")["result"]
                .ToObject<DataGetHistoricalDataResult>();
            Assert.Equal("ok", history.Status);
            Assert.Equal(new ulong[] { 1554373800000, 1554377400000 }, history.DateTime);
            Assert.Equal(new[] { 4963.4, 4987.0, 4992.2, 4962.6, 4987.0, 19.1 },
                new[] { history.Open[0], history.Open[1], history.High[0], history.Low[0], history.Close[0], history.Volume[0] });
        }
    }
}
