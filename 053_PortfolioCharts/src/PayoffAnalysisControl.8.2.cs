/*
 * Builds the export payload for a two-dimensional profit-and-loss grid, where the rows and the
 * columns each vary one strategy input: price, expiry time, volatility or risk-free rate. The
 * method first checks the context, the output options and both input selectors, and it picks the
 * latest configured expiry as the preferred one. It then resets all four shared payoff ranges in
 * settings to single-step values and overwrites only the two ranges chosen for the rows and
 * columns. A temporary analysis context is then created from the caller's context and evaluated
 * over those ranges, and it is disposed whenever it was created. Any failed check or caught
 * exception returns null instead of partial data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using zalneBex;
using galdaLio;
using DataFeed;
using galdaLio.Strategies;
using IxroLio.Portfolio.Resources.Controls;

namespace PortfolioCharts
{
    internal sealed partial class PayoffAnalysisControl : UserControl
    {


        #region Profit loss results parameters - simple matrix


        /// <summary>
        /// Exports simple matrix grid data using the current analysis settings.
        /// </summary>
        /// <param name="statusText">Text shown in the status label.</param>
        /// <param name="context">The strategy context that will be used to calculate the grid.</param>
        /// <returns>A populated <see cref="StrategyEvaluatorSimpleGridExportData"/> instance or <c>null</c> if something went wrong.</returns>
        private StrategyEvaluatorSimpleGridExportData SimpleGridExportData(string statusText, StrategyContext context)
        {
            // show the status
            statusLabel.Text = statusText;

            // validate the available context
            if (context == null)
            {
                // There is no strategy to evaluate. The status label was already set above, so its
                // text stays visible after this early exit.
                return null;
            }

            // validate the parameter capabilities
            if (context.IsExpiryCompound())
            {
                // No grid is produced for a compound-expiry context, and returning here leaves
                // settings unchanged.
                return null;
            }

            // Both the output options and their expiry list are needed to pick the preferred
            // expiry, so if either is null the export ends.
            if (settings.OutputOptions == null)
            {
                return null;
            }

            if (settings.OutputOptions.Expiries == null)
            {
                return null;
            }

            // validate the rows/columns inputs
            if (ActiveOptionInput == null)
            {
                // ActiveOptionInput drives the rows and OptionInput drives the columns. Both must
                // be present before their parameter types are read inside the try block.
                return null;
            }

            if (OptionInput == null)
            {
                return null;
            }

            // currency format
            string currencyFormat = string.Concat(PortfolioChartControl2.DecodeText(6, 975719518, null), ctlCommitmentPieChart.DecodeString(1864660512, 5, null));

            // var to represent preferred expiry date time
            DateTime preferredExpiryDateTime = settings.OutputOptions.Expiries.OrderBy(x => x).LastOrDefault();

            // define the grid input dimensions
            InputParameterType columnsInputParameterType = InputParameterType.ExpiryDateTime;
            // These defaults are placeholders. Both values are replaced from the selectors before
            // any use.
            InputParameterType rowsInputParameterType = InputParameterType.Price;

            try
            {
                rowsInputParameterType = ActiveOptionInput.InputParameter;
                columnsInputParameterType = OptionInput.InputParameter;

                // rows and columns must use different parameters
                if (rowsInputParameterType == columnsInputParameterType)
                {
                    // If both axes used the same parameter, RangeOf would return the same range
                    // object for each. The column assignment would then overwrite the row bounds.
                    return null;
                }

                // read the rows bounds
                if (!TryGetLowerBounds(out double rowsMin, out double rowsMax, out int rowsSteps))
                {
                    // TryGetLowerBounds supplies the row minimum, maximum and step count. A false
                    // result ends the export before settings are changed.
                    return null;
                }

                // read the columns bounds
                if (!TryGetUpperBounds(out double columnsMin, out double columnsMax, out int columnsSteps))
                {
                    // TryGetUpperBounds supplies the column bounds in the same way, again before
                    // any range in settings is reset.
                    return null;
                }

                // reset the ranges to single values
                settings.UnderlyingRange = new PayoffRange() { MaxValue = 0d, NumSteps = 1, IsPercentage = true };
                // Every range is collapsed to one step, so each parameter that is not on an axis
                // contributes a single fixed value. The single time value is today's date as an
                // OLE Automation date, and the underlying range is marked as a percentage.
                settings.TimeRange = new PayoffRange() { MaxValue = DateTime.Now.Date.ToOADate(), NumSteps = 1 };
                settings.VolatilityRange = new PayoffRange() { MaxValue = 0d, NumSteps = 1 };
                settings.RiskFreeRange = new PayoffRange() { MaxValue = 0d, NumSteps = 1 };

                // Maps an axis parameter to the settings range it controls. Any other parameter
                // type returns null, so that axis's bounds are applied nowhere. For example, with
                // Price rows and ExpiryDateTime columns, the row bounds go into UnderlyingRange
                // and the column bounds into TimeRange, while VolatilityRange and RiskFreeRange
                // keep MaxValue 0 and one step.
                PayoffRange RangeOf(InputParameterType parameterType)
                {
                    switch (parameterType)
                    {
                        case InputParameterType.Price:
                            return settings.UnderlyingRange;
                        case InputParameterType.ExpiryDateTime:
                            return settings.TimeRange;
                        case InputParameterType.Volatility:
                            return settings.VolatilityRange;
                        case InputParameterType.RiskFreeRate:
                            return settings.RiskFreeRange;
                        default:
                            return null;
                    }
                }

                // resolve rows configuration
                PayoffRange rowsRange = RangeOf(rowsInputParameterType);
                // RangeOf returns the object held in settings, so these assignments change
                // settings directly.
                if (rowsRange != null)
                {
                    rowsRange.MinValue = rowsMin;
                    rowsRange.MaxValue = rowsMax;
                    rowsRange.NumSteps = rowsSteps;
                }

                // resolve columns configuration
                PayoffRange columnsRange = RangeOf(columnsInputParameterType);
                if (columnsRange != null)
                {
                    columnsRange.MinValue = columnsMin;
                    columnsRange.MaxValue = columnsMax;
                    columnsRange.NumSteps = columnsSteps;
                }
            }
            catch (Exception ex)
            {
                // Ranges that were reset before the exception stay reset in settings, and the
                // caller only receives null.
                Logger.Iceberg.Error(ex);
                return null;
            }

            // results variable
            StrategyEvaluatorSimpleGridExportData storageResults = null;

            // attempt to build a scenario context
            StrategyContext data = null;
            try
            {
                // Evaluation runs on a separate context built from the caller's context, sharing
                // the cancellation source in settings. The finally block disposes it, and it also
                // runs on the early returns below.
                data = PortfolioAnalysisControl.CreateAnalysisContext(context, settings.CancellationSource, -1);

                // validate the context is available
                if (data == null)
                {
                    return null;
                }

                // validate the strategy
                if (data.FlattenSimulationStrategy() == null)
                {
                    // A null flattened strategy leaves nothing to evaluate.
                    return null;
                }

                // The range is read after the reset and the axis assignment. When Price is one of
                // the axes, it therefore carries that axis's bounds, with Step taken from the
                // range rather than from the selector.
                PayoffRange underlyingRange = settings.UnderlyingRange;
                // A Price axis is described by a new input built from the underlying range, which
                // copies only the percent flag from its selector. Any other parameter passes the
                // selector object itself.
                object rowsBinded = null;
                object columnsBinded = null;

                // resolve rows input
                if (rowsInputParameterType == InputParameterType.Price)
                {
                    // bind the rows input data
                    rowsBinded = new OptionEvaluatorInput()
                    {
                        InputParameter = InputParameterType.Price,
                        IsPercent = ActiveOptionInput.IsPercent,
                        Minimum = underlyingRange.MinValue,
                        Maximum = underlyingRange.MaxValue,
                        Step = underlyingRange.Step
                    };
                }
                else
                {
                    rowsBinded = ActiveOptionInput;
                }

                // resolve columns input
                if (columnsInputParameterType == InputParameterType.Price)
                {
                    // bind the columns input data
                    columnsBinded = new OptionEvaluatorInput()
                    {
                        InputParameter = InputParameterType.Price,
                        IsPercent = OptionInput.IsPercent,
                        Minimum = underlyingRange.MinValue,
                        Maximum = underlyingRange.MaxValue,
                        Step = underlyingRange.Step
                    };
                }
                else
                {
                    columnsBinded = OptionInput;
                }

                // get the underlying price
                double underlyingPrice = (data.UserDefinedMainUnderlying as Security).GetProfitLossPrice(ProfitLossPrice.Ask);

                // store the evaluation result
                var gridEvaluationOutPut = data.GetParametricPayoff(
                    underlyingRange,
                    settings.TimeRange,
                    settings.VolatilityRange,
                    settings.RiskFreeRange,
                    new PayoffRange() { DefaultValue = 0, MaxValue = 0, MinValue = 0, NumSteps = 1 },
                    null,
                    null,
                    true);

                // validate the results
                if (!(gridEvaluationOutPut is List<AnalysisPointData> calculatedPoints))
                {
                    // Only a List of AnalysisPointData is accepted. Any other result, including
                    // null, ends the export with null.
                    return null;
                }

                // return prepared results
                storageResults = new StrategyEvaluatorSimpleGridExportData()
                {
                    CalculatedPoints = calculatedPoints,
                    CalculatedColumnsInput = columnsBinded as OptionEvaluatorInput,
                    CalculatedRowsInput = rowsBinded as OptionEvaluatorInput,
                    CurrencyFormat = currencyFormat,
                    PreferredExpiryDateTime = preferredExpiryDateTime,
                    UnderlyingRange = underlyingRange,
                    TimeRange = settings.TimeRange,
                    VolatilityRange = settings.VolatilityRange,
                    RiskFreeRange = settings.RiskFreeRange,
                    SelectedOutputsOrdered = measureTypes,
                    MontecarloMaxRiskChange = data.MontecarloMaxRiskChange,
                    MontecarloMaxProfitChange = data.MontecarloMaxProfitChange,
                    DisplayMontecarloChange = false,
                    IsFX = data.IsFXStrategy,
                    UnderlyingName = (data.UserDefinedMainUnderlying as Security).Name,
                    UnderlyingCurrentPrice = underlyingPrice
                };
            }
            catch (Exception ex)
            {
                // An exception while evaluating or assembling the payload is logged, and null is
                // returned, so a half-built result is never handed back.
                Logger.Iceberg.Error(ex);
                return null;
            }
            finally
            {
                // kill the context
                data?.Dispose();
                data = null;
            }

            // deliver the export data
            return storageResults;
        }


        #endregion
    }
}
