using System.Drawing;
using DataFeed;
using galdaLio.Portfolio;
using galdaLio.Strategies;

namespace IxroLio.Portfolio.Resources.Forms
{
    // The risk-reward form's strategy (the twin ႥႥ sets it), the history
    // settings' grid and disabled colours (PortfolioSettingsControl3's fourth and fifth general pickers, read back in the
    // settings' order), the rename prompt, the stop-loss amount, a grey, the portfolio's name, a cached bar series, the
    // strategy rename (PortfolioData.RenameStrategy) and the quick alerts' reference amount (its maximum risk, else its
    // commitment, as the twin GridPartControl.RiskAlerts reads it) that the portfolio window's forms and parts call, which no file holds.
    internal static partial class FormRenameStrategy
    {
        internal static StrategyContext GetStrategy<T0>(T0 control, int key1, int key2) where T0 : IxroLio.UI.AbstractPartControl => control.Strategy;

        internal static void SetSettingsColor<T0>(T0 settings, Color color, int key1, char key2) where T0 : PortfolioViewHistoryDataSettings
        {
            if ((key1 ^ key2) == 99) settings.GridColor = color; else settings.DisabledColor = color;
        }

        internal static string LabelFormat() => RenameStrategyText;

        internal static double GetStopLossAmount<T0>(T0 strategy, int key1, int key2) where T0 : StrategyContext => strategy.MaxRisk;

        internal static Color ColorFromRgb(int red, int green, int blue, int key1, int key2) => Color.FromArgb(red, green, blue);

        internal static string GetPortfolioName<T0>(T0 portfolio, int key1, int key2) where T0 : PortfolioData => portfolio.Name;

        internal static BarSerieInterface LoadSerie<T0>(T0 fileName, int key1, char key2) where T0 : class => BarSerieInterface.LoadFromFile(fileName as string);

        internal static bool Rename(StrategyContext strategy, string newName, out string name, out string error) => PortfolioData.RenameStrategy(strategy, newName, out name, out error);

        internal static double GetReferenceValue<T0>(T0 strategy, int key1, int key2) where T0 : StrategyContext => (key1 ^ key2) == 62 ? strategy.MaxRisk : strategy.Commitment;
    }
}
