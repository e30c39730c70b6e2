/*
 * Builds a chart payoff grid from a set of strategies. A base context, given a copy of the first
 * strategy's underlying, yields a sorted point grid. Each strategy is then priced with the same
 * range object, sorted the same way and added into that grid point by point. RunSimulation fills
 * ResultHolder.Points, and NotifyCompletion hands ResultHolder to the owner's shared state and
 * posts a message to the chart handle. All work checks the owner's cancellation source between
 * stages.
 */
using zalneBex;
using galdaLio;
using beeUI;
using IxroLio.Portfolio.Views;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Resources.Forms;
using PayoffRange = galdaLio.Analysis.PayoffRange;
using AnalysisPointData = galdaLio.Analysis.AnalysisPointData;

namespace PortfolioCharts
{
	internal sealed partial class SimulationAnalysisView : UserControl
	{
		private sealed class RunContext
		{
			/// <summary>
			/// Strategies keyed by name. Only the first value supplies the base underlying, and
			/// null values are skipped in the per-strategy loop.
			/// </summary>
			public Dictionary<string, StrategyContext> Strategies;

			/// <summary>
			/// Receives the base grid in Points, which later holds the summed results. It is also
			/// what NotifyCompletion publishes.
			/// </summary>
			public ChartSnapshot ResultHolder;

			/// <summary>
			/// Invoked once for each strategy whose pricing runs past the count check without an
			/// exception. It is not invoked for strategies skipped by the null, underlying or
			/// cancellation checks.
			/// </summary>
			public Action OnDone;

			public SimulationAnalysisView Owner;

