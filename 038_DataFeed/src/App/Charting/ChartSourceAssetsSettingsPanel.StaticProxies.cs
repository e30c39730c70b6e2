/*
 * Routes the panel's cancel and continue button clicks to its firing methods, and supplies static
 * helpers that each do one thing to their argument: format a string, advance a shared counter, set
 * button colours, grid options or control sizes, read control text, bar highs, date kinds or the
 * local time zone, write log lines, or create a web request. Both this class and its nested
 * DelegateCache call InitializeResources in a static constructor, so resources are set up before
 * either type's static members run.
 */
using System;
using System.Windows.Forms;
using zalneBex;
using calneVo;

namespace App.Charting
{
    internal sealed partial class ChartSourceAssetsSettingsPanel : DataFeed.IChartSourceAssetsSettingsControl
    {
        /// <summary>
        /// The sender and event arguments are dropped; only FireOnCancel runs.
        /// </summary>
        private void HandleCancel(object sender, EventArgs e)
        {
            FireOnCancel();
        }

        private void HandleContinue(object sender, EventArgs e)
        {
            FireOnContinue();
        }

        /// <summary>
        /// The runtime runs this once, before the first instance is made or any static member is
        /// used, so every helper below runs after InitializeResources.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        static ChartSourceAssetsSettingsPanel()
        {
            DataFeed.ChartSources.FrmChartOrderQuantity.InitializeResources();
        }

        /// <summary>
        /// The format goes through an "as string" cast, so a T1 that is not a string becomes a null
        /// format, which string.Format rejects with ArgumentNullException.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static string FormatMessage<T0, T1, T2>(T1 format, T2 firstArgument, T0 secondArgument, char key, int seed) where T1 : class
        {
            return string.Format(format as string, firstArgument, secondArgument);
        }

        /// <summary>
        /// The counter is passed by reference as a class, so every call advances the same shared
        /// counter and returns whatever Increment reports.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static long NextSequence<T0>(T0 counter, short key, char seed) where T0 : calneVo.ThreadSafeLong
        {
            return counter.Increment();
        }

        [System.Security.SecuritySafeCritical]
        internal static void ApplyButtonColor<T0>(T0 button, System.Drawing.Color color, char key, int seed) where T0 : DevComponents.DotNetBar.ButtonX
        {
            button.TextColor = color;
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Drawing.Color PickColor(int key, char seed)
        {
            // XOR the two values, then subtract 2, for example key 3 and seed 1 give 3^1 = 2, then
            // 0, so Black is returned, and key 3 with seed 0 gives 3, then 1, so Coral.
            switch ((key ^ seed) - 2)
            {
                case 0:
                    return System.Drawing.Color.Black;
                case 1:
                    return System.Drawing.Color.Coral;
                default:
                    // Any other result returns the default Color, which equals Color.Empty.
                    return default(System.Drawing.Color);
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static string GetControlText<T0>(T0 control, char key, char seed) where T0 : System.Windows.Forms.Control
        {
            return control.Text;
        }

        [System.Security.SecuritySafeCritical]
        internal static void ApplyFilterLevel<T0>(T0 panel, DevComponents.DotNetBar.SuperGrid.FilterLevel level, int key, char seed) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            panel.FilterLevel = level;
        }

        [System.Security.SecuritySafeCritical]
        internal static void ApplyShowCheckBox<T0>(T0 container, bool show, int key, short seed) where T0 : DevComponents.DotNetBar.SuperGrid.GridContainer
        {
            container.ShowCheckBox = show;
        }

        [System.Security.SecuritySafeCritical]
        internal static void ApplyShowTreeButton<T0>(T0 container, bool show, int key, char seed) where T0 : DevComponents.DotNetBar.SuperGrid.GridContainer
        {
            container.ShowTreeButton = show;
        }

        [System.Security.SecuritySafeCritical]
        internal static System.DateTimeKind GetDateTimeKind(ref System.DateTime value, char key, char seed)
        {
            return value.Kind;
        }

        [System.Security.SecuritySafeCritical]
        internal static double GetBarHigh<T0>(T0 bar, char key, short seed) where T0 : DataFeed.BarInterface
        {
            return bar.High;
        }

        [System.Security.SecuritySafeCritical]
        internal static void LogDebugMessage<T0, T1, T2>(T2 logger, T0 format, T1 argument, int key, int seed) where T0 : class where T2 : zalneBex.Logger
        {
            logger.DebugFormat(format as string, argument);
        }

        [System.Security.SecuritySafeCritical]
        internal static System.TimeZoneInfo GetLocalTimeZone(int key, short seed)
        {
            return System.TimeZoneInfo.Local;
        }

        [System.Security.SecuritySafeCritical]
        internal static void ApplyControlSize<T0>(T0 control, System.Drawing.Size size, char key, short seed) where T0 : System.Windows.Forms.Control
        {
            control.Size = size;
        }

        [System.Security.SecuritySafeCritical]
        internal static void LogInfoMessage<T0, T1, T2, T3>(T1 logger, T2 format, T3 firstArgument, T0 secondArgument, char key, char seed) where T1 : zalneBex.Logger where T2 : class
        {
            logger.InfoFormat(format as string, firstArgument, secondArgument);
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Net.WebRequest CreateWebRequest<T0>(T0 address, short key, char seed) where T0 : class
        {
            return System.Net.WebRequest.Create(address as string);
        }

        [System.Serializable]
        internal sealed class DelegateCache
        {
            public static readonly DelegateCache Instance;
            public static Func<string, string> Transform;

            [System.Security.SecuritySafeCritical]
            static DelegateCache()
            {
                DataFeed.ChartSources.FrmChartOrderQuantity.InitializeResources();
                Instance = new DelegateCache();
            }

            internal string Identity(string value)
            {
                return value;
            }
        }
    }
}
