// The members of the trailing-stop panel that ResultAnalyzer's NotifyResult (.RowSelection.cs) calls
// and no file holds. The designer declares three value labels (rows 0, 1 and 2 of its table); which mode
// each one shows is not pinned by any caller (the rows' captions are in the resx, not in the source):
// they are taken in row order for the modes in the order NotifyResult writes them (none, trailing, break-even).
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
