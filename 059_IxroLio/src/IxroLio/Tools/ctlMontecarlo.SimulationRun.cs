/*
 * Starts and cancels a simulation run from the control's inputs, and later rebuilds the results
 * view and unlocks the form. RunSimulation reads and validates the inputs, clamps the counts,
 * saves the chosen values into simulationState and the control's properties, locks the inputs,
 * then runs a ProgressLogger on a background task. A non-null simulationState.CancelSource marks a
 * run in progress, so the same handler either starts a run or requests cancellation.
 * InitializeForm refreshes the results and re-enables the inputs that RunSimulation disabled.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Threading.Tasks;
using IxroLio.Tools.Properties;
using Montecarlo;
using calneVo;
using IxroLio.UI;
using IxroLio.Tools.LongShortPremiumIntelligence;
using IxroLio.Tools.Resources;

namespace IxroLio.Tools
{
    public partial class ctlMontecarlo : UserControl
    {
        private void RunSimulation(object sender, EventArgs e)
        {
            // A live cancel source means a run is already in progress, so this click cancels it
            // and disables the button instead of starting a second run.
            if (simulationState.CancelSource != null)
            {
                runButton.Text = SymbolDefinitionList.DecodeString(6, null, 235150544);
                runButton.Enabled = false;
                simulationState.CancelSource.Cancel();
                return;
            }

            var worker = new ProgressLogger
            {
                Owner = this,
                Minimum = simulationState.StrikeInput.Value,
                Index = simulationState.StrikeCountInput.Value,
                Maximum = simulationState.MaximumValue
            };
            var scaledValue = Volatility;

            // The combo box picks which value StdDevInput holds; the other is derived so that
            // Maximum to StdDev keeps the same ratio as scaledValue to lowerBound. With StdDev 2,
            // lowerBound 10 and input 4, mode 0 gives Maximum 4 and scaledValue 20, while other
            // modes give scaledValue 4 and Maximum 0.8.
            if (simulationState.ResultComboBox.SelectedIndex == 0)
            {
                worker.Maximum = StdDevInput.Value;
                // A zero or negative divisor falls back to the unscaled value rather than dividing
                // by it.
                if (0 < StdDev)
                {
                    scaledValue = lowerBound * (worker.Maximum / StdDev);
                }
                else
                {
                    scaledValue = lowerBound;
                }
            }

            else
            {
                scaledValue = StdDevInput.Value;
                if (0 < lowerBound)
                {
                    worker.Maximum = StdDev * (scaledValue / lowerBound);
                }
                else
                {
                    worker.Maximum = StdDev;
                }
            }

            var upside = UpsideBEP;
            var downside = DownsideBEP;
            worker.Total = simulationState.VolatilityCountInput.Value;

            // The validation returns happen before any state is written, so a rejected click
            // leaves the form and simulationState unchanged and only moves focus to the bad input.
            if (double.IsNaN(worker.Minimum) || worker.Minimum < double.Epsilon)
            {
                simulationState.StrikeInput.Focus();
                return;
            }

            if (double.IsNaN(worker.Maximum) || worker.Maximum < double.Epsilon)
            {
                StdDevInput.Focus();
                return;
            }

            // Swapping puts the larger value in upside and writes both back to their inputs, so
            // the form shows the order that was used.
            if (upside < downside)
            {
                var temp = upside;
                upside = downside;
                downside = temp;
                simulationState.VolatilityInput.Value = upside;
                DownsideBepInput.Value = downside;
            }

            simulationState.MinimumValue = worker.Minimum;
            simulationState.MaximumValue = worker.Maximum;
        
            Volatility = scaledValue;
            CachedValue = downside;
            
            simulationState.StepSize = upside;
            // The strike count is limited to 1 through 2500 and the total to 1 through 100000; the
            // clamped values are written back to their inputs.
            if (worker.Index > 2500)
            {
                worker.Index = 2500;
            }

            if (worker.Total > 100000)
            {
                worker.Total = 100000;
            }

            if (worker.Index < 1)
            {
                worker.Index = 1;
            }

            if (worker.Total < 1)
            {
                worker.Total = 1;
            }

            // The slider value is scaled down by 1000, so a position of 250 gives a Mean of 0.25.
            worker.Mean = volatilitySlider.Value / 1000.0;

            simulationState.StrikeCountInput.Value = worker.Index;
            simulationState.VolatilityCountInput.Value = worker.Total;

            runButton.Text = GetCachedString(6, 14, 300327748);

            simulationState.StrikeInput.Enabled = false;
            simulationState.StrikeCountInput.Enabled = false;
            simulationState.ResultComboBox.Enabled = false;
            StdDevInput.Enabled = false;
            simulationState.VolatilityInput.Enabled = false;
            DownsideBepInput.Enabled = false;
            simulationState.VolatilityCountInput.Enabled = false;

            simulationState.ProgressBar.Minimum = 0;
            simulationState.ProgressBar.Maximum = 100;
            simulationState.ProgressBar.Value = 0;
            simulationState.ProgressBar.Visible = true;

            // Assigning the cancel source is what makes the next click take the cancel branch.
            // ContinueWith without options runs CancelSimulation once the task ends, whether it
            // completed, faulted or was cancelled.
            simulationState.CancelSource = new System.Threading.CancellationTokenSource();
            Task.Run(worker.LogProgress).ContinueWith(CancelSimulation);
        }

        private void InitializeForm()
        {
            try
            {
                runButton.Text = SymbolDefinitionList.DecodeString(6, null, 235150528);

                runButton.Enabled = false;
                // Refresh and Update repaint the control at once so the new button state shows
                // before the results are rebuilt.
                this.Refresh();

                this.Update();
                RefreshResults();
                InitializeGrid();
                RenderSimulationChart();
                RefreshSimulationBands();
            }
            catch (Exception ex)
            {
                PremiumIntelligenceUi.SymbolGridControl.LogError(PremiumIntelligenceData.GetLogger(276, 275), ex, '\u0086', 218);
            }
            finally
            {
                // The finally block always runs after the rebuild, even if it threw. It re-enables
                // the same seven inputs that RunSimulation disabled, hides the progress bar and
                // makes the button usable again.
                runButton.Text = GetCachedString(7, 29, 300327440);
                runButton.Enabled = true;
                simulationState.ProgressBar.Visible = false;
                simulationState.StrikeInput.Enabled = true;
                simulationState.StrikeCountInput.Enabled = true;
                StdDevInput.Enabled = true;
                simulationState.ResultComboBox.Enabled = true;
                simulationState.VolatilityInput.Enabled = true;
                DownsideBepInput.Enabled = true;
                simulationState.VolatilityCountInput.Enabled = true;
            }
        }
    }
}
