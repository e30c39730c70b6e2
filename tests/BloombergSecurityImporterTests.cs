using System;
using System.Linq;
using System.Reflection;
using DataFeed;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using Xunit;

namespace Tests
{
    /// <summary>Job of 053's Bloomberg position import: a row re-sizes the security it names and books its trade.</summary>
    public class BloombergSecurityImporterTests
    {
        // PortfolioCharts.BloombergSecurityImporter and its row type are internal to 053; they are reached through reflection.
        private static readonly Assembly Charts = Assembly.Load("053_PortfolioCharts");
        private static readonly Type ImporterType = Charts.GetType("PortfolioCharts.BloombergSecurityImporter", true);
        private static readonly Type RowType = Charts.GetType("PortfolioCharts.OptionPanelState", true);

        [Fact]
        public void ShortRowBelowOneLotKeepsAPositivePointValue()
        {
            var strategy = new StrategyContext();
            var stock = new UnderlyingStock(null, new SymbolSelection { Symbol = "ACME", PointValue = 1000 });
            Assert.True(strategy.AddSecurity(stock));
            Underlying underlying = stock;

            // A short row of 250 on a security whose one lot is worth 1000.
            object row = Activator.CreateInstance(RowType, true);
            RowType.GetField("Label").SetValue(row, "ACME");
            RowType.GetField("LowerBound").SetValue(row, -250.0);
            RowType.GetField("Delta").SetValue(row, 10.0);

            var importer = Activator.CreateInstance(ImporterType, true);
            var import = ImporterType.GetMethod("ProcessSecurityImport");
            var modeType = import.GetParameters()[4].ParameterType;
            var args = new object[] { strategy, underlying, "ACME", row, Activator.CreateInstance(modeType), false, null };
            import.Invoke(importer, args);

            // The point value shrinks to the row's size, 250, and one lot is sold.
            Assert.Equal(250.0, stock.PointValue);
            Assert.True(stock.Quantity < 0);
        }
    }
}
