/*
 * Builds the data for exporting a payoff grid whose rows and columns are two different input
 * parameters. It checks the context, the portfolio and the two selected inputs, then resets four
 * payoff ranges and points the row and column step ranges at the two ranges their parameters
 * select. It then evaluates a parametric payoff on a disposable copy of the strategy context and
 * packages the points with the ranges and underlying details. The three ranges on chartHost and
 * the currentPayoff field are overwritten by each call and stay set afterwards, and any failed
 * check or caught error yields null.
 */
using System;
using System.Collections.Generic;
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
        #region Private methods
        private StrategyEvaluatorSimpleGridExportData BuildGridExportData(string message, StrategyContext context)
        {
            // The status text is set before any check, so the message shows even when the method
            // later returns null.
            chartHost.StatusLabel.Text = message;

            if (context == null) return null;
            if (context.UserDefinedMainUnderlying == null) return null;
            if (chartHost.Portfolio == null) return null;
            if (chartHost.Portfolio.Expiries == null) return null;
            if (SelectedOption == null) return null;
            if (OptionInput == null) return null;

            string currencyFormat = string.Format(BloombergSecurityImporter.DecodeString('_', 790972886, null, 1), ctlGreeksHistogram.DecodeString(16, 0, 456480157) as string);

            // The latest portfolio expiry becomes the preferred expiry; an empty expiry list gives
            // default(DateTime).
            DateTime selectedExpiry = chartHost.Portfolio.Expiries.OrderBy(e => e).LastOrDefault();

            InputParameterType rowInput = InputParameterType.UnderlyingPrice;
            InputParameterType columnInput = InputParameterType.AnalisysDate;

            try
            {
                rowInput = SelectedOption.InputParameter;
                columnInput = OptionInput.InputParameter;

                // Row and column must be different parameters, because both would otherwise write
                // into the same range and the grid would have only one axis.
                if (rowInput == columnInput) return null;

                // Failing to read either the row or the column steps ends the call with null
                // before any range is touched.
                if (!TryGetCurrentSteps(out double minU, out double maxU, out int uSteps)) return null;
                if (!TryGetAlternateSteps(out double minT, out double maxT, out int tSteps)) return null;

                DateTime now = DateTime.Now;

                // All four ranges are reset to a single step at a default value, so the two
                // parameters that are not on an axis stay fixed: zero for price, volatility and
                // rate, and today's date as an OLE Automation date for time.
                chartHost.PrimaryPayoffRange = new PayoffRange()
                {
                    DefaultValue = 0d,
                    NumSteps = 1,
                    IsPercentage = true
                };
                chartHost.SecondaryPayoffRange = new PayoffRange()
                {
                    DefaultValue = now.Date.ToOADate(),
                    NumSteps = 1
                };
                currentPayoff = new PayoffRange()
                {
                    DefaultValue = 0d,
                    NumSteps = 1
                };
                chartHost.TertiaryPayoffRange = new PayoffRange()
                {
                    DefaultValue = 0d,
                    NumSteps = 1
                };

                // Row values go into the range matching the row parameter. For example, with row
                // UnderlyingPrice and column Volatility, PrimaryPayoffRange takes minU, maxU and
                // uSteps, currentPayoff takes minT, maxT and tSteps, and time and rate stay at one
                // step each. A parameter outside these four cases leaves every range at its
                // default.
                switch (rowInput)
                {
                    case InputParameterType.UnderlyingPrice:
                        chartHost.PrimaryPayoffRange.MinValue = minU;
                        chartHost.PrimaryPayoffRange.MaxValue = maxU;
                        chartHost.PrimaryPayoffRange.NumSteps = uSteps;
                        break;
                    case InputParameterType.AnalisysDate:
                        chartHost.SecondaryPayoffRange.MinValue = minU;
                        chartHost.SecondaryPayoffRange.MaxValue = maxU;
                        chartHost.SecondaryPayoffRange.NumSteps = uSteps;
                        break;
                    case InputParameterType.Volatility:
                        currentPayoff.MinValue = minU;
                        currentPayoff.MaxValue = maxU;
                        currentPayoff.NumSteps = uSteps;
                        break;
                    case InputParameterType.RiskFreeRate:
                        chartHost.TertiaryPayoffRange.MinValue = minU;
                        chartHost.TertiaryPayoffRange.MaxValue = maxU;
                        chartHost.TertiaryPayoffRange.NumSteps = uSteps;
                        break;
                }

                // Column values are applied the same way, into the range picked by the column
                // parameter.
                switch (columnInput)
                {
                    case InputParameterType.UnderlyingPrice:
                        chartHost.PrimaryPayoffRange.MinValue = minT;
                        chartHost.PrimaryPayoffRange.MaxValue = maxT;
                        chartHost.PrimaryPayoffRange.NumSteps = tSteps;
                        break;
                    case InputParameterType.AnalisysDate:
                        chartHost.SecondaryPayoffRange.MinValue = minT;
                        chartHost.SecondaryPayoffRange.MaxValue = maxT;
                        chartHost.SecondaryPayoffRange.NumSteps = tSteps;
                        break;
                    case InputParameterType.Volatility:
                        currentPayoff.MinValue = minT;
                        currentPayoff.MaxValue = maxT;
                        currentPayoff.NumSteps = tSteps;
                        break;
                    case InputParameterType.RiskFreeRate:
                        chartHost.TertiaryPayoffRange.MinValue = minT;
                        chartHost.TertiaryPayoffRange.MaxValue = maxT;
                        chartHost.TertiaryPayoffRange.NumSteps = tSteps;
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
                return null;
            }

            StrategyEvaluatorSimpleGridExportData gridExportData = null;
            StrategyContext analysisContext = null;

            try
            {
                // Evaluation runs on a copy made for analysis, so the caller's context is left
                // unchanged, and the finally block disposes only this copy.
                analysisContext = HedgeSettingsForm.CopyForAnalysis(context, cancelSource, -1, '\u02AA', '\u02A1') as StrategyContext;
                if (analysisContext == null) return null;
                if (analysisContext.UserDefinedMainUnderlying == null) return null;

                // previewRange is the same object as chartHost.PrimaryPayoffRange, so it holds the
                // underlying price axis whether price is the row or the column.
                PayoffRange previewRange = chartHost.PrimaryPayoffRange;
                OptionEvaluatorInput rowOptionEvaluatorInput = null;
                OptionEvaluatorInput columnsOptionEvaluatorInput = null;

                // For underlying price, a fresh input is built from the resolved range, so the
                // exported Minimum, Maximum and Step match what was evaluated. Other parameters
                // reuse the selected input as it is.
                if (rowInput == InputParameterType.UnderlyingPrice)
                {
                    rowOptionEvaluatorInput = new OptionEvaluatorInput()
                    {
                        InputParameter = InputParameterType.UnderlyingPrice,
                        IsPercent = SelectedOption.IsPercent,
                        Minimum = previewRange.MinValue,
                        Maximum = previewRange.MaxValue,
                        Step = previewRange.Step
                    };
                }
                else
                {
                    rowOptionEvaluatorInput = SelectedOption;
                }

                if (columnInput == InputParameterType.UnderlyingPrice)
                {
                    columnsOptionEvaluatorInput = new OptionEvaluatorInput()
                    {
                        InputParameter = InputParameterType.UnderlyingPrice,
                        IsPercent = OptionInput.IsPercent,
                        Minimum = previewRange.MinValue,
                        Maximum = previewRange.MaxValue,
                        Step = previewRange.Step
                    };
                }
                else
                {
                    columnsOptionEvaluatorInput = OptionInput;
                }

                double currentPrice = analysisContext.UserDefinedMainUnderlying.GetProfitLossPrice(ProfitLossPrice.Last);
                // The fifth range is held at zero with one step, so that dimension adds no extra
                // points to the grid.
                PayoffRange fixedRange = new PayoffRange()
                {
                    DefaultValue = 0d,
                    MaxValue = 0d,
                    MinValue = 0d,
                    NumSteps = 1
                };

                // The four ranges are passed in the order price, time, volatility, risk-free rate.
                // The one-step ranges collapse the result to the two chosen axes.
                var gridResult = analysisContext.GetParametricPayoff(previewRange, chartHost.SecondaryPayoffRange, currentPayoff, chartHost.TertiaryPayoffRange, fixedRange, null, null, true);

                // Any result other than a list of analysis points is treated as no data; the
                // finally block still disposes the copy.
                if (!(gridResult is List<AnalysisPointData>)) return null;

                // The export keeps both the computed points and the ranges that produced them, so
                // a reader of the export can map each point back to its row and column values.
                gridExportData = new StrategyEvaluatorSimpleGridExportData()
                {
                    CalculatedPoints = (List<AnalysisPointData>)gridResult,
                    CalculatedColumnsInput = columnsOptionEvaluatorInput,
                    CalculatedRowsInput = rowOptionEvaluatorInput,
                    CurrencyFormat = currencyFormat,
                    PreferredExpiryDateTime = selectedExpiry,
                    UnderlyingRange = previewRange,
                    TimeRange = chartHost.SecondaryPayoffRange,
                    VolatilityRange = currentPayoff,
                    RiskFreeRange = chartHost.TertiaryPayoffRange,
                    SelectedOutputsOrdered = chartHost.MeasureTypes,
                    MontecarloMaxRiskChange = analysisContext.MontecarloMaxRiskChange,
                    MontecarloMaxProfitChange = analysisContext.MontecarloMaxProfitChange,
                    DisplayMontecarloChange = false,
                    IsFX = analysisContext.IsFXStrategy,
                    UnderlyingName = analysisContext.UserDefinedMainUnderlying.Name,
                    UnderlyingCurrentPrice = currentPrice
                };
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed. gridExportData is only assigned after every
                // step succeeds, so the method returns null in this case.
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                // The copy is disposed on every path, including the early returns inside the try
                // block.
                if (analysisContext is StrategyContext ctx)
                {
                    ctx.Dispose();
                }
            }

            // This is either the completed export or null if evaluation or packaging failed.
            return gridExportData;
        }
        #endregion
    }
}
