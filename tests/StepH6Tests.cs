using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.Editors.DateTimeAdv;
using beeUI;
using IxroLio.Tools;
using IxroLio.Tools.Forms;
using Xunit;

namespace Tests.StepH6
{
    /// <summary>
    /// 059 volatility calculator window (frmVolatilityCalculator), opened as the main program opens it: it holds the
    /// calculator, which shows the implied volatility of the option price typed in, and on showing it takes at least 330 by
    /// 330 and otherwise the size of its client area.
    /// </summary>
    public class VolatilityCalculatorWindowTests
    {
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        // Black-Scholes call, no dividends (Abramowitz-Stegun 26.2.17 for the normal distribution).
        private static double Call(double spot, double strike, double rate, double vol, double years)
        {
            Func<double, double> n = x =>
            {
                double t = 1.0 / (1.0 + 0.2316419 * Math.Abs(x));
                double p = 1.0 - Math.Exp(-0.5 * x * x) / Math.Sqrt(2 * Math.PI) * t * (0.319381530 + t * (-0.356563782 + t * (1.781477937 + t * (-1.821255978 + t * 1.330274429))));
                return x >= 0 ? p : 1.0 - p;
            };
            double sd = vol * Math.Sqrt(years), d1 = (Math.Log(spot / strike) + (rate + vol * vol / 2) * years) / sd;
            return spot * n(d1) - strike * Math.Exp(-rate * years) * n(d1 - sd);
        }

        private static void Pump()
        {
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        [Fact]
        public void TheWindowShowsTheImpliedVolatilityOfACallPriceAndTakesItsLeastSize()
        {
            using (var window = new frmVolatilityCalculator())
            {
                window.Show();
                Pump();
                // The designer gives the window no size, so its client area is under 330 by 330.
                Assert.Equal(new Size(330, 330), window.Size);

                var calc = window.Controls.OfType<ctlVolatilityCalculator>().Single();
                Field<beeDoubleInput>(calc, "doubleInput1").Value = 1000;
                Field<beeDoubleInput>(calc, "doubleInput2").Value = 1000;
                Field<beeDoubleInput>(calc, "doubleInput3").Value = 5;
                DateTime expiry = DateTime.Today.AddDays(91), valuation = DateTime.Today;
                Field<DateTimeInput>(calc, "dateTimeInput5").Value = expiry;
                Field<DateTimeInput>(calc, "dateTimeInput8").Value = valuation;
                // The option expires at the end of its day and is valued at this time of day.
                double years = (expiry.AddDays(1).AddSeconds(-1) - (valuation + DateTime.Now.TimeOfDay)).TotalDays / 365.0;
                Field<beeDoubleInput>(calc, "doubleInput4").Value = Call(1000, 1000, 0.05, 0.25, years);
                Application.DoEvents();
                string shown = Field<Label>(calc, "textBox1").Text;
                Assert.Matches(@"^\d+\.\d{3}%$", shown);
                Assert.InRange(double.Parse(shown.TrimEnd('%'), CultureInfo.InvariantCulture), 24.9, 25.1);
            }
        }

        [Fact]
        public void AWindowWhoseClientAreaIsLargerTakesTheClientSizeAsItsSize()
        {
            using (var window = new frmVolatilityCalculator())
            {
                window.ClientSize = new Size(420, 360);
                window.Show();
                Pump();
                Assert.Equal(new Size(420, 360), window.Size);
            }
        }
    }
}
