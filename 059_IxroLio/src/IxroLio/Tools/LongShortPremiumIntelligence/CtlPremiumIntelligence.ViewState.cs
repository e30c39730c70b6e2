/*
 * Updates the premium-intelligence view from state shared with background work. StoreState records
 * a progress request under the instance lock, and RefreshView later reads it, along with the
 * strategy's current symbol and range bounds, into labels and the progress bar. DrainEntries
 * empties the entry queue into the grid in one call. CancelLoading and ApplyTimerState wind
 * loading down, and ApplySplitterDistance sizes the split view from the control's width.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using IxroLio.Tools.Forms;

namespace IxroLio.Tools.LongShortPremiumIntelligence
{
    public partial class CtlPremiumIntelligence : System.Windows.Forms.UserControl
    {
        #region support method(s)

        /// <summary>
        /// Synchronized takes the instance lock, so concurrent callers store their tuples one at a
        /// time.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        private void StoreState(String d, int e, int m, int x)
        {
            // RefreshView reads Item1 as the label text, Item2 as the progress maximum and Item3
            // as the progress value.
            pendingRequest.Value = new Tuple<String, int, int, int>(d, e, m, x);
        }
        #endregion support method(s)

        #region event handler(s)

        private void CancelLoading(object d, EventArgs e)
        {
            // Copying the field to a local makes the null check and Cancel act on the same source
            // even if the field is replaced in between.
            CancellationTokenSource source = cancellationSource;

            if (source != null)
            {
                source.Cancel();
            }

            refreshButton.Text = IxroLio.Tools.Resources.CtlPremiumIntelligence.LookupString009();

            refreshButton.Enabled = false;
        }

        private void ApplySplitterDistance(object d, EventArgs e)
        {
            int m = default(int);

            // The splitter target starts at 30% of the width; for example, a width of 1000 passes
            // 300.0 to RoundValue.
            m = (int)ctlVolatilityCalculator.RoundValue(this.Width * 0.3, 521, 593);

            m = PIEntry.MinimumValue(m, 480, 522, 526);

            strategy.splitContainer.SplitterDistance = m;
        }
        #endregion event handler(s)

        #region others

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private void ResetChartAxis(Object d)
        {
            CtlAnalysisChartSettingsAxis.SendOrPostMessage(strategy.WindowHandle, 1025u, IntPtr.Zero, IntPtr.Zero, 69, '8');
        }

        private void RefreshView()
        {
            object d = default(object), e = default(object), m = default(object);
            int x = default(int), z = default(int);

            d = strategy.CurrentSymbol.Set(null);

            if (!string.IsNullOrEmpty(d as string))
            {
                countLabel.Text = d as string;
            }

            e = strategy.RangeBounds.Set(default(Tuple<int, int>));

            // The type test also skips the null default tuple, so the label keeps its text when no
            // bounds are set.
            if (e is Tuple<int, int>)
            {
                nameLabel.Text = string.Format(IxroLio.Tools.Resources.CtlPremiumIntelligence.LookupString064(), (e as Tuple<int, int>).Item1, (e as Tuple<int, int>).Item2);
            }

            m = pendingRequest.Set(null);
            if (m != null)
            {
                dateLabel.Text = (m as Tuple<string, int, int, int>).Item1;

                x = (m as Tuple<string, int, int, int>).Item2;

                z = (m as Tuple<string, int, int, int>).Item3;

                // Maximum is assigned before Value because ProgressBar throws if Value exceeds
                // Maximum.
                strategy.progressBar.Maximum = x;

                strategy.progressBar.Value = z;
            }
        }

        private void DrainEntries()
        {
            object d = default(object);
            PIEntry e = default(PIEntry);

            d = new List<PIEntry>();

            // The loop stops once the queue is empty and skips null entries, so an empty queue
            // hands the grid an empty list.
            while (entryQueue.TryDequeue(out e))
            {
                if (e != null)
                {
                    (d as List<PIEntry>).Add(e);
                }
            }

            entryGrid.SetEntries(d as List<PIEntry>);
        }

        private void ApplyTimerState()
        {
            System.Threading.Timer e = strategy.RefreshTimer;

            if (e != null)
            {
                // Setting both times to Infinite stops the timer without disposing it, so it can
                // be restarted later.
                e.Change(Timeout.Infinite, Timeout.Infinite);
            }

            contentPanel.Visible = false;

            strategy.chartsButton.Enabled = true;

            strategy.IsRunning.Value = false;
        }
        #endregion others
    }

}
