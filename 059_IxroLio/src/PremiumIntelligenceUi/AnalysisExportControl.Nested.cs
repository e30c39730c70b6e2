/*
 * Holds the nested helpers of an analysis export control: a container for computed analysis
 * results, per-point value accessors, a background payoff computation that hands its results to
 * the control's window, and a job that writes export data to a temporary file, runs an external
 * converter on it and opens the output. For the payoff path, RunPayoff fills
 * ExportFormatResources.Points. OnPayoffCompleted then wraps Points and the ranges into an
 * AnalysisState, stores it on the owner and sends message 0x402 to the owner's window.
 * PostProgress posts 0x401 messages carrying progress values. ExportJob.Execute is separate from
 * that path, and its finally block removes the temporary file and every file named in
 * MeasureNames.
 */
#region Using Directives

using DataFeed;

using galdaLio.Analysis;
using galdaLio.Strategies;

using IxroLio.UI;
using IxroLio.Tools;
using IxroLio.Tools.Forms;
using IxroLio.Tools.LongShortPremiumIntelligence;

using System.Threading;
using System.Threading.Tasks;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Security;
using System.Windows.Forms;

#endregion

#pragma warning disable 1591

namespace PremiumIntelligenceUi {
    internal sealed partial class AnalysisExportControl : AbstractPartControl {
        /// <summary>
        /// Sets the three shared colors once per type: highlightColor and borderColor come from
        /// helper calls, while headerColor is fixed to Silver.
        /// </summary>
        [SecuritySafeCritical]
        static AnalysisExportControl() {
            highlightColor = CtlAnalysisChartSettingsAxis.PickColor('ȸ', 637);
            borderColor = ctlVolatilityCalculator.BuildColor(77, 63);
            headerColor = Color.Silver;
        }
        /// <summary>
        /// Plain result container filled only by OnPayoffCompleted, which maps Range to YAxisRange,
        /// SecondaryRange to XAxisRange, InputType to OutputType and SecondaryInputType to
        /// InputType.
        /// </summary>
        internal sealed class AnalysisState {
            public PayoffRange XAxisRange;
            public InputParameterType InputType;
            public List<AnalysisPointData> Points;
            public PayoffRange YAxisRange;
            public InputParameterType OutputType;
            public AnalysisState() { }
        }
        /// <summary>
        /// Each instance method has the same signature as the static delegate field of matching
        /// name, so the singleton's methods can be assigned to those fields. Every method returns
        /// its value through a single helper call on the given point.
        /// </summary>
        [Serializable]
        internal sealed class PointSelectors {
            public static readonly PointSelectors Instance = new PointSelectors();
            public static Func<OptionChainTradingClassExpirySelection, DateTime> ExpirySelector;
            public static Func<AnalysisPointData, double> PremiumSelector;
            public static Func<AnalysisPointData, double> StrikeSelector;
            public static Func<AnalysisPointData, double> ProfitSelector;
            public static Func<AnalysisPointData, double> LossSelector;
            public static Func<AnalysisPointData, double> BreakevenSelector;
            public static Func<AnalysisPointData, double> DeltaSelector;
            public static Func<AnalysisPointData, double> VegaSelector;
            public static Func<AnalysisPointData, double> ThetaSelector;
            public static Func<AnalysisPointData, double> GammaSelector;

            // Methods
            internal DateTime SelectExpiry(OptionChainTradingClassExpirySelection selection)
            {
                return PropertyAccessors.GetExpiry<OptionChainTradingClassExpirySelection>(selection, 197, 237);
            }

            internal double ComputePremium(AnalysisPointData point)
            {
                return ctlOptionEvaluatorChart2D.GetPointValue<AnalysisPointData>(point, 806, 872);
            }

            internal double ComputeStrike(AnalysisPointData point)
            {
                return ctlOptionEvaluatorChart2D.GetPointValue<AnalysisPointData>(point, 432, 511);
            }

            internal double ComputeProfit(AnalysisPointData point)
            {
                return IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.GetAnalysisValue<AnalysisPointData>(point, '·', 917);
            }

            internal double ComputeLoss(AnalysisPointData point)
            {
                return IxroLio.Tools.Resources.ctlMontecarlo.GetRiskFreePayoff<AnalysisPointData>(point, '\u0093', 'Æ');
            }

            internal double ComputeBreakeven(AnalysisPointData point)
            {
                return ctlOptionEvaluatorChart2D.GetPointValue<AnalysisPointData>(point, 680, 742);
            }

            internal double ComputeDelta(AnalysisPointData point)
            {
                return ctlOptionEvaluatorChart2D.GetPointValue<AnalysisPointData>(point, 153, 214);
            }

            internal double ComputeVega(AnalysisPointData point)
            {
                return IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.GetAnalysisValue<AnalysisPointData>(point, 'ÿ', 237);
            }

            internal double ComputeTheta(AnalysisPointData point)
            {
                return IxroLio.Tools.Resources.ctlMontecarlo.GetRiskFreePayoff<AnalysisPointData>(point, '9', 'l');
            }

