/*
 * Exposes the strategy context's underlyings, a few settings and field pass-throughs, and one
 * snapshot of the whole position at an analysis date. GetCurrentPayoffPointData resolves the
 * underlying through UserDefinedMainUnderlying and takes its price, with the last historical bar's
 * close as a fallback. It then sums each security's greeks weighted by its position multiplier and
 * derives a value-at-risk figure from the settings. Finally it can scale every monetary result by
 * an exchange rate. The partial class shares the settings object, PlanCache and the securities
 * collection with its other parts.
 */
using System;
using System.Collections.Generic;
using App.Trading;

namespace galdaLio
{
    /// <summary>
    /// Contains a collection of securities and a main underlying security.
    /// All calculations for extensive greeks are related to the underlying.
    /// </summary>
    public partial class StrategyContext : IDisposable
    {
        #region Underlying

        public List<DataFeed.IDataFeed> RequiredDataFeeds
        {
            get { return dataFeeds; }
        }

        public List<Underlying> Underlyings
        {
            get { return UnderlyingList; }
        }

        public Underlying MainUnderlying
        {
            get { return settings.MainUnderlying; }
        }

        /// <summary>
        /// Falls back in two steps: a null main underlying yields null, then its own
        /// UserDefinedMainUnderlying is preferred, else the main underlying itself is returned.
        /// </summary>
        public Underlying UserDefinedMainUnderlying
        {
            get
            {
                if (settings.MainUnderlying == null)
                    return null;

                if (settings.MainUnderlying.UserDefinedMainUnderlying != null)
                    return settings.MainUnderlying.UserDefinedMainUnderlying;

                return settings.MainUnderlying;
            }
        }

        public Underlying NonCustomMainUnderlying
        {
            get { return GetFirstUnderlying(); }
        }

        /// <summary>
        /// Gets the current price of the user-defined underlying.
        /// </summary>
        public double UserDefinedMainUnderlyingPrice
        {
            // Reads the cached plan's price rather than querying the underlying, so it reports 0
            // until PlanCache exists.
            get
            {
                if (PlanCache == null)
                    return 0d;

                return PlanCache.UnderlyingPrice;
            }
        }
        #endregion

        #region Data

        public bool NeedToSaveFile
        {
            get { return isVerifying; }
            private set { isVerifying = value; }
        }

        public double RecalcInterval
        {
            get { return settings.RecalcInterval; }
            set { settings.RecalcInterval = value; }
        }

        public bool IsDisposed
        {
            get { return isReady; }
        }

        public Guid Id
        {
            get { return recordKey; }
            set { recordKey = value; }
        }

