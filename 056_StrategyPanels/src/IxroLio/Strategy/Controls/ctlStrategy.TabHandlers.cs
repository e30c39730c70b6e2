// The handlers ctlStrategy.ViewBuilding subscribes to the hosted views' tab
// changes (the volatility view's OnTabChanged, the hedging view's OnPageChanged) and no file holds. A tab switch in a
// hosted view changes the view settings the portfolio form keeps, so each tells listeners the settings changed, as
// the control's own tab handler OnSelectedTabChanged (ctlStrategy.ViewRelease) does first.
using System;

namespace IxroLio.Strategy.Controls
{
    public partial class ctlStrategy
    {
        private void ctlVolatility_OnTabChanged(object sender, EventArgs e)
        {
            var e0 = SettingsChanged;
            e0?.Invoke(this, EventArgs.Empty);
        }

        private void OnPageChanged(object sender, EventArgs e)
        {
            var e0 = SettingsChanged;
            e0?.Invoke(this, EventArgs.Empty);
        }
    }
}
