using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using DataFeed;
using galdaLio.Options;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using Xunit;

namespace Tests.StrategyPayoffAndTrades
{
    /// <summary>Jobs of 027's split core: the option legs of a strategy give their payoff; an underlying gives its parity price.</summary>
    public class StrategyPayoffTests
    {
        private static readonly DateTime Expiry = new DateTime(2030, 6, 21);

        // A strategy with a stock and a call spread on it: long the 100 call bought at 5, short the 110 call sold at 2.
        private static StrategyContext MakeSpread(out OptionBlackScholesCall longCall, out OptionBlackScholesCall shortCall)
        {
            var strategy = new StrategyContext();
            var stock = new UnderlyingStock(null, new SymbolSelection());
            Assert.True(strategy.AddSecurity(stock));
            stock.Last = 100;
            longCall = AddCall(strategy, stock, 100, 1, 5);
            shortCall = AddCall(strategy, stock, 110, -1, 2);
            return strategy;
        }

        private static OptionBlackScholesCall AddCall(StrategyContext strategy, Underlying stock, double strike, double qty, double price)
        {
            var call = new OptionBlackScholesCall(null, new SymbolSelection());
            call.Strike = strike;
            call.FixedVolatility = 20;
            call.ExpiryDate = Expiry;
            call.Underlying = stock;
            Assert.True(strategy.AddSecurity(call));
            Assert.NotNull(call.AddTrade(qty, TradeLimitPrice.USER_DEFINED_PRICE, price));
            return call;
        }

        [Fact]
        public void CallSpreadAtExpiryPaysIntrinsicLessNetPremium()
        {
            var strategy = MakeSpread(out var longCall, out var shortCall);
            Assert.Equal(1, longCall.Quantity);
            Assert.Equal(-1, shortCall.Quantity);
            // Net premium paid 5 - 2 = 3; above 110 the spread is worth 10, between the strikes x - 100, below 100 nothing.
            Assert.Equal(7, longCall.GetPayoffAt(120, Expiry, 120) + shortCall.GetPayoffAt(120, Expiry, 120), 6);
            Assert.Equal(2, longCall.GetPayoffAt(105, Expiry, 105) + shortCall.GetPayoffAt(105, Expiry, 105), 6);
            Assert.Equal(-3, longCall.GetPayoffAt(90, Expiry, 90) + shortCall.GetPayoffAt(90, Expiry, 90), 6);
        }

        [Fact]
        public void StrategyGivesPayoffGreeksAndProfitLossAtADate()
        {
            var strategy = MakeSpread(out var longCall, out var shortCall);
            strategy.Calculate(DateTime.Today);

            Assert.Equal(7, strategy.GetPayoffAt(120, Expiry, 120), 6);
            Assert.Equal(-3, strategy.GetPayoffAt(90, Expiry, 90), 6);
            // The strategy's greeks are its legs' position greeks summed: long the 100 call, short the 110 call.
            Assert.InRange(longCall.PositionDelta, 0.01, 1.0);
            Assert.Equal(longCall.PositionDelta_AssetCurrency + shortCall.PositionDelta_AssetCurrency, strategy.Delta, 9);
            Assert.Equal(longCall.PositionVega_AssetCurrency + shortCall.PositionVega_AssetCurrency, strategy.Vega, 9);
            Assert.NotEqual(0, strategy.Vega);
            // Before expiry the spread is worth its theoretical value: above the expiry payoff at 105 (2), below the cap (7).
            DateTime date = Expiry.AddDays(-120);
            double pnl = strategy.GetPayoffAt(105, date, 105);
            Assert.Equal(longCall.GetPayoffAt(105, date, 105) + shortCall.GetPayoffAt(105, date, 105), pnl, 9);
            Assert.InRange(pnl, -3.0, 7.0);
            Assert.NotEqual(2, pnl, 3);
        }

        [Fact]
        public void BreakEvenPercentIsTakenFromThisCalculationsBreakEvenPoint()
        {
            // The 100 call bought at 5 breaks even at 105, 5 % above the stock's 100, once the trade is taken; bought once more
            // at 9 it breaks even at 107, 7 % above.
            MakeSpread(out var longCall, out _);
            Assert.Equal(5, longCall.BreakEvenPercent, 6);
            Assert.NotNull(longCall.AddTrade(1, TradeLimitPrice.USER_DEFINED_PRICE, 9));
            Assert.Equal(7, longCall.BreakEvenPercent, 6);
        }

