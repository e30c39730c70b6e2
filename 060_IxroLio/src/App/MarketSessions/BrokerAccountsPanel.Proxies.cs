namespace App.MarketSessions
{
    internal sealed partial class BrokerAccountsPanel
    {
        internal static bool IsInvalidValue(double value)
        {
            return double.IsNaN(value) || double.IsInfinity(value);
        }

        internal static void SetControlName<T0, T1>(T0 control, T1 name, int key1, int key2) where T0 : System.Windows.Forms.Control
        {
            control.Name = name as string;
        }
    }
}
