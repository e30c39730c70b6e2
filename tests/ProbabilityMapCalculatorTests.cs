using System;
using System.Linq;
using DataFeed;
using IxroLio.Tools;
using Xunit;

namespace Tests.ProbabilityMap
{
    public class ProbabilityMapCalculatorTests
    {
        private static BarSerie Flat(int count, double price)
        {
            return new BarSerie(Enumerable.Range(0, count).Select(i => new Bar(new DateTime(2024, 1, 1).AddDays(i), price, price, price, price, 100)).ToList());
        }

        [Fact]
        public void FlatHistoryGivesAnEmptyMap()
        {
            Assert.Empty(new ProbabilityMapCalculator(Flat(40, 100), 90, 110, 20, 10).Results);
            Assert.Empty(new ProbabilityMapCalculator(Flat(40, 100), 90, 110, 20, 10, false).Results);
        }
    }
}
