/*
 * Event handler that sets the m_autoSize field whenever its event fires.
 */
using System;
using IxroLio.UI;

namespace PortfolioCharts
{
    internal sealed partial class ChartExportControl : AbstractPartControl
    {
        private void HandleAutoSizeChanged(object sender, EventArgs e)
        {
            // Always true; sender and event arguments are ignored.
            m_autoSize = true;
        }
    }
}
