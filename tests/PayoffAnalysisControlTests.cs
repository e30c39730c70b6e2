using System;
using System.Reflection;
using galdaLio.Portfolio;
using galdaLio.Analysis;
using Xunit;

namespace Tests
{
    /// <summary>053's payoff analysis grid: the step count of an axis input.</summary>
    public class PayoffAnalysisControlTests
    {
        // PortfolioCharts.PayoffAnalysisControl is internal to 053; it is reached through reflection.
        private static readonly Type ControlType = Assembly.Load("053_PortfolioCharts").GetType("PortfolioCharts.PayoffAnalysisControl", true);

        [Fact]
        public void ReversedBoundsAreSwappedAndGiveAPositiveStepCount()
        {
            var input = new OptionEvaluatorInput { InputParameter = InputParameterType.Volatility, Minimum = 120d, Maximum = 80d, Step = 10d };
            var evaluate = ControlType.GetMethod("TryEvaluateSteps", BindingFlags.Static | BindingFlags.NonPublic);
            var args = new object[] { input, 0d, 0d, 0 };

            Assert.True((bool)evaluate.Invoke(null, args));
            Assert.Equal(80d, (double)args[1]);
            Assert.Equal(120d, (double)args[2]);
            Assert.Equal(4, (int)args[3]);
            Assert.Equal(80d, input.Minimum);
            Assert.Equal(120d, input.Maximum);
        }
    }
}
