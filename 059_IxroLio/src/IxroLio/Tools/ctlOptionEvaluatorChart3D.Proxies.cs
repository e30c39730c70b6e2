using System;
using System.Drawing;
using System.Reflection;
using System.Security;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using Nevron.Chart;
using Nevron.Chart.WinForm;
using Nevron.Chart.Windows;
using Nevron.Dom;
using Nevron.GraphicsCore;
using elbeRen;
using galdaLio.Analysis;

// Proxy wrappers that the 3D option evaluator chart (ctlOptionEvaluatorChart3D.cs) and the resource class it names
// (Resources/ctlStrategyAnalysis.resx.cs) call and no file holds: each reads or sets what its name and arguments say; the
// trailing int/char arguments are obfuscation. Where one name stands for several members, the keys choose the member as in
// the project's other key-switched wrappers ((key1 ^ key2) - base, cases in the order the calls pin them); wrappers called
// with one key pair do the one thing their call needs.
namespace IxroLio.Tools.Resources
{
    internal sealed partial class ctlMarketStrategy
    {
        internal static bool AcquireFlag<T0>(T0 flag, bool expected, bool newValue, char key1, char key2) where T0 : calneVo.ThreadSafeBool
        {
            return flag.TestAndSet(expected, newValue);
        }

        // FillSurface pins the keys: 5 takes the result values, 6 the x values.
        internal static NDataSeriesDouble GetSurfaceDataSeries<T0>(T0 surface, int key1, char key2) where T0 : NSurfaceSeriesBase
        {
            switch ((key1 ^ key2) - 5)
            {
                case 0:
                    return surface.Values;
                case 1:
                    return surface.XValues;
                default:
                    return null;
            }
        }

        internal static void SetCapStyle<T0>(T0 cap, CapStyle style, char key1, char key2) where T0 : NCapStyle
        {
            cap.Style = style;
        }

        // The second corner of the hit triangle (ProbabilityMapCalculator.GetDataPointIndex reads the first,
        // CtlPremiumIntelligence.GetDataPointIndex the third).
        internal static int GetTriangleIndex<T0>(T0 triangle, int key1, char key2) where T0 : NSurfaceTriangle
        {
            return triangle.DataPointIndex2;
        }

        // The resource class's texts (ctlStrategyAnalysis.resx.cs) read through the manager and culture it is given.
        internal static T0 LookupResourceString<T0, T1, T2>(T1 manager, T0 name, T2 culture, int key1, int key2) where T0 : class where T1 : System.Resources.ResourceManager where T2 : System.Globalization.CultureInfo
        {
            return (T0)(object)manager.GetString((string)(object)name, culture);
        }
    }

    internal sealed partial class ctlMontecarlo
    {
        internal static void ApplyFormatSpecifier<T0, T1>(T0 formatter, T1 specifier, int key1, char key2) where T0 : NValueFormatter where T1 : class
        {
            formatter.FormatSpecifier = (string)(object)specifier;
        }

        internal static void ClearNodes<T0>(T0 tools, int key1, char key2) where T0 : NToolCollection
        {
            tools.Clear();
        }

        internal static ColorEx GetBackColor1<T0>(T0 style, int key1, char key2) where T0 : ItemStyle
        {
            return style.BackColor1;
        }

        internal static ColorEx GetBackColor2<T0>(T0 style, char key1, int key2) where T0 : ItemStyle
        {
            return style.BackColor2;
        }
    }
}

namespace IxroLio.Tools
{
    public static partial class SerializationSupport
    {
        internal static void AddTimerTickHandler<T0>(T0 timer, EventHandler handler, int key1, char key2) where T0 : Timer
        {
            timer.Tick += handler;
        }
    }

    internal static partial class PropertyAccessors
    {
        internal static DateTime ConvertFromOADate(double value, char key1, int key2)
        {
            return DateTime.FromOADate(value);
        }

        internal static NController GetController<T0>(T0 chartControl, int key1, char key2) where T0 : NChartControl
        {
            return chartControl.Controller;
        }

        internal static double GetGamma<T0>(T0 calculator, int key1, int key2) where T0 : OptionCalc
        {
            return calculator.Gamma;
        }

        internal static void SetVisible<T0>(T0 tickStyle, bool visible, char key1, int key2) where T0 : NScaleTickStyle
        {
            tickStyle.Visible = visible;
        }
    }

    public partial class ctlOptionEvaluator
    {
        internal static void ApplyPanelColor<T0>(T0 panel, Color color, int key1, char key2) where T0 : PanelEx
        {
            panel.DisabledBackColor = color;
        }

