using System;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors.DateTimeAdv;
using beeUI;
using IxroLio.Tools;
using Xunit;

namespace Tests.VolatilityCalculatorAndSimulation
{
    /// <summary>
    /// 059 volatility calculator (job 28): ctlVolatilityCalculator opened on a form; the implied volatility it shows for an
    /// option the test prices with the Black-Scholes model.
    /// </summary>
    public class VolatilityCalculatorTests
    {
        private static T Field<T>(object control, string name)
        {
            return (T)typeof(ctlVolatilityCalculator).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(control);
        }

        private static double N(double x)
        {
            // Abramowitz-Stegun 26.2.17 (error below 1e-7).
            double t = 1.0 / (1.0 + 0.2316419 * Math.Abs(x));
            double p = 1.0 - Math.Exp(-0.5 * x * x) / Math.Sqrt(2 * Math.PI) * t * (0.319381530 + t * (-0.356563782 + t * (1.781477937 + t * (-1.821255978 + t * 1.330274429))));
            return x >= 0 ? p : 1.0 - p;
        }

        // Black-Scholes price, no dividends; rate and volatility in percent, time in years.
        private static double BlackScholes(bool call, double spot, double strike, double ratePct, double volPct, double years)
        {
            double r = ratePct / 100, v = volPct / 100, sd = v * Math.Sqrt(years);
            double d1 = (Math.Log(spot / strike) + (r + v * v / 2) * years) / sd, d2 = d1 - sd;
            return call ? spot * N(d1) - strike * Math.Exp(-r * years) * N(d2) : strike * Math.Exp(-r * years) * N(-d2) - spot * N(-d1);
        }

        // Types the inputs into the calculator on a shown form (the underlying price, strike, rate, expiry, valuation date and
        // the option's price, in the order of its rows) and returns the text it shows.
        private static string Run(bool call, double spot, double strike, double ratePct, double volPct)
        {
            using (var form = new Form { Width = 360, Height = 360 })
            {
                var calc = new ctlVolatilityCalculator { Dock = DockStyle.Fill };
                form.Controls.Add(calc);
                form.Show();
                Application.DoEvents();
                Field<ComboBoxEx>(calc, "comboBoxType").SelectedIndex = call ? 0 : 1;
                Field<beeDoubleInput>(calc, "doubleInput1").Value = spot;
                Field<beeDoubleInput>(calc, "doubleInput2").Value = strike;
                Field<beeDoubleInput>(calc, "doubleInput3").Value = ratePct;
                DateTime expiry = DateTime.Today.AddDays(91), valuation = DateTime.Today;
                Field<DateTimeInput>(calc, "dateTimeInput5").Value = expiry;
                Field<DateTimeInput>(calc, "dateTimeInput8").Value = valuation;
                // The option expires at the end of its day; it is valued at this time of day on the valuation date.
                double years = (expiry.AddDays(1).AddSeconds(-1) - (valuation + DateTime.Now.TimeOfDay)).TotalDays / 365.0;
                Field<beeDoubleInput>(calc, "doubleInput4").Value = BlackScholes(call, spot, strike, ratePct, volPct, years);
                Application.DoEvents();
                return Field<Label>(calc, "textBox1").Text;
            }
        }

        private static double Percent(string text)
        {
            Assert.Matches(@"^\d+\.\d{3}%$", text);
            return double.Parse(text.TrimEnd('%'), CultureInfo.InvariantCulture);
        }

        [Fact]
        public void TheCalculatorShowsTheImpliedVolatilityOfTheCallPriceItIsGiven()
        {
            // Default model: Black-Scholes (index 5). A call at 1000 / 1000, 5%, priced at 25% volatility.
            Assert.InRange(Percent(Run(true, 1000, 1000, 5, 25)), 24.9, 25.1);
        }

        [Fact]
        public void ATickWithTheSameInputsKeepsTheResultAndAnExpiryADayLaterIsRecalculated()
        {
            using (var form = new Form { Width = 360, Height = 360 })
            {
                var calc = new ctlVolatilityCalculator { Dock = DockStyle.Fill };
                form.Controls.Add(calc);
                form.Show();
                Field<beeDoubleInput>(calc, "doubleInput1").Value = 1000;
                Field<beeDoubleInput>(calc, "doubleInput2").Value = 1000;
                Field<beeDoubleInput>(calc, "doubleInput3").Value = 5;
                Field<beeDoubleInput>(calc, "doubleInput4").Value = 50;
                var expiry = Field<DateTimeInput>(calc, "dateTimeInput5");
                expiry.Value = DateTime.Today.AddDays(91);
                var result = Field<Label>(calc, "textBox1");
                string shown = result.Text;
                result.Text = "";
                typeof(ctlVolatilityCalculator).GetMethod("timer1_Tick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(calc, new object[] { null, EventArgs.Empty });
                Assert.Equal("", result.Text);
                // One more day to expiry: the same price needs a lower volatility.
                expiry.Value = DateTime.Today.AddDays(92);
                Assert.True(Percent(result.Text) < Percent(shown));
            }
        }

        [Fact]
        public void TheSecondTypeSelectsThePutModels()
        {
            // A put at strike 1050 priced at 30%: a call pricer would read that price as another volatility.
            Assert.InRange(Percent(Run(false, 1000, 1050, 5, 30)), 29.9, 30.1);
        }
    }
}

// The 011 correlation and 071 Monte Carlo tests.
namespace Tests.VolatilityCalculatorAndSimulation
{
    using System.Collections.Generic;
    using System.Linq;
    using beeCorrelation;
    using DataFeed;

