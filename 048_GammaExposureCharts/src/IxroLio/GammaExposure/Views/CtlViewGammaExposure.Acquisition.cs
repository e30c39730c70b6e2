/*
 * Runs a gamma exposure acquisition for this control. BeginAcquisition collects expiries and
 * strike settings from a parameter dialog, resets the progress display and starts the fetch on a
 * background task. The IsRunning flag refuses a second start while it is set. UpdateProgress maps
 * operation counters onto the progress controls. RefreshSurfaces touches controls only on the GUI
 * thread; there it totals call and put open interest over the selection saved in chartHost, warns
 * when that total is zero and resets the chart state.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using calneVo;
using beeTheoreticals;
using beeTheoreticalsUI.Forms;
using beeUI;
using DataFeed;

namespace IxroLio.GammaExposure.Views
{
    public partial class CtlViewGammaExposure : UI.AbstractPartControl
    {
        /// <summary>
        /// Asks for the acquisition parameters and starts fetching the gamma exposure in the background.
        /// </summary>
        private void BeginAcquisition()
        {
            var context = new ExposureFetchContext();
            context.Owner = this;
            // Nothing starts without a main underlying that has an options chain, since the dialog
            // is built from both.
            if (strategy?.MainUnderlying == null) return;
            if (strategy.MainUnderlying.OptionsChain == null) return;

            // These defaults stand unless the dialog returns values: 17 strikes, the strategy's
            // ideal expiries, and no custom strikes. A null strike list means strikes are later
            // picked by distance from the underlying price.
            context.StrikeCount = 17;
            context.DatesByUnderlying = strategy.GetIdealAcquisitionExpiries();
            context.StrikeLevels = null;

            var acquisitionParams =
                new frmAcquisitionParams(strategy, strategy.MainUnderlying.OptionsChain, context.DatesByUnderlying,
                    strategy.MainUnderlying.GetProfitLossPrice(ProfitLossPrice.MEDIAN), true);
            try
            {
                acquisitionParams.NoteLabelVisible = false;
                // Cancelling the dialog returns without touching the view, and the finally block
                // still disposes the form.
                if (acquisitionParams.ShowDialog() != DialogResult.OK) return;
                context.DatesByUnderlying = acquisitionParams.Result;
                context.StrikeCount = acquisitionParams.NumStrikes;
                context.StrikeLevels = acquisitionParams.CustomStrikes;
            }
            finally
            {
                if (acquisitionParams != null)
                    acquisitionParams.Dispose();
            }

            // These resets run before the running check below, so they apply even when that check
            // then returns.
            expiryController.SignalsMenuItem.Value = 0;
            expiryController.SignalsMenuItem.Text = "Fetching options underlying...";
            expiryController.SignalsMenuItem.Maximum = 100;
            expiryController.ExpiriesClicked.Text = string.Empty;
            refreshButton.Text = Resources.CtlViewGammaExposure.GetHeaderText();
            refreshButton.Enabled = true;
            expiryController.PositiveColor.Enabled = true;
            expiryController.LastRefresh = DateTime.Now;

            // TestAndSet succeeds only while the flag is false and sets it to true; if it is
            // already set, this call returns without starting another task.
            if (!expiryController.IsRunning.TestAndSet(false, true))
                return;

            Cursor = Cursors.WaitCursor;
            context.Succeeded = false;
            context.ProgressCallback = context.PostStatusUpdate;

            //The most intensive background tasks
            expiryController.Cancellation = new CancellationTokenSource();
            context.TheoreticalSurfaces = null;

            // chartHost keeps the chosen expiries, strike count (seed) and custom strikes so
            // RefreshSurfaces can total open interest for the same selection.
            chartHost = new ChartHost
            {
                expiryDates = context.DatesByUnderlying,
                seed = context.StrikeCount,
                values = context.StrikeLevels
            };
            // ContinueWith calls OnFetchCompleted with the finished task whether the fetch
            // completed, faulted or was cancelled.
            Task.Run(() => context.FetchGammaExposure()).ContinueWith(t => context.OnFetchCompleted(t));
        }

        /// <summary>
        /// Sets progress control values
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="total"></param>
        /// <param name="counter"></param>
        /// <param name="progress"></param>
        private void UpdateProgress(string operation, int total, int counter, int progress)
        {
            if (IsDisposed)
                return;

            // The bar moves only when both counts are positive; Maximum is adjusted first so the
            // new Value is set against the current total.
            if (total > 0 && counter > 0)
            {
                if (expiryController.SignalsMenuItem.Maximum != total)
                    expiryController.SignalsMenuItem.Maximum = total;
                expiryController.SignalsMenuItem.Value = counter;
            }

            // Example: total 40 and counter 10 give 25, shown as "25%"; with total 0 the text is
            // "0%".
            var percentage = 0.0;
            if (total > 0)
                percentage = (counter / (double) total) * 100;
            expiryController.ExpiriesClicked.Text =
                string.Format("{0}{1}{2}", operation, Environment.NewLine, progress.ToString());
            expiryController.SignalsMenuItem.Text = percentage.ToString("0", CultureInfo.InvariantCulture) + "%";
        }

        /// <summary>
        /// Sets visibility etc for this controls components.
        /// </summary>
        /// <param name="completed"></param>
        /// <param name="theoreticalSurfaces"></param>
        private void RefreshSurfaces(bool completed, TheoreticalSurfacesCollection theoreticalSurfaces)
        {
            if (IsDisposed)
                return;

            // From any other thread the arguments go into the shared theoreticalSurfaces slot and
            // a message is posted to this control's window, and nothing else happens on that
            // thread.
            if (m_guiThreadID != Thread.CurrentThread.ManagedThreadId)
            {
                this.theoreticalSurfaces.Value = new Tuple<bool, TheoreticalSurfacesCollection>(completed, theoreticalSurfaces);
                UIExtensions.PostMessage(HWND, 1025u, IntPtr.Zero, IntPtr.Zero);
                return;
            }

            try
            {
                var chain = strategy?.MainUnderlying?.OptionsChain;
                // The open interest check runs only when BeginAcquisition saved a selection and
                // the chain still exists.
                if (chartHost?.expiryDates != null && chain != null)
                {
                    var progress = 0.0;
                    OptionChainElement call = null;
                    OptionChainElement put = null;

                    foreach (var t in chartHost.expiryDates)
                    {
                        // Each key maps to a list of expiries; null or empty lists are skipped.
                        if (t.Value == null || t.Value.Count <= 0) continue;

                        foreach (var item in t.Value)
                        {
                            var strikes = chain.GetStrikes(t.Key, item);
                            // Only a non-empty List<double> of strikes is used; any other result
                            // skips this expiry.
                            if (!(strikes is List<double> gexStrikeData) || gexStrikeData.Count < 1) continue;

                            // Custom strikes are cut down to those the chain lists for this
                            // expiry.
                            if (chartHost.values != null)
                            {
                                //Filter out any strikes that dont meet the requirements.
                                strikes = gexStrikeData.Intersect(chartHost.values).ToList();
                            }
                            else
                            {
                                #region Order strikes by closest to underlying

                                // Example: price 100, strikes 90, 95, 100, 105, 110 and seed 3
                                // give 100, 95, 105, because OrderBy is stable and keeps 95 before
                                // 105 on the tie. A NaN price yields null, so the expiry is
                                // skipped.
                                var underlyingPrice = strategy?.MainUnderlying?.GetProfitLossPrice(ProfitLossPrice.MEDIAN) ?? double.NaN;
                                strikes = double.IsNaN(underlyingPrice)
                                    ? null
                                    : gexStrikeData.OrderBy(n => Math.Abs(n - underlyingPrice))
                                        .Take(chartHost.seed).ToList();

                                #endregion
                            }

                            if (!(strikes is List<double> strikesItem) || strikesItem.Count < 1) continue;
                            foreach (var strike in strikesItem)
                            {
                                // Either side may come back null; each side that is present adds
                                // its open interest to the total.
                                chain.GetElements(t.Key, item, strike, out call, out put);
                                if (call != null)
                                    progress += call.OpenInterest;
                                if (put != null)
                                    progress += put.OpenInterest;
                            }
                        }
                    }

                    // Clearing chartHost makes later calls skip this check until the next
                    // acquisition.
                    chartHost = null;
                    // Zero open interest over the whole selection raises an error dialog.
                    if (Math.Abs(progress) < double.Epsilon)
                        beeDialogs.ShowTaskError(Resources.CtlViewGammaExposure.GetTooltipText(),
                            Resources.CtlViewGammaExposure.GetCaptionText(), false, null);
                }

                #region Disable/Enable and fill in controls

                chartHost2?.ClearSelection();
                dataLoader?.ClearStatus();
                m_fullRedrawRequired = completed;
                expiryController.PositiveColor.Visible = false;

                #endregion
            }
            finally
            {
                // Restores the wait cursor set in BeginAcquisition even if the totalling throws.
                Cursor = Cursors.Default;
            }
        }

        #region EVENTS

        private void OnCancelClicked(object sender, EventArgs e)
        {
            // Disables and relabels the refresh button, then signals the token source created in
            // BeginAcquisition; the null check covers a click before any acquisition has started.
            refreshButton.Enabled = false;
            refreshButton.Text = Resources.CtlViewGammaExposure.GetLabelText();

            var cancellationTokenSource = expiryController.Cancellation;
            cancellationTokenSource?.Cancel();
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void OnViewActivated(object sender, EventArgs e)
        {
            // Each activation of the view runs ExportOpenInterest.
            ExportOpenInterest();
        }

        #endregion
    }
}
