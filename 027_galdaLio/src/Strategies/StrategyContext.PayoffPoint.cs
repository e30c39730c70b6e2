/*
 * Builds a single analysis snapshot for a strategy from its securities and its user-defined main
 * underlying, and exposes two properties that read and write fields of simulationParameters. The
 * snapshot method first takes the underlying price and a value-at-risk scale factor. It then adds
 * up each security's greeks weighted by its position multiplier, sets Payoff from AtNow and
 * ValueAtRisk from Commitment, and can finally multiply every monetary figure by an exchange rate.
 */
using galdaLio;
using galdaLio.Resources;
using galdaLio;
using galdaLio;
using galdaLio.Underlyings;
using DataFeed;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace galdaLio.Strategies {
    // inside the namespace, so these names bind to galdaLio.Analysis and not to the root-namespace twins of galdaLio
    using galdaLio.Analysis;
    public partial class StrategyContext: IDisposable {

        /// <summary>
        /// Returns null when Securities or UserDefinedMainUnderlying is null, or when the preferred
        /// analysis date is a MinValue or MaxValue sentinel. Otherwise it returns a new
        /// AnalysisPointData filled from the current state.
        /// </summary>
        public AnalysisPointData GetCurrentPayoffPointData(DateTime analysisDate, bool applyCurrencyConversion = true) {
            DateTime aData = default;

            object Data = null;
            double PositionMultiplier;

            double VARVolatility;

            if ((Securities != null)) {
                if ((UserDefinedMainUnderlying != null)) {
                    // A sentinel analysisDate from the caller becomes the current time. Only its
                    // date part is stored, as an OLE Automation date number.
                    if ((analysisDate == DateTime.MinValue) || (analysisDate == DateTime.MaxValue)) {
                        analysisDate = DateTime.Now;
                    }

                    // The preferred date is used only as a guard. Its value is not written into
                    // the result.
                    aData = GetPreferredAnalysisDate();

                    if ((aData == DateTime.MinValue) || (aData == DateTime.MaxValue)) {
                        return null;
                    }

                    Data = new AnalysisPointData();

                    ((AnalysisPointData)Data).Delta = 0;
                    ((AnalysisPointData)Data).Gamma = 0;

                    DateTime dt = analysisDate.Date;

                    ((AnalysisPointData)Data).AnalysisDate = dt.ToOADate();

                    ((AnalysisPointData)Data).UnderlyingPrice = UserDefinedMainUnderlying.GetProfitLossPrice(DataFeed.ProfitLossPrice.LAST);

                    // The LAST profit/loss price set just above is only a fallback. When
                    // historical bars exist, the close of the last bar overrides it, and that
                    // price also drives the conversion rate in UNDERLYING exchange mode.
                    if ((UserDefinedMainUnderlying.HistoricalData != null)) {
                        if ((UserDefinedMainUnderlying.HistoricalData.Count > 0)) {
                            BarInterface Bar = UserDefinedMainUnderlying.HistoricalData.GetLastItem();
                            
                            if ((Bar != null)) {
                                ((AnalysisPointData)Data).UnderlyingPrice = ((Bar)).Close;
                            }
                        }
                    }

                    // This writes back to the shared Settings, so a non-positive holding period
                    // stays at 20 for all later callers, not just for this call.
                    if ((Settings.HoldingPeriod <= 0)) {
                        Settings.HoldingPeriod = 20;
                    }

                    double VARStandardDeviation = StrategySettings.GetVARStandardDeviation(Settings.ConfidenceLevel);

                    VARVolatility = UserDefinedMainUnderlying.CalculateAverageVolatility();

                    // Scales the volatility percentage to the holding period using the square root
                    // of time over 252. Example: a deviation of 2, volatility of 25 and a holding
                    // period of 20 give 2 × 0.25 × 4.472 / 15.875 ≈ 0.141, so a Commitment of
                    // 10,000 yields a ValueAtRisk of about 1,409.
                    double Limit = VARStandardDeviation * (VARVolatility / 100.0) * Math.Sqrt(Settings.HoldingPeriod) / Math.Sqrt(252.0);

                    foreach (Security item in Securities) {
                        PositionMultiplier = item.PositionMultiplier;

                        // Positions whose multiplier is effectively zero add nothing at all,
                        // including their Commitment, which would otherwise be added unweighted.
                        if ((Math.Abs(PositionMultiplier) < double.Epsilon)) {
                            continue;
                        }

                        // Walks every AnalysisMeasureType value, and each case adds one security's
                        // measure times its multiplier to the running total. Enum values without a
                        // case fall to default and are ignored, so a new measure needs its own
                        // case here and, if it is monetary, a scaling line below.
                        foreach (object iGreek in ((AnalysisMeasureType[])Enum.GetValues(typeof(AnalysisMeasureType)))) {
                            switch ((AnalysisMeasureType)iGreek) {
                                // AtNow is not accumulated per security. Payoff is taken from the
                                // context's AtNow property once the loop ends.
                                case AnalysisMeasureType.AtNow: {
                                        break;
                                    }
                                case AnalysisMeasureType.Ultima: {
                                        ((AnalysisPointData)Data).Ultima += (item.Ultima * PositionMultiplier);
                                        break;
                                    }
                                case AnalysisMeasureType.Zomma: {
                                        ((AnalysisPointData)Data).Zomma += (item.Zomma * PositionMultiplier);
                                        break;
                                    }
                                case AnalysisMeasureType.Color: {
                                        ((AnalysisPointData)Data).Color += (item.ColorGreek * PositionMultiplier);
                                        break;
                                    }
                                case AnalysisMeasureType.Vomma: {
                                        ((AnalysisPointData)Data).Vomma += (item.Vomma * PositionMultiplier);
                                        break;
                                    }
                                case AnalysisMeasureType.Veta: {
                                        ((AnalysisPointData)Data).Veta += (item.Veta * PositionMultiplier);
                                        break;
                                    }
                                case AnalysisMeasureType.Speed: {
                                        ((AnalysisPointData)Data).Speed += (item.Speed * PositionMultiplier);
                                        break;
                                    }
                                case AnalysisMeasureType.Charm: {
                                        ((AnalysisPointData)Data).Charm += (item.Charm * PositionMultiplier);
                                        break;
                                    }
                                case AnalysisMeasureType.Vanna: {
                                        ((AnalysisPointData)Data).Vanna += (item.Vanna * PositionMultiplier);
                                        break;
                                    }
                                case AnalysisMeasureType.Rho: {
                                        ((AnalysisPointData)Data).Rho += (item.Rho * PositionMultiplier);
                                        break;
                                    }
                                case AnalysisMeasureType.Theta: {
                                        ((AnalysisPointData)Data).Theta += (item.Theta * PositionMultiplier);
                                        break;
                                    }
                                case AnalysisMeasureType.Vega: {
                                        ((AnalysisPointData)Data).Vega += (item.Vega * PositionMultiplier);
                                        break;
                                    }
                                case AnalysisMeasureType.TimeValue: {
                                        ((AnalysisPointData)Data).TimeValue += (item.TimeValue * PositionMultiplier);
                                        break;
                                    }
                                // Unlike the greeks, Commitment is summed as it stands, without
                                // the position multiplier. ValueAtRisk then uses its absolute
                                // value.
                                case AnalysisMeasureType.Commitment: {
                                        ((AnalysisPointData)Data).Commitment += item.Commitment;
                                        break;
                                    }
                                case AnalysisMeasureType.Delta: {
                                        ((AnalysisPointData)Data).Delta += (item.Delta * PositionMultiplier);
                                        break;
                                    }
                                case AnalysisMeasureType.Gamma: {
                                        ((AnalysisPointData)Data).Gamma += (item.Gamma * PositionMultiplier);
                                        break;
                                    }
                                default: {
                                        break;
                                    }
                            }
                        }
                    }

                    ((AnalysisPointData)Data).Payoff = AtNow;

                    ((AnalysisPointData)Data).ValueAtRisk = (Math.Abs(((AnalysisPointData)Data).Commitment) * Limit);
                }
            }

            // Data is still null here only when one of the two guards at the top failed.
            if ((Data == null)) {
                return null;
            }

            double ConversionRate;

            // With the flag false or no exchange info, all values stay in the strategy's native
            // units.
            if ((applyCurrencyConversion)) {
                if ((MonetaryExchangeInfo != null)) {
                    // The chosen rate multiplies Payoff, Commitment, every greek, TimeValue and
                    // ValueAtRisk, but not UnderlyingPrice or AnalysisDate. For example, a rate of
                    // 1.1 turns a Payoff of 100 into 110.
                    ConversionRate = MonetaryExchangeInfo.CurrentExchangeRate;

                    // In UNDERLYING mode the rate becomes the underlying price found above, but
                    // only when the exchange underlying's ID equals MainUnderlying.ID. That check
                    // uses MainUnderlying, while the price came from UserDefinedMainUnderlying. If
                    // the IDs differ, CurrentExchangeRate is kept.
                    if ((MonetaryExchangeInfo.ExchangeMode == StrategyMonetaryExchangeMode.UNDERLYING)) {
                        if ((MonetaryExchangeInfo.UnderlyingID == MainUnderlying.ID)) {
                            ConversionRate = ((AnalysisPointData)Data).UnderlyingPrice;
                        }
                    }

                    ((AnalysisPointData)Data).Payoff *= ConversionRate;

                    ((AnalysisPointData)Data).Commitment *= ConversionRate;

                    ((AnalysisPointData)Data).Delta *= ConversionRate;
                    ((AnalysisPointData)Data).Gamma *= ConversionRate;

                    ((AnalysisPointData)Data).Theta *= ConversionRate;
                    ((AnalysisPointData)Data).TimeValue *= ConversionRate;

                    ((AnalysisPointData)Data).Vega *= ConversionRate;
                    ((AnalysisPointData)Data).Vanna *= ConversionRate;
                    ((AnalysisPointData)Data).Vomma *= ConversionRate;

                    ((AnalysisPointData)Data).Rho *= ConversionRate;

                    ((AnalysisPointData)Data).Ultima *= ConversionRate;
                    ((AnalysisPointData)Data).Zomma *= ConversionRate;

                    ((AnalysisPointData)Data).Color *= ConversionRate;
                    ((AnalysisPointData)Data).Speed *= ConversionRate;
                    ((AnalysisPointData)Data).Charm *= ConversionRate;
                    ((AnalysisPointData)Data).Veta *= ConversionRate;

                    ((AnalysisPointData)Data).ValueAtRisk *= ConversionRate;
                }
            }

            return ((AnalysisPointData)Data);
        }

        /// <summary>
        /// Reads simulationParameters.isLoaded directly. Only this class can change it, through the
        /// private setter.
        /// </summary>
        public bool NeedToSaveFile {
            get {
                return simulationParameters.isLoaded;
            }
            private set {
                simulationParameters.isLoaded = value;
            }
        }

        /// <summary>
        /// Passes straight through to simulationParameters.scaleFactor with no range check, so zero
        /// or negative values are stored as given.
        /// </summary>
        public double RecalcInterval {
            get {
                return simulationParameters.scaleFactor;
            }
            set {
                simulationParameters.scaleFactor = value;
            }
        }
    }
}