        /// <summary>
        /// Returns null when there are no securities or no resolvable underlying. It also returns
        /// null when GetPreferredAnalysisDate gives a sentinel date; that date serves only as this
        /// guard.
        /// </summary>
        public AnalysisPointData GetCurrentPayoffPointData(DateTime analysisDate, bool applyCurrencyConversion = true)
        {
            if (Securities == null || UserDefinedMainUnderlying == null)
                return null;

            // Sentinel dates mean "no date given", so the current date is used; only the calendar
            // day survives, since the time is dropped before conversion to an OLE automation date.
            if (analysisDate == DateTime.MinValue || analysisDate == DateTime.MaxValue)
                analysisDate = DateTime.Now;

            DateTime preferredDate = GetPreferredAnalysisDate();
            if (preferredDate == DateTime.MinValue || preferredDate == DateTime.MaxValue)
                return null;

            AnalysisPointData point = new AnalysisPointData
            {
                AnalysisDate = analysisDate.Date.ToOADate(),
                UnderlyingPrice = UserDefinedMainUnderlying.GetProfitLossPrice((DataFeed.ProfitLossPrice)2)
            };

            // A price below double.Epsilon, so zero or negative, is treated as missing and
            // replaced by the close of the last historical bar, but only when the history holds at
            // least one bar.
            if (point.UnderlyingPrice < double.Epsilon
                && UserDefinedMainUnderlying.HistoricalData != null
                && AverageLoadTradeList.GetBarCount(UserDefinedMainUnderlying.HistoricalData, 1006, 938) > 0)
            {
                DataFeed.BarInterface lastBar = AutoHedgeNormal.GetLastBar(UserDefinedMainUnderlying.HistoricalData, 'ǅ', 388) as DataFeed.BarInterface;
                if (lastBar != null)
                    point.UnderlyingPrice = TradeList.GetBarClose(lastBar, 445, 'Ǖ');
            }

            // A non-positive holding period is corrected to 20 and written back into the shared
            // settings, so the change persists beyond this call.
            if (settings.ValueAtRiskSettings.HoldingPeriod <= 0)
                settings.ValueAtRiskSettings.HoldingPeriod = 20;

            double standardDeviation = StrategySettings.GetVARStandardDeviation(settings.ValueAtRiskSettings.ConfidenceLevel);
            double volatility = UserDefinedMainUnderlying.ComputeAverageVolatility();
            // Scales annual volatility, given in percent, to the holding period with a 252-day
            // year. For example, a deviation of 2, volatility 25 and 20 days give 2 × 0.25 × 4.472
            // / 15.875 ≈ 0.141.
            double varFactor = standardDeviation * (volatility / 100d) * Math.Sqrt(settings.ValueAtRiskSettings.HoldingPeriod) / Math.Sqrt(252d);

            foreach (Security security in Securities)
            {
                double multiplier = security.PositionMultiplier;
                // A security with a zero multiplier contributes nothing, not even its commitment.
                if (Math.Abs(multiplier) < double.Epsilon)
                    continue;

                // Every enum value is visited once, and values with no case below are ignored, so
                // adding a greek needs both a case here and a conversion line further down.
                foreach (AnalysisMeasureType measure in Enum.GetValues(typeof(AnalysisMeasureType)))
                {
                    switch (measure)
                    {
                        case AnalysisMeasureType.Delta:
                            point.Delta += security.Delta * multiplier;
                            break;
                        case AnalysisMeasureType.Gamma:
                            point.Gamma += security.Gamma * multiplier;
                            break;
                        case AnalysisMeasureType.Theta:
                            point.Theta += security.Theta * multiplier;
                            break;
                        case AnalysisMeasureType.Vega:
                            point.Vega += security.Vega * multiplier;
                            break;
                        case AnalysisMeasureType.Rho:
                            point.Rho += security.Rho * multiplier;
                            break;
                        case AnalysisMeasureType.Vanna:
                            point.Vanna += security.Vanna * multiplier;
                            break;
                        case AnalysisMeasureType.Charm:
                            point.Charm += security.Charm * multiplier;
                            break;
                        case AnalysisMeasureType.Speed:
                            point.Speed += security.Speed * multiplier;
                            break;
                        case AnalysisMeasureType.Zomma:
                            point.Zomma += security.Zomma * multiplier;
                            break;
                        case AnalysisMeasureType.Color:
                            point.Color += security.ColorGreek * multiplier;
                            break;
                        case AnalysisMeasureType.Veta:
                            point.Veta += security.Veta * multiplier;
                            break;
                        case AnalysisMeasureType.Vomma:
                            point.Vomma += security.Vomma * multiplier;
                            break;
                        case AnalysisMeasureType.Ultima:
                            point.Ultima += security.Ultima * multiplier;
                            break;
                        case AnalysisMeasureType.TimeValue:
                            point.TimeValue += security.TimeValue * multiplier;
                            break;
                        case AnalysisMeasureType.Commitment:
                            // Commitment is summed as the security reports it, without the
                            // position multiplier.
                            point.Commitment += security.Commitment;
                            break;
                    }
                }
            }

            point.Payoff = AtNow;
            // Value at risk uses the absolute commitment, so short and long exposure give the same
            // sign; with the factor above, a commitment of −10,000 gives about 1,409.
            point.ValueAtRisk = Math.Abs(point.Commitment) * varFactor;

            if (applyCurrencyConversion && settings.MonetaryExchange != null)
            {
                double rate = settings.MonetaryExchange.CurrentExchangeRate;
                // In underlying mode the rate becomes the underlying's own price, but only when
                // the configured underlying is the main one. MainUnderlying is non-null here
                // because UserDefinedMainUnderlying passed the null check above.
                if (settings.MonetaryExchange.ExchangeMode == StrategyMonetaryExchangeMode.UNDERLYING
                    && settings.MonetaryExchange.UnderlyingID == MainUnderlying.ID)
                {
                    rate = point.UnderlyingPrice;
                }

                // Every monetary field, including the already derived value at risk, is multiplied
                // by the same rate; UnderlyingPrice and AnalysisDate stay unconverted.
                point.Charm = point.Charm * rate;
                point.Color = point.Color * rate;
                point.Delta = point.Delta * rate;
                point.Gamma = point.Gamma * rate;
                point.Payoff = point.Payoff * rate;
                point.Rho = point.Rho * rate;
                point.Speed = point.Speed * rate;
                point.Theta = point.Theta * rate;
                point.TimeValue = point.TimeValue * rate;
                point.Ultima = point.Ultima * rate;
                point.Vanna = point.Vanna * rate;
                point.Vega = point.Vega * rate;
                point.Veta = point.Veta * rate;
                point.Vomma = point.Vomma * rate;
                point.Zomma = point.Zomma * rate;
                point.Commitment = point.Commitment * rate;
                point.ValueAtRisk = point.ValueAtRisk * rate;
            }

            return point;
        }
        #endregion Data
    }
}
