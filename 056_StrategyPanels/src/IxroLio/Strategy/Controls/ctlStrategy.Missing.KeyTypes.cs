// The key types ExposureGridControl's designer and
// PriceFilterDialog hand the string decoder (StrategySettingsPanel.DecodeString); only their names are used, as
// ctlStrategy.KeyToken (ctlStrategy.Holders).
namespace IxroLio.Strategy.Controls
{
    partial class ctlStrategy
    {
        internal sealed class j { }

        internal sealed class f { }
    }
}
