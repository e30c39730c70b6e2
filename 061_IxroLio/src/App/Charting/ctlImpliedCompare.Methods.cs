/*
 * On activation, disposes the crosshair helper, resets the upper strip line offset and two view
 * counters to -1, then posts a message to HWND.
 */
using System;
using System.Windows.Forms.DataVisualization.Charting;
using beeUI;
using IxroLio.UI;

namespace App.Charting
{
    sealed partial class ComparisonPart : AbstractPartControl
    {
        private void Refreshing(bool i)
        {
            isActive = i;
            if (isActive)
            {
                if (this.viewState.CrossHairHelper != null)
                    this.viewState.CrossHairHelper.Dispose();

                if (this.upperStripLine != null)
                    upperStripLine.IntervalOffset = double.NegativeInfinity;

                this.viewState.clusteringHours = -1;
                this.viewState.flow_count = -1;
                // PostMessage queues rather than dispatches, so the handler runs after this method
                // returns and sees the reset values.
                UIExtensions.PostMessage(HWND, 1025u, IntPtr.Zero, IntPtr.Zero);
            }
        }
    }
}
