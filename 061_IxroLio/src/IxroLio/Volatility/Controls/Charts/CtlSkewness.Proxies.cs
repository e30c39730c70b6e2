// Static proxies the skew view's pieces (CtlSkewness*.cs) call and no file of the part holds: each does what its name
// and arguments say; the trailing char/int arguments are obfuscation and are ignored. The piece holding INT_Redraw
// (CtlSkewness.partial.cs) calls some of the part's proxies without their key arguments: those forms are written here.
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using IxroLio.Tools;

namespace IxroLio.Volatility.Controls.Charts
{
    public partial class ctlImpliedCompare
    {
        // The call sites pin the key (key1 ^ key2): 47 is read as X (scaled by a width), 48 as Y and 49 as Height (scaled
        // by heights) of a chart area's position or inner plot position (CtlSkewness.SkewMarkers).
        internal static float GetPositionValue(ElementPosition position, char key1, int key2)
        {
            switch (key1 ^ key2)
            {
                case 47: return position.X;
                case 48: return position.Y;
                case 49: return position.Height;
                default: return 0;
            }
        }
    }

    public partial class CtlRealTimeImpliedVolatility
    {
        internal static void SetStripLineInterval<T0>(T0 stripLine, double interval) where T0 : StripLine => SetStripLineInterval(stripLine, interval, default, default);
    }

    public static partial class IVCompareDataSerializationSupport
    {
        // Calculates only: the calculator's Dispose empties the strike links that the redraw reads next (RefreshSkewCharts)
        // and that only a new strategy or selection builds again.
        internal static void CalculateAndDispose(SkewCalculator calculator) => calculator.Calculate();
    }

    public partial class CtlSkewness
    {
        /// <summary>The compiler's handler cache of the constructor (the logo's click): the help address it opens is not in the source.</summary>
        internal sealed class HandlerCache
        {
            internal static readonly HandlerCache Instance = new HandlerCache();

            internal void OpenHelp(object sender, EventArgs e)
            {
            }
        }
    }
}

namespace IxroLio.Volatility.Controls.Views
{
    public partial class CtlPriceLevelsView
    {
        internal static object InvokeOnControl<T0, T1>(T1 control, T0 method, char key1, int key2) where T0 : Delegate where T1 : Control => control.Invoke(method);
        internal static bool PostWindowMessage(HandleRef handle, uint message, IntPtr wParam, IntPtr lParam, int key1, char key2) => beeUI.UIExtensions.PostMessage(handle, message, wParam, lParam);
        internal static object LoadSkewnessStatus<T0>(T0 fileName, int key1, int key2) where T0 : class => SkewnessStatus.LoadFromFile(fileName as string);
    }
}

namespace IxroLio.Volatility.Properties
{
    internal partial class Resources
    {
        internal static void SetMarkerBackColor(beeUI.HorizontalValueMarker marker, Color color, char key1, int key2) => marker.BackgroundColor = color;
        internal static SkewnessStatus GetSkewStatus(SkewCalculator calculator) => calculator.Status;
        // (message, title): the same file shows its other error as ShowTaskError(title, message).
        internal static Form ShowErrorDialog<T0, T1, T2>(T0 message, T1 title, bool modal, T2 owner, int key1, char key2) where T0 : class where T1 : class where T2 : class, IWin32Window => beeUI.beeDialogs.ShowTaskError(title as string, message as string, modal, owner);
    }
}

namespace IxroLio.Volatility.Resources
{
    internal partial class ctlImpliedVolatilityStandard
    {
        internal static double FloorValue(double value, int key1, int key2) => Math.Floor(value);
    }

    internal sealed partial class CtlSkewness
    {
        internal static double GetSkewness<T0>(T0 status) where T0 : SkewnessStatus => status.Skewness;
    }
}

namespace VolatilityCharts
{
    internal partial class ColorPickerForm
    {
        internal static bool CheckPriceValid(double value, char key1 = default, int key2 = 0) => value.IsValidPrice();
        internal static double GetLastSkew(SkewCalculator calculator) => calculator.Last;
    }

    internal sealed partial class ImpliedVolatilityChart2
    {
        internal static DataFeed.OptionChain GetOptionsChain<TUnderlying>(TUnderlying underlying) where TUnderlying : galdaLio.Underlyings.Underlying => GetOptionsChain(underlying, default, 0);
    }

    internal static partial class UiPropertyHelpers
    {
        internal static DateTime GetTimestamp() => GetTimestamp(0, 0);
    }
}
