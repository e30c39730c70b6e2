/*
 * The ctlChart2 control uses these small holder classes to pack an owner control plus arguments
 * into an object whose parameterless method forwards to a ctlChart2 member. The work can then be
 * queued as a delegate, run on the UI thread through an invoker, or started in the background.
 * Most holders share only their Owner field, which must be assigned before the method runs because
 * nothing checks it for null. Several selector holders take two arguments, ignore both and return
 * the stored value. Two classes create a MethodInvoker on first use and reuse it on later calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.Linq;
using AxSTOCKCHARTXLib;
using calneVo;
using fenviLin;
using DataFeed;
using brameDor;
using renlaVel;
using MetaStockDataFeed;
using beeUserFunctionManager;
using zalneBex;

namespace beeChart
{
    public partial class ctlChart2 : UserControl
    {
        private void ProcessIndicator(KeyValuePair<Guid, TChartIndicator> u)
        {
            // Casting through object and then using 'as' gives null for a null entry, so null
            // dictionary values are skipped instead of reaching CalculateIndicator.
            object obj = u.Value;
            TChartIndicator tChartIndicator = obj as TChartIndicator;
            if (tChartIndicator != null)
            {
                CalculateIndicator(tChartIndicator);
            }
        }

        private void AssignPriceLines()
        {
            // This is a pass-through, so callers get exactly what AssignPL does.
            AssignPL();
        }

        private void RebuildChart()
        {
            // This only resets the trailing stop and does no other rebuilding here.
            ResetTrailingStop();
        }

        /// <summary>
        /// Index starts at -1 and both strings start empty, so an unfilled instance carries no null
        /// text. Definition stays null until it is assigned.
        /// </summary>
        internal sealed class PendingUpdate
        {
            public Charting.TradeParams Definition;
            public string Title2 = string.Empty;
            public string Description = string.Empty;
            public int Index = -1;
        }

        /// <summary>
        /// Because this is a struct, each copy keeps its own Id, Tick and Sequence, and a default
        /// value has Sequence 0 and an empty Guid.
        /// </summary>
        internal struct PendingAction
        {
            public Guid Id;
            public DataFeed.Tick Tick;
            public int Sequence;
        }

        /// <summary>
        /// Instance is created once when the type initialises. The three static Func fields start
        /// null and are not set here, so callers must assign them before invoking them. The
        /// instance methods have the matching signature and could be assigned to them.
        /// </summary>
        [Serializable]
        internal sealed class DateSelectorCache
        {
            public static readonly DateSelectorCache Instance = new DateSelectorCache();
            public static Func<KeyValuePair<Guid, fenviLin.TradingObjects.Order>, DateTime> OrderTimeOpenSelector;
            public static Func<KeyValuePair<Guid, fenviLin.TradingObjects.Order>, DateTime> OrderTimeCloseSelector;
            public static Func<KeyValuePair<Guid, fenviLin.TradingObjects.Order>, DateTime> OrderTimeFillSelector;

            internal DateTime GetOrderTimeOpen(KeyValuePair<Guid, fenviLin.TradingObjects.Order> pair)
            {
                // Only the order in the pair's Value is used, and the Guid key plays no part in
                // the returned time.
                return beeChart.Resources.frmStrategySettings.GetSignalExecutionTime<fenviLin.TradingObjects.Order>(pair.Value, 859, 836);
            }

            internal DateTime GetOrderTimeClose(KeyValuePair<Guid, fenviLin.TradingObjects.Order> pair)
            {
                return beeChart.Resources.frmStrategySettings.GetSignalExecutionTime<fenviLin.TradingObjects.Order>(pair.Value, 327, 344);
            }

            internal DateTime GetOrderTimeFill(KeyValuePair<Guid, fenviLin.TradingObjects.Order> pair)
            {
                // This method matches the selector signature, so it can serve as the fill-time key
                // when ordering or filtering order pairs.
                return beeChart.Resources.chartStrategy.GetSignalTime<fenviLin.TradingObjects.Order>(pair.Value, '½', 176);
            }
        }

        /// <summary>
        /// This holds the arguments for a later LoadSerieChart call. SeriesId and BarSeries are
        /// passed exactly as stored.
        /// </summary>
        private sealed class ChartState
        {
            public ctlChart2 Owner;
            public Guid SeriesId;
            public BarSerie BarSeries;

            internal void Execute()
            {
                Owner.LoadSerieChart(SeriesId, BarSeries);
            }
        }

        /// <summary>
        /// The body is identical to DividendLoadState, and both add dividend markers for the stored
        /// Dividends on the owner.
        /// </summary>
        internal sealed class DividendApplier
        {
            public ctlChart2 Owner;
            public Dividends Dividends;

            internal void Execute()
            {
                Owner.AddDividendMarkers(Dividends);
            }
        }

        internal sealed class DividendLoadState
        {
            public ctlChart2 Owner;
            public Dividends Dividends;

            internal void Execute()
            {
                Owner.AddDividendMarkers(Dividends);
            }
        }

        private sealed class BarLoader2
        {
            /// <summary>
            /// Bars is handed to SetHistoricalData as the same list reference, so later changes to
            /// that list are visible to the owner.
            /// </summary>
            public ctlChart2 Owner;
            public List<DataFeed.Bar> Bars;

            internal void Execute()
            {
                Owner.SetHistoricalData(Bars);
            }
        }

        /// <summary>
        /// This keeps the original sender and event args so OnImportCompleted can run later with
        /// the same data it would have received directly.
        /// </summary>
        internal sealed class ImportEventContext
        {
            public ctlChart2 Owner;
            public object Sender;
            public MetastockImporter_.GeneraBarSeriesCompletedEventArg CompletedArgs;

            internal void Execute()
            {
                Owner.OnImportCompleted(Sender, CompletedArgs);
            }
        }

        internal sealed class BarListLoader
        {
            public List<DataFeed.Bar> Bars;
            public ImportEventContext Completion;

            /// <summary>
            /// The owner is reached through Completion, so Completion and its Owner must both be
            /// set before this runs.
            /// </summary>
            internal void Execute()
            {
                Completion.Owner.SetHistoricalData(Bars);
            }
        }

        internal sealed class BacktestParameterHolder
        {
            public KeyValuePair<string, string> Pair;

            /// <summary>
            /// Both arguments are ignored. For example, with Pair set to ("Period", "14"), the
            /// result is "14" whatever key or value is passed in.
            /// </summary>
            internal string ResolveValue(string key, string value)
            {
                return Pair.Value;
            }
        }

        internal sealed class OptimizationParameterHolder
        {
            public KeyValuePair<string, string> Pair;

            /// <summary>
            /// This behaves the same as BacktestParameterHolder.ResolveValue and returns the stored
            /// pair's value regardless of input.
            /// </summary>
            internal string ResolveValue(string key, string value)
            {
                return Pair.Value;
            }
        }

        internal sealed class ChartContext
        {
            public ctlChart2 Owner;
            public ChartTemplate Template;
            public bool ForceRedraw;

            internal void Execute()
            {
                // The third argument is always false on this path, while ForceRedraw comes from
                // the captured field.
                Owner.ApplyChartTemplate(Template, ForceRedraw, false);
            }

            internal bool IsGroupMatch(ChartGroup group)
            {
                // The group matches when its name matches the template's group name under
                // TextMatches. Template.ChartGroup must be non-null or this throws.
                return beeChart.Resources.ctlSidebarBacktest.TextMatches<string, string>(group.Name, Template.ChartGroup.Name, 506, 'Ƕ');
            }
        }

        /// <summary>
        /// This links one panel to the ChartContext whose owner and template supply the indicators
        /// to rebuild for that panel.
        /// </summary>
        internal sealed class PanelContext
        {
            public PanelData Panel;
            public ChartContext Applier;
            public MethodInvoker Invoker;

            internal void InvokeOnUi()
            {
                // The invoker is created on the first call and reused afterwards, so repeated
                // calls post the same delegate to the owner control.
                if (Invoker == null)
                {
                    Invoker = new MethodInvoker(RebuildIndicators);
                }
                beeChart.Resources.chartSignal.InvokeDelegate<Control, Delegate>(Applier.Owner, Invoker, 629, 576);
            }

            internal void RebuildIndicators()
            {
                // This configures the owner's chart before any indicators are added. The finally
                // block below always calls Freeze(false) and Update, even when adding an indicator
                // throws.
                beeChart.Properties.Resources.ConfigureStockChart<AxStockChartX>(Applier.Owner.StockChartX1, true, 'ʀ', '˙');
                try
                {
                    foreach (KeyValuePair<Guid, TChartIndicator> indicator in Applier.Template.Indicators)
                    {
                        TChartIndicator indicator2;
                        // Only non-null indicators whose panel equals this panel's Index are
                        // considered. With Index 2, an indicator on panel 0 is skipped.
                        if ((indicator2 = indicator.Value) != null && indicator2.panel == Panel.Index)
                        {
                            string error = null;
                            // An indicator is re-added only when it has a script and LoadIndicator
                            // returns a non-null result for that script's name. Otherwise it is
                            // left out without any error being raised.
                            if (indicator2.script != null && Charting.OrderQuantityView.LoadIndicator<string>(Charting.ChartGroupForm.GetIndicatorName<brameDor.ScriptedIndicator>(indicator2.script, 633, 625), ref error, 835, '͌') != null)
                            {
                                Applier.Owner.AddIndicator(indicator2.script, indicator2.panel, false, -1);
                            }
                        }
                    }
                }
                finally
                {
                    Applier.Owner.StockChartX1.Freeze(false);
                    Applier.Owner.StockChartX1.Update();
                }
            }
        }

        private sealed class IndicatorHolder
        {
            public TChartIndicator Indicator;

            /// <summary>
            /// Both arguments are ignored and the stored indicator is returned, so an update
            /// through this selector always replaces the current value.
            /// </summary>
            internal TChartIndicator SelectIndicator(Guid id, TChartIndicator current)
            {
                return Indicator;
            }
        }

        internal sealed class LineSelector
        {
            public ChartHLine Line;

            /// <summary>
            /// The key and current line are ignored, so the result is always the captured Line,
            /// even when it is null.
            /// </summary>
            internal ChartHLine SelectLine(string key, ChartHLine current)
            {
                return Line;
            }
        }

        internal sealed class OpenPositionRedraw
        {
            public ctlChart2 Owner;
            public bool ShowLine;
            public bool Highlight;

            internal void Execute()
            {
                // Both flags are passed through unchanged, so the owner decides how to draw from
                // ShowLine and Highlight together.
                Owner.RedrawOpenPositionLine(ShowLine, Highlight);
            }
        }

        internal sealed class ChartRefreshAction
        {
            public ctlChart2 Owner;
            public bool Value;

            internal void Execute()
            {
                // Value is forwarded as-is to UpdateChartStyles.
                Owner.UpdateChartStyles(Value);
            }
        }

        private sealed class IndicatorEditor
        {
            public ctlChart2 Owner;
            public string IndicatorName;
            public MethodInvoker Invoker;

            internal void InvokeEdit()
            {
                // The calling thread blocks until the delay task completes, and only then is the
                // edit marshalled to the owner's UI thread.
                Charting.ChartSettingsPanel2.AwaitTask<Task>(Charting.MainTabsControl.DelayAsync(100, '͂', 830), 392, 'ǖ');
                if (Invoker == null)
                {
                    Invoker = new MethodInvoker(EditIndicatorCallback);
                }
                // Control.Invoke is synchronous, so InvokeEdit returns only after EditIndicator
                // has run on the owner's thread.
                Owner.Invoke(Invoker);
            }

            internal void EditIndicatorCallback()
            {
                Owner.EditIndicator(IndicatorName);
            }
        }

        internal sealed class HLineAddState
        {
            public ChartHLine Line;

            /// <summary>
            /// This returns the captured line regardless of its inputs, the same as HLineMoveState
            /// and HLineHolder.
            /// </summary>
            internal ChartHLine SelectLine(string key, ChartHLine current)
            {
                return Line;
            }
        }

        internal sealed class HLineMoveState
        {
            public ChartHLine Line;

            internal ChartHLine SelectLine(string key, ChartHLine current)
            {
                return Line;
            }
        }

        private sealed class HLineHolder
        {
            public ChartHLine Line;

            internal ChartHLine SelectLine(string key, ChartHLine current)
            {
                return Line;
            }
        }

        internal sealed class ActionContext
        {
            public ctlChart2 Owner;
            public bool IsStrategyExecuting;

            internal void RunPending()
            {
                // The checks run in order: disposed control, control state, the Closing flag, then
                // a missing host, options panel or backtest. Each early return leaves
                // IsStrategyExecuting at its previous value.
                if (beeChart.Resources.ctlSidebarBacktest.IsControlDisposed<Control>(Owner, 571, 569))
                {
                    return;
                }
                if (beeChart.Resources.Common.GetControlState<Control>(Owner, '̮', 870))
                {
                    return;
                }
                if (beeChart.Resources.DataManager.ReadThreadSafeBool<ThreadSafeBool>(Owner.Closing, '\u0084', 202))
                {
                    return;
                }
                if (Owner.chartHost == null || Owner.chartHost.OptionsPanel == null || Owner.chartHost.OptionsPanel.Engine.Backtest == null)
                {
                    return;
                }
                // This is true only when the engine has non-empty script text and the backtest
                // settings' ExecMode is Automatic. An empty script gives false whatever the mode
                // is.
                IsStrategyExecuting = !Charting.ChartExtensions.IsStringEmpty<string>(Owner.chartHost.OptionsPanel.Engine.GetScriptText(), 937, 1007) && Owner.chartHost.OptionsPanel.Engine.Backtest.settings.ExecMode == StrategyExecMode.Automatic;
            }
        }

        internal sealed class DrawClosure
        {
            public ctlChart2 Owner;
            public SymbolSelection Symbol;

            internal void Execute()
            {
                // The stored selection is passed unchanged to HandleSymbolSelection.
                Owner.HandleSymbolSelection(Symbol);
            }
        }

        internal sealed class OrderSelector
        {
            public Charting.OrderQuantityView Order;

            /// <summary>
            /// Both the id and the current view are ignored, and the captured Order is always the
            /// result.
            /// </summary>
            internal Charting.OrderQuantityView SelectOrder(Guid id, Charting.OrderQuantityView current)
            {
                return Order;
            }
        }

        internal sealed class OrderContext3
        {
            public ctlChart2 Owner;
            public Charting.OrderQuantityView Order;
            public double Price;
            public double StopPrice;
            public bool KeepOpen;

            internal void Execute()
            {
                // This calls the overload that takes explicit prices and the KeepOpen flag, which
                // is separate from the data-feed overload in OrderContext2.
                Owner.HandleOrderUpdate(Order, Price, StopPrice, KeepOpen);
            }
        }

        internal sealed class OrderContext2
        {
            public ctlChart2 Owner;
            public IDataFeed DataFeed;
            public RealMarketOrder Order;

            internal void SubmitOrder()
            {
                Owner.HandleOrderUpdate(DataFeed, Order);
            }

            internal void ApplyFill()
            {
                // The engine receives the order's Guid, its quantity and its FilledPrice.
                // chartHost, OptionsPanel and Engine must all be non-null or this throws.
                Owner.chartHost.OptionsPanel.Engine.OnOrderFilled(Charting.ProgressPanel.GetOrderGuid<RealMarketOrder>(Order, 163, '\u009E'), Charting.ChartSelectionForm.GetOrderQuantity<RealMarketOrder>(Order, 900, 'Υ'), Order.FilledPrice);
            }
        }

        internal sealed class OrderUiAction
        {
            public Charting.OrderQuantityView Order;
            public bool KeepOpen;
            public OrderContext2 Submission;
            public MethodInvoker Invoker;

            internal void InvokeOnUi()
            {
                if (Invoker == null)
                {
                    // The invoker is created once and reused, following the same pattern as
                    // PanelContext.InvokeOnUi.
                    Invoker = new MethodInvoker(UpdateOrder);
                }
                beeChart.Resources.chartSignal.InvokeDelegate<Control, Delegate>(Submission.Owner, Invoker, 563, 518);
            }

            internal void UpdateOrder()
            {
                // Quantity and filled price are read from Submission.Order when the UI thread runs
                // this, not when it is queued. Fills that happen in between are therefore
                // reflected.
                Submission.Owner.HandleOrderUpdate(Order, Charting.ChartSelectionForm.GetOrderQuantity<RealMarketOrder>(Submission.Order, 151, '¶'), Charting.BacktestChartPanel.GetFilledPrice<RealMarketOrder>(Submission.Order, 94, 113), KeepOpen);
            }
        }

        internal sealed class PanelRedraw
        {
            public ctlChart2 Owner;
            public int Index;
            public double Value;

            internal void Execute()
            {
                // Despite the class name, this forwards Index and Value to UpdateTrailingStop.
                Owner.UpdateTrailingStop(Index, Value);
            }
        }

        private sealed class OrderContext
        {
            public ctlChart2 Owner;
            public double Price1;
            public int Quantity;
            public double Price2;

            internal void Execute()
            {
                // The arguments are passed in the order Price1, Quantity, Price2.
                Owner.UpdatePriceLevels(Price1, Quantity, Price2);
            }
        }

        private sealed class PanelRemover
        {
            public Charting.ChartSettingsPanel2 Panel;
            public ctlChart2 Owner;

            internal void RemoveControl()
            {
                // The panel is hidden first and then removed from the owner's control collection.
                Charting.ChartSettingsPanel.ApplyVisibility<Control>(Panel, false, 'Ϊ', 'Α');
                Charting.ControllerSelectionForm.GetControls<Control>(Owner, 243, 128).Remove(Panel);
            }

            internal void ReportPL(double profitLoss, double openProfitLoss)
            {
                Charting.ChartSettingsPanel.ApplyVisibility<Control>(Panel, false, 'ɽ', 'Ɇ');
                Charting.ControllerSelectionForm.GetControls<Control>(Owner, 36, 87).Remove(Panel);
                // The trailing stop is reset before the new profit and loss values are applied to
                // the backtest chart source.
                Owner.ResetTrailingStop();
                beeChart.Resources.Common.ApplyTrailingStop<IChartSource>(Owner.backtest.ChartSource, profitLoss, openProfitLoss, 261, 301);
                // This logs the owner's title with both values. profitLoss is formatted with an
                // explicit culture, while openProfitLoss uses the current culture.
                beeChart.Resources.ctlSidebarBacktest.ResolveLogger(845, '́').InfoFormat(beeChart.Resources.frmOptimizeParameter.DecodeString(78271991, null, 3, 'H'), Owner.Title, profitLoss.ToString(beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(5, 7L, 1442576936, 2), beeChart.Resources.beeOptimizationDialogManager.ResolveCulture('͋', '́')), openProfitLoss.ToString(beeChart.Resources.frmOptimizeParameter.DecodeString(78271927, null, 6, 'O')));
                // CalculatePL and then UpdateChartStyles(true) run after the values are applied,
                // so both see the updated figures.
                Owner.CalculatePL();
                Owner.UpdateChartStyles(true);
            }
        }

        internal sealed class ChartRenderer
        {
            public global::Charting.DataEditForm Form;
            public ctlChart2 Owner;

            internal void HandleClosing(object sender, FormClosingEventArgs e)
            {
                // Only a modified form triggers work. Closing an unmodified form does nothing, and
                // Form.Items is handed to the background loader as the same list reference.
                if (Form.IsModified)
                {
                    Charting.ChartSettingsPanel.RunInBackground<Action>(new Action(new BarLoader { Handler = this, Bars = Form.Items }.LoadBars), 986, 1014);
                }
            }
        }

        private sealed partial class BarLoader
        {
            public List<BarInterface> Bars;
            /// <summary>
            /// Handler links back to the ChartRenderer, and through it to the owner control and
            /// form, for the background load.
            /// </summary>
            public ChartRenderer Handler;
        }
    }
}
