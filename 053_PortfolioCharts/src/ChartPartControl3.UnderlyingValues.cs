/*
 * Turns one held security, whether a plain underlying, a future, an ETF or an option, into a
 * single chart value for the current chartMode and plots it. Each Compute method first rejects a
 * null or disposed security, then picks a value in a switch on chartMode and builds a display
 * string for it. If the value is not NaN it is added as one new point on the shared series field,
 * tagged with the label, the security name and that string. The method returns the same value, so
 * callers see NaN whenever nothing was plotted, and series must exist before any call.
 */
using galdaLio;
using IxroLio.Portfolio.Import;
using IxroLio.UI;
using System;
using System.Globalization;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Options;
using galdaLio.Underlyings;
using IxroLio.Portfolio.Resources.Controls;

namespace PortfolioCharts
{
    internal sealed partial class ChartPartControl3 : AbstractPartControl
    {
        /// <summary>
        /// Returns the plotted value for a plain underlying, or NaN when the security is missing,
        /// disposed or chartMode has no case here; only Today, Expiry1 and Expiry2 are handled.
        /// </summary>
        private double ComputeUnderlyingValue(Underlying underlying, DateTime date, string label)
        {
            // A disposed security yields NaN before any pricing call, so no point is added for it.
            if (underlying == null || HedgeChartControl.IsSecurityDisposed<Security>(underlying, 1002, 944))
            {
                return double.NaN;
            }
            // Starting at NaN means any chartMode not matched below falls through to the NaN check
            // and adds no point.
            double price = double.NaN;
            string risk = string.Empty;
            switch (chartMode)
            {
                case ChartMode.Today:
                    {
                        // The result of the projection, from the given date with DateTime.MaxValue
                        // as the end date and the last price as input, is used as the spot for the
                        // payoff below.
                        double spot = ctlCashFlowByExpiryHistogram.GetProjectedPrice<Underlying>(underlying, date, DateTime.MaxValue, CurrencyRateControl.GetLastPrice<Security>(underlying, 'ɱ', 531), 699, 'ʓ');
                        // The spot is passed in both price positions together with
                        // TradeSelection.ALL, so the payoff is taken at that single projected
                        // level.
                        price = SecurityPricer.GetPayoff<Security>(underlying, spot, DateTime.MaxValue, spot, true, galdaLio.Trades.TradeSelection.ALL, 957, 1016);
                        risk = GallalorImport.FormatCurrency<string>(price, PortfolioAnalysisControl.GetCurrencySymbol<Security>(underlying, 'ɭ', 637), 161, 236);
                        break;
                    }
                case ChartMode.Expiry1:
                    // Expiry1 plots the value from GetSecurityValue in the security's currency,
                    // formatted with its currency symbol for the tag.
                    price = GetSecurityValue<Security>(underlying, 474, 'ǋ');
                    risk = GallalorImport.FormatCurrency<string>(price, PortfolioAnalysisControl.GetCurrencySymbol<Security>(underlying, '§', 183), 556, 609);
                    break;
                case ChartMode.Expiry2:
                    // Expiry2 plots a percentage, and the display text is the number in a fixed
                    // format plus a suffix built from the label.
                    price = CtlAnalysis.GetUnrealizedPercent<Security>(underlying, '\u008D', 'ä');
                    risk = price.ToString(ctlGreeksHistogram.DecodeString(19, 6, 456479964), PortfolioChartControl2.GetInvariantCulture('g', 87)) + ChartPartControl4.DecodeString(3, label, 1202621366, null);
                    break;
            }
            // Only a real number becomes a point; NaN from pricing or from an unhandled mode
            // leaves the series unchanged.
            if (!double.IsNaN(price))
            {
                // The point gets only a Y value, price, so its X position is left to the series.
                DataPoint dataPoint = series.Points.Add(new double[]
                {
                    price
                });
                if (dataPoint != null)
                {
                    // The tag text joins label, security name and the formatted value; risk is
                    // used for display only and never affects the Y value.
                    dataPoint.Tag = string.Format(ctlGreeksHistogram.DecodeString(31, 7, 456479958), label, underlying.Name, risk);
                }
            }
            // The returned value is the same one plotted, or NaN when no point was added.
            return price;
        }

