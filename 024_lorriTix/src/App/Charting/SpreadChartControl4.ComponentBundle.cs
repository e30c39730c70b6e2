// SpreadChartControl4.ComponentBundle: the holder of CointegrationMonitorView's orders tab (its panel, orders grid, container and
// the monitor it shows), named by CointegrationMonitorView.cs and held by no file. The view assigns its fields without
// creating it, so it is a value type; the fields are the ones the view reads and writes.
using System.ComponentModel;
using DevComponents.DotNetBar;

namespace App.Charting
{
    internal sealed partial class SpreadChartControl4
    {
        internal struct ComponentBundle
        {
            internal SuperTabControlPanel TabPanel;
            internal MarketOrderGrid Details;
            internal IContainer Container;
            internal lorriTix.ctlCointegrationMonitor Monitor;
        }
    }
}
