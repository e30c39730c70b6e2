/*
 * Forwards chart events to handlers stored on this part, calling each only when it is set, and
 * adds redraw and view-update helpers that hand the work to other chart code.
 */
using System;
using System.Drawing;
using IxroLio.OpenInterest.Resources;
using IxroLio.UI;

namespace OpenInterestCharts
{
    internal sealed partial class OpenInterestChartPart : AbstractPartControl
    {
        static OpenInterestChartPart()
        {
            // A static constructor runs once before the type is first used, so DefaultLocation is
            // (-1, -1) before any instance is created.
            DefaultLocation = new Point(-1, -1);
        }

        private void RaiseExpiryChanged(object sender, EventArgs e)
        {
            // The null-conditional call makes raising a no-op when no handler is set; sender and
            // arguments pass through unchanged.
            this.dragState.VisibleTransformation?.Invoke(sender, e);
        }

        private void RaiseDataChanged(object sender, EventArgs e)
        {
            this.dataChangedHandler?.Invoke(sender, e);
        }

        private void RaiseSelectionChanged(object sender, EventArgs e)
        {
            this.refreshedHandler?.Invoke(sender, e);
        }

        private void RaiseRefresh(object sender, EventArgs e)
        {
            this.refreshHandler?.Invoke(sender, e);
        }

        private void RedrawChart()
        {
            CtlTradingClassExpiry.AssemblyResolver.ResetChart(this.chart, 98, '\n');
        }

        private void UpdateView()
        {
            // Updating the view only resets the strip line.
            ResetStripLine();
        }
    }
}
