/*
 * Runs one payoff analysis pass over a set of named strategies and folds their results into a
 * single reference curve. A temporary base strategy, built on a clone of the first context's
 * underlying, produces the reference points in Results.points; these are processed in parallel and
 * sorted by five keys. Each remaining non-synthetic context is then copied and given a primary
 * range, which may be rescaled by a delta ratio or a correlation. The copy is evaluated over that
 * range, sorted the same way, and stored in Results.pointsBySeries, while its inputs and range are
 * recorded on Owner. Unless a failure or cancellation ends the run first, every stored series of
 * matching length is then added point by point into the reference points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using zalneBex;
using galdaLio;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Views;

namespace PortfolioCharts
{
  using galdaLio.Analysis;
  internal sealed partial class PayoffAnalysisControl : UserControl
  {
    internal sealed partial class AnalysisState
    {
      internal void Execute()
      {
        // Becomes true when the base strategy yields no points or any strategy copy throws, and a
        // true value makes Execute return before any summing happens.
        bool status = false;
        // Built once and passed as the fifth range argument to every GetParametricPayoff call, for
        // the base strategy and for each copy.
        PayoffRange emptyRange = new PayoffRange();
        ItemPickerForm.SetDefaultValue<PayoffRange>(emptyRange, 0d, '\u0090', '\u0094');
        ChartPointRangeForm.SetRangeMaximum<PayoffRange>(emptyRange, 0d, 208, '\u0081');
        PortfolioChartControl.SetPayoffMinValue<PayoffRange>(emptyRange, 0d, 116, '|');
        PortfolioChartControl.SetPayoffSteps<PayoffRange>(emptyRange, 1, 325, 322);
        // Any exception while building or evaluating the base strategy is swallowed by the empty
        // catch, and the point check after it then ends the run when nothing was produced.
        try
        {
          // The base strategy is a fresh context rather than one of Contexts, and the two helper
          // calls below act on it and its settings before it gets an underlying.
          StrategyContext baseStrategy = new StrategyContext();
          PortfolioHistoryForm.SetTemporary<StrategyContext>(baseStrategy, true, 859, 825);
          PortfolioWorkspaceControl.SetWhatIf<StrategySettings>(PayoffSettingsPanel.GetStrategySettings<StrategyContext>(baseStrategy, 697, 'ˉ'), true, 56, 50);
          // With no contexts, the base strategy never gets an underlying and Results.points is
          // left as it was, so the check after the try decides whether the run goes on.
          if (Contexts.Count > 0)
          {
            // Only the first selected context supplies the underlying here; the other contexts
            // contribute later through their own copies.
            StrategyContext firstStrategy = Contexts.Select(DelegateCache.Instance.SelectContext).FirstOrDefault();
            Underlying underlying = firstStrategy == null ? null : CastHelper.GetUnderlying<StrategyContext>(firstStrategy, 920, 925);
            if (underlying != null)
            {
              // When the clone is null, no security is added, but the calculation and payoff below
              // still run on the base strategy.
              Underlying underlyingCopy = GallalorImportPhysical.CloneUnderlying<Underlying>(underlying, true, true, true, 395, 'Ǚ');
              if (underlyingCopy != null)
              {
                ctlViewHistoryMesh.TryAddSecurity<Security, StrategyContext>(baseStrategy, underlyingCopy, 506, 'Ƈ');
              }
              GreeksSettingsControl.RunCalculation<StrategyContext>(baseStrategy, PortfolioPanel3.GetTimestamp('ͥ', '͢'), default(StrategyCalculationMode), 25, 71);
              List<AnalysisPointData> basePoints = baseStrategy.GetParametricPayoff(Owner.chartHost.PrimaryPayoffRange, Owner.chartHost.SecondaryPayoffRange, Owner.currentPayoff, Owner.chartHost.TertiaryPayoffRange, emptyRange, Owner.cancelSource, null, true);
              if (basePoints != null && basePoints.Count > 0)
              {
                // ProcessPoint runs on several threads in no fixed order, so the sort that follows
                // is what fixes the final order of the points.
                Parallel.ForEach(basePoints, DelegateCache.Instance.ProcessPoint);
                // Points are ordered by margin, then hedge cost, delta, gamma and vega, and each
                // strategy list is later sorted with the same keys so that index i lines up with
                // Results.points[i] when summing.
                Results.points = basePoints
                  .OrderBy(DelegateCache.Instance.ComputeMargin)
                  .ThenBy(DelegateCache.Instance.ComputeHedgeCost)
                  .ThenBy(DelegateCache.Instance.ComputeDelta)
                  .ThenBy(DelegateCache.Instance.ComputeGamma)
                  .ThenBy(DelegateCache.Instance.ComputeVega)
                  .ToList();
              }
            }
          }
          PortfolioPanel3.DisposeContext<StrategyContext>(baseStrategy, 768, 772);
        }
        catch
        {
        }

        // A null or empty reference list, for example from no contexts or a swallowed exception,
        // ends the run here.
        if (Results.points == null || Results.points.Count < 1)
        {
          status = true;
        }
        if (status || PortfolioSimulationWizard.IsCancelled<CancellationTokenSource>(Owner.cancelSource, 964, 'υ'))
        {
          return;
        }

        foreach (KeyValuePair<string, StrategyContext> item in Contexts)
        {
          if (item.Value == null || IxroLio.Portfolio.Resources.Controls.Simulation.IsValueSynthetic<StrategyContext>(item.Value, 640, 719))
          {
            continue;
          }
          StrategyContext strategy = null;
          try
          {
            // The copy belongs to this iteration, and the finally block disposes it whether the
            // iteration continues, breaks or throws; the originals in Contexts are never disposed
            // here.
            strategy = HedgeHistoryPanel.CreateStrategyCopy<CancellationTokenSource, StrategyContext>(item.Value, Owner.cancelSource, -1, 1023, 938) as StrategyContext;
            if (strategy == null || CastHelper.GetUnderlying<StrategyContext>(strategy, 89, 95) == null)
            {
              continue;
            }
            // Cancellation is checked only after the copy exists, and the break still passes
            // through finally, so that copy is disposed.
            if (PortfolioSimulationWizard.IsCancelled<CancellationTokenSource>(Owner.cancelSource, 421, 'Ƥ'))
            {
              break;
            }

            // With neither flag set, the strategy is evaluated over exactly the same primary range
            // as the base strategy.
            PayoffRange strategyRange = Owner.chartHost.PrimaryPayoffRange;
            if (MarkerAttribute.ReadBondsDeltaFlag<PortfolioData>(Owner.Portfolio, 1001, 'ϻ'))
            {
              double deltaRatio = SecurityAdjuster.ComputeDeltaRatio<Underlying>(CastHelper.GetUnderlying<StrategyContext>(strategy, 133, 131), 'Œ', 'ŧ');
              // The range is scaled only when CheckPrice accepts the ratio; otherwise the unscaled
              // primary range stays.
              if (JsonNetSerializer.CheckPrice(deltaRatio, 511, 471))
              {
                strategyRange = ScaleRange(deltaRatio, Owner.chartHost.PrimaryPayoffRange);
              }
            }
            // When both flags are set, this correlation range replaces the delta-scaled range,
            // because both start from Owner.chartHost.PrimaryPayoffRange.
            if (ChartPointRangeForm.IsCorrelatedPortfolio<PortfolioData>(Owner.Portfolio, 765, 688))
            {
              double correlation = PortfolioRecord.GetCorrelation<PortfolioData, string>(Owner.Portfolio, PortfolioHistoryForm.GetSecurityName<Security>(CastHelper.GetUnderlying<StrategyContext>(strategy, 574, 568), 527, 553), 705, 'ʄ');
              // The check runs on a transformed correlation, but ScaleRange receives the raw
              // correlation value.
              if (JsonNetSerializer.CheckPrice(PortfolioPanel.ApplyMathFunction(correlation, 'h', 15), 209, 249))
              {
                strategyRange = ScaleRange(correlation, Owner.chartHost.PrimaryPayoffRange);
              }
            }

            OptionEvaluatorInput primaryInput;
            // A new input is built from strategyRange only when Results.primaryInput equals the
            // default InputParameterType; otherwise the one Owner.SelectedOption instance is
            // reused for every strategy.
            if (Results.primaryInput == default(InputParameterType))
            {
              primaryInput = new OptionEvaluatorInput();
              IxroLio.Portfolio.Properties.Resources.SetInputType<OptionEvaluatorInput>(primaryInput, default(InputParameterType), 945, 947);
              IxroLio.Portfolio.Resources.Import.SetIsPercent<OptionEvaluatorInput>(primaryInput, MarkerAttribute.ReadIsPercent<OptionEvaluatorInput>(Owner.SelectedOption, 'Ή', 927), 672, 693);
              PortfolioPanel.SetMinimum<OptionEvaluatorInput>(primaryInput, IxroLio.Portfolio.Resources.Controls.CtlAnalysis.GetRangeMinimum<PayoffRange>(strategyRange, 'ƣ', 'Ǳ'), 'κ', 981);
              PayoffSettingsPanel.SetMaximum<OptionEvaluatorInput>(primaryInput, SuspendedStrategyPair.GetMaxPayoff<PayoffRange>(strategyRange, 778, '̛'), 600, 'Ȥ');
              PortfolioChartControl.SetOptionStep<OptionEvaluatorInput>(primaryInput, PortfolioExposureSettingsControl.GetPayoffStep<PayoffRange>(strategyRange, 638, 608), 788, 887);
            }
            else
            {
              primaryInput = Owner.SelectedOption;
            }

            OptionEvaluatorInput secondaryInput;
            // Same rule as the primary input, using Owner.OptionInput as the shared fallback and
            // the same strategyRange for its bounds.
            if (Results.secondaryInput == default(InputParameterType))
            {
              secondaryInput = new OptionEvaluatorInput();
              IxroLio.Portfolio.Properties.Resources.SetInputType<OptionEvaluatorInput>(secondaryInput, default(InputParameterType), 473, 475);
              IxroLio.Portfolio.Resources.Import.SetIsPercent<OptionEvaluatorInput>(secondaryInput, MarkerAttribute.ReadIsPercent<OptionEvaluatorInput>(Owner.OptionInput, '\u008D', 155), 10, 31);
              PortfolioPanel.SetMinimum<OptionEvaluatorInput>(secondaryInput, IxroLio.Portfolio.Resources.Controls.CtlAnalysis.GetRangeMinimum<PayoffRange>(strategyRange, 'ȣ', 'ɱ'), '¥', 202);
              PayoffSettingsPanel.SetMaximum<OptionEvaluatorInput>(secondaryInput, SuspendedStrategyPair.GetMaxPayoff<PayoffRange>(strategyRange, 984, 'ω'), 465, 'ƭ');
              PortfolioChartControl.SetOptionStep<OptionEvaluatorInput>(secondaryInput, PortfolioExposureSettingsControl.GetPayoffStep<PayoffRange>(strategyRange, 768, 798), 809, 842);
            }
            else
            {
              secondaryInput = Owner.OptionInput;
            }

            // These entries are recorded before the payoff is computed, so they remain even when
            // the strategy's points are rejected below or an exception follows.
            Owner.optionInputsByName.Add(item.Key, primaryInput);
            Owner.optionInputCache.Add(item.Key, secondaryInput);
            Owner.payoffRanges.Add(item.Key, strategyRange);

            List<AnalysisPointData> strategyPoints = strategy.GetParametricPayoff(strategyRange, Owner.chartHost.SecondaryPayoffRange, Owner.currentPayoff, Owner.chartHost.TertiaryPayoffRange, emptyRange, Owner.cancelSource, null, true);
            // A series is kept only when its count matches the reference; for example, 41 points
            // against 40 reference points are dropped quietly, without setting status.
            if (strategyPoints != null && strategyPoints.Count == Results.points.Count)
            {
              // The bond ratio is recomputed and applied to the evaluated points, separately from
              // the earlier range scaling.
              if (MarkerAttribute.ReadBondsDeltaFlag<PortfolioData>(Owner.Portfolio, 530, 'Ȁ'))
              {
                double bondRatio = SecurityAdjuster.ComputeDeltaRatio<Underlying>(CastHelper.GetUnderlying<StrategyContext>(strategy, 241, 247), 'ɸ', 'ɍ');
                if (JsonNetSerializer.CheckPrice(bondRatio, 641, 681))
                {
                  AnalysisPointData.ApplyBondRatio(strategyPoints, bondRatio);
                }
              }
              strategyPoints = strategyPoints
                .OrderBy(DelegateCache.Instance.ComputeMargin)
                .ThenBy(DelegateCache.Instance.ComputeHedgeCost)
                .ThenBy(DelegateCache.Instance.ComputeDelta)
                .ThenBy(DelegateCache.Instance.ComputeGamma)
                .ThenBy(DelegateCache.Instance.ComputeVega)
                .ToList();
              Results.pointsBySeries.Add(item.Key, strategyPoints);
            }
            // Reached for each strategy that got this far, including those whose points were
            // dropped; skipped, broken and failed iterations never call it.
            Completed();
          }
          catch (Exception ex)
          {
            // A single failure is logged and sets status, but the loop carries on with the
            // remaining strategies, whose results are still discarded at the end.
            Logger.Iceberg.Error(ex);
            status = true;
          }
          finally
          {
            if (strategy != null)
            {
              strategy.Dispose();
            }
            strategy = null;
          }
        }

        // Any strategy failure drops Results.points, whose reference curve holds only cleared
        // points; cancellation leaves it holding only that curve.
        if (status || Owner.cancelSource.IsCancellationRequested)
        {
          if (status)
          {
            Results.points = null;
          }
          return;
        }

        foreach (KeyValuePair<string, List<AnalysisPointData>> series in Results.pointsBySeries)
        {
          List<AnalysisPointData> seriesPoints = series.Value;
          // Guards the index-wise access below so that a shorter or longer series can never read
          // past either list.
          if (seriesPoints == null || seriesPoints.Count != Results.points.Count)
          {
            continue;
          }
          // Cancelling mid-summation leaves the series processed so far already added into
          // Results.points.
          if (Owner.cancelSource.IsCancellationRequested)
          {
            break;
          }
          for (int i = 0; i < Results.points.Count; i++)
          {
            AnalysisPointData total = Results.points[i];
            AnalysisPointData value = seriesPoints[i];
            if (total != null && value != null)
            {
              // SumResultsWith changes the reference point in place, so Results.points ends up
              // holding the combined totals of the base curve and every matching series.
              total.SumResultsWith(value);
            }
          }
        }
      }
    }
  }
}
