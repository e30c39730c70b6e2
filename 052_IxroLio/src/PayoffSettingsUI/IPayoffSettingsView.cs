/*
 * Internal view contract pairing a display operation and an apply operation, both taking the same
 * strategy context, payoff chart template and parent history settings.
 */
namespace PayoffSettingsUI
{
	internal interface IPayoffSettingsView
	{
		void DisplaySettings(galdaLio.Strategies.StrategyContext context, galdaLio.Strategies.PayoffChartTemplate settings, galdaLio.Portfolio.PortfolioViewHistoryDataSettings parentSettings);

		/// <summary>
		/// Returns a bool whose meaning each implementation defines.
		/// </summary>
		bool ApplySettings(galdaLio.Strategies.StrategyContext context, galdaLio.Strategies.PayoffChartTemplate settings, galdaLio.Portfolio.PortfolioViewHistoryDataSettings parentSettings);
	}
}
