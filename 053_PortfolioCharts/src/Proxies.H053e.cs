using System;

// Wrappers PayoffAnalysisControl (.cs, .Methods), PayoffChartControl and PortfolioEditorPanel call on the way from
// ctlIxroLioPortfolio's Analysis_* members (033's ribbon) to its calculator, and no file holds (H053e); the trailing
// char/int arguments are obfuscation. Each does what its twin in another part does (named at each), or what its
// callers pin (named at each).
namespace PortfolioCharts
{
    internal sealed partial class ItemPickerForm
    {
        // as its twin Analysis.GetDefaultValue (059)
        internal static double GetDefaultValue<T0>(T0 range, int key1, int key2) where T0 : galdaLio.Analysis.PayoffRange
        {
            return range.DefaultValue;
        }

        // as its twin Analysis.SetDefaultValue (059)
        internal static void SetDefaultValue<T0>(T0 range, double value, int key1, int key2) where T0 : galdaLio.Analysis.PayoffRange
        {
            range.DefaultValue = value;
        }
    }

    internal sealed partial class CorrelationPartControl
    {
        // The key pair picks the field, as in its twin FXOptionEuropeanPutBarrierDownIn.GetAnalysisValue (027): every
        // caller gives 77 (compared with the underlying price, PayoffAnalysisControl.FindMatchingPoint) or 78 (the
        // analysis date).
        internal static double GetAnalysisValue<T0>(T0 point, int key1, int key2) where T0 : galdaLio.Analysis.AnalysisPointData
        {
            return (key1 ^ key2) == 77 ? point.UnderlyingPrice : point.AnalysisDate;
        }
    }

    internal sealed partial class PortfolioChartControl3
    {
        // compared with the volatility (PayoffAnalysisControl.FindMatchingPoint); every caller gives the same key pair
        internal static double GetVolatility<T0>(T0 point, int key1, int key2) where T0 : galdaLio.Analysis.AnalysisPointData
        {
            return point.Volatility;
        }
    }

    internal sealed partial class CashFlowSettingsPanel
    {
        // as its twin OptimizationProgressPanel.IsControlDisposed (009)
        internal static bool IsControlDisposed<T0>(T0 control, int key1, int key2) where T0 : System.Windows.Forms.Control
        {
            return control.IsDisposed;
        }
    }

    internal sealed partial class PayoffChartForm
    {
        // as its twin Analysis.GetMaximumValue (059)
        internal static double GetMaximumValue<T0>(T0 input, int key1, int key2) where T0 : galdaLio.Analysis.OptionEvaluatorInput
        {
            return input.Maximum;
        }
    }

    internal sealed partial class PortfolioPanel
    {
        // as its twin SetMinimum on an OptionEvaluatorInput (059)
        internal static void SetMinimum<T0>(T0 input, double value, int key1, int key2) where T0 : galdaLio.Analysis.OptionEvaluatorInput
        {
            input.Minimum = value;
        }
    }

    internal sealed partial class PayoffSettingsPanel
    {
        // the other end of PortfolioPanel.SetMinimum: TryEvaluateSteps writes the swapped bounds back with the pair
        internal static void SetMaximum<T0>(T0 input, double value, int key1, int key2) where T0 : galdaLio.Analysis.OptionEvaluatorInput
        {
            input.Maximum = value;
        }
    }

    internal sealed partial class HedgeSettingsPanel
    {
        // as its twin DataFeedGridForm.GetInputParameterType (033)
        internal static galdaLio.Analysis.InputParameterType GetInputParameterType<T0>(T0 input, int key1, int key2) where T0 : galdaLio.Analysis.OptionEvaluatorInput
        {
            return input.InputParameter;
        }
    }
}

namespace IxroLio.Portfolio.Resources.Controls
{
    internal sealed partial class ctlCommitmentPieChart
    {
        // as its twin StartProxies.GetMinimumValue (033)
        internal static double GetMinimumValue<T0>(T0 input, int key1, int key2) where T0 : galdaLio.Analysis.OptionEvaluatorInput
        {
            return input.Minimum;
        }
    }

    // The texts PayoffChartControl's caption and busy label read from CtlAnalysis's resources; the resource table
    // they come from is not in the source, so each gives no text.
    internal static partial class CtlAnalysis
    {
        internal static string GetCaptionText() => string.Empty;
        internal static string CalculatingText() => string.Empty;
    }
}

namespace IxroLio.Portfolio.Resources.Controls
{
    internal partial class Simulation
    {
        // the strategies ApplyMontecarloDays hands the day count to
        internal static bool IsStrategyActive<T0>(T0 context, int key1, int key2) where T0 : galdaLio.Strategies.StrategyContext
        {
            return context.IsActive;
        }
    }
}

namespace IxroLio.Portfolio.Views
{
    public partial class ctlViewHistoryMesh
    {
        // as its twin ButtonStyle.LogError (006)
        internal static void LogError<T0, T1>(T1 logger, T0 exception, int key1, int key2) where T0 : Exception where T1 : zalneBex.Logger
        {
            logger.Error(exception);
        }
    }
}

namespace IxroLio.Portfolio.Import
{
    public static partial class CsvImport
    {
        // as its twin CtlStrategyPropertiesHorizontalSnapshot.IsOutOfRange (060)
        internal static bool IsOutOfRange(double value, int key1, int key2)
        {
            return value >= double.MaxValue || value <= double.MinValue;
        }
    }
}
