/*
 * Rebuilds the payoff surface chart from the host window's portfolio and its two selected inputs,
 * then hands the calculation to a background task. RefreshChart finds the first chart and its
 * first series, which must be a triangulated surface, and empties that surface's value series. It
 * resets four shared ranges, two on the control and two on the host window, and gives the ranges
 * chosen by the two input types 75 steps each. It then starts the work on a snapshot of the
 * strategies, with RefreshLayout stored as the callback. The isRendering flag is left set once the
 * task has started.
 */
namespace PortfolioCharts
{
	internal sealed partial class PayoffChartControl : System.Windows.Forms.UserControl
	{
		private void RefreshChart()
		{
			if (!isBusy)
			{
				return;
			}
			// When AcquireFlag on isRendering returns false, nothing is changed and no flag is
			// cleared here.
			if (!StateCodeAttribute.AcquireFlag<calneVo.ThreadSafeBool>(isRendering, false, true, 'ȅ', 535))
			{
				return;
			}
			try
			{
				PayoffChartControl.LoadContext context = new PayoffChartControl.LoadContext();
				context.Owner = this;
				// Only the first chart of the control's collection is used; an empty or null
				// result ends the refresh.
				context.ResultHolder = new PayoffChartControl.ChartBuildState()
				{
					Chart = OptionLegModel.FindChartAt<Nevron.Chart.NChartCollection>(PortfolioChartPart.GetChartCollection<Nevron.Chart.WinForm.NChartControl>(chartControl, '˶', 698), 0, 'ɰ', 'ȡ')
				};
				if (context.ResultHolder.Chart == null)
				{
					return;
				}
				// The `as` cast yields null when the first series is not a triangulated surface,
				// so any other series type also ends the refresh.
				context.ResultHolder.Surface = UnderlyingSecurityFactory.GetSeriesByIndex<Nevron.Chart.NSeriesCollection>(CashFlowSettingsPanel.GetChartSeries<Nevron.Chart.NChart>(context.ResultHolder.Chart, 236, 'è'), 0, 688, 'ʿ') as Nevron.Chart.NTriangulatedSurfaceSeries;
				if (context.ResultHolder.Surface == null)
				{
					return;
				}
				IxroLio.Portfolio.Resources.Forms.FormRenameStrategy.SetSurfaceFlag<Nevron.Chart.NSurfaceSeriesBase>(context.ResultHolder.Surface, true, 76, 35);
				ChartPartControl3.ApplyFormatSpecifier<string, Nevron.Dom.NValueFormatter>(PortfolioChartPart.GetValueFormatter<Nevron.Chart.NSurfaceSeriesBase>(context.ResultHolder.Surface, 573, 587), HedgeHistoryPanel.DecodeString(null, 3, 1728778758, 'C'), 'Ʈ', 'Ư');
				// Empties three value series taken from the surface before any recalculation, so
				// old points are gone even if a later check stops the method.
				PortfolioChartControl.ClearDataSeries<Nevron.Chart.NDataSeriesBase>(PortfolioExposureSettingsControl.GetSurfaceValues<Nevron.Chart.NTriangulatedSurfaceSeries>(context.ResultHolder.Surface, 913, 937), '\u0006', 55);
				PortfolioChartControl.ClearDataSeries<Nevron.Chart.NDataSeriesBase>(OptionLegModel.GetXValuesSeries<Nevron.Chart.NTriangulatedSurfaceSeries>(context.ResultHolder.Surface, 1018, 'Ϟ'), 'ο', 910);
				PortfolioChartControl.ClearDataSeries<Nevron.Chart.NDataSeriesBase>(ItemPickerForm.GetZValues<Nevron.Chart.NTriangulatedSurfaceSeries>(context.ResultHolder.Surface, 325, 295), 'ƌ', 445);
				HedgeHistoryChartPart.RefreshControl<System.Windows.Forms.Control>(this, 200, 'Ç');
				HedgeHistoryChartPart.RefreshControl<System.Windows.Forms.Control>(this, 703, 'ʯ');
				if (HostWindow.Portfolio == null)
				{
					return;
				}
				if (HostWindow.FirstInput == null)
				{
					return;
				}
				if (HostWindow.SecondInput == null)
				{
					return;
				}
				context.ResultHolder.FirstInputType = HedgeSettingsPanel.GetInputParameterType<galdaLio.Analysis.OptionEvaluatorInput>(HostWindow.FirstInput, 'ʙ', 'ʾ');
				context.ResultHolder.SecondInputType = HedgeSettingsPanel.GetInputParameterType<galdaLio.Analysis.OptionEvaluatorInput>(HostWindow.SecondInput, '˵', '˒');
				context.ResultHolder.MeasureType = HostWindow.MeasureType;
				// If both inputs had the same type, both switches below would write the same range
				// and the second would overwrite the first.
				if (context.ResultHolder.FirstInputType == context.ResultHolder.SecondInputType)
				{
					return;
				}
				// Both tries run before any range is reset, so a failure here leaves the previous
				// ranges in place.
				if (!TryApplyPriceRange(out double firstMin, out double firstMax))
				{
					return;
				}
				if (!TryApplyPayoffRange(out double secondMin, out double secondMax))
				{
					return;
				}

				// Each refresh rebuilds all four ranges with one step and a default value, so axes
				// chosen in an earlier run do not carry over.
				galdaLio.Analysis.PayoffRange newPriceRange = new galdaLio.Analysis.PayoffRange();
				ItemPickerForm.SetDefaultValue<galdaLio.Analysis.PayoffRange>(newPriceRange, 0d, 'Ύ', 'Ί');
				newPriceRange.NumSteps = 1;
				priceRange = newPriceRange;

				galdaLio.Analysis.PayoffRange newPayoffRange = new galdaLio.Analysis.PayoffRange();
				System.DateTime today = PortfolioPanel3.GetTimestamp('ʺ', 'ʽ');
				today = JsonNetSerializer.NormalizeDate(ref today, 935, 958);
				ItemPickerForm.SetDefaultValue<galdaLio.Analysis.PayoffRange>(newPayoffRange, IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.ToChartValue(ref today, '\u0005', 69), 'ȏ', 'ȋ');
				newPayoffRange.NumSteps = 1;
				payoffRange = newPayoffRange;

				galdaLio.Analysis.PayoffRange newAuxiliaryRange = new galdaLio.Analysis.PayoffRange();
				ItemPickerForm.SetDefaultValue<galdaLio.Analysis.PayoffRange>(newAuxiliaryRange, 0d, 'W', 'S');
				newAuxiliaryRange.NumSteps = 1;
				HostWindow.AuxiliaryRange = newAuxiliaryRange;

				galdaLio.Analysis.PayoffRange newPayoffRange2 = new galdaLio.Analysis.PayoffRange();
				ItemPickerForm.SetDefaultValue<galdaLio.Analysis.PayoffRange>(newPayoffRange2, 0d, 'ţ', 'ŧ');
				newPayoffRange2.NumSteps = 1;
				payoffRange2 = newPayoffRange2;

				// Example: with Price first and Volatility second, priceRange spans
				// firstMin..firstMax in 75 percentage steps and AuxiliaryRange spans
				// secondMin..secondMax in 75 steps. payoffRange keeps its date default and
				// payoffRange2 keeps 0 with one step. Types without a case leave every range at
				// its default.
				switch (context.ResultHolder.FirstInputType)
				{
					case galdaLio.Analysis.InputParameterType.Price:
						priceRange.MinValue = firstMin;
						priceRange.MaxValue = firstMax;
						priceRange.NumSteps = 75;
						priceRange.IsPercentage = true;
						break;
					case galdaLio.Analysis.InputParameterType.AnalisysDate:
						payoffRange.MinValue = firstMin;
						payoffRange.MaxValue = firstMax;
						payoffRange.NumSteps = 75;
						break;
					case galdaLio.Analysis.InputParameterType.Volatility:
						HostWindow.AuxiliaryRange.MinValue = firstMin;
						HostWindow.AuxiliaryRange.MaxValue = firstMax;
						HostWindow.AuxiliaryRange.NumSteps = 75;
						break;
					case galdaLio.Analysis.InputParameterType.RiskFreeRate:
						payoffRange2.MinValue = firstMin;
						payoffRange2.MaxValue = firstMax;
						payoffRange2.NumSteps = 75;
						break;
				}

				switch (context.ResultHolder.SecondInputType)
				{
					case galdaLio.Analysis.InputParameterType.Price:
						priceRange.MinValue = secondMin;
						priceRange.MaxValue = secondMax;
						priceRange.NumSteps = 75;
						priceRange.IsPercentage = true;
						break;
					case galdaLio.Analysis.InputParameterType.AnalisysDate:
						payoffRange.MinValue = secondMin;
						payoffRange.MaxValue = secondMax;
						payoffRange.NumSteps = 75;
						break;
					case galdaLio.Analysis.InputParameterType.Volatility:
						HostWindow.AuxiliaryRange.MinValue = secondMin;
						HostWindow.AuxiliaryRange.MaxValue = secondMax;
						HostWindow.AuxiliaryRange.NumSteps = 75;
						break;
					case galdaLio.Analysis.InputParameterType.RiskFreeRate:
						payoffRange2.MinValue = secondMin;
						payoffRange2.MaxValue = secondMax;
						payoffRange2.NumSteps = 75;
						break;
				}

				context.Callback = new System.Action(RefreshLayout);
				// The dictionary constructor copies the entries, so adding or removing strategies
				// later does not change the set the task walks.
				context.Contexts = new System.Collections.Generic.Dictionary<string, galdaLio.Strategies.StrategyContext>(HostWindow.Portfolio.Strategies);
				actionButton.Text = PortfolioWorkspaceControl.LookupStringB('r', 5, 864652436);
				actionButton.Enabled = true;
				actionButton.Visible = true;
				cancellationSource = new System.Threading.CancellationTokenSource();
				// Besides pausing redraws during axis setup, a false AutoRefresh tells the finally
				// block to keep isRendering set while the task runs.
				chartControl.AutoRefresh = false;
				ConfigureAxes();
				ConfigureAxisScale();
				ApplyAxisStyling();
				progressBar.Value = 0;
				// With 4 strategies the bar's maximum is 5.
				progressBar.Maximum = context.Contexts.Count + 1;
				progressBar.Visible = true;
				HostWindow.TitleLabel.Text = IxroLio.Portfolio.Resources.Controls.CtlAnalysis.CalculatingText();
				HostWindow.BusyIndicator.Visible = true;
				context.ResultHolder.Points = null;
				// The continuation runs once the calculation task completes, whether it finished
				// or threw. Exceptions inside the task do not reach the catch below.
				System.Threading.Tasks.Task.Run(new System.Action(context.RunPayoffCalculation)).ContinueWith(new System.Action<System.Threading.Tasks.Task>(context.OnCalculationFinished));
			}
			catch (System.Exception ex)
			{
				// Setting AutoRefresh back to true here also makes the finally block clear
				// isRendering after a failure.
				chartControl.AutoRefresh = true;
				zalneBex.Logger.Iceberg.Error(ex);
			}
			finally
			{
				// The flag is cleared only when AutoRefresh is true at exit: on the early returns,
				// unless AutoRefresh was already false, and after an exception.
				if (chartControl.AutoRefresh)
				{
					isRendering.Value = false;
				}
			}
		}
	}
}
