using DevComponents.DotNetBar;
using DevComponents.Editors;

// Proxies that ctlChart2 and the classes it reaches call and no class held, written from their calls. Key-switched ones hold only
// the keys their calls pin (every call of a proxy gives the same key here); an unpinned key does nothing / returns null.
namespace Charting
{
    internal sealed partial class ControllerSelectionForm
    {
        // The expert list's "edit" brings the one editor window to front and shows it (both calls: key 93), as
        // OrderWrapper.GetEditorInstance and 009's StrategySettingsControl.GetEditorInstance give it.
        internal static jallaLix.frmEditor GetEditorInstance(char key1, int key2)
        {
            if (((key1 ^ key2) - 93) == 0)
            {
                return jallaLix.frmEditor.Instance;
            }

            return null;
        }
    }

    internal sealed partial class ExportHelpers
    {
        // The advisor's message for the side it signals (both calls: key 34), as 009's ctlChartRibbon.ParseOrderMessage.
        internal static string ParseOrderMessage(jallaLix.ExpertAdvisor advisor, jallaLix.ExpertAdvisor.BuyOrSell side, char key1, int key2)
        {
            if (((key1 ^ key2) - 34) != 0)
            {
                return null;
            }

            return advisor.ParseMessage(side);
        }
    }

    internal sealed partial class ChartSelectionForm
    {
        // The expert list's advisor built from its alert's identification, as 009's OptimizationForm.GenerateExpertAdvisor.
        internal static object GenerateExpertAdvisor(PrinoTec.EasyScript.AlertIdentification identification, char key1, int key2)
        {
            return jallaLix.EditorUtils.GenerateExpert(identification);
        }
    }

    internal sealed partial class DataEditForm
    {
        // The order's text in the target lists, as 037's twin proxy OrderEntryPanel.GetOrderText gives it.
        internal static string GetOrderText(DataFeed.RealMarketOrder order, int key1, char key2)
        {
            return order.GetPrettyOrderString();
        }
    }

    internal sealed partial class StrategySettingsForm
    {
        // The panel style's colours applied as the scheme's border (key 50) and text (key 51) parts, in the order
        // 009's twin designer applies them (TpoParametersForm: border colour, then fore colour).
        internal static ColorEx GetStyleColor<T0>(T0 style, char key1, int key2) where T0 : ItemStyle
        {
            switch ((key1 ^ key2) - 50)
            {
                case 0:
                    return style.BorderColor;
                case 1:
                    return style.ForeColor;
            }

            return null;
        }
    }
}

namespace beeChart.Resources
{
    internal static partial class DataManager
    {
        // The options form's reset puts the right drawing space back to its default (key 5: the input's value,
        // the one the form loads from RightDrawingSpacePixels).
        internal static void ConfigureIntegerInput<T0>(T0 input, int value, int key1, int key2) where T0 : IntegerInput
        {
            if (((key1 ^ key2) - 5) == 0)
            {
                input.Value = value;
            }
        }
    }
}

namespace beeChart.Resources
{
    internal sealed partial class beeOptimizationDialogManager
    {
        // The data feed of a chart's symbol (changing a chart's symbol asks it for the symbol picker), found as 051's
        // twin proxy finds it for a symbol.
        internal static object ResolveDataFeed<T0>(T0 selection, int key1, int key2) where T0 : DataFeed.ChartSelection
        {
            return DataFeed.AvailableDataFeeds.GetBySymbolSelection(selection.SymbolSelection);
        }

        // The gauge frame's back sigma focus (009's twin panel sets BackSigmaFocus 0.2 beside BackSigmaScale 0.1).
        internal static void SetGaugeBackSigma<T0>(T0 frame, float value, int key1, int key2) where T0 : DevComponents.Instrumentation.GaugeFrame
        {
            frame.BackSigmaFocus = value;
        }
    }
}

