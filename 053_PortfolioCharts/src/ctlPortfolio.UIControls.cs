/*
 * Runs the panel's periodic refresh and records a margin value from the amount input. Each tick
 * refreshes every grid row and the net assets label, then recomputes the linked input from
 * whichever input has focus, or otherwise from the one edited last.
 */
using System;
using galdaLio.Portfolio;
using DevComponents.DotNetBar.SuperGrid;

namespace PortfolioCharts
{
    partial class PortfolioPanel2
    {
        void RefreshTimer_Tick(object sender, EventArgs e)
        {
            // The timer is paused while a tick runs, so ticks cannot overlap. The finally block
            // restarts it even after an early return.
            refreshTimer.Enabled = false;
            try
            {
                if (IsDisposed) return;
                if (openPortfolioData == null) return;

                foreach (GridRow row in superGrid.PrimaryGrid.Rows)
                    ApplyRowChanged(row);

                netAssetsValueLabel.Text = openPortfolioData.FormattedPropertiesMap[PortfolioData.Properties.MarginBaseline]();

                // A focused input drives the update, so its partner follows what the user is
                // changing.
                if (quoterSpotShockDoubleInput.Focused)
                {
                    QuoterSpotShockDoubleInput_ValueChanged(null, EventArgs.Empty);
                    return;
                }

                if (quoterIvSurfaceDoubleInput.Focused)
                {
                    QuoterIvSurfaceDpDoubleInput_ValueChanged(null, EventArgs.Empty);
                    return;
                }

                switch (lastquoterInputsEdit)
                {
                    case DisplayMode.CHNAGE_DELTA:
                        QuoterSpotShockDoubleInput_ValueChanged(null, EventArgs.Empty);
                        break;
                    case DisplayMode.CHNAGE_IV:
                        QuoterIvSurfaceDpDoubleInput_ValueChanged(null, EventArgs.Empty);
                        break;
                }
            }
            finally
            {
                refreshTimer.Enabled = true;
            }
        }

        public void CaptureMarginBaseline()
        {
            double value = quoterSpotShockDoubleInput.Value;
            if (double.IsNaN(value)) return;
            if (double.IsInfinity(value)) return;
            if (Math.Abs(value) < double.Epsilon) return;

            if (value < 0)
                value = -value;

            // Stores the size of the amount, ignoring zero, NaN and infinity. GetMarginBaseline
            // returns it, and it stays NaN until first captured.
            quoterIvSurfaceDelta = value;
        }
    }
}
