// Written (Z5): the members of the trailing-stop panel that ResultAnalyzer's NotifyResult (.6.cs) calls
// and no file holds. The panel's three value labels stand in rows 0, 1 and 2 of its table, in the
// order of the modes NotifyResult writes (none, trailing, break-even); the designer declares them.
using System.Drawing;
using DevComponents.DotNetBar;

namespace beeOptimizer
{
    public partial class ctlResultAnalyzerTrailing
    {
        /// <summary>The text colour on a light theme (NotifyResult takes it when the canvas is bright).</summary>
        internal static Color GetDarkThemeTextColor() => Color.Black;

        internal LabelX GetNoTrailingLabel() => OptTimeLabelX;

        internal LabelX GetTrailingLabel() => pnlBestOptimizationTimeMedio;

        internal LabelX GetBreakEvenLabel() => lbltxtPlayAWV;
    }
}
