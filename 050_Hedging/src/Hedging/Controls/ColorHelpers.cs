namespace Hedging.Controls
{
    /// <summary>
    /// Type the hedging controls pass to their resource-string lookups (SecurityChartView, HedgeSettingsPanel2); the class
    /// is in no file of this part and the lookups use only its type.
    /// </summary>
    internal sealed class ColorHelpers
    {
    }

    /// <summary>
    /// Type SecurityChartView passes to a resource-string lookup; the class is in no file and the lookup uses only its type.
    /// </summary>
    internal sealed class ႭႭႤ
    {
    }
}
