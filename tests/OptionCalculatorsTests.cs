using System;
using System.IO;
using calneVo;
using DataFeed;
using elbeRen;
using OpenInterest;
using renlaVel;
using Xunit;

namespace Tests.OptionCalculators
{
    /// <summary>Option calculators of 023_elbeRen, set up the way the program's option objects do.</summary>
    internal static class Calc
    {
        internal static readonly DateTime Today = new DateTime(2024, 1, 2);

        internal static T Make<T>(T calc, double spot, double strike, double volPercent, double ratePercent, int days, double foreignPercent = 0.0) where T : OptionCalc
        {
            calc.CalcEnabled = false;
            calc.UnderlyingPrice = spot;
            calc.Strike = strike;
            calc.Volatility = volPercent;
            calc.RiskFreeRate = ratePercent;
            calc.ForeignRiskFreeRate = foreignPercent;
            calc.AnalysisDate = Today;
            calc.ExpiryDate = Today.AddDays(days);
            calc.CalcEnabled = true;
            return calc;
        }
    }

    public class VanillaPricingTests
    {
        [Fact]
        public void BlackScholesCallPriceAndGreeksMatchTheFormula()
        {
            // S = K = 100, sigma 20%, r 5%, one year: C = 10.4506, delta N(d1) = 0.6368,
            // gamma 0.018762, vega 0.3752 per vol point, theta -6.414/365 per day, rho 0.5323 per point.
            var call = Calc.Make(new OptionCalcBlackScholesCall(), 100, 100, 20, 5, 365);
            Assert.Equal(10.4506, call.Price, 4);
            Assert.Equal(0.63683, call.Delta, 5);
            Assert.Equal(0.018762, call.Gamma, 6);
            Assert.Equal(0.37524, call.Vega, 5);
            Assert.Equal(-6.41403 / 365.0, call.Theta, 5);
            Assert.Equal(0.53232, call.Rho, 5);
        }

        [Fact]
        public void PutCallParityHolds()
        {
            var call = Calc.Make(new OptionCalcBlackScholesCall(), 105, 100, 30, 4, 200);
            var put = Calc.Make(new OptionCalcBlackScholesPut(), 105, 100, 30, 4, 200);
            double t = 200 / 365.0;
            Assert.Equal(105 - 100 * Math.Exp(-0.04 * t), call.Price - put.Price, 9);
            Assert.Equal(1.0, call.Delta - put.Delta, 9);
        }

        [Fact]
        public void ImpliedVolatilityRecoversTheVolatilityThatPricedTheOption()
        {
            var call = Calc.Make(new OptionCalcBlackScholesCall(), 100, 110, 35, 2, 90);
            double price = call.Price;
            call.Volatility = 10;
            double vol = call.CalculateVolatility(price, true, 4, 0, 0, 0);
            Assert.Equal(35.0, vol, 2);
            Assert.Equal(price, call.Price, 4);
        }

        [Fact]
        public void DividendsLowerTheCallThroughThePresentValueOfThePayments()
        {
            var plain = Calc.Make(new OptionCalcBlackScholesCall(), 100, 100, 20, 5, 365);
            var dividends = new Dividends();
            dividends.Items[Calc.Today.AddDays(100)] = new DividendEntry { DividendAmount = 2.0 };
            var withDividend = Calc.Make(new OptionCalcBlackScholesCall(), 100, 100, 20, 5, 365);
            withDividend.Dividends = dividends;
            double spot = 100 - 2.0 * Math.Exp(-0.05 * 100 / 365.0);
            Assert.Equal(OptionCalc.Option_price_call_black_scholes(spot, 100, 0.05, 0.2, 1.0), withDividend.Price, 9);
            Assert.True(withDividend.Price < plain.Price);
        }

        [Fact]
        public void AtExpiryThePriceIsThePayoff()
        {
            var put = Calc.Make(new OptionCalcBlackScholesPut(), 90, 100, 20, 5, 0);
            Assert.Equal(10.0, put.Price, 12);
            Assert.Equal(0.0, put.Delta);
        }

        [Fact]
        public void NoRecalculationWhileCalcIsDisabled()
        {
            var call = Calc.Make(new OptionCalcBlackScholesCall(), 100, 100, 20, 5, 365);
            double before = call.Price;
            call.CalcEnabled = false;
            call.UnderlyingPrice = 120;
            Assert.Equal(before, call.Price);
            call.CalcEnabled = true;
            Assert.True(call.Price > before + 15);
        }
    }

