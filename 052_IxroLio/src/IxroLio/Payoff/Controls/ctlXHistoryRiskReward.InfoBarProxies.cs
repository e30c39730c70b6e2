/*
 * Static helpers on the nested InfoBarData class, mostly one-line pass-throughs that read or set a
 * single property, or make a single library call, on chart, file dialog, data feed, legend or
 * toolbar style objects. Each is generic over its target, with the type parameter constrained to
 * the library base type, so any subclass can be passed. They keep no state and can be called in
 * any order. Only GetItemStyleColor uses its extra numeric arguments, combining them to pick which
 * color to return.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlXHistoryRiskReward : IxroLio.UI.AbstractPartControl
    {
        public partial class InfoBarData
        {
            internal static void SetInitialDirectory<T0, T1>(T1 dialog, T0 directory, short key1, char key2)
                where T0 : class
                where T1 : FileDialog
            {
                // The as cast gives null when directory is not a string, so InitialDirectory is
                // then set to null instead of throwing an invalid cast.
                dialog.InitialDirectory = directory as string;
            }

            internal static double ReadDoubleValue<T0>(T0 value, short key1, int key2)
            {
                // The result for null or non-numeric input is whatever ConvertToDouble returns for
                // it.
                return calneVo.Extensions.ConvertToDouble(value);
            }

            internal static DataFeed.Periodicity GetPeriodicity<T0>(T0 pair, short key1, char key2)
                where T0 : DataFeed.PeriodicityPair
            {
                return pair.Periodicity;
            }

            internal static void SetBorderColor<T0>(T0 borderSkin, Color color, char key1, char key2)
                where T0 : BorderSkin
            {
                borderSkin.BorderColor = color;
            }

            internal static void SetSupportMultiDottedExtensions<T0>(T0 dialog, bool value, short key1, int key2)
                where T0 : FileDialog
            {
                dialog.SupportMultiDottedExtensions = value;
            }

            internal static DevComponents.DotNetBar.ColorEx GetItemStyleColor<T0>(T0 style, int selector, char key)
                where T0 : DevComponents.DotNetBar.ItemStyle
            {
                // The selector is XORed with the char's code and offset by 44; for example,
                // selector 109 with key 'A' (65) gives 109 ^ 65 = 44, so case 0 returns
                // BackColor1, while a result of 45 would return BorderColor.
                switch ((selector ^ key) - 44)
                {
                    case 0:
                        return style.BackColor1;
                    case 1:
                        return style.BorderColor;
                    case 2:
                        return style.ForeColor;
                    // Any other result, including negative ones, yields null, so callers must
                    // allow for no color.
                    default:
                        return null;
                }
            }

            internal static int GetHashCodeOf<T0>(T0 value, short key1, short key2)
            {
                // T is unconstrained, so a null reference passed here throws
                // NullReferenceException.
                return value.GetHashCode();
            }

            internal static string FormatText<T0, T1>(T0 format, T1 argument, short key1, short key2)
                where T0 : class
            {
                // A format that is null or not a string becomes null after the cast, and
                // string.Format then throws ArgumentNullException.
                return string.Format(format as string, argument);
            }

            internal static PrinoTec.EasyScript.TaSdkField MultiplyField<T0>(T0 field, double factor, int argument, short key1, int key2)
                where T0 : PrinoTec.EasyScript.TaSdkField
            {
                return PrinoTec.EasyScript.TechnicalAnalysis.Multiply(field, factor, argument);
            }

            internal static double[] GetLevels<T0>(T0 series, short key1, short key2)
                where T0 : galdaLio.Strategies.GammaScalpingSeries
            {
                return series.Levels;
            }

            internal static void SetGridEnabled<T0>(T0 grid, bool enabled, int key1, short key2)
                where T0 : Grid
            {
                grid.Enabled = enabled;
            }

            internal static void SetIntervalAutoMode<T0>(T0 axis, IntervalAutoMode mode, int key1, char key2)
                where T0 : Axis
            {
                axis.IntervalAutoMode = mode;
            }

            internal static void SetBackImageWrapMode<T0>(T0 chartArea, ChartImageWrapMode mode, short key1, char key2)
                where T0 : ChartArea
            {
                chartArea.BackImageWrapMode = mode;
            }

            internal static void SetMarkerStyle<T0>(T0 properties, MarkerStyle style, int key1, short key2)
                where T0 : DataPointCustomProperties
            {
                properties.MarkerStyle = style;
            }

            internal static void ClearSpline<T0>(T0 spline, char key1, char key2)
                where T0 : calneVo.Spline
            {
                spline.Clear();
            }

            internal static LegendItemsCollection GetCustomItems<T0>(T0 legend, int key1, short key2)
                where T0 : Legend
            {
                return legend.CustomItems;
            }

            internal static Assembly LoadExecutingAssembly(char key1, int key2)
            {
                // GetExecutingAssembly returns the assembly that contains this code, whichever
                // assembly the caller lives in.
                return Assembly.GetExecutingAssembly();
            }
        }
    }
}
