using System;
using System.Collections.Concurrent;
using System.Linq;
using DataFeed;
using PrinoTec.EasyScript;
using Xunit;

namespace Tests.EasyScriptIndicators
{
    public class EasyScriptTests
    {
        private static readonly double[] Opens = { 10, 10.5, 11, 10, 12, 13 };
        private static readonly double[] Closes = { 10, 11, 10, 12, 13, 12 };

        /// <summary>Runs a compiled (wrapped) script on bars made here, as Alert.RunScript does, and returns the script.</summary>
        private static Script Run(string wrappedScript, out string result)
        {
            var bars = new BarSerie();
            for (int i = 0; i < Closes.Length; i++)
                bars.Append(new DateTime(2024, 1, 1).AddDays(i), Opens[i], Math.Max(Opens[i], Closes[i]) + 1, Math.Min(Opens[i], Closes[i]) - 1, Closes[i], 1000 + i);
            var script = new Script { m_records = bars };
            bool multipass = false;
            result = script.RunScript("", true, null, wrappedScript, ref multipass);
            return script;
        }

        [Fact]
        public void ScriptEvaluatesOnBars()
        {
            Script script = Run("X = (CLOSE - OPEN) * 2 + HIGH / 2", out string result);

            Assert.Equal("", result);
            double[] expected = Closes.Select((c, i) => (c - Opens[i]) * 2 + (Math.Max(Opens[i], c) + 1) / 2).ToArray();
            Assert.Equal(expected, script.FindFirstVar("X").Field);
        }

        [Fact]
        public void IndicatorFunctionOnBarSeries()
        {
            Script script = Run("R = RELATIVESTRENGTHINDEX(CLOSE, 2)", out string result);

            Assert.Equal("", result);
            // Wilder averages of the moves +1 -1 +2 +1 -1 over 2 bars: RS 5, 9, 1.
            Assert.Equal(new[] { 0, 0, 0, 83.3333, 90, 50 }, script.FindFirstVar("R").Field.Select(v => Math.Round(v, 4)));
        }

        [Theory]
        [InlineData("2 + 3 * 4", 14)]
        [InlineData("(2 + 3) * 4", 20)]
        [InlineData("10 - 4 - 3", 3)]
        [InlineData("8 / 4 / 2", 1)]
        [InlineData("2 ^ 3 * 2", 16)]
        [InlineData("-2 + 5", 3)]
        [InlineData("2 * 3 > 5", 1)]
        [InlineData("1 + 1 = 3", 0)]
        [InlineData("1 < 2 AND 2 < 1 OR 3 >= 3", 1)]
        [InlineData("NOT 1 > 2", 1)]
        public void OperatorsFollowPrecedence(string expression, double expected)
        {
            Script script = Run("A = " + expression, out string result);

            Assert.Equal("", result);
            Assert.Equal(expected, script.FindFirstVar("A").Value);
        }

        [Fact]
        public void ComparisonsAndLogicWorkPerBar()
        {
            Script script = Run("S = CLOSE > 10 AND NOT CLOSE = 13 OR OPEN = 13", out _);

            Assert.Equal(new double[] { 0, 1, 0, 1, 0, 1 }, script.FindFirstVar("S").Field);
        }

        [Theory]
        [InlineData("A = FOO + 1", "Variable undefined \"FOO\"")]
        [InlineData("A = (CLOSE + 1", "Missing \")\"")]
        [InlineData("A = NOSUCH(CLOSE)", "Unknown function \"NOSUCH\"")]
        public void BadScriptReportsErrorAndStoresNothing(string wrappedScript, string message)
        {
            Script script = Run(wrappedScript, out string result);

            Assert.Equal(message, result);
            Assert.Null(script.FindFirstVar("A"));
        }

