/*
 * Declares a chart part control holding portfolio data; its static constructor calls
 * ChartPartControl.AttachResourceResolver once, before the class is first used.
 */
using System.Security;
using galdaLio;
using IxroLio.UI;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    internal sealed partial class ChartPartControl3 : AbstractPartControl
    {
        private PortfolioData portfolioData;

        [SecuritySafeCritical]
        static ChartPartControl3()
        {
            ChartPartControl.AttachResourceResolver();
        }
    }
}