    public class TreeAndApproximationTests
    {
        [Fact]
        public void BinomialEuropeanConvergesToBlackScholesAndAmericanPutCarriesEarlyExercise()
        {
            var bs = Calc.Make(new OptionCalcBlackScholesPut(), 100, 100, 20, 5, 365);
            var euro = Calc.Make(new OptionCalcBinomialEuropeanPut(), 100, 100, 20, 5, 365);
            var amer = Calc.Make(new OptionCalcBinomialAmericanPut(), 100, 100, 20, 5, 365);
            Assert.Equal(bs.Price, euro.Price, 1);
            Assert.InRange(amer.Price, euro.Price + 0.3, euro.Price + 0.8);
        }

        [Fact]
        public void BaroneAdesiWhaleyPutIsCloseToTheTreeAndTheCallWithoutYieldIsEuropean()
        {
            var tree = Calc.Make(new OptionCalcBinomialAmericanPut(), 100, 100, 20, 5, 365);
            var baw = Calc.Make(new OptionCalcBAWPut(), 100, 100, 20, 5, 365);
            var bawCall = Calc.Make(new OptionCalcBAWCall(), 100, 100, 20, 5, 365);
            Assert.Equal(tree.Price, baw.Price, 1);
            Assert.Equal(10.4506, bawCall.Price, 4);
        }

        [Fact]
        public void FuturesOptionsUseBlackAndTheAmericanTreeIsWorthAtLeastTheEuropean()
        {
            var black = Calc.Make(new OptionCalcFutureBlackScholesCall(), 100, 100, 20, 5, 365);
            var tree = Calc.Make(new OptionCalcFutureBinomialCall(), 100, 100, 20, 5, 365);
            Assert.Equal(Math.Exp(-0.05) * (100 * OptionCalc.N(0.1) - 100 * OptionCalc.N(-0.1)), black.Price, 9);
            Assert.InRange(tree.Price, black.Price, black.Price + 0.2);
        }
    }

    public class ExoticPricingTests
    {
        private static T Fx<T>(T calc, double barrier) where T : OptionCalc
        {
            calc.CalcEnabled = false;
            calc.LowerBarrier = barrier;
            calc.UpperBarrier = barrier;
            return Calc.Make(calc, 1.30, 1.30, 10, 3, 181, 1);
        }

        [Fact]
        public void KnockInPlusKnockOutIsTheVanilla()
        {
            double t = 181 / 365.0;
            double vanilla = OptionCalc.BS_Call(1.30, 1.30, t, 0.03, 0.01, 0.10);
            var downIn = Fx(new FXOptionCalcBarrierEuropeanCallDownIn(), 1.20);
            var downOut = Fx(new FXOptionCalcBarrierEuropeanCallDownOut(), 1.20);
            var upIn = Fx(new FXOptionCalcBarrierEuropeanCallUpIn(), 1.40);
            var upOut = Fx(new FXOptionCalcBarrierEuropeanCallUpOut(), 1.40);
            Assert.Equal(vanilla, downIn.Price + downOut.Price, 9);
            Assert.Equal(vanilla, upIn.Price + upOut.Price, 9);
            Assert.True(upOut.Price > 0 && upOut.Price < vanilla);
        }

        [Fact]
        public void ReinerRubinsteinDownAndOutCallMatchesTheTextbookValue()
        {
            // Haug's table: S 100, H 95, rebate 3, T 0.5, r 8%, b 4% (yield 4%), sigma 25%:
            // 9.0246 for strike 90 and 6.7924 for strike 100.
            Assert.Equal(9.0246, OptionCalc.BarrierPrice(true, true, false, false, 100, 90, 95, 3, 0.5, 0.08, 0.04, 0.25), 4);
            Assert.Equal(6.7924, OptionCalc.BarrierPrice(true, true, false, false, 100, 100, 95, 3, 0.5, 0.08, 0.04, 0.25), 4);
        }

        [Fact]
        public void DoubleTouchAndDoubleNoTouchAddUpToTheDiscountedPayout()
        {
            var touch = Fx(new FXOptionCalcDoubleTouch(), 0);
            var noTouch = Fx(new FXOptionCalcDoubleNoTouch(), 0);
            foreach (var calc in new OptionCalc[] { touch, noTouch })
            {
                calc.CalcEnabled = false;
                calc.LowerBarrier = 1.20;
                calc.UpperBarrier = 1.40;
                calc.CalcEnabled = true;
            }
            double discount = Math.Exp(-0.03 * 181 / 365.0);
            Assert.Equal(discount, touch.Price + noTouch.Price, 9);
            Assert.InRange(noTouch.Price, 0.1, discount - 0.1);
            // In log terms the spot is nearer the upper barrier, so a rise lowers the no-touch.
            Assert.True(noTouch.Delta < 0);
        }