        [Fact]
        public void MovingAveragesByType()
        {
            var fields = new ConcurrentDictionary<string, TaSdkField>();
            TaSdkField close = TechnicalAnalysis.AddField("Close", new double[] { 1, 2, 3, 10, 2 }, fields);

            TaSdkField sma = TechnicalAnalysis.GetMAByType(close, 2, (int)MAType.SMA);
            TaSdkField ema = TechnicalAnalysis.GetMAByType(close, 2, (int)MAType.EMA);

            Assert.Equal(new[] { 0, 1.5, 2.5, 6.5, 6 }, sma.Data);
            // Seeded with the first average, then smoothed by 2 / (2 + 1).
            Assert.Equal(new[] { 0, 1.5, 2.5, 7.5, 3.8333 }, ema.Data.Select(v => Math.Round(v, 4)));
        }

        [Fact]
        public void MultiplyingBySeriesOfZeroGivesZero()
        {
            Script script = Run("X = CLOSE * 0", out string result);

            Assert.Equal("", result);
            Assert.Equal(new double[Closes.Length], script.FindFirstVar("X").Field);
        }

        [Fact]
        public void StochasticWithoutSlowingAveragesD()
        {
            var high = new TaSdkField(new double[] { 10, 11, 12, 11, 13, 14, 12, 15 });
            var low = new TaSdkField(new double[] { 9, 10, 10, 9, 11, 12, 10, 13 });
            var close = new TaSdkField(new double[] { 9.5, 10.5, 11.5, 10, 12.5, 12.5, 11, 14.5 });

            ConcurrentDictionary<string, TaSdkField> stochastic = TechnicalAnalysis.StochasticOscillator(high, low, close, 2, 1, 2, (int)MAType.SMA);

            Assert.Equal(TechnicalAnalysis.GetMAByType(stochastic["k"], 2, (int)MAType.SMA).Data, stochastic["d"].Data);
        }

        [Fact]
        public void GannSwingMarksSwingsOnOrdinaryBars()
        {
            var high = new TaSdkField(new double[] { 10, 12, 11, 13, 12, 14 });
            var low = new TaSdkField(new double[] { 9, 10, 8, 11, 9, 12 });

            TaSdkField swing = TechnicalAnalysis.GannSwing(high, low);

            // The line starts at the swing low 8 that follows the high pivot at bar 1, then reaches the swing high 13.
            Assert.Equal(new double[] { 8, 13 }, swing.Data.Where(v => v != TechnicalAnalysis.NULL_VALUE).Take(2));
        }

        [Fact]
        public void IntradayMomentumIndexOnShortSeriesIsAllWarmUp()
        {
            var open = new TaSdkField(new double[] { 10, 11, 10, 12, 13 });
            var close = new TaSdkField(new double[] { 11, 10, 12, 13, 12 });

            TaSdkField imi = TechnicalAnalysis.IntradayMomentumIndex(open, close);

            Assert.All(imi.Data, v => Assert.Equal(TechnicalAnalysis.NULL_VALUE, v));
        }

        [Fact]
        public void MoneyFlowIndexWindowEndsAtCurrentBar()
        {
            // Typical prices 10, 11, 10, 12, 11 with unit volume.
            var price = new TaSdkField(new double[] { 10, 11, 10, 12, 11 });
            var volume = new TaSdkField(new double[] { 1, 1, 1, 1, 1 });

            TaSdkField mfi = TechnicalAnalysis.MoneyFlowIndex(price, price, price, volume, 2);

            // Bar 2: up flow 11 against down flow 10; bar 3: 12 against 10; bar 4: 12 against 11.
            Assert.Equal(new[] { 0, 0, 52.381, 54.5455, 52.1739 }, mfi.Data.Select(v => Math.Round(v, 4)));
        }

        [Fact]
        public void LRJamFollowsAStraightLine()
        {
            var source = new TaSdkField(new double[] { 1, 2, 3, 4, 5, 6 });

            TaSdkField projection = TechnicalAnalysis.LRJam(source, 3);

            Assert.Equal(new double[] { 0, 0, 0, 4, 5, 6 }, projection.Data.Select(v => Math.Round(v, 10)));
        }

        [Fact]
        public void MaxMinValueIncludesEndIndex()
        {
            var source = new TaSdkField(new double[] { 4, 2, 3, 1, 9 });
            double max = 0, min = 0;

            TechnicalAnalysis.MaxMinValue(source, 1, 4, ref max, ref min);

            Assert.Equal(9.0, max);
            Assert.Equal(1.0, min);
        }
    }
}
