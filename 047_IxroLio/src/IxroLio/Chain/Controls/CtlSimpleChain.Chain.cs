using DataFeed;
using IxroLio.UI;

namespace IxroLio.Chain.Controls
{
    /// <summary>
    /// Written: the handlers the constructor hands to the call and put grids' row and render delegates
    /// (ChainGridPanel.ChainViewMode and PriceState, which take the grid's OptionSeries). Their bodies are
    /// not in the source and no piece of the grid raises those delegates: they do nothing. (CtlSimpleChain.ChainHandlers
    /// holds another version's handlers of these names, for delegates of another shape.)
    /// </summary>
    public partial class CtlSimpleChain : AbstractPartControl
    {
        private void OnItemsChanged(OptionSeries series)
        {
        }

        private void OnItemsRefreshed(OptionSeries series)
        {
        }

        private void OnEnabledChanged(OptionSeries series)
        {
        }

        private void OnActiveChanged(OptionSeries series)
        {
        }
    }
}
