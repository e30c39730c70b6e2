using System;

// Wrappers PayoffAnalysisControl (.cs, .Methods), PayoffChartControl and PortfolioEditorPanel call on the way from
// ctlIxroLioPortfolio's Analysis_* members (033's ribbon) to its calculator, and no file holds; the trailing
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

namespace PortfolioCharts
{
    // The point selectors of PayoffAnalysisControl.DelegateCache (.9), whose callers pin them: Execute (.10)
    // clears the reference curve's points before it sums each strategy's points into them, and SelectNearestPoint
    // (.cs) snaps the rate it then compares with point.RiskFreeRate (FindMatchingPoint).
    internal sealed partial class PortfolioSettingsControl2
    {
        internal static void ClearAnalysisPoints<T0>(T0 point, int key1, int key2) where T0 : galdaLio.Analysis.AnalysisPointData
        {
            point.Clear();
        }
    }

    internal sealed partial class PortfolioPanel
    {
        internal static double ReadRiskFreeRate<T0>(T0 point, int key1, int key2) where T0 : galdaLio.Analysis.AnalysisPointData
        {
            return point.RiskFreeRate;
        }
    }

    internal sealed partial class ChartPointRangeForm
    {
        internal static double GetForeignRiskFreeRate<T0>(T0 point, int key1, int key2) where T0 : galdaLio.Analysis.AnalysisPointData
        {
            return point.ForeignRiskFreeRate;
        }
    }

    // PayoffAnalysisControl's static constructor (.9) takes its axis colour by two keys, as CashFlowSettingsPanel.MakeColor
    // (Proxies.Missing.3): no caller, twin or table pins which colour the keys give, so it gives the empty colour.
    internal static partial class GridFontHelper
    {
        internal static System.Drawing.Color GetColor(int key1, int key2)
        {
            return System.Drawing.Color.Empty;
        }
    }
}

namespace PortfolioCharts
{
    // Wrappers PayoffAnalysisControl.AnalysisState.Execute (.10) calls, each as its twin in the other version's run
    // (.10.3, named at each) or in another part, or as the name and its caller pin it.
    internal sealed partial class ChartPointRangeForm
    {
        internal static void SetRangeMaximum<T0>(T0 range, double value, int key1, int key2) where T0 : galdaLio.Analysis.PayoffRange
        {
            range.MaxValue = value;
        }

        // the flag PortfolioData.GetCorrelationValueForUnderlying checks before it gives a correlation
        internal static bool IsCorrelatedPortfolio<T0>(T0 portfolio, int key1, int key2) where T0 : galdaLio.Portfolio.PortfolioData
        {
            return portfolio.UseCorrelationForMontecarloResults;
        }
    }

    internal sealed partial class PortfolioChartControl
    {
        internal static void SetPayoffMinValue<T0>(T0 range, double value, int key1, int key2) where T0 : galdaLio.Analysis.PayoffRange
        {
            range.MinValue = value;
        }

        internal static void SetPayoffSteps<T0>(T0 range, int steps, int key1, int key2) where T0 : galdaLio.Analysis.PayoffRange
        {
            range.NumSteps = steps;
        }

        internal static void SetOptionStep<T0>(T0 input, double step, int key1, int key2) where T0 : galdaLio.Analysis.OptionEvaluatorInput
        {
            input.Step = step;
        }
    }

    internal sealed partial class PortfolioHistoryForm
    {
        // as its twin BloombergUnderlyingFactory.SetSuspended in .10.3, on the base strategy the payoff is priced on
        internal static void SetTemporary<T0>(T0 context, bool value, int key1, int key2) where T0 : galdaLio.Strategies.StrategyContext
        {
            context.Suspended = value;
        }

        // as its twin DividendsForm.GetSecurityName (060)
        internal static string GetSecurityName<T0>(T0 security, int key1, int key2) where T0 : galdaLio.Security
        {
            return security.Name;
        }
    }

    internal sealed partial class PortfolioWorkspaceControl
    {
        // as its twin Resources.SetWhatIf (061)
        internal static void SetWhatIf<T0>(T0 settings, bool value, int key1, int key2) where T0 : galdaLio.Strategies.StrategySettings
        {
            settings.WHATIF = value;
        }
    }

