using System.Security;
using galdaLio.Portfolio;

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonIcebergPortfolio
    {
        [SecuritySafeCritical]
        internal static PortfolioData GetPortfolioData<T0>(T0 control, char key, int salt) where T0 : IxroLio.Portfolio.ctlIxroLioPortfolio
        {
            return control.Portfolio;
        }

        [SecuritySafeCritical]
        internal static string GetPortfolioTitle<T0>(T0 control, int key, int salt) where T0 : IxroLio.Portfolio.ctlIxroLioPortfolio
        {
            return control.Title;
        }

        [SecuritySafeCritical]
        internal static string ႥႤ<T0>(T0 control, int key, int salt) where T0 : IxroLio.Portfolio.ctlIxroLioPortfolio
        {
            return control.Title;
        }
    }
}
