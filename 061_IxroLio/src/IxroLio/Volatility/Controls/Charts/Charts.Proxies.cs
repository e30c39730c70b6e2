// Static proxies of IxroLio.Volatility.Controls.Charts classes that no file of the part holds: written from their
// callers (ImpliedVolatilityChart2 pieces, ctlProbabilityCone.Worker); the trailing key arguments are obfuscation.
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Strategies;
using galdaLio.Underlyings;

namespace IxroLio.Volatility.Controls.Charts
{
    public static partial class IVCompareDataSerializationSupport
    {
        internal static Underlying GetMainUnderlying<T0>(T0 context, int key1 = 0, int key2 = 0) where T0 : StrategyContext => context.MainUnderlying;
        internal static double GetLastPrice<T0>(T0 security, int key1, char key2) where T0 : galdaLio.Security => security.Last;
        internal static double GetOptionDelta<T0>(T0 calc, int key1, int key2) where T0 : elbeRen.OptionCalc => calc.Delta;
    }

    public partial class ctlImpliedCompare
    {
        internal static int GetLuminance(Color color, int key1, int key2) => (color.R * 299 + color.G * 587 + color.B * 114) / 1000;
        internal static int GetPriceDecimals<T0>(T0 security, char key1, int key2) where T0 : galdaLio.Security => security.PriceDecimalDigits;
        internal static void InitializeControl<T0>(T0 control, int key1, char key2) where T0 : Control => control.CreateControl();
        internal static void SetForeColor<T0>(T0 labelStyle, Color color, int key1, int key2) where T0 : LabelStyle => labelStyle.ForeColor = color;
    }

    public partial class ctlVolatilityCone
    {
        internal static ChartAreaCollection GetChartAreas<T0>(T0 chart, char key1, char key2) where T0 : Chart => chart.ChartAreas;
    }
}
