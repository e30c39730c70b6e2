/*
 * Aggregates the commitment of a strategy's securities into a PayoffState and turns it into risk
 * figures. AggregateRisk zeroes the state's totals, then sums each live position's commitment in
 * two currencies, splitting each sum into positive and negative parts. It then scales the absolute
 * value of each sum by the factor ComputeValueAtRisk returns for the underlying. When every
 * counted position is long and none is the underlying itself, risk is capped at the state's
 * maximum loss and booked as all positive. With a PayoffTemplate that has a positive period count,
 * a theoretical price excursion is also derived from the underlying's historical volatility.
 */
using galdaLio.Options;
using galdaLio.Underlyings;
using Loader;
using System;
using System.Collections.Generic;

namespace galdaLio.Strategies
{
    public partial class StrategyContext : IDisposable
    {
        #region Private

        // Actualizez intrarea in context cu valoarea subjacentului

        private void AggregateRisk(ref PayoffState a, IList<Security> b, Underlying d)
        {
            Double k = 0, v; Boolean e = true;
            Int32 u;
            Double f;

            try
            {
                if (a != null)
                {
                    // Every aggregated total is cleared first so the sums below start from zero
                    // and an early return leaves no stale values.
                    a.TotalRisk = a.PositiveCommitmentAssetCurrency = a.NegativeCommitment = a.PositiveCommitment = a.NegativeCommitmentAssetCurrency = a.NegativeRisk = a.PositiveRisk = a.NegativeRiskAssetCurrency = a.PositiveRiskAssetCurrency = a.Risk = a.RiskAssetCurrency = a.Commitment = a.CommitmentAssetCurrency = k = 0;
                }

                // With no securities or no underlying there is nothing to aggregate, and the state
                // keeps the zeros set above.
                if (b == null || b.Count < 1 || d == null)
                    return;

                foreach (Security c in b)
                {
                    // Null, disposed and flat positions add nothing to any sum and do not affect
                    // the long-only check.
                    if (c == null || c.IsDisposed || c.Quantity == 0)
                        continue;

                    // The cap below applies only while every counted position is long and is not
                    // the underlying. One short leg or one underlying position turns the cap off.
                    if (c is Underlying || c.Quantity < 0)
                        e = false;

                    v = c.Commitment_AssetCurrency; a.CommitmentAssetCurrency += v;

                    // A zero commitment lands in neither the positive nor the negative part.
                    switch (Math.Sign(v))
                    {
                        case -1:
                            {
                                a.NegativeCommitmentAssetCurrency += v;
                                break;
                            }
                        case 1:
                            {
                                a.PositiveCommitmentAssetCurrency += v;
                                break;
                            }
                        default:
                            {
                                break;
                            }
                    }

                    v = c.Commitment;
                    a.Commitment += v;

                    switch (Math.Sign(v))
                    {
                        case -1:
                            {
                                a.NegativeCommitment += v;
                                break;
                            }
                        case 1:
                            {
                                a.PositiveCommitment += v;
                                break;
                            }
                        default:
                            {
                                break;
                            }
                    }
                }

                f = ComputeValueAtRisk(d);

                // Each figure is the absolute commitment times the factor. For example, a
                // commitment of -200 with f = 0.05 gives a risk of 10.
                a.RiskAssetCurrency = Math.Abs(a.CommitmentAssetCurrency) * f;
                a.Risk = Math.Abs(a.Commitment) * f;
                a.PositiveRiskAssetCurrency = Math.Abs(a.PositiveCommitmentAssetCurrency) * f;
                a.NegativeRiskAssetCurrency = Math.Abs(a.NegativeCommitmentAssetCurrency) * f;
                a.PositiveRisk = Math.Abs(a.PositiveCommitment) * f;
                a.NegativeRisk = Math.Abs(a.NegativeCommitment) * f;

                // For long-only holdings the loss is bounded by the maximum loss, so risk is cut
                // to it, all of it is booked as positive risk, and negative risk is zeroed.
                if (e)
                {
                    if (Math.Abs(a.RiskAssetCurrency) > Math.Abs(a.MaxLossAssetCurrency))
                    {
                        a.RiskAssetCurrency = Math.Abs(a.MaxLossAssetCurrency);
                    }

                    a.PositiveRiskAssetCurrency = a.RiskAssetCurrency;
                    // Like the asset-currency risk, this is capped by the maximum loss.
                    if (Math.Abs(a.Risk) > Math.Abs(a.MaxLoss))
                    {
                        a.Risk = Math.Abs(a.MaxLoss);
                    }
                    a.PositiveRisk = a.Risk;
                    a.NegativeRisk = a.NegativeRiskAssetCurrency = 0;
                }

                if (PayoffTemplate == null)
                    return;

                // TheoreticalExcursion is not reset above, so without a template or with zero
                // periods it keeps its earlier value.
                if (PayoffTemplate.TheoreticalExcursionPeriods > 0)
                {
                    // This scales annual volatility to the period length using 252 trading days,
                    // and the 0.01 factor treats volatility as a percent. For example, volatility
                    // 20 over 63 periods gives 20 / sqrt(4) = 10, times 0.01 is 0.1, and times a
                    // reference price of 50 is 5.
                    a.TheoreticalExcursion = d.HistoricalVolatility / Math.Sqrt(252d / PayoffTemplate.TheoreticalExcursionPeriods) * 0.01 * a.ReferencePrice;
                }
            }
            catch (Exception ex)
            {
                UnderlyingBond.LogException(OptionFutureBinomialCall.ResolveLogger('ǽ', 428), ex, 'ƾ', 458);

                // After a failure the totals are zeroed again so callers never see partial sums.
                if (a != null)
                {
                    a.TotalRisk = a.PositiveCommitmentAssetCurrency = a.NegativeCommitment = a.PositiveCommitment = a.NegativeCommitmentAssetCurrency = a.NegativeRisk = a.PositiveRisk = a.NegativeRiskAssetCurrency = a.PositiveRiskAssetCurrency = a.Risk = a.RiskAssetCurrency = a.Commitment = a.CommitmentAssetCurrency = k = 0;
                }
            }
        }

        #endregion Private
    }
}
