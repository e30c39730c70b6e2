using System;
using System.IO;
using elbeRen;
using elbeRen.FX.Barrier.European;
using Xunit;

namespace Tests.OptionCalculatorSupport
{
    /// <summary>What the options of 027 need from 023: calculators saved with a portfolio, window barriers, payoff points.</summary>
    public class CalculatorSupportTests
    {
        private static readonly DateTime Today = new DateTime(2024, 1, 2);

        private static T Make<T>(T calc, double spot, double strike, int days) where T : OptionCalc
        {
            calc.CalcEnabled = false;
            calc.UnderlyingPrice = spot;
            calc.Strike = strike;
            calc.Volatility = 20;
            calc.RiskFreeRate = 2;
            calc.AnalysisDate = Today;
            calc.ExpiryDate = Today.AddDays(days);
            calc.CalcEnabled = true;
            return calc;
        }

        private static OptionCalc RoundTrip(OptionCalc calc)
        {
            var ms = new MemoryStream();
            new BinaryWriter(ms).Write(calc);
            ms.Position = 0;
            return new BinaryReader(ms).ReadOptionCalc();
        }

        [Fact]
        public void SavedCalculatorIsReadBackAsTheSameKindWithItsInputs()
        {
            var put = Make(new OptionCalcBlackScholesPut(), 100, 95, 90);

            OptionCalc read = RoundTrip(put);

            Assert.IsType<OptionCalcBlackScholesPut>(read);
            Assert.Equal(95, read.Strike);
            Assert.Equal(put.ExpiryDate, read.ExpiryDate);
            Assert.Equal(put.Price, read.Price, 10);
            Assert.Null(RoundTrip(null));
        }

        [Fact]
        public void WindowUpAndInPutIsWorthNoMoreThanTheVanillaPut()
        {
            var vanilla = Make(new OptionCalcBlackScholesPut(), 100, 100, 180);
            var window = Make(new FXOptionCalcBarrierEuropeanPutWindowUpIn(), 100, 100, 180);
            window.CalcEnabled = false;
            window.UpperBarrier = 110;
            window.WindowStartDate = Today.AddDays(30);
            window.WindowEndDate = Today.AddDays(150);
            window.CalcEnabled = true;

            Assert.Equal(Today.AddDays(30), window.WindowStartDate);
            Assert.InRange(window.Price, 0.0, vanilla.Price);
        }

        [Fact]
        public void WindowDownAndInPlusDownAndOutCallIsTheVanillaCall()
        {
            double Price(OptionCalc calc)
            {
                Make(calc, 100, 100, 180);
                calc.CalcEnabled = false;
                calc.LowerBarrier = 92;
                calc.WindowStartDate = Today.AddDays(20);
                calc.WindowEndDate = Today.AddDays(120);
                calc.CalcEnabled = true;
                return calc.Price;
            }
            double vanilla = OptionCalc.BS_Call(100, 100, 180 / 365.0, 0.02, 0.0, 0.20);

            double knockIn = Price(new FXOptionCalcBarrierEuropeanCallWindowDownIn());
            double knockOut = Price(new FXOptionCalcBarrierEuropeanCallWindowDownOut());

            Assert.InRange(knockIn, 0.0001, vanilla);
            Assert.Equal(vanilla, knockIn + knockOut, 6);
        }

        [Fact]
        public void CalculatePriceScalesThePriceAtThatSpotAndDateByUnitsAndPayout()
        {
            var call = Make(new OptionCalcBlackScholesCall(), 100, 100, 90);
            var reference = Make(new OptionCalcBlackScholesCall(), 105, 100, 90);
            reference.AnalysisDate = Today.AddDays(10);

            double value = call.CalculatePrice(105, 3, Today.AddDays(10), 2);

            Assert.Equal(reference.Price * 3 * 2, value, 10);
        }
    }
}
