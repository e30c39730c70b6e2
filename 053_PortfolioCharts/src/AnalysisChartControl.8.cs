/*
 * Builds the export data for a two-axis evaluation grid from a strategy. It first checks the
 * context, the grid strategy and the chosen row and column parameters. It then resets the four
 * payoff ranges shared on the control and gives bounds only to the two ranges used as axes. Next
 * it takes an analysis copy of the strategy, asks that copy for parametric payoff points over
 * those ranges, and packs the points, inputs and ranges into one result. A failed check or a
 * caught exception gives null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using zalneBex;
using galdaLio;
using DataFeed;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    internal sealed partial class AnalysisChartControl : UserControl
    {
        /// <summary>
        /// Callers must treat null as nothing to export; caption is only shown in the status label
        /// and is not stored in the result.
        /// </summary>
        private StrategyEvaluatorSimpleGridExportData BuildGridExportData(string caption, StrategyContext strategyContext)
        {
            // This is set before any check, so the caption appears even when the build stops
            // early.
            statusLabel.Text = caption;

            if (strategyContext == null || strategyContext.IsDisposed)
            {
                return null;
            }

            if (gridContext.Strategy == null || gridContext.Strategy.Expiries == null)
            {
                return null;
            }

            if (SelectedOption == null || EvaluatorInput == null)
            {
                return null;
            }

            string lFormat = string.Format("", "");

            // This is the latest strategy expiry; an empty Expiries collection gives
            // default(DateTime).
            DateTime lPreferredExpiryDateTime = gridContext.Strategy.Expiries.OrderBy(d => d).LastOrDefault();

            InputParameterType lInputRows;
            InputParameterType lInputColumns;

            // Maps a parameter to the field that holds its range. The fields are read when the
            // function is called, so the calls below see the new range objects created just before
            // them.
            PayoffRange RangeFor(InputParameterType parameter)
            {
                switch (parameter)
                {
                    case InputParameterType.UnderlyingPrice:
                        return primaryPayoffRange;
                    case InputParameterType.AnalisysDate:
                        return secondaryPayoffRange;
                    case InputParameterType.Volatility:
                        return tertiaryPayoffRange;
                    case InputParameterType.RiskFreeRate:
                        return gridContext.RiskFreeRange;
                    // Any other parameter has no range, and ApplyBounds then does nothing for it.
                    default:
                        return null;
                }
            }

            void ApplyBounds(PayoffRange range, double minValue, double maxValue, int numSteps)
            {
                if (range == null)
                {
                    return;
                }

                range.MinValue = minValue;
                range.MaxValue = maxValue;
                range.NumSteps = numSteps;
            }

            try
            {
                lInputRows = SelectedOption.InputParameter;
                lInputColumns = EvaluatorInput.InputParameter;

                // The two axes must differ; otherwise both sets of bounds would be written into
                // the same range.
                if (lInputRows == lInputColumns)
                {
                    return null;
                }

                // Both bound lookups run before any shared range is replaced, so a failure here
                // leaves the current ranges untouched.
                if (!TryGetStepRange(out double lRowsMin, out double lRowsMax, out int lRowsSteps))
                {
                    return null;
                }

                if (!TryGetAnalysisBounds(out double lColumnsMin, out double lColumnsMax, out int lColumnsSteps))
                {
                    return null;
                }

                DateTime lNow = DateTime.Now;

                // Each range starts as a single step at its default value, so a parameter on
                // neither axis stays fixed. For example, with rows set to Volatility and columns
                // to AnalisysDate, underlying price stays at 0 percent and the risk-free rate at
                // 0.
                primaryPayoffRange = new PayoffRange
                {
                    DefaultValue = 0d,
                    NumSteps = 1,
                    IsPercentage = true
                };

                DateTime lToday = lNow.Date;
                // The date default is midnight today in OLE Automation form, so an unvaried date
                // axis is evaluated at today.
                secondaryPayoffRange = new PayoffRange
                {
                    DefaultValue = lToday.ToOADate(),
                    NumSteps = 1
                };

                tertiaryPayoffRange = new PayoffRange
                {
                    DefaultValue = 0d,
                    NumSteps = 1
                };

                gridContext.RiskFreeRange = new PayoffRange
                {
                    DefaultValue = 0d,
                    NumSteps = 1
                };

                // Only the two axis ranges get a minimum, a maximum and a step count.
                ApplyBounds(RangeFor(lInputRows), lRowsMin, lRowsMax, lRowsSteps);
                ApplyBounds(RangeFor(lInputColumns), lColumnsMin, lColumnsMax, lColumnsSteps);
            }
            catch (Exception ex)
            {
                // Ranges replaced before the exception stay replaced when null is returned.
                Logger.Iceberg.Error(ex);
                return null;
            }

            StrategyEvaluatorSimpleGridExportData lGridPortfolio = null;
            StrategyContext lStrategy = null;

            try
            {
                // Evaluation runs on a copy made with the grid's cancellation source. The finally
                // block disposes only the copy; strategyContext is not disposed here.
                lStrategy = GridAccessor.CreateAnalysisCopy(strategyContext, gridContext.CancellationSource, -1, '\u0306', 830) as StrategyContext;

                if (lStrategy == null || lStrategy.UserDefinedMainUnderlying == null)
                {
                    return null;
                }

                PayoffRange lUserDefinedUnderlying = primaryPayoffRange;

                OptionEvaluatorInput lRowsInput;
                // For underlying price, the row input is rebuilt from the primary range bounded
                // above and keeps the selected option's percent flag; other parameters use
                // SelectedOption as it is.
                if (lInputRows == InputParameterType.UnderlyingPrice)
                {
                    lRowsInput = new OptionEvaluatorInput
                    {
                        InputParameter = InputParameterType.UnderlyingPrice,
                        IsPercent = SelectedOption.IsPercent,
                        Minimum = lUserDefinedUnderlying.MinValue,
                        Maximum = lUserDefinedUnderlying.MaxValue,
                        Step = lUserDefinedUnderlying.Step
                    };
                }
                else
                {
                    lRowsInput = SelectedOption;
                }

                OptionEvaluatorInput lColumnsInput;
                // This mirrors the row logic for columns, taking the percent flag from
                // EvaluatorInput.
                if (lInputColumns == InputParameterType.UnderlyingPrice)
                {
                    lColumnsInput = new OptionEvaluatorInput
                    {
                        InputParameter = InputParameterType.UnderlyingPrice,
                        IsPercent = EvaluatorInput.IsPercent,
                        Minimum = lUserDefinedUnderlying.MinValue,
                        Maximum = lUserDefinedUnderlying.MaxValue,
                        Step = lUserDefinedUnderlying.Step
                    };
                }
                else
                {
                    lColumnsInput = EvaluatorInput;
                }

                double lUnderlyingPrice = ((Security)lStrategy.UserDefinedMainUnderlying).GetProfitLossPrice(ProfitLossPrice.ADF);

                // This zero-width, single-step range is passed as the fifth range argument, so
                // that dimension stays at 0.
                var lEmptyRange = new PayoffRange
                {
                    DefaultValue = 0d,
                    MaxValue = 0d,
                    MinValue = 0d,
                    NumSteps = 1
                };

                List<AnalysisPointData> lPoints = lStrategy.GetParametricPayoff(lUserDefinedUnderlying, secondaryPayoffRange, tertiaryPayoffRange,
                                                                                 gridContext.RiskFreeRange, lEmptyRange, null, null, true);

                // Returning here still runs the finally block, which disposes the copy.
                if (lPoints == null)
                {
                    return null;
                }

                // The result holds references to the current range objects. A later rebuild
                // assigns new objects to the fields and does not change these ones.
                lGridPortfolio = new StrategyEvaluatorSimpleGridExportData
                {
                    CalculatedPoints = lPoints,
                    CalculatedColumnsInput = lColumnsInput,
                    CalculatedRowsInput = lRowsInput,
                    CurrencyFormat = lFormat,
                    PreferredExpiryDateTime = lPreferredExpiryDateTime,
                    UnderlyingRange = lUserDefinedUnderlying,
                    TimeRange = secondaryPayoffRange,
                    VolatilityRange = tertiaryPayoffRange,
                    RiskFreeRange = gridContext.RiskFreeRange,
                    SelectedOutputsOrdered = measureTypes,
                    MontecarloMaxRiskChange = lStrategy.MontecarloMaxRiskChange,
                    MontecarloMaxProfitChange = lStrategy.MontecarloMaxProfitChange,
                    DisplayMontecarloChange = false,
                    IsFX = lStrategy.IsFXStrategy,
                    UnderlyingName = ((Security)lStrategy.UserDefinedMainUnderlying).Name,
                    UnderlyingCurrentPrice = lUnderlyingPrice
                };
            }
            catch (Exception ex)
            {
                // The result is assigned last in the try block, so an exception anywhere in it
                // leaves the return value null.
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                // The null-conditional call covers a copy that was never created or was not a
                // StrategyContext.
                lStrategy?.Dispose();
            }

            return lGridPortfolio;
        }
    }
}