            internal double ComputeGamma(AnalysisPointData point)
            {
                return FrmExportSettings.GetAnalysisRate<AnalysisPointData>(point, 970, 1020);
            }
        }

        /// <summary>
        /// Shared state between the background payoff computation and the completion callback.
        /// RunPayoff writes Points and OnPayoffCompleted reads it, so the two must run in that
        /// order on the same instance.
        /// </summary>
        internal sealed class ExportFormatResources {
            public AnalysisExportControl Owner;
            public List<AnalysisPointData> Points;
            public Action<int, int> Notify;
            public PayoffRange Range;
            public PayoffRange SecondaryRange;
            public InputParameterType InputType;
            public InputParameterType SecondaryInputType;
            public ExportFormatResources() { }

            /// <summary>
            /// Returns without posting when the check on Owner returns true. Otherwise it posts
            /// 0x401 to the owner's window with maximum, converted to an IntPtr, as the third
            /// argument and value as the fourth.
            /// </summary>
            internal void PostProgress(int value, int maximum)
            {
                if (IxroLio.Tools.Resources.ctlStrategyEvaluator.IsControlActive<Control>(this.Owner, 'ʴ', 'ʮ'))
                {
                    return;
                }
                beeUI.UIExtensions.PostMessage(this.Owner.HWND, 0x401, SymbolGridControl.ConvertToIntPtr(maximum, 590, 566), (IntPtr) value);
            }

            /// <summary>
            /// Builds a parametric payoff on a copy of the owner's strategy. Any exception is
            /// logged and leaves Points null, so the completion step passes null on rather than
            /// stale data. Whatever the outcome, the copy is disposed in the finally block.
            /// </summary>
            internal void RunPayoff()
            {
                IDisposable disposable = null;
                try
                {
                    disposable = IxroLio.Tools.SerializationSupport.CreateAnalysisCopy<CancellationTokenSource, StrategyContext>(this.Owner.strategy, null, -1, 479, 489);
                    StrategyContext context = disposable as StrategyContext;
                    // When the created object is not a StrategyContext, nothing is computed and
                    // Points keeps whatever value it already had.
                    if (context != null)
                    {
                        // The extra range has its values set to 0 and its step count set to 1, so
                        // it adds a single step rather than a sweep. It is passed alongside the
                        // owner's payoffRange and the premium control's three ranges, with Notify
                        // as the progress callback.
                        PayoffRange range = new PayoffRange();
                        frmVolatilityCalculator.SetDefaultValue<PayoffRange>(range, 0d, 874, 834);
                        IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.SetPayoffRange<PayoffRange>(range, 0d, '̙', 773);
                        IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.SetPayoffRange<PayoffRange>(range, 0d, '̭', 816);
                        ctlVolatilityCalculator.SetNumSteps<PayoffRange>(range, 1, 218, 162);
                        this.Points = context.GetParametricPayoff(this.Owner.premiumControl.FirstRange, this.Owner.premiumControl.SecondRange, this.Owner.premiumControl.ThirdRange, this.Owner.payoffRange, range, null, this.Notify, true);
                    }
                }
                catch (Exception exception)
                {
                    zalneBex.Logger.Iceberg.Error(exception);
                    this.Points = null;
                }
                finally
                {
                    if (disposable is StrategyContext)
                    {
                        ((StrategyContext) disposable).Dispose();
                    }
                    disposable = null;
                }
            }

            /// <summary>
            /// Stops early when either of the two checks on Owner returns true. In that case no
            /// state is stored and no message is sent.
            /// </summary>
            internal void OnPayoffCompleted(Task task)
            {
                if (IxroLio.Tools.Resources.ctlStrategyEvaluator.IsControlActive<Control>(this.Owner, 'Ά', 'Μ'))
                {
                    return;
                }
                if (IxroLio.Tools.Resources.ctlMontecarlo.IsControlDisposing<Control>(this.Owner, 244, 145))
                {
                    return;
                }
                object innerState = new AnalysisState { Points = this.Points, YAxisRange = this.Range, XAxisRange = this.SecondaryRange, OutputType = this.InputType, InputType = this.SecondaryInputType };
                // The state is stored before the synchronous message is sent, so the window's
                // 0x402 handler can read it from analysisState.
                this.Owner.analysisState.Value = innerState as AnalysisState;
                beeUI.UIExtensions.SendMessage(this.Owner.HWND, 0x402, IntPtr.Zero, IntPtr.Zero);
            }
        }

        /// <summary>
        /// Exports ExportData through an external converter. The data is saved to a temporary file,
        /// the converter is found beside the program assembly and run with arguments built from the
        /// temporary path and FilePath, and on success FilePath is opened.
        /// </summary>
        internal sealed class ExportJob {
            public StrategyEvaluatorSimpleGridExportData ExportData;
            public string FilePath;
            public Dictionary<AnalysisMeasureType, string> MeasureNames;
            public ExportJob() { }