        [Fact]
        public void CryptoCallBeforeExpiryPaysItsModelPriceInCoinLessWhatWasPaid()
        {
            // A 40000 call on a coin at 50000, bought at 0.25 coin: its value in coin lies between the 0.2 intrinsic and 1.
            var strategy = new StrategyContext();
            var coin = new UnderlyingStock(null, new SymbolSelection());
            Assert.True(strategy.AddSecurity(coin));
            coin.Last = 50000;
            var call = new galdaLio.Options.FX.FXOptionFendetixBlackScholesCallCrypto(null, new SymbolSelection());
            call.Strike = 40000;
            call.FixedVolatility = 60;
            call.ExpiryDate = Expiry;
            call.Underlying = coin;
            Assert.True(strategy.AddSecurity(call));
            Assert.NotNull(call.AddTrade(1, TradeLimitPrice.USER_DEFINED_PRICE, 0.25));

            double perUnit = call.GetPayoffAt(50000, Expiry.AddDays(-120), 50000) / (call.PointValue * call.LotSize);
            Assert.InRange(perUnit, 0.2 - 0.25, 1 - 0.25);
        }

        [Fact]
        public void BarrierOptionsShowTheBarrierKindTheirClassStandsFor()
        {
            // Knock-in classes show knock-in, the up-and-out put knock-out, when made and when copied.
            var options = new (galdaLio.Options.Option Made, Func<galdaLio.Options.Option, galdaLio.Options.Option> Copy, string Kind)[]
            {
                (new galdaLio.Options.FX.FXOptionEuropeanCallBarrierUpIn(null, new SymbolSelection()), o => new galdaLio.Options.FX.FXOptionEuropeanCallBarrierUpIn((galdaLio.Options.FX.FXOptionEuropeanCallBarrierUpIn)o), "KnockIn"),
                (new galdaLio.Options.FX.FXOptionEuropeanPutBarrierDownIn(null, new SymbolSelection()), o => new galdaLio.Options.FX.FXOptionEuropeanPutBarrierDownIn((galdaLio.Options.FX.FXOptionEuropeanPutBarrierDownIn)o), "KnockIn"),
                (new galdaLio.Options.FX.FXOptionCallWindowBarrierDownIn(null, new SymbolSelection()), o => new galdaLio.Options.FX.FXOptionCallWindowBarrierDownIn((galdaLio.Options.FX.FXOptionCallWindowBarrierDownIn)o), "KnockIn"),
                (new galdaLio.Options.FX.FXOptionCallWindowBarrierUpIn(null, new SymbolSelection()), o => new galdaLio.Options.FX.FXOptionCallWindowBarrierUpIn((galdaLio.Options.FX.FXOptionCallWindowBarrierUpIn)o), "KnockIn"),
                (new galdaLio.Options.FX.FXOptionPutWindowBarrierUpIn(null, new SymbolSelection()), o => new galdaLio.Options.FX.FXOptionPutWindowBarrierUpIn((galdaLio.Options.FX.FXOptionPutWindowBarrierUpIn)o), "KnockIn"),
                (new galdaLio.Options.FX.FXOptionEuropeanPutBarrierUpOut(null, new SymbolSelection()), o => new galdaLio.Options.FX.FXOptionEuropeanPutBarrierUpOut((galdaLio.Options.FX.FXOptionEuropeanPutBarrierUpOut)o), "KnockOut"),
            };
            foreach (var option in options)
            {
                Assert.Equal(option.Kind, option.Made.FormattedPropertiesMap[galdaLio.Security.Properties.BarrierType]());
                Assert.Equal(option.Kind, option.Copy(option.Made).FormattedPropertiesMap[galdaLio.Security.Properties.BarrierType]());
            }
        }

        [Fact]
        public void OptionsOnAnIndexThatIsNotUsedForHedgingStillMakeTheStrategyPayoff()
        {
            var strategy = new StrategyContext();
            var index = new UnderlyingIndex(null, new SymbolSelection());
            Assert.True(strategy.AddSecurity(index));
            Assert.False(index.UseForHedge);
            AddCall(strategy, index, 100, 1, 5);
            strategy.Calculate(DateTime.Today);

            Assert.Equal(15, strategy.GetPayoffAt(120, Expiry, 120), 6);
        }

