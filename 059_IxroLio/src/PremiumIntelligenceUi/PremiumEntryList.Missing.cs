using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Analysis;

namespace PremiumIntelligenceUi
{
    internal sealed partial class PremiumEntryList
    {
        // The 2D option evaluator chart's state (ctlOptionEvaluatorChart2D.chartState), in no file; typed by its
        // uses in the chart's pieces. A struct: the chart sets its fields before anything creates it. Where the pieces
        // named one value several ways they are pointed at one name here (see the README).
        internal struct ChartState
        {
            internal OptionEvaluatorInput Input;
            internal beeUI.CrossHairHelper CrossHair;
            internal int CursorX;
            internal int CursorY;
            internal int LastMouseX;
            internal StripLine MarkerStripLine;
            internal StripLine CursorStripLine;
            internal int UnderlyingDecimals;
            internal int OptionDecimals;
            internal Series PrimarySeries;
            internal Series ReferenceSeries;
            internal Series ProfitSeries;
            internal IContainer Components;
            internal Timer RefreshTimer;
            internal Panel StatusPanel;
            internal HandleRef Handle;
            internal Color GridColor;
            internal Color DisabledColor;
            internal int MarkerWidth;
            internal int MarkerHeight;
            internal bool RedrawEnabled;
            internal int SelectedIndex;
            internal int HoverIndex;
            internal int PreviousIndex;
        }
    }
}