        /// <summary>
        /// Same flow as ComputeUnderlyingValue for a future, except that in Today mode the
        /// projection runs up to the future's expiry date instead of DateTime.MaxValue.
        /// </summary>
        private double ComputeFutureValue(UnderlyingFuture future, DateTime date, string label)
        {
            if (future == null || HedgeChartControl.IsSecurityDisposed<Security>(future, 899, 985))
            {
                return double.NaN;
            }
            double price = double.NaN;
            string risk = string.Empty;
            switch (chartMode)
            {
                case ChartMode.Today:
                    {
                        double spot;
                        // When the future has an underlying, the projection uses that underlying
                        // and its last price; the lookup is repeated inside the call rather than
                        // kept in a local.
                        if (PortfolioChartControl2.GetUnderlyingFromFuture<UnderlyingFuture>(future, 701, 'ˍ') != null)
                        {
                            spot = ctlCashFlowByExpiryHistogram.GetProjectedPrice<Underlying>(PortfolioChartControl2.GetUnderlyingFromFuture<UnderlyingFuture>(future, 719, 'ʿ'), date, PayoffColorPanel.GetExpiryDate<Security>(future, 'Ñ', 'å'), CurrencyRateControl.GetLastPrice<Security>(PortfolioChartControl2.GetUnderlyingFromFuture<UnderlyingFuture>(future, 123, '\u000B'), '͵', 791), 62, '\u0016');
                        }
                        else
                        {
                            // Without an underlying, the future itself and its own last price
                            // drive the projection.
                            spot = ctlCashFlowByExpiryHistogram.GetProjectedPrice<Underlying>(future, date, PayoffColorPanel.GetExpiryDate<Security>(future, '̞', '̪'), CurrencyRateControl.GetLastPrice<Security>(future, 'σ', 929), 97, 'I');
                        }
                        // The payoff is taken at the future's expiry date, which matches the end
                        // date used for the projection in both branches.
                        price = SecurityPricer.GetPayoff<Security>(future, spot, PayoffColorPanel.GetExpiryDate<Security>(future, '̍', '̹'), spot, true, galdaLio.Trades.TradeSelection.ALL, 201, 140);
                        risk = GallalorImport.FormatCurrency<string>(price, PortfolioAnalysisControl.GetCurrencySymbol<Security>(future, '&', 54), 304, 381);
                        break;
                    }
                case ChartMode.Expiry1:
                    price = GetSecurityValue<Security>(future, 12, '\u001D');
                    risk = GallalorImport.FormatCurrency<string>(price, PortfolioAnalysisControl.GetCurrencySymbol<Security>(future, 'ì', 252), 929, 1004);
                    break;
                case ChartMode.Expiry2:
                    // Expiry2 reads the future's UnRealizedPercent property directly instead of
                    // going through GetUnrealizedPercent.
                    price = future.UnRealizedPercent;
                    risk = price.ToString(ctlGreeksHistogram.DecodeString(29, 7, 456479965), CultureInfo.InvariantCulture) + ChartPartControl4.DecodeString(5, label, 1202621360, null);
                    break;
            }
            if (!double.IsNaN(price))
            {
                DataPoint dataPoint = series.Points.Add(new double[]
                {
                    price
                });
                if (dataPoint != null)
                {
                    dataPoint.Tag = string.Format(ctlGreeksHistogram.DecodeString(22, 7, 456479958), label, future.Name, risk);
                }
            }
            return price;
        }

