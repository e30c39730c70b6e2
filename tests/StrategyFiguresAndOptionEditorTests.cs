using System;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using DataFeed;
using galdaLio.Options;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.Search.Engine;
using Xunit;

namespace Tests.StrategyFiguresAndOptionEditor
{
    /// <summary>027 strategy figures the strategy search reads from each candidate (054 SearchEngine: PropertiesMap,
    /// UserDefinedMainUnderlyingPrice) and the symbol checks the strategy makes on its securities.</summary>
    public class StrategyFiguresTests
    {
        private static readonly DateTime Expiry = new DateTime(2030, 6, 21);

        // A stock at 100 and a call spread on it: long the 100 call bought at 5, short the 110 call sold at 2.
        private static StrategyContext MakeSpread(UnderlyingStock stock, double shortStrike = 110, double shortPrice = 2)
        {
            var strategy = new StrategyContext();
            Assert.True(strategy.AddSecurity(stock));
            stock.Last = 100;
            foreach (var (strike, qty, price) in new[] { (100.0, 1.0, 5.0), (shortStrike, -1.0, shortPrice) })
            {
                var call = new OptionBlackScholesCall(null, new SymbolSelection());
                call.Strike = strike;
                call.FixedVolatility = 20;
                call.ExpiryDate = Expiry;
                call.Underlying = stock;
                Assert.True(strategy.AddSecurity(call));
                Assert.NotNull(call.AddTrade(qty, TradeLimitPrice.USER_DEFINED_PRICE, price));
            }
            return strategy;
        }

        [Fact]
        public void CalculatedSpreadCarriesItsMaxProfitMaxRiskAndUnderlyingPrice()
        {
            var strategy = MakeSpread(new UnderlyingStock(null, new SymbolSelection()));
            strategy.Calculate(DateTime.Today);

            // Net premium 3: the spread earns at most 10 - 3 = 7 and loses at most 3.
            Assert.Equal(7, (double)strategy.PropertiesMap[StrategyContext.Properties.MaxProfit](), 6);
            Assert.Equal(-3, (double)strategy.PropertiesMap[StrategyContext.Properties.MaxRisk](), 6);
            Assert.Equal(100, strategy.UserDefinedMainUnderlyingPrice, 6);
            Assert.Equal(100, (double)strategy.PropertiesMap[StrategyContext.Properties.MainUnderlyingPrice](), 6);
        }

        [Fact]
        public void SecuritiesWithASymbolAreIdentifiedAndAnExchangeRateUnderlyingSetsTheConversion()
        {
            var strategy = MakeSpread(new UnderlyingStock(null, new SymbolSelection()));
            strategy.Calculate(DateTime.Today);
            // The stock and both calls have a symbol, so each gets an identifier.
            Assert.Equal(3, strategy.SecuritiesIdentifiers.Count);

            var rate = new UnderlyingStock(null, new SymbolSelection { UseAsExchangeRate = true });
            var other = new StrategyContext();
            Assert.Equal(StrategyMonetaryExchangeMode.NONE, other.MonetaryExchangeInfo.ExchangeMode);
            Assert.True(other.AddSecurity(rate));
            Assert.Equal(StrategyMonetaryExchangeMode.UNDERLYING, other.MonetaryExchangeInfo.ExchangeMode);
            Assert.Equal(rate.ID, other.MonetaryExchangeInfo.UnderlyingID);
        }

        [Fact]
        public void AmountsInTheStrategyCurrencyKeepTheirCents()
        {
            var strategy = new StrategyContext();
            var stock = new UnderlyingStock(null, new SymbolSelection());
            Assert.True(strategy.AddSecurity(stock));
            // The strategy valued in US dollars at a fixed rate: a currency with two decimals.
            strategy.MonetaryExchangeInfo.ExchangeMode = StrategyMonetaryExchangeMode.FIXED;
            strategy.MonetaryExchangeInfo.ISOCurrencyCode = "USD";
            var culture = strategy.MonetaryExchangeInfo.CurrencyCulture;
            Assert.NotNull(culture);

            Assert.Equal("1234" + culture.NumberFormat.NumberDecimalSeparator + "56", stock.GetStrategyCurrencyString(1234.56));
        }
    