namespace beeChart
{
    internal sealed partial class frmSelectChartGroup
    {
        // The numeric input's free-text button (its F2 shortcut is set on it), as 016's and 086's twin proxies give it.
        internal static DevComponents.Editors.InputButtonSettings GetNumericButtonSettings<T0>(T0 input, int key1, int key2) where T0 : DevComponents.Editors.NumericInputBase
        {
            return input.ButtonFreeText;
        }
    }

    public partial class beeOptimizationDialogManager
    {
        // Called once from ColorSchemePanel's static constructor; what it set up is not in the source: does nothing.
        internal static void Initialize()
        {
        }
    }
}

namespace beeChart.Resources
{
    internal sealed partial class frmObjectProperties
    {
        // The parameter dialog's title: the format text with the parameter's name (as chartStrategy.FormatMessage).
        internal static string Format<T0, T1>(T0 format, T1 argument, int key1, int key2) where T0 : class
        {
            return string.Format(format as string, argument);
        }
    }

    // The two title formats' resource keys are not in the source: they return "".
    internal sealed partial class frmOptimizeParameter
    {
        internal static string ႥႰ()
        {
            return string.Empty;
        }

        internal static string ႣႳ()
        {
            return string.Empty;
        }
    }

    // Keyless forms OrderSignalHandler.Export.cs calls (the signal step's back test and its net profit).
    internal sealed partial class chartSignal
    {
        internal static PrinoTec.EasyScript.Trade RunBackTest<T0, T1, T2>(T2 script, T0 status, T1 bars, bool flag, int index) where T0 : PrinoTec.EasyScript.StrategyStatus where T1 : DataFeed.BarSerie where T2 : PrinoTec.EasyScript.Script
        {
            return RunBackTest(script, status, bars, flag, index, 0, 0);
        }
    }

    internal sealed partial class frmSelectChartGroup
    {
        internal static double GetTotalNetProfit<T0>(T0 status) where T0 : PrinoTec.EasyScript.StrategyStatus
        {
            return GetTotalNetProfit(status, '\0', '\0');
        }
    }

    internal sealed partial class ctlSidebarStrategy
    {
        // The edited parameter's name, shown in the dialog's title.
        internal static string Ⴜ<T0>(T0 param, int key1, int key2) where T0 : beeScripts.Param
        {
            return param.Name;
        }
    }

    internal sealed partial class chartStrategy
    {
        // The application's folder, the first part of the icon's path (as frmSelectChartGroup.GetBaseDirectory).
        internal static string GetBaseDirectory<T0>(T0 domain, char key1, int key2) where T0 : class
        {
            return (domain as System.AppDomain).BaseDirectory;
        }
    }
}

namespace beeChart
{
    internal static partial class ctlStrategySettingsBrokerCosts
    {
        // The optimisation dialog's title: the format text with the parameter's name (as chartStrategy.FormatMessage).
        internal static string Format<T0, T1>(T0 format, T1 argument, int key1, int key2) where T0 : class
        {
            return string.Format(format as string, argument);
        }
    }
}

namespace Charting
{
    internal sealed partial class ControlHelper2
    {
        // The form's icon is built only from a path this finds on disk.
        internal static bool Exists<T0>(T0 path, int key1, int key2) where T0 : class
        {
            return System.IO.File.Exists(path as string);
        }
    }
}

namespace App.Optimization
{
    internal static partial class KeyLookup
    {
        // The optimised parameter's name, shown in the dialog's title.
        internal static string ႭႭ<T0>(T0 param, int key1, int key2) where T0 : beeScripts.Param
        {
            return param.Name;
        }
    }

    // The holder the optimisation panels name for some proxies; no file holds it (only the ones ctlChart2's classes call).
    internal static partial class ProgressEventArgs
    {
        // The elapsed time shown in the progress title, in the given format.
        internal static string Ⴅ(ref System.TimeSpan span, string format, char key1, int key2)
        {
            return span.ToString(format);
        }
    }
}
