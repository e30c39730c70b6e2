/*
 * Small holder classes that each capture a few values (chart, bars, panel index, key, style,
 * indicator or line) and expose methods working on them. Most methods fall into three groups:
 * predicates that test a PanelData's Index or a DrawingObject's Key against the captured value,
 * selectors that ignore their arguments and return the captured value, and actions on the chart.
 * The market order path runs in a fixed order. MarketOrderContext.Submit hides and removes the
 * parameters control, fills the request and starts MarketOrderTask.Execute on the thread pool.
 * Execute places the order, then passes RunMarketOrder to KagiStyleForm.InvokeDelegate with the
 * chart, which disposes the parameters control. Several classes create their MethodInvoker or
 * Action on first use and keep it in a field for reuse.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using App.Charting;
using calneVo;
using miraFen.Forms;
using DataFeed;
using StockChartDX;

namespace miraFen
{
    public partial class ctlChart : UserControl
    {
        /// <summary>
        /// Refresh passes the captured Bars to Chart.ApplyHistory; Chart must be set first or the
        /// call throws NullReferenceException.
        /// </summary>
        internal sealed class BarListUpdater
        {
            public ctlChart Chart;
            public List<Bar> Bars;

            internal void Refresh()
            {
                Chart.ApplyHistory(Bars);
            }
        }

        /// <summary>
        /// Behaves the same as BarListUpdater: Refresh hands the captured Bars to
        /// Chart.ApplyHistory.
        /// </summary>
        internal sealed class BarListRefresher
        {
            public ctlChart Chart;
            public List<Bar> Bars;

            internal void Refresh()
            {
                Chart.ApplyHistory(Bars);
            }
        }

        internal sealed class HorizontalLineTool
        {
            public PriceStyleParameters Style;

            /// <summary>
            /// Both arguments are ignored; the result is whatever Style holds, null included.
            /// </summary>
            internal PriceStyleParameters GetStyle(PriceStyleEnum priceStyle, PriceStyleParameters parameters)
            {
                return Style;
            }
        }

        private sealed class PanelIndexFilter
        {
            public int PanelIndex;
            public string Key;

            /// <summary>
            /// Reads panel.Index directly, so a null panel throws here, while IsPanelIndexMatch
            /// below returns false for null.
            /// </summary>
            internal bool MatchesPanel(PanelData panel)
            {
                return panel.Index == PanelIndex;
            }

            internal bool MatchesKey(DrawingObject drawing)
            {
                // Compares the drawing's Key with the captured Key through IsSameText; a null
                // drawing throws before the comparison.
                return miraFen.Resources.frmSelectChart.IsSameText<string, string>(drawing.Key, Key, 'Ź', 305);
            }

            internal bool IsPanelIndexMatch(PanelData panel)
            {
                if (panel == null)
                {
                    return false;
                }

                return panel.Index == PanelIndex;
            }
        }

        internal sealed class PanelListFallback
        {
            public List<PanelData> DefaultPanels;

            /// <summary>
            /// Returns the passed list when it is non-null and falls back to DefaultPanels
            /// otherwise, e.g. a null panels argument yields DefaultPanels; periodicity is unused.
            /// </summary>
            internal List<PanelData> ResolvePanels(PeriodicityPair periodicity, List<PanelData> panels)
            {
                return panels ?? DefaultPanels;
            }
        }

        private sealed class PanelIndexMatcher
        {
            public int PanelIndex;

            internal bool MatchesPanel(PanelData panel)
            {
                return panel.Index == PanelIndex;
            }
        }

        internal sealed class PanelListProvider
        {
            public List<PanelData> Panels;

            /// <summary>
            /// Unlike PanelListFallback, this always returns the captured Panels, even when a
            /// non-null list is passed in.
            /// </summary>
            internal List<PanelData> GetPanels(PeriodicityPair periodicity, List<PanelData> panels)
            {
                return Panels;
            }
        }

        private sealed class HLineEntry
        {
            public KeyValuePair<string, ChartHLine> HLineEntry2;

            /// <summary>
            /// Key and line are ignored; the value half of the captured pair is returned.
            /// </summary>
            internal ChartHLine GetHLine(string key, ChartHLine line)
            {
                return HLineEntry2.Value;
            }
        }

        internal sealed class PriceStyleEntry
        {
            public PriceStyleParameters Style;

            internal PriceStyleParameters GetStyle(PriceStyleEnum priceStyle, PriceStyleParameters parameters)
            {
                return Style;
            }
        }

        private sealed class BarsByPeriodicity
        {
            public KeyValuePair<PeriodicityPair, List<PanelData>> BarsEntry;

            /// <summary>
            /// Returns the panel list stored as the value of BarsEntry whatever the arguments; the
            /// list holds PanelData.
            /// </summary>
            internal List<PanelData> GetBars(PeriodicityPair periodicity, List<PanelData> panels)
            {
                return BarsEntry.Value;
            }
        }

        internal sealed class IndicatorEntry
        {
            public KeyValuePair<Guid, TChartIndicator> IndicatorEntry2;

            /// <summary>
            /// Returns the indicator from the captured Guid pair and ignores both arguments.
            /// </summary>
            internal TChartIndicator GetIndicator(Guid id, TChartIndicator indicator)
            {
                return IndicatorEntry2.Value;
            }
        }

        internal sealed class PanelIndexPredicate
        {
            public int PanelIndex;

            internal bool MatchesPanel(PanelData panel)
            {
                return panel.Index == PanelIndex;
            }
        }

        private sealed class ChartGroupMatcher
        {
            public ChartTemplate Template;

            internal bool MatchesChartGroup(ChartGroup group)
            {
                // Template and Template.ChartGroup must be non-null; the group matches when its
                // Name compares the same as the template group's Name.
                return miraFen.Resources.frmSelectChart.IsSameText<string, string>(group.Name, Template.ChartGroup.Name, 'É', 129);
            }
        }

        private sealed class PriceStyleEntryHolder
        {
            public KeyValuePair<PriceStyleEnum, PriceStyleParameters> StyleEntry;

            internal PriceStyleParameters GetStyle(PriceStyleEnum priceStyle, PriceStyleParameters parameters)
            {
                return StyleEntry.Value;
            }
        }

        internal sealed class PanelDataHolder
        {
            public PanelData Panel;

            internal bool MatchesPanel(PanelData panel)
            {
                // Matches by index, not by reference, so a different PanelData object with the
                // same Index as Panel also matches.
                return panel.Index == Panel.Index;
            }
        }

        private sealed class PanelIndexChecker
        {
            public int PanelIndex;

            /// <summary>
            /// Null panels give false instead of throwing; MatchesPanelFlag below applies the same
            /// test.
            /// </summary>
            internal bool IsPanelIndexMatch(PanelData panel)
            {
                if (panel == null)
                {
                    return false;
                }

                return panel.Index == PanelIndex;
            }

            internal bool MatchesPanelFlag(PanelData panel)
            {
                if (panel == null)
                {
                    return false;
                }

                return panel.Index == PanelIndex;
            }
        }

        private sealed class IndicatorHolder
        {
            public TChartIndicator Indicator;

            internal TChartIndicator GetIndicator(Guid id, TChartIndicator indicator)
            {
                return Indicator;
            }
        }

        internal sealed class HLineLookup
        {
            public KeyValuePair<string, ChartHLine> HLineEntry;

            internal ChartHLine GetHLine(string key, ChartHLine line)
            {
                return HLineEntry.Value;
            }
        }

        internal sealed class HLineGetter
        {
            public ChartHLine HLine;

            internal ChartHLine GetHLine(string key, ChartHLine line)
            {
                return HLine;
            }
        }

        private sealed class HLineMoveContext
        {
            public ctlChart Owner;
            public OnHLineMovedEventArgs MoveArgs;
            public ChartHLine HLine;

            internal void ApplyHLineMove()
            {
                // Leaves the trailing stop untouched when there is no position, when Quantity is
                // exactly zero, or when AveragePrice is below double.Epsilon, which covers zero
                // and negative prices.
                OpenPosition position = Owner.openPosition.Value;
                if (position == null || position.Quantity == 0d || position.AveragePrice < double.Epsilon)
                {
                    return;
                }

                // ChartSelection may be null, in which case a null SymbolSelection is passed along
                // with the position.
                double averagePrice = miraFen.Resources.frmOrderCancelOrder.GetAveragePrice<OpenPosition, SymbolSelection>(position, Owner.ChartSelection?.SymbolSelection, 162, '´');
                // The amount is derived from the orders symbol, the position quantity, the average
                // price and the moved line's new price in MoveArgs.Value.
                double amount = VolumeOverlaySettingsForm.GetPositionAmount<SymbolSelection>(Owner.EffectiveOrdersSymbol, position.Quantity, averagePrice, MoveArgs.Value, 'à', 233);
                // Only a positive amount is stored, so a zero or negative result keeps the
                // previous trailing stop amount; a NaN amount makes Math.Sign throw
                // ArithmeticException.
                if (Math.Sign(amount) <= 0)
                {
                    return;
                }

                Owner.trailingStop.Amount = amount;
            }

            /// <summary>
            /// Returns the captured HLine and ignores both arguments.
            /// </summary>
            internal ChartHLine GetHLine(string key, ChartHLine line)
            {
                return HLine;
            }
        }

        internal sealed class PanelAddedContext
        {
            public OnPanelAddedRemovedEventArgs Args;

            internal bool MatchesPanel(PanelData panel)
            {
                // Matches the panel whose Index equals the index carried by the added-panel event
                // args.
                return panel.Index == Args.PanelIndex;
            }
        }

        internal sealed class PanelRemovedContext
        {
            public OnPanelAddedRemovedEventArgs Args;

            internal bool MatchesPanel(PanelData panel)
            {
                return panel.Index == Args.PanelIndex;
            }
        }

        internal sealed class DrawingDeletionContext
        {
            public OnDrawingDeletingEventArgs Args;
            public Func<DrawingObject, bool> KeyFilterA;
            public Func<DrawingObject, bool> KeyFilterB;

            internal bool MatchesKeyA(DrawingObject drawing)
            {
                return miraFen.Resources.frmSelectChart.IsSameText<string, string>(drawing.Key, Args.Key, 'ƹ', 497);
            }

            internal bool MatchesKeyB(DrawingObject drawing)
            {
                return miraFen.Resources.frmSelectChart.IsSameText<string, string>(drawing.Key, Args.Key, 'ɮ', 550);
            }
        }

        private sealed class LocalizedStrings
        {
            public PriceStyleEditor Resolver;

            internal PriceStyleParameters GetStyle(PriceStyleEnum priceStyle, PriceStyleParameters parameters)
            {
                // Asks the editor on every call, so the result reflects the editor's state at call
                // time rather than a stored copy.
                return Resolver.GetStyleParameters();
            }
        }

        private sealed class ChartCommandContext
        {
            public ctlChart Chart;
            public OrderRequest Request;

            internal void PlaceOrder()
            {
                // Places the captured request through the chart with fixed arguments true and 0.
                Chart.PlaceMarketOrder(Request, true, 0d);
            }
        }

        internal sealed class ChartActionContext
        {
            public FormOpenPositionSettings FormSettings;
            public MethodInvoker Invoker;

            /// <summary>
            /// The invoker for Apply is created on the first call and reused afterwards; it is
            /// passed with FormSettings to InvokeDelegate.
            /// </summary>
            internal void Show2()
            {
                if (Invoker == null)
                {
                    Invoker = new MethodInvoker(Apply);
                }

                miraFen.Resources.ctlSidebarAlerts.InvokeDelegate<Control, Delegate>(FormSettings, Invoker, 'õ', 238);
            }

            internal void Apply()
            {
                ImbalanceStyleEditor.SuspendAndBringToFront<Control>(FormSettings, 235, '\u009B');
            }
        }

        private sealed class EmptyHolder
        {
        }

        internal sealed class DrawingKeyFilter
        {
            public KeyValuePair<string, ChartHLine> KeyHLine;
            public Func<DrawingObject, bool> Filter1;
            public Func<DrawingObject, bool> Filter2;

            internal bool MatchesKeyA(DrawingObject drawing)
            {
                // Compares the drawing's Key with the key of the captured line pair; MatchesKeyB
                // makes the same comparison with different trailing arguments.
                return miraFen.Resources.frmSelectChart.IsSameText<string, string>(drawing.Key, KeyHLine.Key, 'ʒ', 730);
            }

            internal bool MatchesKeyB(DrawingObject drawing)
            {
                return miraFen.Resources.frmSelectChart.IsSameText<string, string>(drawing.Key, KeyHLine.Key, 'D', 12);
            }
        }

        internal sealed class MarketOrderContext
        {
            public ChartMarketOrderParameters Parameters;
            public ctlChart Chart;
            public Side Side;
            public MethodInvoker Invoker;
            public MethodInvoker Invoker2;
            public Action Action;

            /// <summary>
            /// The parameters control is hidden and removed but not yet disposed, so its quantity
            /// can still be read below; disposal waits for RunMarketOrder after the order is
            /// placed.
            /// </summary>
            internal void Submit(OrderRequest request)
            {
                MarketOrderTask task = new MarketOrderTask();
                task.Parent = this;
                task.Request = request;

                Parameters.Visible = false;
                Chart.Controls.Remove(Parameters);
                LineOnCloseSettingsForm.UpdateChart<StockChartControl>(Chart.StockChartX1, 'Ɵ', 412);

                task.Request.Side = Side;
                task.Request.Quantity = PriceStyleEditor.GetOrderQuantity<ChartMarketOrderParameters>(Parameters, 320, 354);
                // Confirmed is forced to true only when confirmation is disabled; otherwise the
                // request keeps its existing value.
                if (IsConfirmationDisabled())
                {
                    task.Request.Confirmed = true;
                }

                // Runs on the thread pool and is not awaited, so Submit returns before the order
                // is placed.
                Task.Run(new Action(task.Execute));
            }

            internal void RunMarketOrder()
            {
                // Called only after Execute has placed the order, so the parameters control
                // outlives the quantity read in Submit.
                Parameters.Dispose();
            }

            /// <summary>
            /// Closes the parameters control without placing an order: it hides and removes it,
            /// then schedules disposal through InvokeOnChart on the thread pool.
            /// </summary>
            internal void Dispatch()
            {
                Parameters.Visible = false;
                Chart.Controls.Remove(Parameters);
                LineOnCloseSettingsForm.UpdateChart<StockChartControl>(Chart.StockChartX1, 'Ϣ', 993);

                if (Action == null)
                {
                    Action = new Action(InvokeOnChart);
                }

                Task.Run(Action);
            }

            internal void InvokeOnChart()
            {
                if (Invoker2 == null)
                {
                    Invoker2 = new MethodInvoker(RefreshChart);
                }

                KagiStyleForm.InvokeDelegate<Control, Delegate>(Chart, Invoker2, 730, 656);
            }

            /// <summary>
            /// Only disposes Parameters.
            /// </summary>
            internal void RefreshChart()
            {
                Parameters.Dispose();
            }
        }

        private sealed class MarketOrderTask
        {
            public OrderRequest Request;
            public MarketOrderContext Parent;

            /// <summary>
            /// Runs on the thread pool from Submit; Parent must be set. The order is placed first,
            /// and only then is RunMarketOrder handed to InvokeDelegate with the chart to dispose
            /// the parameters control.
            /// </summary>
            internal void Execute()
            {
                Parent.Chart.PlaceMarketOrder(Request, true, 0d);

                if (Parent.Invoker == null)
                {
                    Parent.Invoker = new MethodInvoker(Parent.RunMarketOrder);
                }

                KagiStyleForm.InvokeDelegate<Control, Delegate>(Parent.Chart, Parent.Invoker, 356, 302);
            }
        }
    }
}
