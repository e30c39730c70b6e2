using System.Windows.Forms;
using galdaLio.Strategies;

namespace StrategyPanels
{
    // The alternative underlying panel BasketStrategyControl hosts for its FUTURE mode; the proxy pieces of
    // this class hold no control members, so they are written from the callers: the strategy it shows and the step
    // that applies the selected underlying (StrategySettingsPanel3.2, the other version, names the same panel
    // UnderlyingSelector). Its layout is in no file, so it holds no underlying to select or apply.
    internal sealed partial class SecurityBasketControl : UserControl
    {
        public StrategyContext Strategy { get; set; }

        public void ApplySelectedUnderlying()
        {
        }
    }
}
