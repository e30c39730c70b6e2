// Members of ColorSettingsControl.FormState that ctlXHistoryRiskReward sets and reads (the holder did not declare them):
// the colours it takes from its template, and the info bar controls its written designer creates.
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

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

            // Read by ctlXHistoryRiskReward's info bar (.16) and ApplyTemplate (.19) under these names; no field of the
            // holder is pinned as the same thing (the written designer creates them).
            internal Panel panel_infoBar;
            internal beeUI.beeTableLayoutPanel panel_infoBarValues;
            internal Series series_underlying;
            internal Control TitleControl;
            internal Label InfoLabelOne;
            internal Label InfoLabelTwo;
            internal Label InfoLabelThree;
            internal Label InfoLabelFour;
            internal Panel CrossedCallColorBox;
            internal Panel CrossedPutColorBox;
        }
    }
}