        [Fact]
        public void BinaryCallPaysTheDiscountedProbabilityOfFinishingAboveTheStrike()
        {
            var binary = new FXOptionCalcBinaryCall();
            Calc.Make(binary, 1.30, 1.30, 10, 3, 181, 1);
            double t = 181 / 365.0;
            double d2 = (0.02 - 0.005) * t / (0.1 * Math.Sqrt(t));
            Assert.Equal(Math.Exp(-0.03 * t) * OptionCalc.N(d2), binary.Price, 6);
            Assert.Equal(1.0, binary.GetPayoffAtExpiry(1.31));
            Assert.Equal(0.0, binary.GetPayoffAtExpiry(1.29));
        }

        [Fact]
        public void UpAndInCallWatchedToExpiryIsTheVanillaOnceSpotStandsAtTheBarrier()
        {
            var upIn = Fx(new elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallWindowUpIn(), 1.30);
            upIn.Strike = 1.25;
            upIn.WindowEndDate = upIn.ExpiryDate;
            Assert.Equal(OptionCalc.BS_Call(1.30, 1.25, 181 / 365.0, 0.03, 0.01, 0.10), upIn.Price, 6);
        }

        [Fact]
        public void UpAndInPutPaysOnlyAtOrAboveTheBarrierAtMaturity()
        {
            var upIn = Fx(new FXOptionCalcBarrierEuropeanPutUpIn(), 1.40);
            upIn.Strike = 1.50;
            // Below the barrier the put never knocked in, so it pays nothing although it is in the money.
            Assert.Equal(0.0, upIn.GetPayoffAtExpiry(1.20));
            Assert.True(upIn.GetPayoffAtExpiry(1.45) > 0);
        }
    }

    public class VolatilityTermStructureTests
    {
        [Fact]
        public void StoredTenorsGiveBackTheirOwnQuotes()
        {
            var terms = FXVolatilityTermStructure.GetInstance("EURUSD", false);
            void Add(string tenor, double atm)
            {
                var term = new elbeRen.FX.VolatilityTerm();
                term.ATM.Bid = atm;
                term.ATM.Ask = atm;
                terms.Data.Add(FXVolatilityTermStructure.ExpiryDaysMap[tenor], term);
            }
            Add("1M", 10.0);
            Add("3M", 12.0);
            Add("6M", 11.0);
            // The shortest tenor and an inner tenor are quoted as stored, not interpolated away.
            Assert.Equal(10.0, terms.GetVolatilityTermByExpiry(FXVolatilityTermStructure.ExpiryDaysMap["1M"]).ATM.Ask, 9);
            Assert.Equal(12.0, terms.GetVolatilityTermByExpiry(FXVolatilityTermStructure.ExpiryDaysMap["3M"]).ATM.Ask, 9);
        }
    }

    public class OpenInterestStoreTests
    {
        [Fact]
        public void OpenInterestStoredForTodayIsSummedPerStrikeAndSeries()
        {
            var symbol = new SymbolSelection { ImportTicker = "OITEST" + Guid.NewGuid().ToString("N") };
            string file = OpenInterestDB.GetDbFileName(symbol);
            try
            {
                DateTime expiry = DateTime.UtcNow.Date.AddDays(30);
                using (var db = OpenInterestDB.OpenDb(symbol))
                {
                    Assert.True(OpenInterestDB.CreateDailyOptionsTable(db, DateTime.Now, out string table));
                    using (var insert = new OpenInterestInsertStatement(db, table))
                    {
                        foreach (var row in new[] { (100.0, OptionSeries.CALL, 1500.0), (100.0, OptionSeries.PUT, 700.0), (110.0, OptionSeries.CALL, 300.0), (110.0, OptionSeries.PUT, 0.0) })
                        {
                            insert.TradingClass.Value = "ABC";
                            insert.Expiry.Value = expiry.GetUnixTimestampMillis();
                            insert.Strike.Value = row.Item1;
                            insert.Series.Value = (int)row.Item2;
                            insert.OpenInterest.Value = row.Item3;
                            insert.Execute();
                        }
                    }
                }
                var byStrike = new OpenInterestByStrikeDB(symbol).GetChartData(null);
                Assert.Equal(new[] { 100.0, 110.0 }, byStrike.Keys);
                Assert.Equal(1500.0, byStrike[100.0].Call);
                Assert.Equal(700.0, byStrike[100.0].Put);
                Assert.Equal(300.0, byStrike[110.0].Call);
                Assert.Equal(0.0, byStrike[110.0].Put);
                Assert.Single(new OpenInterestByExpiryDB(symbol).GetExpiries());
            }
            finally
            {
                System.Data.SQLite.SQLiteConnection.ClearAllPools();
                foreach (var f in new[] { file, file + "-wal", file + "-shm" })
                    if (File.Exists(f))
                        File.Delete(f);
            }
        }
    }
}