        /// <summary>
        /// Same flow for an ETF, with one difference: in Today mode the end date of the projection
        /// depends on whether the ETF has an underlying.
        /// </summary>
        private double ComputeEtfValue(UnderlyingETF etf, DateTime date, string label)
        {
            if (etf == null || HedgeChartControl.IsSecurityDisposed<Security>(etf, 978, 904))
            {
                return double.NaN;
            }
            double price = double.NaN;
            string risk = string.Empty;
            switch (chartMode)
            {
                case ChartMode.Today:
                    {
                        double spot;
                        // With an underlying, the projection uses that underlying, its last price
                        // and the ETF's expiry date as the end date.
                        if (PayoffSettingsPanel.GetUnderlying<UnderlyingETF>(etf, 685, 'ʺ') != null)
                        {
                            spot = ctlCashFlowByExpiryHistogram.GetProjectedPrice<Underlying>(PayoffSettingsPanel.GetUnderlying<UnderlyingETF>(etf, 511, 'Ǩ'), date, PayoffColorPanel.GetExpiryDate<Security>(etf, 'ΰ', '΄'), CurrencyRateControl.GetLastPrice<Security>(PayoffSettingsPanel.GetUnderlying<UnderlyingETF>(etf, 89, 'N'), 'ƀ', 482), 106, 'B');
                        }
                        else
                        {
                            // Without one, the ETF's own last price is projected with
                            // DateTime.MaxValue as the end date.
                            spot = ctlCashFlowByExpiryHistogram.GetProjectedPrice<Underlying>(etf, date, DateTime.MaxValue, CurrencyRateControl.GetLastPrice<Security>(etf, '˳', 657), 143, '§');
                        }
                        // The payoff always uses DateTime.MaxValue here, even when the projection
                        // above ended at the ETF's expiry date.
                        price = SecurityPricer.GetPayoff<Security>(etf, spot, DateTime.MaxValue, spot, true, galdaLio.Trades.TradeSelection.ALL, 484, 417);
                        risk = GallalorImport.FormatCurrency<string>(price, PortfolioAnalysisControl.GetCurrencySymbol<Security>(etf, 'Ζ', 902), 938, 999);
                        break;
                    }
                case ChartMode.Expiry1:
                    price = GetSecurityValue<Security>(etf, 955, 'Ϊ');
                    risk = GallalorImport.FormatCurrency<string>(price, PortfolioAnalysisControl.GetCurrencySymbol<Security>(etf, 'à', 240), 70, 11);
                    break;
                case ChartMode.Expiry2:
                    price = CtlAnalysis.GetUnrealizedPercent<Security>(etf, 'a', '\u0008');
                    risk = price.ToString(ctlGreeksHistogram.DecodeString(11, 5, 456479967), CultureInfo.InvariantCulture) + ChartPartControl4.DecodeString(1, null, 1202621364, null);
                    break;
            }
            if (!double.IsNaN(price))
            {
                DataPoint dataPoint = series.Points.Add(new double[]
                {
                    price
                });
                if (dataPoint != null)
                {
                    dataPoint.Tag = string.Format(ctlGreeksHistogram.DecodeString(26, 7, 456479958), label, etf.Name, risk);
                }
            }
            return price;
        }

