using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using elbeRen;
using galdaLio.Analysis;
using IxroLio.Tools;
using Xunit;

namespace Tests.OptionEvaluator2DChart
{
    /// <summary>
    /// 059 option evaluator's 2D chart (ctlOptionEvaluatorChart2D) opened on a form: over an underlying price range it
    /// plots the option's value at expiry and now, and its greeks, 300 samples each, one series per curve.
    /// </summary>
    public class OptionEvaluatorChart2DTests
    {
        private static double N(double x)
        {
            // Abramowitz-Stegun 26.2.17 (error below 1e-7).
            double t = 1.0 / (1.0 + 0.2316419 * Math.Abs(x));
            double p = 1.0 - Math.Exp(-0.5 * x * x) / Math.Sqrt(2 * Math.PI) * t * (0.319381530 + t * (-0.356563782 + t * (1.781477937 + t * (-1.821255978 + t * 1.330274429))));
            return x >= 0 ? p : 1.0 - p;
        }

        // Black-Scholes d1 for a rate of 2%, a volatility of 20% and one year.
        private static double D1(double spot) => (Math.Log(spot / 100) + 0.04) / 0.2;

        [Fact]
        public void TheChartPlotsTheOptionOverTheUnderlyingPriceRange()
        {
            var calc = new OptionCalcBlackScholesCall { CalcEnabled = false };
            calc.Strike = 100;
            calc.RiskFreeRate = 2;
            calc.AnalysisDate = new DateTime(2025, 1, 1);
            calc.ExpiryDate = new DateTime(2026, 1, 1);
            calc.UnderlyingPrice = 100;
            calc.Volatility = 20;
            calc.CalcEnabled = true;

            using (var form = new Form { Width = 800, Height = 600 })
            {
                var chart = new ctlOptionEvaluatorChart2D { Dock = DockStyle.Fill };
                form.Controls.Add(chart);
                form.Show();
                Chart plot = (Chart)typeof(ctlOptionEvaluatorChart2D).GetField("chart", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(chart);

                chart.RedrawEnabled = false;
                chart.OnGetOptionCalcObject = () => calc;
                chart.InputParameter = new OptionEvaluatorInput { InputParameter = InputParameterType.UnderlyingPrice, Minimum = 80, Maximum = 120 };
                chart.RedrawEnabled = true;
                DateTime end = DateTime.Now.AddSeconds(30);
                while (plot.Series[6].Points.Count < 300 && DateTime.Now < end)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }

                // Series 6 holds the value at expiry, 5 the value now, 4 the delta; 300 samples from 80 by 40/300.
                Assert.Equal(300, plot.Series[6].Points.Count);
                foreach (int i in new[] { 0, 150, 250 })
                {
                    double spot = 80 + i * 40.0 / 300;
                    double now = spot * N(D1(spot)) - 100 * Math.Exp(-0.02) * N(D1(spot) - 0.2);
                    Assert.Equal(spot, plot.Series[6].Points[i].XValue, 6);
                    Assert.Equal(Math.Max(spot - 100, 0), plot.Series[6].Points[i].YValues[0], 6);
                    Assert.Equal(now, plot.Series[5].Points[i].YValues[0], 3);
                    Assert.Equal(N(D1(spot)), plot.Series[4].Points[i].YValues[0], 3);
                }
            }
        }
    }
}
