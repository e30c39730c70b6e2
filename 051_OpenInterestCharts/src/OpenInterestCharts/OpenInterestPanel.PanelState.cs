// The holder of the open interest per trading class and expiry chart (OpenInterestPanel): its pieces read and write
// PanelState.X and no file declares it, so it is written here with the members they use, typed from their uses. Names that
// stood for a member of the panel itself were pointed at that member in the callers instead (the Designer's components,
// rangeSlider and three menu items; the slider also as RangeSlider and ႥႷ, the cursor position as MousePoint and Ⴃ, the
// crosshair flag read as Ⴅ), and so were names of one holder member under two spellings (ExpiryDatabase/Database,
// SpotText/Caption, PutLabel/ValueLabel/ႷႤ/ctlLabelHeader, PlotFrame/Ⴄ, Ⴍ/SymbolKey; ModeMenuItem at the second menu
// item), as the sibling chart OpenInterestChartPart, which does the same per expiry, shows. The four menu items' handlers
// (.8.cs: OnViewerToggleItem, OnViewerScrollItem, OnZoomToInterval, OnZoomAll) were pointed at the panel's own events
// PriceChanged, RangeChanged, ExpiryChanged and SelectionChanged: the view subscribes the same four handlers through them,
// in the order it subscribes the other charts' first, middle, export and last menu items.
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using OpenInterest;

namespace OpenInterestCharts
{
    internal sealed partial class OpenInterestPanel
    {
        private readonly PanelParts PanelState = new PanelParts();

        private sealed class PanelParts
        {
            internal OpenInterestByExpiryDB Database;
            internal string SymbolKey;
            internal string Caption;
            internal int i;
            internal bool IsDragging;
            internal int LastMouseX;
            internal bool ToolTipActive;
            internal int ToolTipDataPoint;
            internal bool Ⴀ;
            internal StripLine Ⴄ;
            internal DevComponents.DotNetBar.PanelEx panelEx1;
            internal beeUI.beeTableLayoutPanel TableLayoutPanel;
            internal Label ctlLabelHeader;
            internal ToolStripSeparator toolStripSeparator2;
        }

        // Called once after the designer has built the chart, where the sibling OpenInterestChartPart calls
        // CtlTradingClassExpiry.AssemblyResolver.ResetChart with a key that nothing pins: it does nothing.
        private void ResetChart(Chart chart) { }
    }
}