        [Fact]
        public void SearchCandidatesSortAndFilterByTheirMaxProfit()
        {
            // Two candidates as the search engine stores them: every property value of the calculated context.
            var narrow = MakeSpread(new UnderlyingStock(null, new SymbolSelection()));
            var wide = MakeSpread(new UnderlyingStock(null, new SymbolSelection()), 120, 1);
            var results = new System.Collections.Generic.List<SearchResultStrategyInfo>();
            foreach (var context in new[] { narrow, wide })
            {
                context.Calculate(DateTime.Today);
                var info = new SearchResultStrategyInfo { ResultIndex = results.Count + 1 };
                foreach (var pair in context.PropertiesMap)
                    info.StrategyProperties.Add(pair.Key, pair.Value());
                results.Add(info);
            }

            // The wide spread (at most 20 - 4 = 16) comes before the narrow one (7) by max profit, highest first.
            var sorted = System.Linq.Enumerable.ToList(SearchResultStrategyInfo.Sort(results, new[]
                { new SearchResultSortItem { Property = StrategyContext.Properties.MaxProfit, Direction = SearchSortDirection.DESCENDING } }));
            Assert.Equal(new[] { 2, 1 }, System.Linq.Enumerable.Select(sorted, r => r.ResultIndex));
            // A filter keeps the candidates that meet it: max profit less than 10 keeps the narrow one, greater the wide one.
            int[] Kept(SearchOperator op) => System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(SearchResultStrategyInfo.Filter(results, new[]
                { new SearchResultFilter { Property = StrategyContext.Properties.MaxProfit, Operator = op, Value = 10 } }), r => r.ResultIndex));
            Assert.Equal(new[] { 1 }, Kept(SearchOperator.LESS));
            Assert.Equal(new[] { 2 }, Kept(SearchOperator.GREATER_EQUAL));
        }

        [Fact]
        public void EqualPricePointsGiveAPayoffRangeOfTwentyPercentOfThePrice()
        {
            // Two legs at the 100 strike: the step is a sixth of 20% of 100, and the range is 16 steps around 100.
            StrategyContext.CalculateMinMaxPayoff(new System.Collections.Generic.List<double> { 100, 100 }, false, out double xmin, out double xmax);
            Assert.Equal(100 - 8 * 20.0 / 6, xmin, 6);
            Assert.Equal(100 + 8 * 20.0 / 6, xmax, 6);
        }

        [Fact]
        public void TheHistoryMovingAverageStartsAtTheFirstFullWindow()
        {
            // Five days of history and a 5-day average: only the fifth day has a full window.
            var history = new System.Collections.Concurrent.ConcurrentDictionary<DateTime, PortfolioHistoryData>();
            for (int day = 1; day <= 5; day++)
                history[new DateTime(2030, 1, day)] = new PortfolioHistoryData { AtNow = 10, UnAccounted = 0 };
            typeof(StrategyContext).GetMethod("UpdateRunningAverages", BindingFlags.Static | BindingFlags.NonPublic)
                .Invoke(null, new object[] { history, 5, false });
            Assert.True(double.IsNaN(history[new DateTime(2030, 1, 4)].AtNowUnAccountedAverage));
            Assert.False(double.IsNaN(history[new DateTime(2030, 1, 5)].AtNowUnAccountedAverage));
        }
    
        // A connected feed answering nothing, so a loaded strategy finds its feed without asking the user.
        private sealed class FeedProxy : RealProxy
        {
            public FeedProxy() : base(typeof(IDataFeed)) { }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var ret = ((MethodInfo)call.MethodBase).ReturnType;
                object value = call.MethodName == "get_DataFeedName" ? "TL3" : ret.IsValueType && ret != typeof(void) ? Activator.CreateInstance(ret) : null;
                return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
            }
        }

        [Fact]
        public void PortfolioCarriesItsStrategysMaxProfitAndRiskOnEachRecalculation()
        {
            var strategy = MakeSpread(new UnderlyingStock(null, new SymbolSelection()));
            string file = Path.Combine(Path.GetTempPath(), "strategy_figures_" + Guid.NewGuid().ToString("N") + ".strategy");
            Assert.True(strategy.SaveToFile(file, false));
            var portfolio = new PortfolioData();
            DataManager.ConnectedDataFeeds["TL3"] = (IDataFeed)new FeedProxy().GetTransparentProxy();
            try
            {
                Assert.True(portfolio.AddStrategy(file));
                foreach (var context in portfolio.Strategies.Values)
                    context.Calculate(DateTime.Today);
                for (int i = 0; i < 2; i++)
                {
                    portfolio.Calculate(DateTime.Today);
                    Assert.Equal(7, portfolio.MaxProfit, 6);
                    Assert.Equal(-3, portfolio.MaxRisk, 6);
                }
            }
            finally
            {
                DataManager.ConnectedDataFeeds.TryRemove("TL3", out _);
                portfolio.Dispose();
                File.Delete(file);
            }
        }
    }
}

