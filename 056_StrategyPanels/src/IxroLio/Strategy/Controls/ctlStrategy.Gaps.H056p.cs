// Written for ctlStrategy's closure (H056p), out with it: the key types ExposureGridControl's designer and
// PriceFilterDialog hand the string decoder (StrategySettingsPanel.DecodeString); only their names are used, as
// ctlStrategy.KeyToken (ctlStrategy.Holders.Q36).
namespace IxroLio.Strategy.Controls
{
    partial class ctlStrategy
    {
        internal sealed class j { }

        internal sealed class f { }
    }
}
