/*
 * Describes a chart series by title, indicator series name and optional historical identifier.
 */
using System;

namespace StockChartDX
{
    public class SeriesInfo
    {
        public Guid? HistoricalID;
        public string IndicatorSeriesName;
        public bool IsHistoricalSeries;
        public string Title;
    }
}
