using System;
using System.Linq;
using System.Reflection;
using App.Trading;
using DataFeed;
using Xunit;

namespace Tests.FendetixChainAndTrades
{
    /// <summary>
    /// 039_Fendetix's option chain of a mapped instrument lists the calls of one expiry only, and its socket client's
    /// last-trades reply counts as answered when it carries no result.
    /// </summary>
    public class FendetixChainAndTradesTests
    {
        [Fact]
        public void CallOptions_OfOneExpiry_LeaveOutLaterExpiries()
        {
            var mapper = new SymbolMapper();
            DateTime near = DateTime.UtcNow.Date.AddDays(10), far = near.AddDays(30);
            mapper.Options.Add(new SymbolBuilder { ChainElement = new OptionChainElement { Expiry = near.AddHours(8), Strike = 100, Series = OptionSeries.CALL } });
            mapper.Options.Add(new SymbolBuilder { ChainElement = new OptionChainElement { Expiry = far.AddHours(8), Strike = 90, Series = OptionSeries.CALL } });
            mapper.Options.Add(new SymbolBuilder { ChainElement = new OptionChainElement { Expiry = near.AddHours(8), Strike = 110, Series = OptionSeries.PUT } });

            Assert.Equal(new[] { 100d }, mapper.GetCallOptions(near).Select(o => o.ChainElement.Strike));
        }

        [Fact]
        public void LastTradesReply_WithoutResult_CountsAsAnswered()
        {
            Type type = typeof(FendetixSocketClient).GetNestedType("LastTradesState", BindingFlags.NonPublic);
            object state = Activator.CreateInstance(type, true);

            type.GetMethod("ParseTrades", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(state, new object[] { @"{""jsonrpc"":""2.0"",""id"":7,""result"":null}" });

            Assert.Equal(1L, (long)type.GetField("completedCount").GetValue(state));
            Assert.False((bool)type.GetField("hasTrades").GetValue(state));
        }
    }
}
