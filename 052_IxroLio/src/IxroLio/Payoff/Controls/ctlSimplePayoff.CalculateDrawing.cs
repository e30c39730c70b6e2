// Written: CalculateDrawing, which WndProc (ctlSimplePayoff.WndProc.cs, WM_USER + 7) calls and no file of this
// version holds. Ported from the other version (Payoff/ctlSimplePayoff.4.cs) onto this version's fields:
// myDrawingPanel.ResetDrawings -> ChartData.ResetState, SetMinimumPrice/SetMaximumPrice -> SetPayment/SetDetailAmount,
// DrawPayoff(11 arguments) -> ChartData.Configure (same eleven argument types in the same order: at-expiry -> Grid,
// at-now -> Samples, montecarlo -> Buffer), LegCurves -> SecurityCurves, SetLower/UpperLimit (break-evens) ->
// SetStrike/SetRate (INT_FullRedraw shows them under the ShowBEPs flag), axisLimits.PriceVariation -> chartView.FlatValue,
// strategy.CalculatePayoffChart -> PayoffTemplateControl.CreatePayoffChartData (as CalculateAtNowDrawing calls it),
// GetPreferredAnalysisDate for ExpirationDate, DownsideBreakEven/UpsideBreakEven for Lower/UpperPercentual, Security.ID/Symbol for
// Id/Instrument, the visible window anchorX .. chartView.MaximumX (as INT_FullRedraw reads it), trigger levels -> Series/Labels.
// The sandbox, variance-simulation, open-interest and probability curves of the other version name members 027 lacks
// (TradeSelection.SandboxPosition, FairValueCurve, ...): not ported.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.Payoff.Forms;
using IxroLio.Tools;
using IxroLio.UI;
using SymbolManagerConnector;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlSimplePayoff : AbstractPartControl
    {
        protected void CalculateDrawing()
        {
            try
            {
                isRunning.Value = false;

                if (IsDisposed)
                    return;
                if (!IsHandleCreated)
                    return;
                if (strategy == null || strategy.PayoffTemplate == null || strategy.UserDefinedMainUnderlying == null)
                    return;
                if (ChartData == null)
                    return;

                ChartData.ResetState();

                DateTime valuationDate = ChartData.Start;
                if (valuationDate == DateTime.MinValue || valuationDate.Year < 1970)
                    valuationDate = DateTime.Now;

                // The other version's strategy.ExpirationDate is 027's GetPreferredAnalysisDate: the at-expiry date set on the
                // strategy, else its first option expiry (as 027's own Calculate takes an unset AtExpiryAnalysisDate).
                DateTime targetDate = ChartData.Expiry;
                if (targetDate == DateTime.MinValue || targetDate.Year < 1970)
                    targetDate = strategy.GetPreferredAnalysisDate();

                DateTime expiryDate = strategy.GetPreferredAnalysisDate();
                if (expiryDate == DateTime.MinValue || expiryDate == DateTime.MaxValue || expiryDate.Year < 1970)
                    expiryDate = targetDate;

                double x0 = anchorX;
                double x1 = chartView.MaximumX;
                if (!GetXAxisExtent(ref x0, ref x1, false))
                    return;

                double range = x1 - x0;
                double visibleMinimum = x0;
                double visibleMaximum = x1;
                double step = (x1 - x0) / 250d;
                double price;

                //Extend the calculation to one range on each side
                x0 -= range;
                if (x0 < 1e-10)
                    x0 = 1e-10;
                x1 = x0 + 3d * range;
                ChartData.SetPayment(x0);
                ChartData.SetDetailAmount(x1);

                bool showLegs = strategy.PayoffTemplate.ShowLegs;

                double[] greekCurve = null;
                double[] atNowCurve = null;
                double[] atExpiryCurve = null;
                double[] montecarloCurve = null;

                PayoffChartData chartData = null;

                if (strategy.PayoffTemplate.ShowGreek || strategy.PayoffTemplate.ShowAtNow || strategy.PayoffTemplate.ShowAtExpiry || strategy.PayoffTemplate.ShowMontecarloLines)
                {
                    chartData = global::Support.PayoffTemplateControl.CreatePayoffChartData(strategy, x0, x1, 750, ref targetDate, ref valuationDate, ref expiryDate,
                        true, CalculateSuspended, showLegs, 1011, 903);

                    if (chartData != null)
                    {
                        if (strategy.PayoffTemplate.ShowGreek)
                        {
                            switch (strategyProperties)
                            {
                                case StrategyContext.Properties.Delta:
                                    greekCurve = chartData.DeltaCurve;
                                    break;
                                case StrategyContext.Properties.Gamma:
                                    greekCurve = chartData.GammaCurve;
                                    break;
                                case StrategyContext.Properties.Theta:
                                    greekCurve = chartData.ThetaCurve;
                                    break;
                                case StrategyContext.Properties.Vega:
                                    greekCurve = chartData.VegaCurve;
                                    break;
                                case StrategyContext.Properties.Rho:
                                    greekCurve = chartData.RhoCurve;
                                    break;
                            }
                        }

                        if (strategy.PayoffTemplate.ShowAtNow)
                            atNowCurve = chartData.AtNow;

                        if (strategy.PayoffTemplate.ShowAtExpiry)
                            atExpiryCurve = chartData.AtExpiry;

                        if (strategy.PayoffTemplate.ShowMontecarloLines)
                            montecarloCurve = chartData.AtMontecarlo;
                    }
                }

                chartView.FlatValue = 0.01d;
                string valueFormat = "0.###";
                string title = strategy.Name;

                Tuple<double, double> marketPoint = null;
                Tuple<double, double> expectedPoint = null;

                Underlying underlying = strategy.MainUnderlying;

                if (underlying != null)
                {
                    //Set priceIncrement
                    CurrencyDescription currency = null;
                    if (underlying.Symbol == null
                        || !SymbolManagerConnector.Connection.currencies.TryGetValue(underlying.Symbol.CurrencyID, out currency))
                        currency = null;

                    if (currency != null)
                    {
                        chartView.FlatValue = Math.Pow(10, -currency.Digits);
                        valueFormat = currency.Digits > 0
                            ? "0." + new string('#', currency.Digits)
                            : "0.###";
                    }

                    double marketPrice = underlying.GetProfitLossPrice(DataFeed.ProfitLossPrice.LAST);
                    if (marketPrice > double.Epsilon && marketPrice >= x0 && marketPrice <= x1)
                    {
                        double marketValue = 0d;
                        if (strategy.PayoffTemplate.ShowAtExpiry)
                            marketValue = GetValueFromCurve(marketPrice, x0, x1, atExpiryCurve);

                        marketPoint = new Tuple<double, double>(marketPrice, marketValue);
                    }

                    double expectedPrice = global::Support.ColorSettingsPanel.GetUnderlyingNetPrice(underlying, valuationDate, targetDate, marketPrice, 150, 130);
                    if (Math.Abs(marketPrice - expectedPrice) >= ctlChartsCompound.GetSecurityMinTick<Security>(underlying, 291, 257)
                        && expectedPrice > double.Epsilon && expectedPrice >= x0 && expectedPrice <= x1)
                    {
                        double expectedValue = 0d;
                        if (strategy.PayoffTemplate.ShowAtExpiry)
                            expectedValue = GetValueFromCurve(expectedPrice, x0, x1, atExpiryCurve);

                        expectedPoint = new Tuple<double, double>(expectedPrice, expectedValue);
                    }
                }

                FlatLine(ref atExpiryCurve, chartView.FlatValue);
                FlatLine(ref atNowCurve, chartView.FlatValue);
                FlatLine(ref montecarloCurve, chartView.FlatValue);
                FlatLine(ref greekCurve, chartView.FlatValue);

                if (showLegs && chartData != null && chartData.Legs != null)
                {
                    step = (x1 - x0) / 750d;
                    foreach (Security security in new List<Security>(strategy.Securities))
                    {
                        if (security == null || security.Symbol == null || security.Quantity == 0d)
                            continue;

                        double[] legCurve;
                        if (!chartData.Legs.TryGetValue(security.ID, out legCurve))
                            legCurve = null;

                        if (legCurve == null)
                            continue;

                        FlatLine(ref legCurve, chartView.FlatValue);
                        ConcurrentDictionary<double, double> legValues = new ConcurrentDictionary<double, double>();
                        price = x0;
                        for (int iterator = 0; iterator < 750; iterator++)
                        {
                            legValues.TryAdd(price, legCurve[iterator]);
                            price += step;
                        }

                        ChartData.SecurityCurves.TryAdd(security, legValues);
                    }
                }

                string rangeFormat = string.Empty;
                if (range < 1d)
                {
                    int decimalsToShow;
                    try
                    {
                        decimalsToShow = Convert.ToInt32(Math.Abs(Math.Log10(range) - 0.5)) + 1;
                    }
                    catch
                    {
                        decimalsToShow = 6;
                    }
                    rangeFormat = string.Format("T{0}", decimalsToShow);
                }
                else rangeFormat = "T+0";

                ChartData.Configure(visibleMinimum, visibleMaximum, rangeFormat, valueFormat, title,
                    marketPoint, expectedPoint, atExpiryCurve, atNowCurve, montecarloCurve, greekCurve);

                if (strategy.PayoffTemplate.ShowBEPs)
                {
                    ChartData.SetStrike(strategy.DownsideBreakEven);
                    ChartData.SetRate(strategy.UpsideBreakEven);
                }
                else
                {
                    ChartData.SetStrike(double.NaN);
                    ChartData.SetRate(double.NaN);
                }

                if (strategy.PayoffTemplate.ShowTriggerLevels)
                {
                    if (triggerCalculator == null)
                        triggerCalculator = new TriggerLevelsCalculator() { Strategy = strategy };

                    triggerCalculator.Calculate();
                    ChartData.Series = triggerCalculator.UpLevels;
                    ChartData.Labels = triggerCalculator.DownLevels;
                }
                else if (triggerCalculator != null)
                {
                    triggerCalculator.Dispose();
                    triggerCalculator = null;
                }
            }
            catch (Exception DRAWINGException)
            {
                zalneBex.Logger.Iceberg.Error(DRAWINGException);
            }
            finally
            {
                isRunning.Value = true;
            }
        }
    }
}