        [Fact]
        public void LegWithoutQuotesOrFixedVolatilityIsPricedFromItsTheoreticalQuote()
        {
            var strategy = new StrategyContext();
            var stock = new UnderlyingStock(null, new SymbolSelection());
            Assert.True(strategy.AddSecurity(stock));
            stock.Last = 100;
            var call = AddCall(strategy, stock, 100, 1, 5);
            call.FixedVolatility = double.NaN;
            strategy.Calculate(DateTime.Today);

            Assert.NotNull(call.TheoreticalQuote);
            Assert.InRange(call.Delta, 0.05, 0.99);
            Assert.Equal(call.PositionDelta_AssetCurrency, strategy.Delta, 9);
        }

        [Fact]
        public void RiskFreeRateKeepsAValidRateAndFallsBackOnAnInvalidOne()
        {
            var stock = new UnderlyingStock(null, new SymbolSelection());
            double fallback = stock.RiskFreeRate;
            stock.RiskFreeRate = fallback + 1.5;
            Assert.Equal(fallback + 1.5, stock.RiskFreeRate);
            stock.RiskFreeRate = double.NaN;
            Assert.Equal(fallback, stock.RiskFreeRate);
            stock.RiskFreeRate = double.PositiveInfinity;
            Assert.Equal(fallback, stock.RiskFreeRate);
        }

        // A connected feed answering nothing, so a loaded security finds its feed without asking the user.
        private sealed class FeedProxy : RealProxy
        {
            public FeedProxy() : base(typeof(IDataFeed)) { }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var ret = ((MethodInfo)call.MethodBase).ReturnType;
                object value = call.MethodName == "get_DataFeedName" ? "T027" : ret.IsValueType && ret != typeof(void) ? Activator.CreateInstance(ret) : null;
                return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
            }
        }

        [Fact]
        public void SavedStrategyFileLoadsBackWithItsLegsAndTrades()
        {
            var strategy = MakeSpread(out _, out _);
            strategy.Calculate(DateTime.Today);
            string file = Path.GetTempFileName();
            DataManager.ConnectedDataFeeds["T027"] = (IDataFeed)new FeedProxy().GetTransparentProxy();
            try
            {
                Assert.True(strategy.SaveToFile(file, false));
                var loaded = StrategyContext.LoadFromFile(file);

                Assert.NotNull(loaded);
                Assert.Single(loaded.Underlyings.OfType<UnderlyingStock>());
                var legs = loaded.GetOrderedSecuritiesList().OfType<Option>().OrderBy(o => o.Strike).ToList();
                Assert.Equal(new[] { 100.0, 110.0 }, legs.Select(o => o.Strike));
                Assert.Equal(new[] { 1.0, -1.0 }, legs.Select(o => o.Quantity));
                Assert.Equal(Expiry, legs[0].ExpiryDate);
                loaded.Calculate(DateTime.Today);
                Assert.Equal(7, loaded.GetPayoffAt(120, Expiry, 120), 6);
            }
            finally
            {
                DataManager.ConnectedDataFeeds.TryRemove("T027", out _);
                File.Delete(file);
            }
        }

        [Fact]
        public void TradeAddedToAPortfolioStrategyShowsInItsOptionPositions()
        {
            var strategy = MakeSpread(out _, out _);
            string file = Path.Combine(Path.GetTempPath(), "StrategyTest_" + Guid.NewGuid().ToString("N") + ".strategy");
            Assert.True(strategy.SaveToFile(file, false));
            var portfolio = new PortfolioData();
            DataManager.ConnectedDataFeeds["T027"] = (IDataFeed)new FeedProxy().GetTransparentProxy();
            try
            {
                Assert.True(portfolio.AddStrategy(file));
                var context = Assert.Single(portfolio.Strategies.Values);
                var legs = context.GetOrderedSecuritiesList().OfType<Option>().OrderBy(o => o.Strike).ToList();
                portfolio.Calculate(DateTime.Today);
                Assert.Equal(legs.Sum(o => o.PositionDelta_AssetCurrency), portfolio.OptionsDelta, 9);

                // Two more of the 100 call: the leg holds three, and the portfolio's option delta follows.
                Assert.NotNull(legs[0].AddTrade(2, TradeLimitPrice.USER_DEFINED_PRICE, 5));
                Assert.Equal(3, legs[0].Quantity);
                context.Calculate(DateTime.Today);
                portfolio.Calculate(DateTime.Today);
                Assert.Equal(legs.Sum(o => o.PositionDelta_AssetCurrency), portfolio.OptionsDelta, 9);
                Assert.True(portfolio.OptionsDelta > 1.0);
            }
            finally
            {
                DataManager.ConnectedDataFeeds.TryRemove("T027", out _);
                portfolio.Dispose();
                File.Delete(file);
            }
        }

