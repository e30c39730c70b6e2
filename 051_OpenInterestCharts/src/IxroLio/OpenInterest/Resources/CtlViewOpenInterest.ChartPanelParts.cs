// CtlViewOpenInterest.ControlHelpers.ChartPanelParts: the holder of the open interest per strike chart (OpenInterestChartPanel,
// left out), which its pieces read as chartView and no file declares; written with the members they use, typed from their
// uses. Its pieces come from several versions and read one member under several names; each was pointed at one name in the
// callers, as the option pain chart (OpenInterestChartControl, its twin in the build) and the view's wiring show: the chart
// (chart), the slider (rangeSlider, ZoomSlider), Components (components), the first and middle menu items (the Designer's
// firstMenuItem/secondMenuItem; ToggleItem, DataMenuItem, featureMenuItem), the database (oiByStrikeDB, Loader), the
// acquisition date (lastReference, DataDate), the strikes and their step (XValues, XStep), the slider guard
// (SliderEventsEnabled, IsInitialized), the cursor (MouseLocation), the hover timer (HoverTimer), the first readout label
// (PutValueLabel, ValueLabel, StrikeValueLabel, chart_settings_visible), the drag flag (IsSuspended), the crosshair flag
// (ShowStripLine), the net price marker (ChartLower, NetPriceMarker), the loaded key (Caption) and the three events the menu
// items raise (ModelUpdated, ModelRefreshed, ModelSelected, at the fields the view's Add*Handler calls fill).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using OpenInterest;

namespace IxroLio.OpenInterest.Resources
{
    internal static partial class CtlViewOpenInterest
    {
        // Proxies the open interest per strike chart's pieces call and no file holds; each does what its name and arguments
        // say (the trailing char/int arguments are obfuscation and are ignored).
        internal static DataPointCollection GetPoints(Series series, int key1, char key2) { return series.Points; }

        internal static double GetXValue(DataPoint point, int key1, int key2) { return point.XValue; }

        internal static int GetDecimalDigits(double value, int key1, int key2) { return calneVo.Extensions.GetDecimalDigits(value); }

        // Here rather than in CtlViewOpenInterest.ViewProxies.cs: the view and this chart both call it; the chart's own
        // plain call beside it (OpenInterestChartPanel.Painting.cs, GetNetPrice(DateTime.Now, ...)) pins it.
        internal static DateTime GetCurrentTime(char key1, int key2) { return DateTime.Now; }

        internal static partial class ControlHelpers
        {
            // The chart's calls name the strip line's type; the form beside it (CtlViewOpenInterest.Proxies.cs) serves them.
            internal static void SetIntervalOffset<T0>(T0 stripLine, double offset, char key1, char key2) where T0 : StripLine { SetIntervalOffset((StripLine)stripLine, offset, key1, key2); }

            internal sealed class ChartPanelParts
            {
                internal System.ComponentModel.IContainer Components;
                internal System.Windows.Forms.DataVisualization.Charting.Chart Chart;
                internal Nevron.UI.WinForm.Controls.NHRangeSlider RangeSlider;
                internal ContextMenuStrip contextMenu;
                internal ToolStripMenuItem CopyMenuItem;
                internal ToolStripSeparator firstSeparator;
                internal ToolStripMenuItem ApplyTemplateMenuItem;
                internal DevComponents.DotNetBar.PanelEx infoPanel;
                internal Label baseLabel;
                internal beeUI.HorizontalValueMarker SecondaryMarker;
                internal OpenInterestByStrikeDB Database;
                internal DateTime LastUpdate;
                internal string Symbol;
                internal List<double> Strikes;
                internal double StrikeStep;
                internal bool HandleSliderEvents;
                internal ThreadSafeObject<Point> CurrentCursor;
                internal System.Threading.Timer RefreshTimer;
                internal bool IsPanning;
                internal bool IsChartShown;
                internal bool SelectionActive;
                internal string LastMouseChartAreaName;
                internal bool IsFirstLoad;
                internal double ValueScale;
                internal EventHandler ChartChanged;
                internal EventHandler StateChanged;
                internal EventHandler SelectionChanged;
            }
        }
    }
}
