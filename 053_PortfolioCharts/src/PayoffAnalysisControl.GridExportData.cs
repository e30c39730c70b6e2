/*
 * Builds the data for a grid export of a strategy's payoff, where rows and columns each vary a
 * different input parameter. Callers must supply a non-empty strategy and a portfolio with
 * expiries, and SelectedOption and OptionInput must be set, or the method returns null. It resets
 * four payoff ranges to single-step defaults and then widens the two ranges picked for rows and
 * columns to the evaluated bounds. These ranges are written to chartHost and currentPayoff, so
 * they stay changed after the call. It then evaluates parametric payoff points on a strategy
 * object obtained from s and packages them with the ranges and metadata. Any failed check or
 * caught exception yields null.
 */
using zalneBex;
using galdaLio.Analysis;
using galdaLio.Strategies;
using DataFeed;
using IxroLio.Portfolio.Views;
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using IxroLio.Portfolio.Resources.Controls;

namespace PortfolioCharts
{
	internal sealed partial class PayoffAnalysisControl : System.Windows.Forms.UserControl
	{
		private galdaLio.Analysis.StrategyEvaluatorSimpleGridExportData CreateGridExportData(string m, galdaLio.Strategies.StrategyContext s)
		{
			// The status text is set before any validation, so it is shown even when the method
			// returns null.
			HistogramSettingsView.SetControlText<Control, string>(chartHost.StatusLabel, m, 663, 698);
			// Each guard below returns null without logging; only exceptions are logged.
			if (s == null)
			{
				return null;
			}
			if (Simulation.IsStrategyEmpty<StrategyContext>(s, 267, 324))
			{
				return null;
			}
			if (Portfolio == null || Portfolio.Expiries == null)
			{
				return null;
			}
			if (SelectedOption == null || OptionInput == null)
			{
				return null;
			}

			string currencyFormat = string.Empty;
			var currencyText = Simulation.DecodeText(18, 692730319, m, 3);
			currencyFormat = StateCodeAttribute.FormatText<object, string>(ImportHelper.DecodeText(840861104, 0, null, typeof(PayoffAnalysisControl)), currencyText, 'ɞ', 'ɰ');

			// Ordering ascending and taking the last gives the latest expiry; an empty list yields
			// default(DateTime).
			DateTime preferredExpiryDateTime = Portfolio.Expiries.OrderBy(expiry => expiry).LastOrDefault();

			// These initial values only satisfy definite assignment, because any exception in the
			// try returns null before they are read.
			InputParameterType rowsInputType = InputParameterType.UnderlyingPrice;
			InputParameterType columnsInputType = InputParameterType.AnalisysDate;
			try
			{
				rowsInputType = HedgeSettingsPanel.GetInputParameterType<OptionEvaluatorInput>(SelectedOption, 'Ē', 'ĵ');
				columnsInputType = HedgeSettingsPanel.GetInputParameterType<OptionEvaluatorInput>(OptionInput, 'ͺ', '͝');
				// Rows and columns must vary different parameters; equal types abort the export.
				if (rowsInputType == columnsInputType)
				{
					return null;
				}
				// The first range feeds the rows switch and the second feeds the columns switch
				// below.
				if (!TryEvaluateFirstRange(out double minValue, out double maxValue, out int numSteps))
				{
					return null;
				}
				if (!TryEvaluateSecondRange(out double secondMinValue, out double secondMaxValue, out int secondNumSteps))
				{
					return null;
				}

				DateTime now = PortfolioPanel3.GetTimestamp('Ã', 'Ä');
				double underlyingDefault = 0d;
				double volatilityDefault = 0d;
				double riskFreeDefault = 0d;

				// Each of the four ranges starts at one step, so any parameter not chosen for an
				// axis is evaluated at a single default point.
				PayoffRange underlyingRange = new PayoffRange();
				ItemPickerForm.SetDefaultValue<PayoffRange>(underlyingRange, underlyingDefault, 'ε', 'α');
				PortfolioChartControl.SetPayoffSteps<PayoffRange>(underlyingRange, 1, 89, 94);
				// Only the underlying range is marked as a percentage range here.
				underlyingRange.IsPercentage = true;
				chartHost.PrimaryPayoffRange = underlyingRange;

				PayoffRange timeRange = new PayoffRange();
				// The time range's default is derived from the current timestamp after
				// normalisation.
				DateTime startDate = JsonNetSerializer.NormalizeDate(ref now, 28, 5);
				ItemPickerForm.SetDefaultValue<PayoffRange>(timeRange, ctlCommitmentPieChart.GetDateValue(ref startDate, 'π', 896), 'Ļ', 'Ŀ');
				PortfolioChartControl.SetPayoffSteps<PayoffRange>(timeRange, 1, 56, 63);
				chartHost.SecondaryPayoffRange = timeRange;

				PayoffRange volatilityRange = new PayoffRange();
				ItemPickerForm.SetDefaultValue<PayoffRange>(volatilityRange, volatilityDefault, '̪', '̮');
				PortfolioChartControl.SetPayoffSteps<PayoffRange>(volatilityRange, 1, 683, 684);
				// The volatility range is kept in the currentPayoff field rather than on
				// chartHost, and later steps read it from there.
				currentPayoff = volatilityRange;

				PayoffRange riskFreeRange = new PayoffRange();
				ItemPickerForm.SetDefaultValue<PayoffRange>(riskFreeRange, riskFreeDefault, 'ț', 'ȟ');
				PortfolioChartControl.SetPayoffSteps<PayoffRange>(riskFreeRange, 1, 274, 277);
				chartHost.TertiaryPayoffRange = riskFreeRange;

				// Because the two types differ, the switches write different ranges. For example,
				// rows = Volatility and columns = AnalisysDate put the first bounds on
				// currentPayoff and the second on SecondaryPayoffRange. A type outside these four
				// cases leaves its axis at one step.
				switch (rowsInputType)
				{
					case InputParameterType.UnderlyingPrice:
						PortfolioChartControl.SetPayoffMinValue<PayoffRange>(chartHost.PrimaryPayoffRange, minValue, 973, 'υ');
						ChartPointRangeForm.SetRangeMaximum<PayoffRange>(chartHost.PrimaryPayoffRange, maxValue, 449, 'Ɛ');
						PortfolioChartControl.SetPayoffSteps<PayoffRange>(chartHost.PrimaryPayoffRange, numSteps, 607, 600);
						break;
					case InputParameterType.AnalisysDate:
						PortfolioChartControl.SetPayoffMinValue<PayoffRange>(chartHost.SecondaryPayoffRange, minValue, 711, 'ˏ');
						ChartPointRangeForm.SetRangeMaximum<PayoffRange>(chartHost.SecondaryPayoffRange, maxValue, 350, 'ď');
						PortfolioChartControl.SetPayoffSteps<PayoffRange>(chartHost.SecondaryPayoffRange, numSteps, 235, 236);
						break;
					case InputParameterType.Volatility:
						PortfolioChartControl.SetPayoffMinValue<PayoffRange>(currentPayoff, minValue, 626, 'ɺ');
						ChartPointRangeForm.SetRangeMaximum<PayoffRange>(currentPayoff, maxValue, 586, 'ț');
						PortfolioChartControl.SetPayoffSteps<PayoffRange>(currentPayoff, numSteps, 747, 748);
						break;
					case InputParameterType.RiskFreeRate:
						PortfolioChartControl.SetPayoffMinValue<PayoffRange>(chartHost.TertiaryPayoffRange, minValue, 506, 'ǲ');
						ChartPointRangeForm.SetRangeMaximum<PayoffRange>(chartHost.TertiaryPayoffRange, maxValue, 1022, 'ί');
						PortfolioChartControl.SetPayoffSteps<PayoffRange>(chartHost.TertiaryPayoffRange, numSteps, 981, 978);
						break;
				}

				switch (columnsInputType)
				{
					case InputParameterType.UnderlyingPrice:
						PortfolioChartControl.SetPayoffMinValue<PayoffRange>(chartHost.PrimaryPayoffRange, secondMinValue, 143, '\u0087');
						ChartPointRangeForm.SetRangeMaximum<PayoffRange>(chartHost.PrimaryPayoffRange, secondMaxValue, 867, '̲');
						PortfolioChartControl.SetPayoffSteps<PayoffRange>(chartHost.PrimaryPayoffRange, secondNumSteps, 994, 997);
						break;
					case InputParameterType.AnalisysDate:
						PortfolioChartControl.SetPayoffMinValue<PayoffRange>(chartHost.SecondaryPayoffRange, secondMinValue, 643, 'ʋ');
						ChartPointRangeForm.SetRangeMaximum<PayoffRange>(chartHost.SecondaryPayoffRange, secondMaxValue, 98, '3');
						PortfolioChartControl.SetPayoffSteps<PayoffRange>(chartHost.SecondaryPayoffRange, secondNumSteps, 895, 888);
						break;
					case InputParameterType.Volatility:
						PortfolioChartControl.SetPayoffMinValue<PayoffRange>(currentPayoff, secondMinValue, 1000, 'Ϡ');
						ChartPointRangeForm.SetRangeMaximum<PayoffRange>(currentPayoff, secondMaxValue, 690, 'ˣ');
						PortfolioChartControl.SetPayoffSteps<PayoffRange>(currentPayoff, secondNumSteps, 332, 331);
						break;
					case InputParameterType.RiskFreeRate:
						PortfolioChartControl.SetPayoffMinValue<PayoffRange>(chartHost.TertiaryPayoffRange, secondMinValue, 110, 'f');
						ChartPointRangeForm.SetRangeMaximum<PayoffRange>(chartHost.TertiaryPayoffRange, secondMaxValue, 73, '\u0018');
						PortfolioChartControl.SetPayoffSteps<PayoffRange>(chartHost.TertiaryPayoffRange, secondNumSteps, 957, 954);
						break;
				}
			}
			catch (Exception ex)
			{
				// Failures while reading inputs or ranges are logged and end the export with null.
				ctlViewHistoryMesh.LogError<Exception, Logger>(PortfolioRecord.GetLogger('ˉ', 658), ex, '\u0003', 102);
				return null;
			}

			StrategyEvaluatorSimpleGridExportData exportData = null;
			StrategyContext context = null;
			try
			{
				// The evaluation runs on the object returned here rather than on s, and that
				// object is disposed in the finally block.
				context = HedgeHistoryPanel.CreateStrategyCopy<CancellationTokenSource, StrategyContext>(s, cancelSource, -1, 189, 232) as StrategyContext;
				if (context == null)
				{
					return null;
				}
				if (CastHelper.GetUnderlying<StrategyContext>(context, 84, 82) == null)
				{
					return null;
				}

				// This now refers to the primary range, which the switches may have widened to the
				// evaluated bounds.
				PayoffRange underlyingRange = chartHost.PrimaryPayoffRange;
				OptionEvaluatorInput rowsInput;
				OptionEvaluatorInput columnsInput;

				// When the underlying price is the row axis, a new input mirroring the range's
				// minimum, maximum and step replaces SelectedOption, keeping its IsPercent flag;
				// otherwise SelectedOption is passed through unchanged.
				if (rowsInputType == InputParameterType.UnderlyingPrice)
				{
					OptionEvaluatorInput input = new OptionEvaluatorInput();
					IxroLio.Portfolio.Properties.Resources.SetInputType<OptionEvaluatorInput>(input, InputParameterType.UnderlyingPrice, 313, 315);
					IxroLio.Portfolio.Resources.Import.SetIsPercent<OptionEvaluatorInput>(input, MarkerAttribute.ReadIsPercent<OptionEvaluatorInput>(SelectedOption, 'å', 243), 616, 637);
					PortfolioPanel.SetMinimum<OptionEvaluatorInput>(input, CtlAnalysis.GetRangeMinimum<PayoffRange>(underlyingRange, '\u009E', 'Ì'), '\u0017', 120);
					PayoffSettingsPanel.SetMaximum<OptionEvaluatorInput>(input, SuspendedStrategyPair.GetMaxPayoff<PayoffRange>(underlyingRange, 403, 'Ƃ'), 103, '\u001B');
					input.Step = underlyingRange.Step;
					rowsInput = input;
				}
				else
				{
					rowsInput = SelectedOption;
				}

				// The column axis follows the same rule, copying IsPercent from OptionInput.
				if (columnsInputType == InputParameterType.UnderlyingPrice)
				{
					columnsInput = new OptionEvaluatorInput
					{
						InputParameter = InputParameterType.UnderlyingPrice,
						IsPercent = OptionInput.IsPercent,
						Minimum = underlyingRange.MinValue,
						Maximum = underlyingRange.MaxValue,
						Step = underlyingRange.Step
					};
				}
				else
				{
					columnsInput = OptionInput;
				}

				// The last price is captured so the export can report the underlying's current
				// value.
				double underlyingPrice = context.UserDefinedMainUnderlying.GetProfitLossPrice(ProfitLossPrice.Last);
				// The fifth range argument is held at zero with one step, so it adds no variation
				// to the grid.
				PayoffRange emptyRange = new PayoffRange
				{
					DefaultValue = 0d,
					MaxValue = 0d,
					MinValue = 0d,
					NumSteps = 1
				};

				// A null result aborts the export; the finally block still disposes the context.
				var points = context.GetParametricPayoff(underlyingRange, chartHost.SecondaryPayoffRange, currentPayoff, chartHost.TertiaryPayoffRange, emptyRange, null, null, true);
				if (points == null)
				{
					return null;
				}

				// Every range is taken after the switches ran, so the export describes exactly the
				// grid that was evaluated. Monte Carlo changes are copied but flagged as not
				// displayed.
				exportData = new StrategyEvaluatorSimpleGridExportData
				{
					CalculatedPoints = points,
					CalculatedColumnsInput = columnsInput,
					CalculatedRowsInput = rowsInput,
					CurrencyFormat = currencyFormat,
					PreferredExpiryDateTime = preferredExpiryDateTime,
					UnderlyingRange = underlyingRange,
					TimeRange = chartHost.SecondaryPayoffRange,
					VolatilityRange = currentPayoff,
					RiskFreeRange = chartHost.TertiaryPayoffRange,
					SelectedOutputsOrdered = MeasureTypes,
					MontecarloMaxRiskChange = context.MontecarloMaxRiskChange,
					MontecarloMaxProfitChange = context.MontecarloMaxProfitChange,
					DisplayMontecarloChange = false,
					IsFX = context.IsFXStrategy,
					UnderlyingName = context.UserDefinedMainUnderlying.Name,
					UnderlyingCurrentPrice = underlyingPrice
				};
			}
			catch (Exception ex)
			{
				// This handler logs without returning early. If the exception comes before the
				// assignment above completes, exportData is still null.
				Logger.Iceberg.Error(ex);
			}
			finally
			{
				// The null-conditional call is needed because the copy step may have failed or
				// returned nothing.
				context?.Dispose();
			}
			return exportData;
		}
	}
}
