using IxroLio.UI.Controls;

namespace IxroLio.UI
{
    public partial class AbstractPartControl
    {
        internal CtlPortfolioHistoryDataInfoPanel portfolioInfoPanel;
    }
}
