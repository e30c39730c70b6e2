/*
 * Nested helper types for the history risk-reward control. A point filter accepts a chart data
 * point only when its Y values exist and fall between MinY and Lower. A handler pair resolves a
 * colour and passes it, with a sign of 1 or -1, to a shared callback when the owner's series state
 * allows it. The remaining classes only group references to charts, series, labels, menu items and
 * colour pickers, and their fields stay null or zero until assigned.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

using Support;
using beeUI;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlXHistoryRiskReward : IxroLio.UI.AbstractPartControl
    {
        private sealed partial class PointFilter
        {

            /// <summary>
            /// Each check fetches the Y values through its own call with different arguments. The
            /// null and empty checks come first, so a missing value gives false. Both bounds are
            /// inclusive: with MinY 10 and Lower 50, the values 10, 30 and 50 pass, while 9 and 51
            /// fail.
            /// </summary>
            internal bool IsWithinRange(DataPoint point)
            {
                if (PayoffTemplateControl.GetYValues<DataPoint>(point, 320, 'š') == null)
                {
                    return false;
                }
                if (PayoffTemplateControl.GetYValues<DataPoint>(point, 205, 'ì').Length == 0)
                {
                    return false;
                }
                // Because the test is a negated >=, a NaN first value also fails here and the
                // point is rejected.
                if (!(PayoffTemplateControl.GetYValues<DataPoint>(point, 709, 'ˤ')[0] >= MinY))
                {
                    return false;
                }
                return PayoffTemplateControl.GetYValues<DataPoint>(point, 642, 'ʣ')[0] <= Lower;
            }
        }

        private sealed class ActionHandlers
        {
            /// <summary>
            /// Receives the two indices, the resolved colour and a sign, which is 1 on the positive
            /// path and -1 on the negative one.
            /// </summary>
            public Action<int, int, Color, int> Callback;
            /// <summary>
            /// Owner must be set before either Apply method runs. Callback is only touched when the
            /// matching flag is on.
            /// </summary>
            public ctlXHistoryRiskReward Owner;

            public ActionHandlers()
            {
            }

            /// <summary>
            /// Does nothing unless ShowMarkers is set, and the colour is resolved again on every
            /// call.
            /// </summary>
            internal void ApplyPositiveColor(int first, int second)
            {
                if (Owner.seriesState.ShowMarkers)
                {
                    Color color = ColorSettingsControl.ResolveColor('Ç', 131);
                    Callback.Invoke(first, second, color, 1);
                }
            }

            /// <summary>
            /// This path checks ShowLabels rather than ShowMarkers, so the two paths switch on and
            /// off independently.
            /// </summary>
            internal void ApplyNegativeColor(int first, int second)
            {
                if (Owner.seriesState.ShowLabels)
                {
                    Color color = ctlChartsCompound.GetLookupColor('S', '\u001E');
                    Callback.Invoke(first, second, color, -1);
                }
            }
        }

        /// <summary>
        /// Only holds references. ZoneIndex, Threshold and the two flags carry no logic of their
        /// own here.
        /// </summary>
        internal sealed class ChartControls2
        {
            internal EventHandler ChangeHandler;
            internal Control HostControl;
            internal Series HistorySeries;
            internal Series PayoffSeries;
            internal int ZoneIndex;
            internal bool IsActive;
            internal double Threshold;
            internal bool IsLoaded;
            internal Chart RiskChart;
            internal beeTableLayoutPanel LayoutPanel;
            internal Label TitleLabel;
            internal Label ValueLabel;
            internal Label MinLabel;
            internal Label MaxLabel;
            internal ToolStripMenuItem ShowMenuItem;
            internal ToolStripSeparator ShowSeparator;
            internal ToolStripMenuItem HideMenuItem;
            internal ToolStripSeparator HideSeparator;

            internal ChartControls2()
            {
            }
        }

        internal sealed class DesignerParts
        {
            internal IContainer Components;
            internal beeTableLayoutPanel MainLayout;
            internal Label HeaderLabel;
            internal Label DateLabel;
            internal Label MaxProfitLabel;
            internal Label MaxLossLabel;
            internal Label BreakevenLabel;
            internal Label ProfitLabel;
            internal Label LossLabel;
            internal Label RiskLabel;
            internal Label RewardLabel;
            internal Label NoteLabel;
            internal DevComponents.DotNetBar.ColorPickerButton ProfitColorButton;
            internal DevComponents.DotNetBar.ColorPickerButton LossColorButton;
            internal DevComponents.DotNetBar.ColorPickerButton BreakevenColorButton;
            internal DevComponents.DotNetBar.ColorPickerButton RiskColorButton;
            internal DevComponents.DotNetBar.ColorPickerButton RewardColorButton;
            internal DevComponents.DotNetBar.ColorPickerButton BackgroundColorButton;

            internal DesignerParts()
            {
            }
        }

        /// <summary>
        /// Zero means no zone, so a default-initialised value selects neither chart.
        /// </summary>
        public enum InfoBarZone
        {
            ZONE_NONE       = 0,
            ZONE_HISTORY    = 1,
            ZONE_PAYOFF     = 2
        }
    }
}
