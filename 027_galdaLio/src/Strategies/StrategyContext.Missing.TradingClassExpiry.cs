// In no file: the gamma exposure history panel (048, GammaExposurePanel.Printing.cs) prints TradingClassExpiry as its
// page title when it is not empty. It gives the strategy's trading class and expiry as text: that of its nearest open
// option (GetNearestOptionExpiry), null when it holds none.
namespace galdaLio.Strategies;

public partial class StrategyContext
{
	public string TradingClassExpiry => GetNearestOptionExpiry()?.ToString();
}
