/*
 * Handles mouse actions over the payoff chart in two modes. When the chart is not panning, it maps
 * the pointer's pixel X to a price inside the current X-axis extent and updates zoom and offset.
 * With the info bar shown, it publishes that price under a lock and sets calcSignal; with the
 * crosshair shown, it fills the crosshair with values read from each enabled series at the
 * matching sample index. When panning, it shifts the visible price range by the horizontal drag
 * distance, clamps the range to the axis limits and redraws. The new bounds are stored in anchorX
 * and chartView.MaximumX, which seed the extent read at the start of the next call.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio;
using galdaLio.Strategies;
using IxroLio.UI;
using SymbolManagerConnector;

namespace IxroLio.Payoff.Controls {
    public partial class ctlSimplePayoff : AbstractPartControl {

        /// <summary>
        /// Does nothing when GetXAxisExtent reports no usable extent. In the panning branch, range
        /// is recomputed from the pan-start values.
        /// </summary>
        void HandleChartMouseAction(object sender, MouseEventArgs e) {
            double min = anchorX;
            double max = chartView.MaximumX;
            if(!this.GetXAxisExtent(ref min, ref max, false)) {
                return;
            }

            double range = max - min;

            if(!chartView.IsPanning) {
                var chartArea = chartView.Chart.ChartAreas[0];

                //horizontal position of the plot area in pixels
                double left = chartArea.Position.X * chartView.Chart.ClientSize.Width / 100d;
                // ChartArea.Position is a percentage of the chart's client size, while
                // InnerPlotPosition is a percentage of the chart area itself. For example, an 800
                // px client with Position.X 0 and Width 100 gives areaWidth 800; InnerPlotPosition
                // X 10 and Width 80 then give plotLeft 80 and plotWidth 640.
                double areaWidth = chartArea.Position.Width * chartView.Chart.ClientSize.Width / 100d;
                double plotLeft = chartArea.InnerPlotPosition.X * areaWidth / 100d;
                double plotWidth = chartArea.InnerPlotPosition.Width * areaWidth / 100d;

                double xClick = e.X - left - plotLeft;
                // Written as a negated comparison so that a NaN offset is also rejected.
                if(!(xClick >= 0d)) {
                    return;
                }

                if(!(xClick < plotWidth)) {
                    return;
                }

                // Linear pixel-to-price mapping. For example, with min 90, max 110 and plotWidth
                // 640, a click at xClick 320 gives 320 * 20 / 640 + 90 = 100.
                double point = xClick * range / plotWidth + min;
                if(point < min || point > max) {
                    return;
                }

                SetChartZoom(e.X);
                SetChartOffset(e.Y);

                if(HasInfoBar) {
                    // MousePrice is written while holding syncRoot, and calcSignal is set only
                    // after the write so that whatever is signalled reads the new price.
                    lock(syncRoot) {
                        chartView.MousePrice = point;
                    }

                    calcSignal.Set();
                    Support.AddOrUpdate(this, 1, new Func<ctlSimplePayoff, int, int>(Callbacks.Instance.IncrementFallback));
                }

                if(!HasCrosshair) {
                    return;
                }

                // The extent is split into 250 equal steps, so a price maps to a point index on
                // series sampled that way. For example, with min 90, max 110 and point 100, yStep
                // is 0.08 and the index is 125. A point exactly at max rounds to 250 and is
                // rejected below.
                var yStep = (max - min) / 250d;
                int point_index = (int)Math.Round((point - min) / yStep, 0);
                if(point_index < 0) {
                    return;
                }

                if(point_index >= 250) {
                    return;
                }

                chartView.CrossHair.Clear();
                // int.MinValue marks digits as not yet found. The order of sources is: the
                // exchange currency's digits, then the underlying symbol's currency digits, then
                // the underlying's price digits, and finally 2.
                int instrument_ExchangeData_digits = int.MinValue;

                if(strategy != null) {
                    if(strategy.MonetaryExchangeInfo != null && strategy.MonetaryExchangeInfo.ExchangeMode != StrategyMonetaryExchangeMode.NONE) {
                        var strategyMonetaryExchangeInfo_counter_currency = SymbolManagerConnector.Connection.currencies
                            .Select(Callbacks.Instance.SelectCurrencyDescription)
                            .Where(MatchesBaseCurrency)
                            .FirstOrDefault();
                        // The type test is also false when FirstOrDefault found nothing and
                        // returned null.
                        if(strategyMonetaryExchangeInfo_counter_currency is CurrencyDescription) {
                            instrument_ExchangeData_digits = strategyMonetaryExchangeInfo_counter_currency.Digits;
                        }
                    }

                    var underlying = strategy.MainUnderlying;
                    if(underlying != null) {
                        if(instrument_ExchangeData_digits == int.MinValue && underlying.Symbol != null) {
                            CurrencyDescription strategyMonetaryExchangeInfo_counter_back_fetch;
                            if(SymbolManagerConnector.Connection.currencies.TryGetValue(underlying.Symbol.CurrencyID, out strategyMonetaryExchangeInfo_counter_back_fetch)
                                && strategyMonetaryExchangeInfo_counter_back_fetch != null) {
                                instrument_ExchangeData_digits = strategyMonetaryExchangeInfo_counter_back_fetch.Digits;
                            }
                        }

                        if(instrument_ExchangeData_digits == int.MinValue) {
                            instrument_ExchangeData_digits = underlying.PriceDecimalDigits;
                        }

                        // The underlying row always uses the underlying's own price digits, not
                        // the digits resolved above.
                        chartView.CrossHair.AddOrUpdate(
                            "Underlying",
                            strategy.PayoffTemplate.UnderlyingColor,
                            point,
                            underlying.PriceDecimalDigits);
                    }
                }

                if(instrument_ExchangeData_digits == int.MinValue) {
                    instrument_ExchangeData_digits = 2;
                }

                // Series tagged with a Security are labelled by the security's name. Any other
                // series gets a caption by matching its reference against the known series, where
                // a later match overwrites an earlier one. Series left without a caption are
                // skipped.
                foreach(Series x in chartView.Chart.Series) {
                    if(!x.Enabled) continue;

                    var strategyPayoffSeries = x.Tag as Security;

                    if(strategyPayoffSeries != null) {
                        // Series with fewer samples than point_index + 1 are left out rather than
                        // indexed out of range.
                        if(x.Points.Count > point_index) {
                            chartView.CrossHair.AddOrUpdate(
                                strategyPayoffSeries.Name,
                                strategyPayoffSeries.LegColor,
                                x.Points[point_index].YValues[0],
                                instrument_ExchangeData_digits);
                        }
                        continue;
                    }

                    string seriesCaption = string.Empty;

                    if(x == chartView.ComponentSeries) {
                        seriesCaption = "component";
                    }

                    if(x == chartView.PdfSeries) {
                        seriesCaption = "PDF";
                    }

                    if(x == chartView.HedgedPnlSeries) {
                        seriesCaption = "hedged PnL";
                    }

                    if(x == payoffSeries) {
                        seriesCaption = "PnL";
                    }

                    if(x == breakEvenSeries) {
                        seriesCaption = "hedge";
                    }

                    if(x == chartView.InterestSeries) {
                        seriesCaption = "interest";
                    }

                    if(x == currentSeries) {
                        seriesCaption = "100% PnL";
                    }

                    if(x == chartView.Pnl99Series) {
                        seriesCaption = "99% PnL";
                    }

                    if(x == chartView.Pnl95Series) {
                        seriesCaption = "95% PnL";
                    }

                    if(x == chartView.CurrencySeries) {
                        // The exchange info's currency symbol, when present, takes precedence over
                        // the strategy's own symbol.
                        string currencySymbol = strategy.CurrencySymbol;
                        if(strategy.MonetaryExchangeInfo != null) {
                            currencySymbol = strategy.MonetaryExchangeInfo.CurrencySymbol;
                        }

                        // If strategyProperties matches none of these formats, the caption stays
                        // as set above, which is empty unless this series also matched an earlier
                        // comparison.
                        switch(strategyProperties) {
                        case StrategyContext.Properties.cntInfobar_PriceLevels_format1:
                            seriesCaption = string.Format("P/L ({0})", currencySymbol);
                            break;
                        case StrategyContext.Properties.cntInfobar_PriceLevels_format2:
                            seriesCaption = string.Format("P/L % ({0})", currencySymbol);
                            break;
                        case StrategyContext.Properties.cntInfobar_PriceLevels_format3:
                            seriesCaption = string.Format("Notional ({0})", currencySymbol);
                            break;
                        case StrategyContext.Properties.cntInfobar_PriceLevels_format4:
                            seriesCaption = string.Format("Margin ({0})", currencySymbol);
                            break;
                        case StrategyContext.Properties.cntInfobar_PriceLevels_format5:
                            seriesCaption = string.Format("Premium ({0})", currencySymbol);
                            break;
                        }
                    }

                    if(string.IsNullOrEmpty(seriesCaption)) continue;

                    if(x.Points.Count > point_index) {
                        chartView.CrossHair.AddOrUpdate(
                            seriesCaption,
                            x.BorderColor,
                            x.Points[point_index].YValues[0],
                            instrument_ExchangeData_digits);
                    }
                }

                // Repaints the chart right away so the updated crosshair is shown.
                chartView.Chart.Update();
                return;
            }

            //dragging: move the visible price range
            if(double.IsNaN(chartView.PanStartMinimum)) {
                // Panning needs a valid pan-start minimum and priceStep. NaN or values below
                // double.Epsilon abort the move.
                return;
            }

            if(double.IsNaN(priceStep)) {
                return;
            }

            if(chartView.PanStartMinimum < double.Epsilon) {
                return;
            }

            if(priceStep < double.Epsilon) {
                return;
            }

            // Width of the range captured at pan start, taken as priceStep minus PanStartMinimum.
            // The pan keeps this width unless a clamp trims it.
            range = priceStep - chartView.PanStartMinimum;
            if(range < double.Epsilon) {
                return;
            }

            double deltaX = e.X - sampleCount;
            // The drag distance relative to sampleCount, as a fraction of the client width. For
            // example, a range of 20, a width of 800 and a 200 px drag to the right give an offset
            // of 0.25, so min drops by 5.
            double offset = deltaX / chartView.Chart.ClientSize.Width;

            min = chartView.PanStartMinimum - offset * range;
            // min is kept strictly positive and not below axisMinimum. Clamping max to axisMaximum
            // afterwards can narrow the range near the upper limit.
            if(min < 1e-10) {
                min = 1e-10;
            }

            if(min < axisMinimum) {
                min = axisMinimum;
            }

            max = min + range;
            if(max > axisMaximum) {
                max = axisMaximum;
            }

            anchorX = min;
            chartView.MaximumX = max;

            // The new bounds are stored even when they are degenerate, but they are applied to the
            // axis and redrawn only when the width exceeds 1e-10.
            if(max - min > 1e-10) {
                chartView.Chart.ChartAreas[0].AxisX.Minimum = min;
                chartView.Chart.ChartAreas[0].AxisX.Maximum = max;
                INT_FullRedraw();
            }
        }
    }
}
