// The holder ctlSimplePayoff.PayoffPoint keeps its chart, series and marker in (written from its uses; a value
// type, as PayoffPoint fills it without creating it).
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;

namespace Support
{
    internal sealed partial class ColorSettingsPanel
    {
        internal struct ChartBundle
        {
            public OptionSeries OptionData;
            public StripLine StripLineItem;
            public Chart ChartControl;
        }
    }
}
