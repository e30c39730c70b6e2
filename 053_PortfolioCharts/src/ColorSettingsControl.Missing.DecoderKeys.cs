namespace PortfolioCharts
{
    // The decoder-key types ColorSettingsControl's designer takes (typeof),
    // which no file holds: BarrierState is the touch state BloombergImportRule.5 sorts a security into; the decoder's table
    // is not in the source, so ႭႥႥ holds nothing.
    internal enum BarrierState
    {
        Undefined,
        Touch,
        NoTouch
    }

    internal sealed class ႭႥႥ { }
}
