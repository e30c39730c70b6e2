namespace PortfolioCharts
{
    // The format SecurityFactory.Forwards/.EmptySecurities build the option's name with (the
    // pattern and its argument list), which no file holds.
    internal sealed partial class GreeksSettingsPanel
    {
        internal static string FormatText<T0>(T0 format, object[] args, char key1, int key2) where T0 : class => string.Format(format as string, args);
    }
}
