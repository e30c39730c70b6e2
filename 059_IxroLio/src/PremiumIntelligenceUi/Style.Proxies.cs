using System.Drawing;
using DevComponents.DotNetBar;
using Nevron.Chart;
using Nevron.Chart.WinForm;
using Nevron.GraphicsCore;

// Proxy wrappers over panel styles, chart scales and timers that the 3D evaluator chart (ctlOptionEvaluatorChart3D.cs) and
// the payoff chart panel call and no file holds: each reads or sets what its name and arguments say; the trailing int/char
// arguments are obfuscation.
namespace IxroLio.Tools.Resources
{
    internal sealed partial class ctlStrategyEvaluator
    {
        internal static ItemStyle GetPanelStyle<T0>(T0 panel, int key1, int key2) where T0 : PanelEx
        {
            return panel.Style;
        }
    }
}

namespace IxroLio.Tools
{
    public partial class ctlMontecarlo
    {
        internal static ColorEx GetBackColor1<T0>(T0 style, int key1, int key2) where T0 : ItemStyle
        {
            return style.BackColor1;
        }
    }

    public partial class ctlVolatilityCalculator
    {
        internal static ColorEx GetItemBorderColor<T0>(T0 style, int key1, int key2) where T0 : ItemStyle
        {
            return style.BorderColor;
        }
    }

    public partial class DpdCalculator
    {
        internal static void ApplyAlignment<T0>(T0 style, StringAlignment alignment, int key1, int key2) where T0 : ItemStyle
        {
            style.Alignment = alignment;
        }

        internal static void SetTickLength<T0>(T0 tickStyle, NLength length, int key1, int key2) where T0 : NScaleTickStyle
        {
            tickStyle.Length = length;
        }
    }

    public partial class FrmExportSettings
    {
        internal static void SetChartAutoRefresh<T0>(T0 chart, bool autoRefresh, int key1, int key2) where T0 : NChartControl
        {
            chart.AutoRefresh = autoRefresh;
        }
    }
}

namespace IxroLio.Tools.Forms
{
    public partial class frmVolatilityCalculator
    {
        internal static void SetTimerEnabled<T0>(T0 timer, bool enabled, int key1, int key2) where T0 : System.Windows.Forms.Timer
        {
            timer.Enabled = enabled;
        }
    }
}

namespace IxroLio.Tools.LongShortPremiumIntelligence
{
    public partial class SymbolDefinitionList
    {
        internal static void SetCanvasColor<T0>(T0 panel, Color color, int key1, int key2) where T0 : PanelEx
        {
            panel.CanvasColor = color;
        }
    }
}

namespace PremiumIntelligenceUi
{
    internal sealed partial class PremiumEntryList
    {
        internal static NScaleTitleStyle GetScaleTitleStyle<T0>(T0 configurator, int key1, int key2) where T0 : NScaleConfigurator
        {
            return configurator.Title;
        }
    }
}
