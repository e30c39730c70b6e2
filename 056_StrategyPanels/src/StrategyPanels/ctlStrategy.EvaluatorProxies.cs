// The proxy members its evaluator tools and grid inputs (ctlStrategy.ViewBuilding,
// .19, .20) call on 059's ctlStrategyEvaluatorCompound and no file holds, in the classes the calls name. Each key pair
// picks the compound member its caller is named after (StrategyAnalysis_ZoomTool -> SetZoomTool, ...GetVolatilityInput
// -> GridVolatilityInput); the pairs of one proxy run on in the order of the key switch, as in the written twins
// frmPendingOrdersWarning.AssignEvaluatorInputs and frmLoadFromPortfolio.GetEvaluatorInput. The keys are obfuscation.
using galdaLio.Analysis;
using IxroLio.Tools;
using Nevron.GraphicsCore;

namespace StrategyPanels
{
    internal sealed partial class StrategySettingsForm
    {
        internal static void ResetChartTools<T0>(T0 evaluator, char key1, int key2) where T0 : ctlStrategyEvaluatorCompound
        {
            switch ((key2 ^ key1) - 121)
            {
            case 0:
                evaluator.ClearDragMode();
                break;
            case 1:
                evaluator.SetZoomTool();
                break;
            }
        }

        internal static void SetupChartFont<T0>(T0 evaluator, int key1, char key2) where T0 : ctlStrategyEvaluatorCompound
        {
            if ((key2 ^ key1) - 113 == 0)
            {
                evaluator.SetupChartsFont();
            }
        }
    }

    internal sealed partial class ExposureGridControl
    {
        internal static void ExportEvaluatorGrid<T0>(T0 evaluator, char key1, char key2) where T0 : ctlStrategyEvaluatorCompound
        {
            switch ((key2 ^ key1) - 72)
            {
            case 0:
                evaluator.SetRotateTool();
                break;
            case 1:
                evaluator.SimpleGridExportToExcel();
                break;
            case 2:
                evaluator.SimpleGridExportToCSV();
                break;
            }
        }
    }

    internal sealed partial class StrategySettingsControl
    {
        internal static void SetPerspective2<T0>(T0 evaluator, PredefinedProjection perspective, char key1, int key2) where T0 : ctlStrategyEvaluatorCompound
        {
            if ((key2 ^ key1) - 37 == 0)
            {
                evaluator.SetPerspective(perspective);
            }
        }

        internal static void SetEvaluatorInputs<T0, T1>(T0 evaluator, T1 input, char key1, int key2) where T0 : ctlStrategyEvaluatorCompound where T1 : OptionEvaluatorInput
        {
            if ((key2 ^ key1) - 65 == 0)
            {
                evaluator.GridVolatilityInput = input;
            }
        }

        internal static void SetRedrawEnabled<T0>(T0 evaluator, bool value, int key1, int key2) where T0 : ctlStrategyEvaluatorCompound
        {
            if ((key2 ^ key1) - 99 == 0)
            {
                evaluator.RedrawEnabled = value;
            }
        }
    }

    internal sealed partial class StrategyParametersForm
    {
        internal static OptionEvaluatorInput GetEvaluatorInput<T0>(T0 evaluator, int key1, int key2) where T0 : ctlStrategyEvaluatorCompound
        {
            switch ((key2 ^ key1) - 66)
            {
            case 0:
                return evaluator.GridUnderlyingInput;
            case 1:
                return evaluator.GridVolatilityInput;
            case 2:
                return evaluator.GridRiskFreeRateInput;
            default:
                return null;
            }
        }
    }
}

namespace IxroLio.Strategy.Forms.Settings
{
    public partial class ctlStrategySettingsPriceFilters
    {
        internal static void ResetEvaluatorView<T0>(T0 evaluator, char key1, int key2) where T0 : ctlStrategyEvaluatorCompound
        {
            switch ((key2 ^ key1) - 38)
            {
            case 0:
                evaluator.SetPanTool();
                break;
            case 1:
                evaluator.ResetView();
                break;
            }
        }
    }

    public partial class frmStrategySettings
    {
        internal static void BindEvaluatorInputs<T0, T1>(T0 evaluator, T1 input, int key1, int key2) where T0 : ctlStrategyEvaluatorCompound where T1 : OptionEvaluatorInput
        {
            switch ((key2 ^ key1) - 97)
            {
            case 0:
                evaluator.GridUnderlyingInput = input;
                break;
            case 1:
                evaluator.GridRiskFreeRateInput = input;
                break;
            }
        }

        internal static void ApplyEvaluatorState<T0>(T0 evaluator, bool suppressWarnings, char key1, int key2) where T0 : ctlStrategyEvaluatorCompound
        {
            if ((key2 ^ key1) - 70 == 0)
            {
                evaluator.GridCalculate(suppressWarnings);
            }
        }
    }
}

namespace IxroLio.Strategy.Resources.Controls
{
    internal partial class ctlStrategySettingsAdditionalPayoff
    {
        internal static void FindEvaluatorValues<T0>(T0 evaluator, double x, double z, int key1, int key2) where T0 : ctlStrategyEvaluatorCompound
        {
            if ((key2 ^ key1) - 70 == 0)
            {
                evaluator.FindValues(x, z);
            }
        }
    }
}

namespace IxroLio.Strategy.Classes
{
    public partial class ImportPosition
    {
        internal static OptionEvaluatorInput GetGridTimeInput<T0>(T0 evaluator, int key1, char key2) where T0 : ctlStrategyEvaluatorCompound
        {
            if ((key2 ^ key1) - 32 == 0)
            {
                return evaluator.GridTimeInput;
            }
            return null;
        }
    }
}

namespace IxroLio.Strategy.Resources
{
    internal sealed partial class ctlGeneral
    {
        // ctlStrategy.ViewRelease keeps the evaluator's settings on the portfolio form before the control leaves it
        internal static StrategyEvaluatorSettings GetStrategySettings<T0>(T0 evaluator, int key1, int key2) where T0 : ctlStrategyEvaluatorCompound
        {
            if ((key2 ^ key1) - 23 == 0)
            {
                return evaluator.GetSettings();
            }
            return null;
        }
    }

    internal static partial class ctlStrategyLegs
    {
        // the upside break-even ctlStrategy.MonteCarloView hands 059's ctlMontecarlo (upsideBEP), twin of ctlBasket.GetDownsideBreakEven
        internal static double GetStrategyMetric<T0>(T0 strategy, char key1, int key2) where T0 : galdaLio.Strategies.StrategyContext
        {
            if ((key2 ^ key1) - 21 == 0)
            {
                return strategy.UpsideBreakEven;
            }
            return double.NaN;
        }
    }
}
