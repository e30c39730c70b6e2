using System.Drawing;
using System.Windows.Forms;
using Nevron.Chart;
using Nevron.GraphicsCore;

// Proxy wrappers over chart scale, ruler and surface styles (and a control update) that the payoff chart panel and the 3D
// evaluator chart call and no file holds: each reads or sets what its name and arguments say (the calls' own type
// arguments, e.g. SetStrokeColor<NStrokeStyle>(GetLineStyle<NScaleTickStyle>(...)), pin the types); the trailing
// int/char arguments are obfuscation.
namespace IxroLio.Tools
{
    public static partial class SerializationSupport
    {
        internal static void SetStrokeColor<T0>(T0 stroke, Color color, int key1, int key2) where T0 : NStrokeStyle
        {
            stroke.Color = color;
        }

        internal static NStrokeStyle GetLineStyle<T0>(T0 tickStyle, int key1, int key2) where T0 : NScaleTickStyle
        {
            return tickStyle.LineStyle;
        }
    }

    public partial class ProbabilityMapCalculator
    {
        internal static NCapStyle GetEndCapStyle<T0>(T0 ruler, int key1, int key2) where T0 : NRulerStyle
        {
            return ruler.EndCap;
        }
    }
}

namespace IxroLio.Tools.Resources
{
    internal sealed partial class ctlMontecarlo
    {
        internal static NPalette GetSurfacePalette<T0>(T0 surface, int key1, int key2) where T0 : NSurfaceSeriesBase
        {
            return surface.Palette;
        }
    }
}

namespace IxroLio.Tools.LongShortPremiumIntelligence
{
    public partial class AddOptionToStrategyEventArgs
    {
        internal static void ApplyRulerFillStyle<T0, T1>(T1 ruler, T0 fill, int key1, int key2) where T0 : NFillStyle where T1 : NRulerStyle
        {
            ruler.FillStyle = fill;
        }
    }
}

namespace PremiumIntelligenceUi
{
    internal sealed partial class PremiumEntryList
    {
        internal static void UpdateControl<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            control.Update();
        }
    }
}
