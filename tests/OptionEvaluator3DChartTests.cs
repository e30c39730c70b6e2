using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using elbeRen;
using galdaLio.Analysis;
using IxroLio.Tools;
using Nevron.Chart;
using Nevron.Chart.WinForm;
using PremiumIntelligenceUi;
using Xunit;

namespace Tests.OptionEvaluator3DChart
{
    /// <summary>
    /// 059 option evaluator's 3D chart (ctlOptionEvaluatorChart3D) opened on a form: it prices the option it is handed on
    /// a 75 × 75 grid of two inputs in the background and loads the surface series with the grid and the results.
    /// </summary>
    public class OptionEvaluatorChart3DTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic;

        private static double N(double x)
        {
            // Abramowitz-Stegun 26.2.17 (error below 1e-7).
            double t = 1.0 / (1.0 + 0.2316419 * Math.Abs(x));
            double p = 1.0 - Math.Exp(-0.5 * x * x) / Math.Sqrt(2 * Math.PI) * t * (0.319381530 + t * (-0.356563782 + t * (1.781477937 + t * (-1.821255978 + t * 1.330274429))));
            return x >= 0 ? p : 1.0 - p;
        }

        // Black-Scholes call, no dividends; rate and volatility in percent, time in years.
        private static double Call(double spot, double strike, double ratePct, double volPct, double years)
        {
            double r = ratePct / 100, v = volPct / 100, sd = v * Math.Sqrt(years);
            double d1 = (Math.Log(spot / strike) + (r + v * v / 2) * years) / sd;
            return spot * N(d1) - strike * Math.Exp(-r * years) * N(d1 - sd);
        }

        private static void Pump(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            Assert.True(done());
        }

        [Fact]
        public void TheSurfaceHoldsTheOptionPriceOverTheUnderlyingPriceAndVolatilityGrid()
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
                var chart = new ctlOptionEvaluatorChart3D { Dock = DockStyle.Fill };
                form.Controls.Add(chart);
                form.Show();
                object controls = typeof(ctlOptionEvaluatorChart3D).GetField("m_Controls", Any).GetValue(chart);
                var busy = (calneVo.ThreadSafeBool)controls.GetType().GetField("ThreadSafeFlag", Any).GetValue(controls);
                var surface = (NTriangulatedSurfaceSeries)((NChartControl)typeof(ctlOptionEvaluatorChart3D).GetField("Chart", Any).GetValue(chart)).Charts[0].Series[0];

                chart.RedrawEnabled = false;
                chart.OnGetOptionCalcObject = () => calc;
                // The underlying price from 50 and the volatility from 10, a step of 1 on each axis.
                chart.XInput = new OptionEvaluatorInput { InputParameter = InputParameterType.UnderlyingPrice, Minimum = 50, Maximum = 125 };
                chart.ZInput = new OptionEvaluatorInput { InputParameter = InputParameterType.Volatility, Minimum = 10, Maximum = 85 };
                chart.RedrawEnabled = true;
                // A request made while a run is going is dropped (the constructor starts one of its own, which may start
                // late on a busy thread pool), so an idle chart without the surface is asked again.
                DateTime again = DateTime.Now.AddSeconds(5);
                Pump(() =>
                {
                    if (surface.Values.Count == 75 * 75 && !busy.Value)
                        return true;
                    if (!busy.Value && DateTime.Now > again)
                    {
                        chart.DrawChart();
                        again = DateTime.Now.AddSeconds(5);
                    }
                    return false;
                });

                // The points are in grid order, by volatility then by underlying price; the maximum of each range is
                // never sampled. The surface shows the option's price, the chart's default measure.
                for (int i = 0; i < 75 * 75; i += 37)
                {
                    double spot = 50 + i % 75, vol = 10 + i / 75;
                    Assert.Equal(spot, surface.XValues[i], 9);
                    Assert.Equal(vol, surface.ZValues[i], 9);
                    Assert.Equal(Call(spot, 100, 2, vol, 1), surface.Values[i], 3);
                }
                // The calculator handed over is priced on copies: its own inputs stay as they were.
                Assert.Equal(100, calc.UnderlyingPrice);
                Assert.Equal(20, calc.Volatility);
            }
        }
    }

    /// <summary>
    /// 059 symbol selection dialog (SelectionDialog), which the premium intelligence grid opens when several saved files
    /// belong to one underlying: it lists them in order, after them an entry with no file, and gives the one picked.
    /// </summary>
    public class SelectionDialogTests
    {
        [Fact]
        public void ThePickedFileIsGivenAndTheEntryWithNoFileKeepsTheDialogOpen()
        {
            using (var dialog = new SelectionDialog(new HashSet<string> { "b.pil", "c.pil", "a.pil" }))
            {
                dialog.Show();
                object controls = typeof(SelectionDialog).GetField("PI", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                var combo = (DevComponents.DotNetBar.Controls.ComboBoxEx)controls.GetType().GetField("ComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(controls);
                var pick = (DevComponents.DotNetBar.ButtonX)controls.GetType().GetField("PrimaryButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(controls);

                Assert.Equal(4, combo.Items.Count);
                Assert.Equal(0, combo.SelectedIndex);
                combo.SelectedIndex = 3;
                pick.PerformClick();
                Assert.Null(dialog.SelectedKey);
                Assert.True(dialog.Visible);

                combo.SelectedIndex = 1;
                pick.PerformClick();
                Assert.Equal("b.pil", dialog.SelectedKey);
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
            }
        }
    }
}
