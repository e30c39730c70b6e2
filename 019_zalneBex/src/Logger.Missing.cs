// The logger names 053's GridPartControl.ColumnChooser, ChartPointRangeForm.HistogramUpdate,
// StrategyChartPart.4 and ctlStrategyPropertiesGrid.Property call; each writes to the Main log like the members above.
using System;

namespace zalneBex
{
    public partial class Logger
    {
        public static Logger Instance => Main;
        public static Logger DefaultLogger => Main;
        public static void Log(string message, Exception exception) => Main.Error(message, exception);
        public void LOG_Report_Error(string message, Exception exception) => Error(message, exception);
    }
}
