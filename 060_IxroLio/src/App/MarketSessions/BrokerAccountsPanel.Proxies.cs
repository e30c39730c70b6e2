namespace App.MarketSessions
{
    internal sealed partial class BrokerAccountsPanel
    {
        internal static bool IsInvalidValue(double value)
        {
            return double.IsNaN(value) || double.IsInfinity(value);
        }
    }
}