    // the strategy's underlying, as .10.3's twin SimulationSettingsPanel.GetMainUnderlying reads it
    internal static partial class CastHelper
    {
        internal static galdaLio.Underlyings.Underlying GetUnderlying<T0>(T0 context, int key1, int key2) where T0 : galdaLio.Strategies.StrategyContext
        {
            return context.MainUnderlying;
        }
    }

    internal sealed partial class GreeksSettingsControl
    {
        internal static void RunCalculation<T0>(T0 context, System.DateTime analysisDate, galdaLio.Strategies.StrategyCalculationMode mode, int key1, int key2) where T0 : galdaLio.Strategies.StrategyContext
        {
            context.Calculate(analysisDate, mode);
        }
    }

    internal sealed partial class PortfolioSimulationWizard
    {
        // as its twin ctlGreeksHistogram.IsCancelled
        internal static bool IsCancelled<T0>(T0 source, int key1, int key2) where T0 : System.Threading.CancellationTokenSource
        {
            return source.IsCancellationRequested;
        }
    }

    internal sealed partial class HedgeHistoryPanel
    {
        // as its twin HedgeSettingsForm.CopyForAnalysis in .10.3 (the copy each strategy's payoff is evaluated on)
        internal static object CreateStrategyCopy<T0, T1>(T1 context, T0 source, int maxMontecarloDays, int key1, int key2) where T0 : System.Threading.CancellationTokenSource where T1 : galdaLio.Strategies.StrategyContext
        {
            return context.CreateCopyForAnalysis(source, maxMontecarloDays);
        }
    }

    internal sealed partial class PortfolioRecord
    {
        internal static double GetCorrelation<T0, T1>(T0 portfolio, T1 underlyingName, int key1, int key2) where T0 : galdaLio.Portfolio.PortfolioData where T1 : class
        {
            return portfolio.GetCorrelationValueForUnderlying(underlyingName as string);
        }
    }

    internal sealed partial class MarkerAttribute
    {
        internal static bool ReadBondsDeltaFlag<T0>(T0 portfolio, int key1, int key2) where T0 : galdaLio.Portfolio.PortfolioData
        {
            return portfolio.UseBondsDeltaRatio;
        }

        internal static bool ReadIsPercent<T0>(T0 input, int key1, int key2) where T0 : galdaLio.Analysis.OptionEvaluatorInput
        {
            return input.IsPercent;
        }

        // the step TryEvaluateSteps (.cs) divides the input's span by
        internal static double ReadStep<T0>(T0 input, int key1, int key2) where T0 : galdaLio.Analysis.OptionEvaluatorInput
        {
            return input.Step;
        }
    }

    internal sealed partial class SuspendedStrategyPair
    {
        internal static double GetMaxPayoff<T0>(T0 range, int key1, int key2) where T0 : galdaLio.Analysis.PayoffRange
        {
            return range.MaxValue;
        }
    }

    internal sealed partial class PortfolioExposureSettingsControl
    {
        internal static double GetPayoffStep<T0>(T0 range, int key1, int key2) where T0 : galdaLio.Analysis.PayoffRange
        {
            return range.Step;
        }
    }
}

namespace IxroLio.Portfolio.Import
{
    public partial class GallalorImportPhysical
    {
        // the underlying copy the base strategy is priced on (.10.3's twin FormRenameStrategy.SelectUnderlying)
        internal static galdaLio.Underlyings.Underlying CloneUnderlying<T0>(T0 underlying, bool copyDownloadedData, bool deepCopy, bool lockSource, int key1, int key2) where T0 : galdaLio.Underlyings.Underlying
        {
            return galdaLio.Underlyings.Underlying.CreateCopy(underlying, copyDownloadedData, deepCopy, lockSource);
        }
    }
}

namespace IxroLio.Portfolio.Views
{
    public partial class ctlViewHistoryMesh
    {
        // the base strategy takes the underlying copy it is priced on (the key pair is obfuscation here)
        internal static bool TryAddSecurity<T0, T1>(T1 context, T0 security, int key1, int key2) where T0 : galdaLio.Security where T1 : galdaLio.Strategies.StrategyContext
        {
            return context.AddSecurity(security);
        }
    }
}

namespace IxroLio.Portfolio.Properties
{
    internal sealed partial class Resources
    {
        internal static void SetInputType<T0>(T0 input, galdaLio.Analysis.InputParameterType type, int key1, int key2) where T0 : galdaLio.Analysis.OptionEvaluatorInput
        {
            input.InputParameter = type;
        }
    }
}