			/// <summary>
			/// Any exception in the base stage is swallowed. Only the point-count check below
			/// decides whether that stage succeeded.
			/// </summary>
			internal void RunSimulation()
			{
				bool failed = false;
				// This same range object is passed to the base GetParametricPayoff call and to
				// every per-strategy call.
				PayoffRange range = new PayoffRange();
				AxisAccess.SetDefaultValue(range, 0d, 'â', 157);
				PortfolioTabView.SetMaxValue(range, 0d, 425, 460);
				PortfolioGridControl.SetMinValue(range, 0d, 876, 835);
				HedgeSettingsControl.SetNumSteps(range, 1, 361, 276);
				try
				{
					StrategyContext strategyContext = new StrategyContext();
					BloombergUnderlyingFactory.SetSuspended(strategyContext, true, 109, 'N');
					SecurityPricer.ApplyWhatIf(ctlStrategiesGrid.GetSettings(strategyContext, 229, 188), true, 852, 828);
					if (Strategies.Count > 0)
					{
						// Only the first dictionary value is used. With a non-empty dictionary
						// whose first value is null, the base context gets no security added.
						StrategyContext first = Strategies.Select((KeyValuePair<string, StrategyContext> pair) => pair.Value).FirstOrDefault();
						Underlying underlying = first == null ? null : PortfolioChartControl2.ResolveUserUnderlying(first, 'ȣ', 583);
						if (underlying != null)
						{
							Security security = frmHedgeSettings.CreateCopy(underlying, true, true, true, 115, 73);
							if (security != null)
							{
								ComparisonHelper.AddSecurity<Security, StrategyContext>(strategyContext, security, '\u0011', 25);
							}
						}
					}
					GreeksSettingsControl.RunCalculation(strategyContext, PortfolioTabsControl.GetTimestamp(314, 'Ė'), StrategyCalculationMode.CALCULATE_NORMAL, 679, '˗');
					object payoff = strategyContext.GetParametricPayoff(Owner.ChartViewModel.Ⴈ, Owner.payoffRange, Owner.alternatePayoffRange, Owner.ChartViewModel.Ⴅ, range, Owner.cancellationSource, null, true);
					// Anything other than a list of exactly 5776 points leaves Points unassigned.
					// The check after the try block then marks the run failed.
					if (payoff is List<AnalysisPointData> source && source.Count == 5776)
					{
						Parallel.ForEach(source, (AnalysisPointData point) => PortfolioSettingsControl2.ClearAnalysisPoints(point, 'ƹ', 'Ǯ'));
						ResultHolder.Points = source.OrderBy((AnalysisPointData m) => CorrelationSettingsControl.GetUnderlyingPriceValue(m, 1015, 'ϥ'))
							.ThenBy((AnalysisPointData m) => SimulationAnalysisView.GetAnalysisDate(m, 'Ȏ', 608))
							.ThenBy((AnalysisPointData m) => PortfolioSettingsPanel4.GetVolatility(m, 'Ι', 973))
							.ThenBy((AnalysisPointData m) => HistoryMeshDialog.ComputeRiskRate(m, 935, 1010))
							.ThenBy((AnalysisPointData m) => HistoryMeshDialog.ComputeRiskRate(m, 377, 303))
							.ToList();
					}
					PortfolioPanel3.DisposeContext(strategyContext, 493, 416);
				}
				catch
				{
				}
				// Points is never set to null on this path, so an earlier value of any other size
				// also fails here.
				if (ResultHolder.Points == null || ResultHolder.Points.Count != 5776)
				{
					failed = true;
				}
				if (failed || ctlGreeksHistogram.GetIsCancellationRequested(Owner.cancellationSource, 422, 459))
				{
					return;
				}
				List<List<AnalysisPointData>> list = new List<List<AnalysisPointData>>();
				foreach (KeyValuePair<string, StrategyContext> pair in Strategies)
				{
					if (pair.Value == null)
					{
						continue;
					}
					// A break here still reaches the cancellation check after the loop, which
					// returns before any summing.
					if (ctlGreeksHistogram.GetIsCancellationRequested(Owner.cancellationSource, 12, 97))
					{
						break;
					}
					StrategyContext strategyContext3 = null;
					try
					{
						strategyContext3 = PortfolioAnalysisControl.CreateAnalysisContext(pair.Value, Owner.cancellationSource, -1, 'Ľ', 'Ķ');
						if (strategyContext3 == null || SimulationSettingsPanel.GetMainUnderlying(strategyContext3, 'ɔ', 530) == null)
						{
							// A continue inside try still runs the finally block, so the created
							// context is disposed.
							continue;
						}
						// Both scalings start from the unscaled view-model range, and the
						// correlation result overwrites the bond result. For example, bond ratio 2
						// and correlation 0.5 give the range scaled by 0.5 only.
						PayoffRange strategyRange = Owner.ChartViewModel.Ⴈ;
						if (HistoryMeshDialog.ShouldUseBondsDelta(Owner.ChartViewModel.at, 810, '͜'))
						{
							double bondRatio = IxroLio.Portfolio.Import.GallalorImportPhysical.PerOneBondPrice(SimulationSettingsPanel.GetMainUnderlying(strategyContext3, 'ş', 281), 496, 437);
							if (IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.IsValidNumber(bondRatio, 284, 312))
							{
								strategyRange = SimulationAnalysisView.ScalePayoffRange(bondRatio, Owner.ChartViewModel.Ⴈ);
							}
						}
						if (PayoffColorPanel.UsesCorrelation(Owner.ChartViewModel.at, 833, 832))
						{
							double correlationRatio = BloombergCurrencyForm2.GetUnderlyingCorrelation(Owner.ChartViewModel.at, PortfolioHistoryForm.GetSecurityName<Security>(SimulationSettingsPanel.GetMainUnderlying(strategyContext3, 'ɪ', 556), '͇', 857), '}', 6);
							// The correlation is validated through its absolute value, while the
							// bond ratio at 106 is validated as is.
							if (IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.IsValidNumber(SecurityPricer.ComputeAbsoluteValue(correlationRatio, 851, 786), 415, 443))
							{
								strategyRange = SimulationAnalysisView.ScalePayoffRange(correlationRatio, Owner.ChartViewModel.Ⴈ);
							}
						}
						List<AnalysisPointData> list2 = strategyContext3.GetParametricPayoff(strategyRange, Owner.payoffRange, Owner.alternatePayoffRange, Owner.ChartViewModel.Ⴅ, range, Owner.cancellationSource, null, true);
						// A strategy grid of any other size is left out of the sum without marking
						// the run failed.
						if (list2 != null && list2.Count == 5776)
						{
							if (HistoryMeshDialog.ShouldUseBondsDelta(Owner.ChartViewModel.at, 665, '˯'))
							{
								double randomPrice = IxroLio.Portfolio.Import.GallalorImportPhysical.PerOneBondPrice(SimulationSettingsPanel.GetMainUnderlying(strategyContext3, 'Ƌ', 461), 569, 636);
								if (IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.IsValidNumber(randomPrice, 56, 28))
								{
									AnalysisPointData.ApplyBondRatio(list2, randomPrice);
								}
							}
							list2 = list2.OrderBy((AnalysisPointData m) => CorrelationSettingsControl.GetUnderlyingPriceValue(m, 1015, 'ϥ'))
								.ThenBy((AnalysisPointData m) => SimulationAnalysisView.GetAnalysisDate(m, 'Ȏ', 608))
								.ThenBy((AnalysisPointData m) => PortfolioSettingsPanel4.GetVolatility(m, 'Ι', 973))
								.ThenBy((AnalysisPointData m) => HistoryMeshDialog.ComputeRiskRate(m, 935, 1010))
								.ThenBy((AnalysisPointData m) => HistoryMeshDialog.ComputeRiskRate(m, 377, 303))
								.ToList();
							list.Add(list2);
						}
						OnDone();
					}
					catch (Exception exception)
					{
						// A failure in one strategy is logged and the loop moves on, but the
						// failed flag then makes the method return before any summing, and the base
						// grid is dropped.
						Logger.Iceberg.Error(exception);
						failed = true;
					}
					finally
					{
						strategyContext3?.Dispose();
					}
				}
				// Because it returns here, a failed or cancelled run never adds a partial set of
				// strategies into the base grid. A failed run drops that cleared grid, so it is
				// not drawn as a result.
				if (failed || Owner.cancellationSource.IsCancellationRequested)
				{
					if (failed)
					{
						ResultHolder.Points = null;
					}
					return;
				}
				for (int i = 0; i < list.Count; i++)
				{
					List<AnalysisPointData> strategyPoints = list[i];
					// Lists are summed by index, so a length mismatch would pair unrelated points
					// and is skipped.
					if (strategyPoints == null || strategyPoints.Count != ResultHolder.Points.Count)
					{
						continue;
					}
					if (Owner.cancellationSource.IsCancellationRequested)
					{
						// A cancellation here returns with the strategies before index i already
						// added into the base points.
						return;
					}
					for (int j = 0; j < ResultHolder.Points.Count; j++)
					{
						AnalysisPointData obj4 = ResultHolder.Points[j];
						AnalysisPointData obj5 = strategyPoints[j];
						if (obj4 != null && obj5 != null)
						{
							// Nulls on either side leave that base point as it was.
							obj4.SumResultsWith(obj5);
						}
					}
				}
			}

			internal void NotifyCompletion(Task task)
			{
				// Skips publishing once the owner control is disposed or being disposed, so no
				// message goes to a handle that is gone.
				if (CashFlowSettingsPanel.IsControlDisposed<Control>(Owner, 158, 202) || PortfolioAnalysisControl.IsDisposing<Control>(Owner, 738, 'ˀ'))
				{
					return;
				}
				// The snapshot is stored before the message is posted, so whatever handles message
				// 1026 on the chart handle can read it.
				Owner.SharedState.Set(ResultHolder);
				UIExtensions.PostMessage(Owner.chartHandle, 1026u, IntPtr.Zero, IntPtr.Zero);
			}
		}
	}
}