        /// <summary>A dividend paid in the first calculation of a strategy added to a portfolio reaches the portfolio's dividend payment event.</summary>
        [Fact]
        public void DividendDueWhenAStrategyIsAddedReachesThePortfolio()
        {
            // MSFT 10 bought (paper) 30 days ago; a dividend of 0.5 fell 10 days ago and is not yet booked.
            var strategy = new StrategyContext();
            var stock = new UnderlyingStock(null, new SymbolSelection { Symbol = "MSFT" });
            Assert.True(strategy.AddSecurity(stock));
            stock.Last = 100;
            var trade = stock.AddTrade(10, TradeLimitPrice.USER_DEFINED_PRICE, 100).Single();
            Assert.True(trade.PlacePaperTrading());
            trade.FilledDateTime = DateTime.Today.AddDays(-30);
            stock.Dividends.Items[DateTime.Today.AddDays(-10)] = new renlaVel.DividendEntry { DividendAmount = 0.5 };
            string file = Path.Combine(Path.GetTempPath(), "StrategyTest_" + Guid.NewGuid().ToString("N") + ".strategy");
            Assert.True(strategy.SaveToFile(file, false));
            var portfolio = new PortfolioData();
            var payments = new System.Collections.Generic.List<double>();
            portfolio.OnDividendPayment += (sender, context, underlying, currentValue, paymentValue) => payments.Add(paymentValue);
            DataManager.ConnectedDataFeeds["T027"] = (IDataFeed)new FeedProxy().GetTransparentProxy();
            try
            {
                Assert.True(portfolio.AddStrategy(file));

                // 10 shares at 0.5 pay 5.
                Assert.Equal(5.0, Assert.Single(payments), 9);
            }
            finally
            {
                DataManager.ConnectedDataFeeds.TryRemove("T027", out _);
                portfolio.Dispose();
                File.Delete(file);
            }
        }

