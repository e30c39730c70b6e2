using System;
using galdaLio.Strategies;
using IxroLio.OpenInterest.Resources;
using IxroLio.UI;

namespace OpenInterestCharts
{
    internal sealed partial class OpenInterestPanel : AbstractPartControl
    {
        #region Events

        /// <summary>
        /// On toggle item.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
        private void ForwardFirstEvent(object sender, EventArgs e)
        {
            // The null-conditional invoke makes forwarding a no-op when no listener is attached;
            // sender and args pass through unchanged.
            PriceChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// On scroll item.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
        private void ForwardSecondEvent(object sender, EventArgs e)
        {
            RangeChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// On zoom to interval.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
        private void ForwardThirdEvent(object sender, EventArgs e)
        {
            ExpiryChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// On zoom all.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
        private void ForwardFourthEvent(object sender, EventArgs e)
        {
            SelectionChanged?.Invoke(sender, e);
        }

        #endregion
        #region Methods.

        /// <summary>
        /// Configures the chart.
        /// </summary>
        private void ConfigureChart()
        {
            // The numeric and character arguments are passed unchanged on every reset, so repeated
            // calls give the same configuration.
            CtlTradingClassExpiry.AssemblyResolver.ResetChart(chart, 820, '\u035C');
        }

        /// <summary>
        /// Refreshes the view.
        /// </summary>
        private void RefreshView()
        {
            // Refreshing currently only resets the labels; the chart itself is not reconfigured
            // here.
            ResetLabels();
        }

        /// <summary>
        /// Captures the panel and the strategy context together so that a parameterless Launch can
        /// apply the strategy later.
        /// </summary>
        private sealed class InvokeState
        {
            public OpenInterestPanel Owner;
            public StrategyContext Context;

            /// <summary>
            /// Applies the strategy on the owner.
            /// </summary>
            internal void Launch()
            {
                // Runs on whatever thread invokes Launch; the owner and context must already be
                // assigned, since neither is checked for null here.
                Owner.ApplyStrategy(Context);
            }
        }

        #endregion
    }
}
