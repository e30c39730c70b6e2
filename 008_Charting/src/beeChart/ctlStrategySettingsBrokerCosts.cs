using System.Drawing;

namespace beeChart
{
    /// <summary>
    /// String decoders and call wrappers the chart code names in this class (the class was not in
    /// the source); the decoders' string table is not in the source, so they return no text.
    /// </summary>
    internal static partial class ctlStrategySettingsBrokerCosts
    {
        internal static string Decode(int id, int salt, int length, char key)
        {
            return string.Empty;
        }

        internal static string GetString(int id, int salt, int length, char key)
        {
            return string.Empty;
        }

        internal static string GetText(int id, int salt, int length, char key)
        {
            return string.Empty;
        }

        internal static string ႷႣ(int id, int salt, int length, char key)
        {
            return string.Empty;
        }

        internal static void SetBoolValue(calneVo.ThreadSafeBool flag, bool value, char key1, int key2)
        {
            flag.Value = value;
        }

        internal static void SetDisabledBackColor<T0>(T0 panel, Color color, char key1, int key2) where T0 : DevComponents.DotNetBar.PanelEx
        {
            panel.DisabledBackColor = color;
        }

        /// <summary>
        /// The interval of a periodicity pair (ChartExtensions.ToTimeFrame counts it in minutes).
        /// </summary>
        internal static int GetInterval(DataFeed.PeriodicityPair pair, int key1, char key2)
        {
            return pair.Interval;
        }

        /// <summary>
        /// A type callers pass only as a string-decoder key.
        /// </summary>
        internal sealed class BrokerCostSettings
        {
        }
    }
}