        // A connected feed that reports a long position of 2 in every symbol.
        private sealed class LongTwoFeedProxy : RealProxy
        {
            public LongTwoFeedProxy() : base(typeof(IDataFeed)) { }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var ret = ((MethodInfo)call.MethodBase).ReturnType;
                object value = call.MethodName == "get_DataFeedName" ? "T027P"
                    : call.MethodName == "GetOpenPositionBySymbol" ? new OpenPosition { Quantity = 2 }
                    : ret.IsValueType && ret != typeof(void) ? Activator.CreateInstance(ret) : null;
                return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
            }
        }

        [Fact]
        public void SellingThreeAgainstTwoLongWithoutStopAndReverseClosesTheTwoAndSellsOneMore()
        {
            var strategy = new StrategyContext();
            strategy.Settings.AvoidStopAndReverseOrders = true;
            var stock = new UnderlyingStock((IDataFeed)new LongTwoFeedProxy().GetTransparentProxy(), new SymbolSelection());
            Assert.True(strategy.AddSecurity(stock));
            stock.Last = 100;

            // The order is split into a trade that flattens the 2 held and one for the rest: -2 and -1, together -3.
            var trades = stock.AddTrade(-3, TradeLimitPrice.USER_DEFINED_PRICE, 100);
            Assert.NotNull(trades);
            Assert.Equal(new[] { -2.0, -1.0 }, trades.Select(t => t.RequestQuantity));
        }

        [Fact]
        public void TradeWithoutASecurityShowsABlankExpiryCell()
        {
            MakeSpread(out var longCall, out _);
            var trade = longCall.AddTrade(1, TradeLimitPrice.USER_DEFINED_PRICE, 5).First();
            // The trade loses its security (events off, so nothing recalculates); its expiry cell in the grid and in the export is blank.
            trade.EventsEnabled = false;
            trade.Security = null;
            Assert.Equal(string.Empty, trade.FormattedPropertiesMap[galdaLio.Trades.Trade.Properties.Expiry]());
            Assert.Equal(string.Empty, trade.CSVPropertiesMap[galdaLio.Trades.Trade.Properties.Expiry]());
        }

        [Fact]
        public void OrdinaryStrategyFileRenamedOnDiskStaysOutOfTheHedgeStrategies()
        {
            // The portfolio's file watcher reports its one ordinary (non-hedge) strategy file renamed on disk.
            string folder = Path.Combine(Path.GetTempPath(), "StrategyTest_" + Guid.NewGuid().ToString("N"));
            var renamed = new RenamedEventArgs(WatcherChangeTypes.Renamed, folder, "Renamed.strategy", "Ordinary.strategy");
            var portfolio = new PortfolioData();
            try
            {
                Assert.True(portfolio.AddMultipleStrategies(new[] { renamed.OldFullPath }, true));
                Assert.Empty(portfolio.HedgeStrategyNames);
                typeof(PortfolioData).GetMethod("OnWatcherRenamed", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(portfolio, new object[] { null, renamed });

                Assert.Equal(new[] { renamed.FullPath }, portfolio.StrategyNames);
                Assert.Empty(portfolio.HedgeStrategyNames);
            }
            finally
            {
                portfolio.Dispose();
            }
        }

        [Fact]
        public void MessageNotificationReachesTheListenersWithTheStrategyNameAndPriority()
        {
            // A strategy's message reaches the program-wide listeners, titled with its name, at its priority (normal when none is given).
            var strategy = new StrategyContext { Name = "Iron fly" };
            var received = new System.Collections.Concurrent.BlockingCollection<Tuple<string, string, NotificationPriority>>();
            StrategyContext.OnMessageNotificationDelegate listener = (sender, title, message, priority) =>
            {
                if (sender == strategy)
                    received.Add(Tuple.Create(title, message, priority));
            };
            // Actions other tests queued while no worker ran are dropped first, so the worker runs only this test's.
            object pad = typeof(calneVo.DelayedActions).GetField("pad", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            lock (pad)
                ((System.Collections.IList)typeof(calneVo.DelayedActions).GetField("DelayActions", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).Clear();
            calneVo.DelayedActions.Initialize();
            StrategyContext.OnMessageNotification += listener;
            try
            {
                strategy.FireOnMessageNotification("Margin above the limit", NotificationPriority.High);
                Assert.True(received.TryTake(out var first, 10000));
                Assert.Equal(Tuple.Create("Iron fly", "Margin above the limit", NotificationPriority.High), first);

                strategy.FireOnMessageNotification("Expiry tomorrow");
                Assert.True(received.TryTake(out var second, 10000));
                Assert.Equal(Tuple.Create("Iron fly", "Expiry tomorrow", NotificationPriority.Normal), second);
            }
            finally
            {
                StrategyContext.OnMessageNotification -= listener;
                calneVo.DelayedActions.Terminate();
            }
        }

        [Fact]
        public void LogDeltaHedgingSuggestsSellingTheHedgeStockAgainstALongCall()
        {
            // In log-delta hedging a recalculation suggests a correction on the hedge stock against the legs' log delta, automatic hedging off.
            var strategy = new StrategyContext();
            var stock = new UnderlyingStock(null, new SymbolSelection());
            Assert.True(strategy.AddSecurity(stock));
            stock.Last = 100;
            stock.UseForHedge = true;
            AddCall(strategy, stock, 100, 10, 5);
            strategy.ChangeHedgingMode(HedgeMode.HEDGE_NORMAL_LOG_DELTA);
            // What-if mode is in session; the quote filters are off, as the legs have no quotes.
            strategy.Settings.WHATIF = true;
            strategy.Settings.VerifyTimeSession = false;
            strategy.Settings.VerifyTickTimeout = false;
            strategy.Settings.VerifyZeroTick = false;
            strategy.Calculate(DateTime.Today);

            // Ten calls at a log delta of about 0.84 are offset by selling 8 shares.
            Assert.Equal(-8, stock.CorrectionQuantity);
        }

        [Fact]
        public void ParityPriceOfForwardUsesBothRatesAndOfBondCarriesAtTheRate()
        {
            // Strike 100, call 8, put 6, half a year, foreign rate 1%; the rate is the underlying's own (percent).
            var forward = new UnderlyingForward(null, new SymbolSelection()) { ForeignRiskFreeRate = 1 };
            double r = forward.RiskFreeRate * 0.01;
            Assert.Equal((100 * Math.Exp(-r * 0.5) + 2) * Math.Exp(0.005), forward.GetPutCallParityValue(100, 8, 6, 0.5), 9);
            var bond = new UnderlyingBond(null, new SymbolSelection()) { ForeignRiskFreeRate = 1 };
            r = bond.RiskFreeRate * 0.01;
            Assert.Equal(100 + 2 * Math.Exp(r * 0.5), bond.GetPutCallParityValue(100, 8, 6, 0.5), 9);
        }
    }
}
