/*
 * Provides static generic helpers that each forward to one member of a chart, grid, numeric
 * editor, trailing-stop, alert or async-result type. The type parameters are constrained so that
 * the member can be reached. Class-constrained arguments that feed string members are cast through
 * object to string. Each helper also takes two key arguments, and in ApplyChartColors these decide
 * which property is written.
 */
namespace App.Charting
{
    using miraFen.Resources;
    using beeUI;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using System.Drawing.Drawing2D;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Globalization;

    internal sealed partial class DoubleInputPanel : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Returns the invariant culture whatever the arguments, so formatting through it does not
        /// follow the user's regional settings.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static System.Globalization.CultureInfo GetCulture(char keyA, short keyB)
        {
            return System.Globalization.CultureInfo.InvariantCulture;
        }
            
        /// <summary>
        /// Because of the cast through object, a text argument that is not a string throws
        /// InvalidCastException, while a null is stored as null.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void SetWatermark<T0, T1>(T0 row, T1 text, char keyA, char keyB) where T0 : DevComponents.DotNetBar.SuperGrid.GridGroupByRow where T1 : class
        {
            ((DevComponents.DotNetBar.SuperGrid.GridGroupByRow)(row)).WatermarkText = (string)(object)(text);
        }


        [System.Security.SecuritySafeCritical]
        internal static double GetMinPriceStep<T0>(T0 parameters, char keyA, short keyB) where T0 : StockChartDX.TPOParameters
        {
            return parameters.MinPriceStep;
        }
        
        /// <summary>
        /// Both arguments are cast to string first, and the result is first followed by second;
        /// string.Concat treats a null as empty, so ConcatStrings(null, "x") gives "x".
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static string ConcatStrings<T0, T1>(T1 first, T0 second, char keyA, short keyB) where T0 : class where T1 : class
        {
            return string.Concat((string)(object)(first), (string)(object)(second));
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetShowUpDown<T0>(T0 input, bool show, char keyA, char keyB) where T0 : DevComponents.Editors.NumericInputBase
        {
            ((DevComponents.Editors.NumericInputBase)(input)).ShowUpDown = show;
        }
        
        
        [System.Security.SecuritySafeCritical]
        internal static void ApplyChartColors<T0>(T0 chart, unvell.D2DLib.D2DColor color, char keyA, char keyB) where T0 : StockChartDX.StockChartControl
        {
            // The keys select the target. With keyA 0, a keyB of 63 gives 0 and writes
            // BackGradientTop, and a keyB of 64 gives 1 and writes DownColor. Any other result
            // leaves the chart unchanged.
            switch ((keyB ^ keyA) - 63)
            {
                case 0:
                    chart.BackGradientTop = color;
                    break;
                case 1:
                    chart.DownColor = color;
                    break;
            }
        }


        /// <summary>
        /// Passes its values to AddSymbolObjectExt in the same order, with name and text cast to
        /// string; the two key arguments are not passed on.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void AddSymbolObject<T0, T1, T2>(T1 chart, int first, double price, int second, StockChartDX.ObjectType objectType, T0 name, T2 text, double value, unvell.D2DLib.D2DColor color1, unvell.D2DLib.D2DColor color2, unvell.D2DLib.D2DColor color3, short keyA, int keyB) where T0 : class where T1 : StockChartDX.StockChartControl where T2 : class
        {
            chart.AddSymbolObjectExt(first, price, second, objectType, (string)(object)name, (string)(object)text, value, color1, color2, color3);
        }

        [System.Security.SecuritySafeCritical]
        internal static double GetRiskPercent<T0>(T0 trailingStop, char keyA, char keyB) where T0 : global::DataFeed.ChartTrailingStop
        {
            return trailingStop.RiskPercent;
        }
        
        /// <summary>
        /// Reports AsyncCompletedEventArgs.Cancelled, which is true when the asynchronous operation
        /// was cancelled.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static bool IsCancelled<T0>(T0 args, char keyA, int keyB) where T0 : System.ComponentModel.AsyncCompletedEventArgs
        {
            return args.Cancelled;
        }

        /// <summary>
        /// Returns whatever RunScript reports for the given function manager.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static bool RunUserScript<T0, T1>(T0 alert, T1 functionManager, int keyA, char keyB) where T0 : PrinoTec.EasyScript.Alert where T1 : beeUserFunctionManager.UserFunctionManager
        {
            return alert.RunScript(functionManager);
        }

        
        [System.Security.SecuritySafeCritical]
        internal static void EditAlert<T0, T1>(T1 form, T0 alert, bool flag, short keyA, char keyB) where T0 : PrinoTec.EasyScript.Alert where T1 : jallaLix.frmAlertProperties
        {
            form.Edit(alert, flag);
        }


        /// <summary>
        /// Assigns group as the indicator group name; a reference that is not a string throws
        /// InvalidCastException.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void SetIndicatorGroup<T0, T1>(T1 identifier, T0 group, char keyA, int keyB) where T0 : class where T1 : StockChartDX.AreaSeriesIdentifier
        {
            identifier.IndicatorGroup = (string)(object)(group);
        }


    }
}
