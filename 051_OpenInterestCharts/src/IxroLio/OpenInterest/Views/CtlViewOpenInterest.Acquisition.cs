/*
 * Lets the user print the chart on the selected tab, and runs an open-interest acquisition in the
 * background. RunAcquisition asks for parameters in a modal dialog, resets the progress and status
 * UI, and stores the choices in a new OpenInterestCache in the loader field. It then runs
 * FetchContext.LoadOpenInterest on the thread pool and chains OnFetchCompleted after it. The
 * FetchContext's ProgressCallback points at its own PostUpdate, whose signature matches
 * UpdateProgress, which sizes the progress bar and writes the status text.
 */
using calneVo;
using zalneBex;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeSettings;
using beeTheoreticals;
using beeTheoreticalsUI.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using IxroLio.UI;
using System;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ResourceStrings = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry;
using ViewResources = IxroLio.OpenInterest.Resources.CtlViewOpenInterest;

namespace IxroLio.OpenInterest.Views
{
    public partial class CtlViewOpenInterest : AbstractPartControl
    {
        public void PrintChart()
        {
            // Tab index 2 has no case, so nothing prints on that tab or above index 5; a null
            // panel is skipped by the null-conditional call.
            switch (state.TabHost.SelectedTabIndex)
            {
                case 0:
                    state.PrimaryPanel?.PrintChart();
                    break;

                case 1:
                    state.SecondaryPanel?.PrintChart();
                    break;

                case 3:
                    state.ChartPanel?.PrintChart();
                    break;

                case 4:
                    state.GridPanel?.PrintChart();
                    break;

                case 5:
                    state.ChartControl?.PrintChart();
                    break;
            }
        }

        private void RunAcquisition()
        {
            FetchContext result = new FetchContext();
            result.Owner = this;

            // Checked before any dialog is shown, so with no strategy, underlying or option chain
            // the method returns with nothing changed.
            if (strategy == null || strategy.UserDefinedMainUnderlying == null || strategy.UserDefinedMainUnderlying.OptionsChain == null)
                return;

            // Only the expiries go into the dialog. Cancelling returns early, so past the dialog
            // all three fields hold the dialog's values.
            result.ExpiriesByUnderlying = strategy.GetIdealAcquisitionExpiries();
            result.Prices = null;
            result.Attempts = 17;

            using (var dlg = new frmAcquisitionParams(strategy, strategy.UserDefinedMainUnderlying.OptionsChain, result.ExpiriesByUnderlying, ViewResources.ControlHelpers.GetProfitLoss(strategy.UserDefinedMainUnderlying, ProfitLossPrice.MEDIAN, '\u0359', '\u0311'), true))
            {
                ResourceStrings.AssemblyResolver.SetNoteLabelVisible(dlg, false, 725, 743);

                // Cancelling or closing leaves the progress UI, state and loader unchanged.
                if (dlg.ShowDialog() != DialogResult.OK)
                    return;

                result.ExpiriesByUnderlying = dlg.Result;
                result.Attempts = ResourceStrings.AssemblyResolver.GetNumStrikes(dlg, '\u016E', '\u0172');
                result.Prices = dlg.CustomStrikes;
            }

            progressBar.Value = 0;
            progressBar.Text = ResourceStrings.DecodeResourceString(1116788363, null, 4);
            // 100 is only a starting range; UpdateProgress replaces it with the reported maximum.
            progressBar.Maximum = 100;
            state.StatusLabel.Text = string.Empty;
            cancelButton.Text = ViewResources.GetTooltipText();
            ViewResources.ControlHelpers.SetControlVisibility(cancelButton, true, 928, 909);
            ViewResources.ControlHelpers.SetControlVisibility(contentPanel, true, 204, 224);
            state.LastUpdated = DateTime.Now;
            Cursor = Cursors.WaitCursor;
            result.IsLoading = false;
            result.ProgressCallback = new Action<string, int, int, int>(result.PostUpdate);
            // Each run gets a fresh cancellation source.
            state.CancelSource = new CancellationTokenSource();
            result.Surfaces = null;
            // TestAndSet(false, true) lets a run go ahead only when the busy flag was clear. If it
            // was already set, the method returns here, after the UI above has already been reset.
            if (!isBusy.TestAndSet(false, true))
                return;

            // The loader is assigned before the task starts and carries the dialog's expiries,
            // strike count and custom strikes.
            loader = new OpenInterestCache
            {
                expiriesByUnderlying = result.ExpiriesByUnderlying,
                defaultCount = result.Attempts,
                values = result.Prices
            };

            // ContinueWith without options runs OnFetchCompleted once the load ends, whether it
            // completed, faulted or was cancelled.
            Task.Run(new Action(result.LoadOpenInterest)).ContinueWith(new Action<Task>(result.OnFetchCompleted));
        }

        private void UpdateProgress(string sNotifier, int p_iMax, int p_iProgress, int numContracts)
        {
            // The method returns early, changing nothing, when either IsControlUsable check is
            // true.
            if (IsControlUsable(this, 758, 743) || IsControlUsable(this, 966, 980))
                return;

            // The bar changes only when both values are positive, and Maximum is set only when it
            // differs.
            if (p_iMax > 0 && p_iProgress > 0)
            {
                if (progressBar.Maximum != p_iMax)
                    progressBar.Maximum = p_iMax;

                progressBar.Value = p_iProgress;
            }

            // For example, a maximum of 40 and progress of 10 gives 10 / 40.0 * 100 = 25. A
            // maximum of zero leaves the value at 0, so there is no division by zero.
            double progress = 0;
            if (p_iMax > 0)
                progress = p_iProgress / (double)p_iMax * 100;

            state.StatusLabel.Text = string.Format(ResourceStrings.DecodeResourceString(1116788357, null, 4), sNotifier, Environment.NewLine, numContracts.ToString());
            progressBar.Text = progress.ToString(ResourceStrings.DecodeResourceString(1116787508, null, 0), CultureInfo.InvariantCulture) + ResourceStrings.DecodeResourceString(1116788334, null, 0);
        }
    }
}