            internal void Execute()
            {
                string str = string.Empty;
                try
                {
                    // Any leftover file at the temporary path is deleted before saving, so the
                    // existence check that follows reflects only this save.
                    str = IxroLio.Tools.Resources.ctlStrategyEvaluator.GetTempFilePath('δ', 942);
                    if (PayoffChartPanel.CheckFileExists<string>(str, 12, 104))
                    {
                        SymbolGridControl.DeleteFile<string>(str, 'ƅ', 408);
                    }
                    DpdChartControl.SaveExportData<string, StrategyEvaluatorSimpleGridExportData>(this.ExportData, str, 70, 56);
                    // If saving produced no file, the method returns without a message, but the
                    // finally block still cleans up.
                    if (!PayoffChartPanel.CheckFileExists<string>(str, 870, 770))
                    {
                        return;
                    }

                    // The converter path combines the directory of the program assembly's location
                    // with two fixed strings. If no file exists there, the method returns without
                    // reporting anything.
                    string fileName = CtlAnalysisChartSettingsAxis.ResolvePath<string, string, string>(
                        CtlAnalysisChartSettingsAxis.GetDirectory<string>(frmAnalysisChartSettings.GetAssemblyLocation<Assembly>(frmAnalysisChartSettings.GetProgramAssembly('ǂ', 490), 334, 344), '͑', 'ͬ'),
                        SymbolGridControl.DecodeString(151284091, 7, 6),
                        IxroLio.Tools.LongShortPremiumIntelligence.SymbolDefinitionList.DecodeString(3, null, 235150714), '\u008D', 205);
                    if (!PayoffChartPanel.CheckFileExists<string>(fileName, 499, 407))
                    {
                        return;
                    }

                    // A previous output file is deleted first, so the later File.Exists(FilePath)
                    // check proves that this converter run created the file.
                    if (PayoffChartPanel.CheckFileExists<string>(this.FilePath, 200, 172))
                    {
                        SymbolGridControl.DeleteFile<string>(this.FilePath, 'Ǌ', 471);
                    }
                    string arguments = PremiumEntryList.FormatText<object, string, object>(IxroLio.Tools.LongShortPremiumIntelligence.SymbolDefinitionList.DecodeString(6, null, 235150683), str, this.FilePath, 446, 'Ƹ');

                    Process process = frmOptionEvaluator.StartProcess<string, string>(fileName, arguments, 'ˢ', 'ˋ');
                    // A null process means the converter could not be started. An error form is
                    // shown and the export stops.
                    if (process == null)
                    {
                        ctlOptionEvaluatorChart3D.ShowErrorForm<string, string, IWin32Window>(IxroLio.Tools.Resources.ResourceStrings.GetText07(), IxroLio.Tools.ctlMontecarlo.GetCachedString(8, 12, 300328110), true, null, 'Y', 'B');
                        return;
                    }

                    // Waits up to 30000 ms, that is 30 seconds, for the converter to finish.
                    SelectionDialog.WaitForProcess<Process>(process, 30000, 'ϩ', 903);
                    // A converter still running after the wait is stopped and reported as an error.
                    if (!process.HasExited)
                    {
                        // Kill throws InvalidOperationException when the process has already
                        // exited and Win32Exception when it cannot be terminated. Both are
                        // swallowed so that the timeout error below is still shown.
                        try
                        {
                            process.Kill();
                            process.WaitForExit();
                        }
                        catch (InvalidOperationException)
                        {
                        }
                        catch (System.ComponentModel.Win32Exception)
                        {
                        }
                        beeUI.beeDialogs.ShowTaskError(IxroLio.Tools.Resources.ResourceStrings.GetText07(), IxroLio.Tools.ctlMontecarlo.GetCachedString(1, 23, 300328103), true, null);
                        return;
                    }
                    // A nonzero exit code or a missing output file gets the same error dialog as a
                    // timeout.
                    if (PremiumEntryList.GetProcessExitCode<Process>(process, 800, 814) != 0 || !File.Exists(this.FilePath))
                    {
                        beeUI.beeDialogs.ShowTaskError(IxroLio.Tools.Resources.ResourceStrings.GetText07(), IxroLio.Tools.ctlMontecarlo.GetCachedString(1, 23, 300328103), true, null);
                        return;
                    }
                    // Only reached after a zero exit code and an existing output file.
                    Process.Start(this.FilePath);
                }
                finally
                {
                    // Runs on every return path, including the silent early returns. MeasureNames
                    // must not be null here, or the foreach throws from inside the finally block.
                    if (File.Exists(str))
                    {
                        File.Delete(str);
                    }
                    // Each value in MeasureNames is treated as a file path and deleted if it
                    // exists. Keys are ignored.
                    foreach (KeyValuePair<AnalysisMeasureType, string> item in this.MeasureNames)
                    {
                        if (File.Exists(item.Value))
                        {
                            File.Delete(item.Value);
                        }
                    }
                }
            }
        }
        
    }
}
#pragma warning restore 1591