        internal static Color GetCanvasColor(ref MetroColorGeneratorParameters parameters, char key1, int key2)
        {
            return parameters.CanvasColor;
        }

        internal static NSelection GetSelection<T0>(T0 controller, char key1, int key2) where T0 : NController
        {
            return controller.Selection;
        }

        internal static System.Collections.Generic.List<object> GetSelectedObjects<T0>(T0 selection, int key1, char key2) where T0 : NSelection
        {
            return selection.SelectedObjects;
        }

        // FillSurface pins the keys: 41 keeps the running minimum, 42 the running maximum.
        internal static double SelectExtreme(double value, double current, char key1, char key2)
        {
            switch ((key1 ^ key2) - 41)
            {
                case 0:
                    return Math.Min(value, current);
                case 1:
                    return Math.Max(value, current);
                default:
                    return current;
            }
        }
    }

    public partial class FrmExportSettings
    {
        internal static OptionCalc CreateOptionCalcCopy<T0>(T0 calculator, int key1, int key2) where T0 : OptionCalc
        {
            return calculator.Clone();
        }

        internal static void DisposeOptionCalc<T0>(T0 calculator, char key1, int key2) where T0 : OptionCalc
        {
            calculator.Dispose();
        }
    }

    public partial class ctlVolatilityCalculator
    {
        // ComputeSurface pins the keys: 28 reads vanna, 29 charm.
        internal static double GetOptionValue<T0>(T0 calculator, int key1, int key2) where T0 : OptionCalc
        {
            switch ((key1 ^ key2) - 28)
            {
                case 0:
                    return calculator.Vanna;
                case 1:
                    return calculator.Charm;
                default:
                    return 0d;
            }
        }
    }

    public partial class ProbabilityMapCalculator
    {
        internal static NDataSeriesDouble GetZValues<T0>(T0 surface, int key1, int key2) where T0 : NSurfaceSeriesBase
        {
            return surface.ZValues;
        }

        internal static int GetDataPointIndex<T0>(T0 triangle, int key1, char key2) where T0 : NSurfaceTriangle
        {
            return triangle.DataPointIndex1;
        }

        internal static NValueFormatter GetValueFormatter<T0>(T0 surface, char key1, int key2) where T0 : NSurfaceSeriesBase
        {
            return surface.ValueFormatter;
        }

        internal static int GetNodeCount<T0>(T0 tools, int key1, int key2) where T0 : NToolCollection
        {
            return tools.Count;
        }
    }

    public partial class DpdChartControl
    {
        // GetMessageId and SetItemBorder moved from DpdChartControl.WorkspaceRestore.cs, which the 3D chart calls.
        [SecuritySafeCritical]
        internal static int GetMessageId(ref Message d, char e, short m)
        {
            return d.Msg;
        }

        [SecuritySafeCritical]
        internal static void SetItemBorder<T0>(T0 d, eBorderType e, int m, char x) where T0 : ItemStyle
        {
            d.Border = e;
        }

        // Types the chart's string lookups take as keys (typeof); no file declares them.
        internal sealed class DelegateCache
        {
        }

        internal sealed class ObjectCapture
        {
        }
    }
}

namespace IxroLio.Tools.Properties
{
    internal sealed partial class Resources
    {
        // ctlOptionEvaluatorChart3D.Chart_MouseWheel counts the chart control's charts, as PayoffChartPanel.SurfacePalette.cs counts its
        // panels with the overload above.
        internal static int GetPanelCount(NChartCollection charts, short keyA, int keyB)
        {
            if ((keyB ^ keyA) - 38 == 0)
            {
                return charts.Count;
            }
            return 9;
        }
    }
}

namespace IxroLio.Tools.Forms
{
    internal partial class CtlAnalysisChartSettingsAxis
    {
        internal static void SetTitleText<T0, T1>(T0 title, T1 text, int key1, char key2) where T0 : NScaleTitleStyle where T1 : class
        {
            title.Text = (string)(object)text;
        }

        internal static void SetMinimum<T0>(T0 input, double value, int key1, char key2) where T0 : OptionEvaluatorInput
        {
            input.Minimum = value;
        }
    }

    public partial class frmVolatilityCalculator
    {
        internal static void SetLabelAlignment<T0>(T0 label, ContentAlignment alignment, char key1, int key2) where T0 : Label
        {
            label.TextAlign = alignment;
        }
    }

    public partial class frmAnalysisChartSettings
    {
        internal static void RunInBackground(Action action, char key1, int key2)
        {
            Task.Factory.StartNew(action);
        }

        internal static Color MakeColor(int red, int green, int blue, int key1, char key2)
        {
            return Color.FromArgb(red, green, blue);
        }

