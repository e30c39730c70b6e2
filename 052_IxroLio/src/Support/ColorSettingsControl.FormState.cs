// Colours of ColorSettingsControl.FormState that ctlXHistoryRiskReward sets from its template and then reads (the holder
// did not declare them).
using System.Drawing;

namespace Support
{
    internal sealed partial class ColorSettingsControl
    {
        internal sealed partial class FormState
        {
            internal Color LabelColor;
            internal Color DisabledLabelColor;
            internal Color DownColor;
            internal Color PendingSeriesColor;
            internal Color HiddenSeriesColor;
            internal Color HighlightColor;
        }
    }
}