        /// <summary>
        /// Option version, which also handles Commitments, Deltas and Shocks; every value except
        /// Expiry1 and Expiry2 depends on the option's underlying being present.
        /// </summary>
        private double ComputeOptionValue(Option option, DateTime date, string label)
        {
            if (option == null || HedgeChartControl.IsSecurityDisposed<Security>(option, 131, 217))
            {
                return double.NaN;
            }
            // An option with no underlying returns NaN before the mode switch, so it adds no point
            // in any mode.
            if (ColorSettingsControl.GetOptionUnderlying<Option>(option, 57, 92) == null)
            {
                return double.NaN;
            }
            double price = double.NaN;
            string risk = string.Empty;
            switch (chartMode)
            {
                case ChartMode.Today:
                    {
                        // The simulated spot comes from the underlying, the date, the option's
                        // trading class, its expiry date and the underlying's last price; the
                        // payoff then uses that spot at the option's expiry.
                        double spot = CashFlowValueResolver.GetSimulatedPrice<string, Underlying>(ColorSettingsControl.GetOptionUnderlying<Option>(option, 515, 614), date, ChartPartControl2.GetTradingClass<Option>(option, 664, 'ʑ'), PayoffColorPanel.GetExpiryDate<Security>(option, 'ϣ', 'ϗ'), CurrencyRateControl.GetLastPrice<Security>(ColorSettingsControl.GetOptionUnderlying<Option>(option, 399, 490), 'Ƹ', 474), 380, 263);
                        price = SecurityPricer.GetPayoff<Security>(option, spot, PayoffColorPanel.GetExpiryDate<Security>(option, 'á', 'Õ'), spot, true, galdaLio.Trades.TradeSelection.ALL, 78, 11);
                        risk = GallalorImport.FormatCurrency<string>(price, PortfolioAnalysisControl.GetCurrencySymbol<Security>(option, 'Ć', 278), 673, 748);
                        break;
                    }
                case ChartMode.Expiry1:
                    // Expiry1 uses the option's unrealized value in asset currency, formatted with
                    // its own CurrencySymbol rather than a looked-up symbol.
                    price = option.UnRealized_AssetCurrency;
                    risk = calneVo.Extensions.ToCurrencyString(price, option.CurrencySymbol);
                    break;
                case ChartMode.Expiry2:
                    price = option.UnRealizedPercent;
                    risk = price.ToString(ctlGreeksHistogram.DecodeString(18, 4, 456479966), CultureInfo.InvariantCulture) + ChartPartControl4.DecodeString(6, null, 1202621363, null);
                    break;
                case ChartMode.Commitments:
                    // Commitments subtracts 1 from the value returned by ReadStrikeUnderlying and
                    // scales the result by the position multiplier; for example, 1.05 with a
                    // multiplier of 100 gives about 5.
                    price = (HedgeColorSettingsControl.ReadStrikeUnderlying<Option>(option, 'Ū', 361) - 1.0) * BloombergImportForm.GetPositionMultiplier<Security>(option, 56, 16);
                    risk = GallalorImport.FormatCurrency<string>(price, PortfolioAnalysisControl.GetCurrencySymbol<Security>(option, '̂', 786), 174, 227);
                    break;
                case ChartMode.Deltas:
                    // Deltas turns the same value into a percentage offset, so 1.05 gives about 5
                    // and 0.98 gives about -2.
                    price = (HedgeColorSettingsControl.ReadStrikeUnderlying<Option>(option, 'Ω', 938) - 1.0) * 100.0;
                    risk = price.ToString(ctlGreeksHistogram.DecodeString(0, 6, 456479964), PortfolioChartControl2.GetInvariantCulture('ϔ', 996));
                    break;
                case ChartMode.Shocks:
                    // Shocks plots the break-even percent, with the display text formatted in the
                    // invariant culture.
                    price = SecurityFactory.GetBreakEvenPercent<Option>(option, 972, 'Ψ');
                    risk = price.ToString(ctlGreeksHistogram.DecodeString(18, 3, 456479961), PortfolioChartControl2.GetInvariantCulture('ʟ', 687));
                    break;
            }
            // Each mode sets price once, so at most one point is added for each call.
            if (!double.IsNaN(price))
            {
                DataPoint dataPoint = series.Points.Add(new double[]
                {
                    price
                });
                if (dataPoint != null)
                {
                    // The tag keeps the same label, name and value layout as the other security
                    // types.
                    dataPoint.Tag = string.Format(ctlGreeksHistogram.DecodeString(29, 2, 456479955), label, option.Name, risk);
                }
            }
            return price;
        }
    }
}