        // The resource resolver PremiumEntryList.EnsureInitialized adds: the embedded resources it would search are not in
        // the source, so it finds none.
        internal static Assembly ResolveAssembly(object sender, ResolveEventArgs args)
        {
            return null;
        }
    }
}

namespace IxroLio.Tools.LongShortPremiumIntelligence
{
    public static partial class SerializationSupport
    {
        // The 3D chart pins the keys: 50 suspends the layout (its designer, before ResumeLayout), 51 refreshes the
        // control (every hundred points of a fill).
        internal static void RefreshControl<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            switch ((key1 ^ key2) - 50)
            {
                case 0:
                    control.SuspendLayout();
                    break;
                case 1:
                    control.Refresh();
                    break;
            }
        }
    }

    public partial class SymbolDefinitionList
    {
        // ComputeSurface pins the keys: 78 reads theta, 79 vega.
        internal static double GetOptionValue<T0>(T0 calculator, char key1, int key2) where T0 : OptionCalc
        {
            switch ((key1 ^ key2) - 78)
            {
                case 0:
                    return calculator.Theta;
                case 1:
                    return calculator.Vega;
                default:
                    return 0d;
            }
        }

        internal static object GetSeriesValue<T0>(T0 series, int index, int key1, char key2) where T0 : NDataSeriesDouble
        {
            return series[index];
        }
    }

    public partial class PremiumIntelligenceData
    {
        // StyleScale pins the keys: 64 takes the ruler's begin cap, 65 its scale-break cap (the end cap is
        // ProbabilityMapCalculator.GetEndCapStyle).
        internal static NCapStyle GetCapStyle<T0>(T0 ruler, int key1, int key2) where T0 : NRulerStyle
        {
            switch ((key1 ^ key2) - 64)
            {
                case 0:
                    return ruler.BeginCapStyle;
                case 1:
                    return ruler.ScaleBreakCapStyle;
                default:
                    return null;
            }
        }
    }

    public partial class CtlPremiumIntelligence
    {
        // A type the 3D chart's string lookups take as a key (typeof); it is also the premium intelligence panel's run state,
        // whose members (in no file) Closure.PremiumPanelProxies.cs writes.
        internal sealed partial class CalculationState
        {
        }

        internal static Assembly GetTypeAssembly<T0>(T0 type, char key1, int key2) where T0 : Type
        {
            return type.Assembly;
        }
    }
}

namespace PremiumIntelligenceUi
{
    internal sealed partial class AnalysisGridPanel
    {
        internal static void ApplyControlColor<T0>(T0 control, Color color, int key1, int key2) where T0 : Control
        {
            control.BackColor = color;
        }

        // Moved from AnalysisGridPanel.ChartProxies.cs, which the 3D chart calls.
        [System.Security.SecuritySafeCritical]
        internal static Nevron.GraphicsCore.NProjection ReadProjection<TChart>(TChart chart, char key1, char key2) where TChart : Nevron.Chart.NChart
        {
            return chart.Projection;
        }
    }

    internal sealed partial class SelectionDialog
    {
        internal static void SetZoom<T0>(T0 projection, float zoom, char key1, int key2) where T0 : NProjection
        {
            projection.Zoom = zoom;
        }
    }

    internal sealed partial class PayoffChartPanel
    {
        internal static void SetControlName<T0>(T0 control, string name, int key1, int key2) where T0 : Control
        {
            control.Name = name;
        }

        // ClearPalette and GetWheelDelta moved from PayoffChartPanel.Nested.cs, which the 3D chart calls.
        internal static void ClearPalette<T0>(T0 palette, short code1, int code2) where T0 : Nevron.Chart.NPalette
        {
            palette.Clear();
        }

        internal static int GetWheelDelta<T0>(T0 args, short code1, int code2) where T0 : MouseEventArgs
        {
            return args.Delta;
        }

    }

    internal sealed partial class PremiumEntryList
    {
        // ComputeSurface pins the keys: 107 reads the option's price, 108 its speed.
        internal static double GetOptionValue<T0>(T0 calculator, char key1, int key2) where T0 : OptionCalc
        {
            switch ((key1 ^ key2) - 107)
            {
                case 0:
                    return calculator.Price;
                case 1:
                    return calculator.Speed;
                default:
                    return 0d;
            }
        }
    }

    internal sealed partial class SymbolGridControl
    {
        // Called once, with false, on the scale's major grid style; the member it sets is not pinned, so it sets nothing.
        internal static void SetExtendInChartArea<T0>(T0 gridStyle, bool extend, char key1, int key2) where T0 : NScaleGridStyle
        {
        }
    }
}
