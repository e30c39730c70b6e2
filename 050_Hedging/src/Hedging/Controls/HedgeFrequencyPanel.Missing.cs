using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using DataFeed;
using galdaLio;
using galdaLio.Strategies;

namespace Hedging.Controls
{
    // Proxy wrappers the hedging controls call on this class (not in the source).
    sealed partial class HedgeFrequencyPanel
    {
        // Key-switched colour proxy: no call pins what colour a key stands for, so each returns the empty colour.
        internal static Color GetColorForIndex(int key1, int key2)
        {
            return Color.Empty;
        }

        // The value axis: the X axis has its own proxy (ctlSubviewSettings.GetChartAxisX).
        internal static Axis SelectAxis<T0>(T0 area, int key1, char key2) where T0 : ChartArea
        {
            return area.AxisY;
        }

        internal static int GetSign(double value, int key1, char key2)
        {
            return Math.Sign(value);
        }

        internal static int AddColumnStyle(TableLayoutColumnStyleCollection styles, ColumnStyle style, int key1, int key2)
        {
            return styles.Add(style);
        }

        internal static StrategyContext GetStrategyContext<T0>(T0 security, char key1, char key2) where T0 : Security
        {
            return security.Strategy;
        }
    
        internal static bool GetHedgingEnabled<T0>(T0 option, int key1, int key2) where T0 : galdaLio.Options.Option
        {
            return option.HedgingEnabled;
        }

        internal static Periodicity GetPeriodicity(PeriodicityPair periodicity, int key1, int key2)
        {
            return periodicity.Periodicity;
        }

        internal static void LogError(zalneBex.Logger logger, Exception exception, int key1, int key2)
        {
            logger.Error(exception);
        }
}
}
