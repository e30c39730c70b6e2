namespace PortfolioCharts
{
    // The proxy SecurityImporterBase calls.
    internal sealed partial class CashFlowSettingsControl
    {
        // The position of the character in the text (-1 when it is not there); the keys are obfuscation.
        internal static int IndexOfText<T0>(T0 text, char value, int key1, int key2) where T0 : class
        {
            return (text as string).IndexOf(value);
        }
    }
}