namespace Tests.StrategyFiguresAndOptionEditor
{
    using System;
    using System.Reflection;
    using System.Windows.Forms;
    using beeUI;
    using DataFeed;
    using DevComponents.DotNetBar.Controls;
    using galdaLio.Options;
    using galdaLio.Strategies;
    using galdaLio.Underlyings;
    using Xunit;

    // 060's option editor, general tab (App.OptionStrategyEditors.StrategyEditorControl, internal): it loads the
    // option's bid, ask and last into its three inputs and writes them back on ApplyValues.
    public class OptionGeneralEditorTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        private static Control Open(Form form, Option option, StrategyContext strategy)
        {
            Type type = typeof(IxroLio.UI.AbstractPartControl).Assembly.GetType("App.OptionStrategyEditors.StrategyEditorControl", true);
            ConstructorInfo ctor = type.GetConstructor(new[] { typeof(Option).MakeByRefType(), typeof(StrategyContext).MakeByRefType() });
            var editor = (Control)ctor.Invoke(new object[] { option, strategy });
            form.Controls.Add(editor);
            form.Show();
            return editor;
        }

        private static beeDoubleInput Input(Control editor, string name)
        {
            object inputs = editor.GetType().GetField("inputs", Any).GetValue(editor);
            return (beeDoubleInput)inputs.GetType().GetField(name, Any).GetValue(inputs);
        }

        private static OptionBlackScholesCall MakeOption(out StrategyContext strategy)
        {
            strategy = new StrategyContext();
            var stock = new UnderlyingStock(null, new SymbolSelection());
            Assert.True(strategy.AddSecurity(stock));
            stock.Last = 100;
            var call = new OptionBlackScholesCall(null, new SymbolSelection());
            call.Strike = 100;
            call.ExpiryDate = DateTime.Today.AddDays(60);
            call.Underlying = stock;
            Assert.True(strategy.AddSecurity(call));
            call.Bid = 2.0;
            call.Ask = 2.5;
            call.Last = 2.2;
            return call;
        }

        [Fact]
        public void LoadsBidAskLastAndWithOverrideWritesTheBidAndLastBack()
        {
            var call = MakeOption(out var strategy);
            using (var form = new Form())
            {
                Control editor = Open(form, call, strategy);
                Assert.Equal(2.0, Input(editor, "FirstInput").Value);
                Assert.Equal(2.5, Input(editor, "SecondInput").Value);
                Assert.Equal(2.2, Input(editor, "ThirdInput").Value);

                ((CheckBoxX)editor.GetType().GetField("overrideCheckBox", Any).GetValue(editor)).Checked = true;
                Input(editor, "FirstInput").Value = 1.9;
                Input(editor, "SecondInput").Value = 2.7;
                Input(editor, "ThirdInput").Value = 2.3;
                editor.GetType().GetMethod("ApplyValues").Invoke(editor, null);

                Assert.Equal(1.9, call.Bid);
                Assert.Equal(2.5, call.Ask);
                Assert.Equal(2.3, call.Last);
            }
        }

        [Fact]
        public void WithoutOverrideWritesTheAskInsteadOfTheBid()
        {
            var call = MakeOption(out var strategy);
            using (var form = new Form())
            {
                Control editor = Open(form, call, strategy);
                Input(editor, "FirstInput").Value = 1.9;
                Input(editor, "SecondInput").Value = 2.7;
                editor.GetType().GetMethod("ApplyValues").Invoke(editor, null);

                Assert.Equal(2.0, call.Bid);
                Assert.Equal(2.7, call.Ask);
            }
        }
    }
}
