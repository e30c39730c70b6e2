// The colour ResultAnalyzer's NotifyResult (.RowSelection.cs) calls on this class and no file holds.
using System.Drawing;

namespace beeOptimizer
{
    public partial class MyGridGaugeRenderControl
    {
        /// <summary>The text colour on a dark theme (NotifyResult takes it when the canvas is dark).</summary>
        internal static Color GetLightThemeTextColor() => Color.White;
    }
}
