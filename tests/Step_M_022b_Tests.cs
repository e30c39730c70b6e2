using System;
using beeOptimizer;
using beeScripts;
using Xunit;

namespace Tests.StepM022b
{
    public class OptimizerCombinationTests
    {
        private static Param Range(string name, double start, double end, double step)
            => new Param(name, name, start, end, step, true, start, "", typeof(double));

        // Job "optimise a strategy's parameters": before the run the optimizer counts the grid of
        // parameter combinations it will back-test (the chart shows it, OrderQuantityView.CountCombinations).
        [Fact]
        public void CombinationCount_IsTheProductOfEachRangesValues()
        {
            var script = new StrategyScript();
            script.Params.Add(Range("LEN", 10, 50, 5));     // 10,15,...,50: 9 values
            script.Params.Add(Range("MULT", 1, 3, 1));      // 3 values
            script.Params.Add(Range("FIXED", 7, 7, 0));     // no step: one value
            Assert.Equal(27, beeOptimizerBase.GetCombinationCount(script));

            // A range entered backwards with a positive step is turned round on the script itself.
            var back = Range("BACK", 20, 10, 5);
            script.Params.Add(back);
            Assert.Equal(81, beeOptimizerBase.GetCombinationCount(script));
            Assert.Equal(10, back.StartValue);
            Assert.Equal(20, back.EndValue);
        }

        [Fact]
        public void CombinationCount_TooLargeForAnInt_IsRefused()
        {
            var script = new StrategyScript();
            for (int i = 0; i < 4; i++)
                script.Params.Add(Range("P" + i, 0, 999, 1)); // 1000^4 combinations
            Assert.Throws<ArgumentException>(() => beeOptimizerBase.GetCombinationCount(script));
        }
    }
}