namespace IxroLio.Portfolio.Resources
{
    internal sealed partial class Import
    {
        internal static void SetIsPercent<T0>(T0 input, bool value, int key1, int key2) where T0 : galdaLio.Analysis.OptionEvaluatorInput
        {
            input.IsPercent = value;
        }
    }
}

namespace IxroLio.Portfolio.Resources.Controls
{
    internal static partial class CtlAnalysis
    {
        internal static double GetRangeMinimum<T0>(T0 range, int key1, int key2) where T0 : galdaLio.Analysis.PayoffRange
        {
            return range.MinValue;
        }
    }
}

namespace PortfolioCharts
{
    internal static partial class JsonNetSerializer
    {
        // as its twin StrategyExpiryPanel.IsValidPriceValue (056); .10.3 asks the same of the bonds delta ratio (AxisAccess.IsNonZero)
        internal static bool CheckPrice(double value, int key1, int key2)
        {
            return calneVo.Extensions.IsValidPrice(value);
        }
    }

    internal sealed partial class SecurityAdjuster
    {
        // the underlying's bonds delta ratio, as .10.3's twin StrategyHelpers.GetBondsDelta gives it for PortfolioData.UseBondsDeltaRatio
        internal static double ComputeDeltaRatio<T0>(T0 underlying, int key1, int key2) where T0 : galdaLio.Underlyings.Underlying
        {
            return underlying.BondsDeltaRatioCalculated;
        }
    }
}

namespace PortfolioCharts
{
    internal sealed partial class PayoffChartControl
    {
        // The font PayoffChartControl.cs applies when ChartFont is set and once the chart is laid out; each axis
        // takes fontData where RefreshChart (.2) styles the axes, in the same order.
        private void ApplyChartFont()
        {
            ConfigureAxes();
            ConfigureAxisScale();
            ApplyAxisStyling();
        }
    }
}

namespace PortfolioCharts
{
    internal static partial class JsonNetSerializer
    {
        // The day a date range starts from (RunAnalysis in .Methods, RefreshChart in PayoffChartControl.ChartRefresh), as the
        // same step's twin ctlOptionEvaluator.GetDatePart in 059's payoff chart: the date without its time
        internal static System.DateTime NormalizeDate(ref System.DateTime date, int key1, int key2)
        {
            return date.Date;
        }
    }
}

namespace IxroLio.Portfolio.Resources.Controls
{
    internal sealed partial class ctlCommitmentPieChart
    {
        // The date range's default value, as the same step's twin SerializationSupport.ToOADateValue (059)
        internal static double GetDateValue(ref System.DateTime date, int key1, int key2)
        {
            return date.ToOADate();
        }

        internal static double ToChartValue(ref System.DateTime date, int key1, int key2)
        {
            return date.ToOADate();
        }
    }
}

namespace PortfolioCharts
{
    // Wrappers PayoffAnalysisControl.ExportContext.RunExport (.11) calls, each as the same step's twin in the
    // other version's export (ctlReportsPortfolios.Properties.cs's ExportCleanupState) or in another part.
    internal sealed partial class CorrelationSettingsControl
    {
        // as its twin DataFeedForm.GetDocumentsPath (083)
        internal static string GetDocumentsPath(int key1, int key2)
        {
            return calneVo.UserFolders.Documents;
        }
    }
}

namespace IxroLio.Portfolio.Resources.Forms
{
    internal static partial class FormRenameStrategy
    {
        // as its twin DpdChartControl.SaveExportData (059)
        internal static bool SaveExportData<T0, T1>(T1 exportData, T0 fileName, int key1, int key2) where T0 : class where T1 : galdaLio.Analysis.StrategyEvaluatorSimpleGridExportData
        {
            return exportData.SaveToFile(fileName as string);
        }
    }
}

namespace IxroLio.Portfolio.Import
{
    public static partial class CsvImport
    {
        // the pause before the written file is checked, as the other version's export (SimulationSettingsPanel.Pause(500))
        internal static void CompleteExport(int milliseconds, int key1, int key2)
        {
            System.Threading.Thread.Sleep(milliseconds);
        }
    }
}

namespace IxroLio.Portfolio.Resources.Controls
{
    // The export's error dialogs take their caption from the control's resources; the resource table is not in the
    // source, so it gives no text.
    internal sealed partial class ctlStrategiesQuickAlerts
    {
        internal static string GetCaption() => string.Empty;
    }
}