    public class CorrelationTests
    {
        private static BarSerie Serie(double[] closes)
        {
            return new BarSerie(closes.Select((c, i) => new Bar(new DateTime(2024, 1, 1).AddDays(i), c, c + 1, c - 1, c, 100)).ToList());
        }

        [Fact]
        public void CorrelationData_gives_the_pair_the_coefficient_of_its_last_window()
        {
            double[] a = { 10, 11, 13, 12, 15, 14, 16, 18, 17, 19, 21, 20 };
            double[] c = { 50, 48, 49, 47, 45, 46, 44, 41, 43, 40, 42, 39 };
            var progress = new List<int>();
            var data = new CorrelationData(new Dictionary<string, BarSerie> { { "C", Serie(c) }, { "A", Serie(a) } },
                (s, p) => progress.Add(p), 5);

            // Last 5 closes: a 18,17,19,21,20 (mean 19), c 41,43,40,42,39 (mean 41):
            // sum dxdy = -4, sum dx2 = sum dy2 = 10, so r = -4 / 10 = -0.4.
            var pair = data.Data.Values.Single();
            Assert.Equal("A", pair.Name1);
            Assert.Equal(-0.4, pair.Value, 9);
            Assert.Equal(-0.4, data.GetValue("C", "A"), 9);
            Assert.Equal(-0.4, data.AverageCorrelationByName["C"], 9);
            Assert.Equal(new[] { 100 }, progress.ToArray());
        }
    }

    public class HistoricalSimulationTests
    {
        [Fact]
        public void CreateSimulationData_appends_simulated_bars_that_continue_from_the_last_close()
        {
            var bars = new List<Bar>();
            var rnd = new Random(3);
            double c = 100;
            for (int i = 0; i < 60; i++)
            {
                double o = c;
                c = c * (1 + (rnd.NextDouble() - 0.45) * 0.04);
                bars.Add(new Bar(new DateTime(2024, 1, 1).AddDays(i), o, Math.Max(o, c) + 0.5, Math.Min(o, c) - 0.5, c, 1000 + i, 10));
            }
            var source = new BarSerie(bars);

            var result = Montecarlo.HistoricalDataSimulation.CreateSimulationData(source, 30, 10, 0, 86400);

            Assert.Equal(90, result.Count);
            var items = result.GetItems();
            Assert.Equal(c, items[59].Close);
            var simulated = items.Skip(60).ToList();
            Assert.All(simulated, b => Assert.InRange(b.Close, c * 0.7, c * 1.5));
            Assert.All(simulated, b => Assert.True(b.High >= Math.Max(b.Open, b.Close) && b.Low <= Math.Min(b.Open, b.Close)));
            Assert.InRange(Math.Abs(simulated[0].Close - c), 0, c * 0.1);
            Assert.Equal(30, Montecarlo.HistoricalDataSimulation.CreateSimulationData(source, 30, 10, 0, 86400, -1, false).Count);
            Assert.Null(Montecarlo.HistoricalDataSimulation.CreateSimulationData(new BarSerie(bars.Take(4).ToList()), 30, 10, 0, 86400));
        }

        [Fact]
        public void CreateSimulationData_dates_simulated_bars_after_the_last_source_bar()
        {
            var bars = new List<Bar>();
            for (int i = 0; i < 60; i++)
                bars.Add(new Bar(new DateTime(2024, 1, 1).AddDays(i), 100 + i % 3, 102 + i % 3, 99 + i % 3, 101 + i % 3, 1000, 10));

            var items = Montecarlo.HistoricalDataSimulation.CreateSimulationData(new BarSerie(bars), 10, 10, 0, 86400).GetItems();

            Assert.Equal(70, items.Count);
            Assert.All(items.Skip(60), b => Assert.True(b.Date > bars[59].Date));
        }
    }
}
