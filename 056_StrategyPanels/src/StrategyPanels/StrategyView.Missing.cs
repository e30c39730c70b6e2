using System.Windows.Forms;
using galdaLio.Strategies;

namespace StrategyPanels
{
    // The expiry panel BasketStrategyControl hosts twice (its Imbalances and Analysis modes), a class no file
    // holds; written from its callers: the strategy it shows, the check its dialog runs before saving and
    // the step that applies the selection. Its layout is in no file, so it holds no expiry to select or apply.
    internal sealed partial class StrategyView : UserControl
    {
        public StrategyContext Context { get; set; }

        public bool HasSelectedExpiries()
        {
            return false;
        }

        public void RebuildUnderlyingExpiries()
        {
        }
    }
}
