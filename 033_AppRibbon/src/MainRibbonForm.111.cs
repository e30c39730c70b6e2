/*
 * Small helper objects nested in MainRibbonForm. Each holds the values one ribbon action needs,
 * usually an Owner form plus a chart, symbol, data feed or control. Each exposes a method shaped
 * as an event handler or a parameterless delegate. A caller fills the public fields first, then
 * passes the method to an event, a MethodInvoker or a callback. The method forwards the stored
 * values to a MainRibbonForm routine and, where one is produced, keeps the result in a field. The
 * combo handlers also build option settings objects and apply them on the form's UI thread.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DataFeed;
using IxroLio.Portfolio;
using IxroLio.UI;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm
    {
        private sealed partial class PortfolioMenuHandler
        {
            /// <summary>
            /// Toggles pan mode on the 3D analysis chart of the portfolio control.
            /// </summary>
            internal void OnPortfolioMenuClick(object sender, EventArgs e)
            {
                // The explicit cast throws if GetPortfolioControl returns some other control type.
                // A null result passes the cast and makes the click a no-op, leaving all three
                // buttons unchanged.
                ctlIxroLioPortfolio portfolio = (ctlIxroLioPortfolio)Owner.GetPortfolioControl();
                if (portfolio == null)
                    return;
                // Flipping CheckedButton and clearing the other two keeps at most one of the three
                // checked. The new state then picks between setting the pan tool and clearing the
                // drag mode.
                CheckedButton.Checked = !CheckedButton.Checked;
                SecondaryButton.Checked = false;
                PrimaryButton.Checked = false;
                if (CheckedButton.Checked)
                    portfolio.Analysis_Chart3D_SetPanTool();
                else
                    portfolio.Analysis_Chart3D_ClearDragMode();
            }
        }

        /// <summary>
        /// Watchlist stays null until LoadWatchlist runs, and Owner must already be assigned by
        /// then.
        /// </summary>
        private sealed class WatchlistBinding
        {
            public MainRibbonForm Owner;
            public dalmeRel.ctlWatchlist Watchlist;

            public WatchlistBinding()
            {
            }

            internal void LoadWatchlist()
            {
                Watchlist = Owner.CreateWatchlist();
            }
        }

        /// <summary>
        /// Same shape as WatchlistBinding, but ResolveWatchlist stores the result of
        /// CreateVirtualWatchlist instead.
        /// </summary>
        private sealed class ChartBinding
        {
            public MainRibbonForm Owner;
            public dalmeRel.ctlWatchlist Watchlist;

            public ChartBinding()
            {
            }

            internal void ResolveWatchlist()
            {
                Watchlist = Owner.CreateVirtualWatchlist();
            }
        }

        /// <summary>
        /// Carries the feed and read-only flag for OpenDataFeed. It also keeps the order-manager
        /// callback that ShowDOMWindow attaches to newly opened DOM windows.
        /// </summary>
        private sealed class DataFeedOpener
        {
            public MainRibbonForm Owner;
            public IDataFeed DataFeed;
            public bool IsReadOnly;
            /// <summary>
            /// Created on the first new DOM window and reused afterwards, so all DOM windows opened
            /// through one instance share a single delegate.
            /// </summary>
            public Action<object> OrderManagerHandler;
            public ctlBaseOrderManager.OnOpenDOMDelegate OpenDOMHandler;

            public DataFeedOpener()
            {
            }

            internal void OpenDataFeed()
            {
                Owner.BindOrderManagers(DataFeed, IsReadOnly);
            }

            internal void ShowDOMWindow(object sender, SymbolSelection symbol)
            {
                // OpenDOM reports through this ref flag whether the window already existed.
                // Starting at false means only OpenDOM itself can mark a window as reused.
                bool alreadyOpen = false;
                RibbonForm form = symbol.OpenDOM(0d, ref alreadyOpen);
                // The type test also rejects null, so nothing is shown when OpenDOM returns no
                // window or a form that is not a FrmBaseDOM.
                if (!(form is FrmBaseDOM))
                    return;
                FrmBaseDOM dom = (FrmBaseDOM)form;
                // The callback and start position are set only on a window just created. An
                // existing window keeps its settings and is only shown again.
                if (!alreadyOpen)
                {
                    if (OrderManagerHandler == null)
                        OrderManagerHandler = new Action<object>(OnOrderManagerOpened);
                    dom.OnOpenOrderManager = OrderManagerHandler;
                    dom.StartPosition = FormStartPosition.WindowsDefaultLocation;
                }
                dom.Show();
            }

            /// <summary>
            /// Ignores its argument and rebinds the order managers with no feed in read-only mode,
            /// the same call OnChartRefresh makes.
            /// </summary>
            internal void OnOrderManagerOpened(object state)
            {
                Owner.BindOrderManagers(null, true);
            }
        }

        /// <summary>
        /// Input for CreateChartFromSelection. The chart it returns is kept in Chart, which stays
        /// null until OpenSymbolChart runs.
        /// </summary>
        private sealed class ChartSelectionContext
        {
            public MainRibbonForm Owner;
            public SymbolSelection SymbolSelection;
            public miraFen.ctlChart Chart;

            public ChartSelectionContext()
            {
            }

            internal void OpenSymbolChart()
            {
                Chart = Owner.CreateChartFromSelection(SymbolSelection);
            }
        }

        /// <summary>
        /// Like ChartSelectionContext, but the chart is created from an id plus a symbol selection.
        /// </summary>
        private sealed class ChartSourceContext
        {
            public MainRibbonForm Owner;
            public Guid ChartId;
            public SymbolSelection SymbolSelection;
            public miraFen.ctlChart Chart;

            public ChartSourceContext()
            {
            }

            internal void OpenIdentifiedChart()
            {
                Chart = Owner.CreateChartByGuid(ChartId, SymbolSelection);
            }
        }

        /// <summary>
        /// Forwards the stored ChartSelection and, unlike the other chart contexts, keeps no
        /// resulting chart.
        /// </summary>
        private sealed class ChartEventContext
        {
            public MainRibbonForm Owner;
            public ChartSelection ChartSelection;

            public ChartEventContext()
            {
            }

            internal void OpenChartSelection()
            {
                Owner.OpenChartSelection(ChartSelection);
            }
        }

        /// <summary>
        /// Passes all three inputs to CreateChart. The symbol selection and the id travel with the
        /// chart selection.
        /// </summary>
        private sealed class ChartCreationContext
        {
            public MainRibbonForm Owner;
            public ChartSelection ChartSelection;
            public SymbolSelection SymbolSelection;
            public Guid ChartId;
            public miraFen.ctlChart Chart;

            public ChartCreationContext()
            {
            }

            internal void OpenChartWithId()
            {
                Chart = Owner.CreateChart(ChartSelection, SymbolSelection, ChartId);
            }
        }

        /// <summary>
        /// Holds an IChartSource and receives the beeChart.ctlChart2 that CreateChartFromSource
        /// builds from it.
        /// </summary>
        private sealed class ChartSourceHolder
        {
            public MainRibbonForm Owner;
            public IChartSource ChartSource;
            public beeChart.ctlChart2 Chart;

            public ChartSourceHolder()
            {
            }

            internal void OpenChartSource()
            {
                Chart = Owner.CreateChartFromSource(ChartSource);
            }
        }

        /// <summary>
        /// Event handlers for one beeChart.ctlChart2. Each looks up the owning MainRibbonForm from
        /// Chart at event time. If no owner is found, the handler does nothing.
        /// </summary>
        private sealed class ChartEventHandlers2
        {
            public beeChart.ctlChart2 Chart;

            public ChartEventHandlers2()
            {
            }

            internal void OnChartActivated(object sender, EventArgs e)
            {
                FindOwnerForm(Chart)?.SetItemLabel(Chart, Chart.Text);
            }

            internal void OnChartClosed(object sender, EventArgs e)
            {
                MainRibbonForm owner = FindOwnerForm(Chart);
                if (owner == null)
                    return;
                // Reapplies the ribbon tabs with visibility false for the control that
                // CreateRibbonControl now returns.
                owner.ApplyRibbonTabs(owner.CreateRibbonControl(), false);
            }

            internal void OnChartSelectionChanged(object sender, EventArgs e)
            {
                MainRibbonForm owner = FindOwnerForm(Chart);
                if (owner == null)
                    return;
                // Only the chart that GetChartControl currently returns drives the selection
                // button. Events from any other chart are ignored. The button is enabled exactly
                // when that chart has a selected object.
                if (owner.GetChartControl() != Chart)
                    return;
                owner.AlertsPanel.SelectionButton.Enabled = Chart.SelectedObject != null;
            }

            internal void OnChartRefresh(object sender, EventArgs e)
            {
                MainRibbonForm owner = FindOwnerForm(Chart);
                if (owner == null)
                    return;
                owner.BindOrderManagers(null, true);
            }

            internal void OnChartPanelToggle(object sender, EventArgs e)
            {
                MainRibbonForm owner = FindOwnerForm(Chart);
                if (owner == null)
                    return;
                // The buttons are rebound only when CreateRibbonControl returns this same chart.
                if (owner.CreateRibbonControl() != Chart)
                    return;
                owner.AlertsPanel.BindChart2Buttons(Chart);
            }
        }

        /// <summary>
        /// ShowAnalyzerReport and RunAnalyzerReport both act on the stored AnalyzerUI.
        /// CompleteReport is needed only by the second.
        /// </summary>
        private sealed class AnalyzerReportHandler
        {
            public beeAnalyzer.beeAnalyzerUI AnalyzerUI;
            public fenviLin.CompleteReport CompleteReport;

            public AnalyzerReportHandler()
            {
            }

            internal void ShowAnalyzerReport()
            {
                AnalyzerUI.Show();
            }

            internal void RunAnalyzerReport()
            {
                // Applies the report with mode value 1 and language value 0. The cursor is reset
                // only after ApplyReport returns, so an exception leaves the cursor as it was.
                AnalyzerUI.Controller.ApplyReport(CompleteReport, (beeAnalyzer.GeneralReportTemplateApplicationMode_Enum)1, (beeAnalyzer.Lingua)0);
                AnalyzerUI.Cursor = Cursors.Default;
            }
        }

        private sealed class ExpertGeneratorHandler
        {
            public MainRibbonForm Owner;
            public beeExpertGenerator.Forms.CreateChartImageEventArgs ChartImageArgs;

            public ExpertGeneratorHandler()
            {
            }

            /// <summary>
            /// Passes the stored event args to SaveChartImage unchanged.
            /// </summary>
            internal void ApplyChartImage()
            {
                Owner.SaveChartImage(ChartImageArgs);
            }
        }

        /// <summary>
        /// The two combo items drive two parallel paths. Each path builds evaluator input from the
        /// portfolio and the selected index of its own item, then fills its own set of inputs on
        /// ChartPanel.
        /// </summary>
        private sealed class ComboBoxHandler
        {
            public ComboBoxItem FirstComboItem;
            public ComboBoxItem SecondComboItem;
            public MainRibbonForm Owner;

            public ComboBoxHandler()
            {
            }

            internal void OnComboSelectionChanged(object sender, EventArgs e)
            {
                OptionEvaluatorSettingsA settings = new OptionEvaluatorSettingsA();
                // Links back to this handler so ApplyOptionSettings can reach the form through
                // Owner.Owner.
                settings.Owner = this;
                ctlIxroLioPortfolio portfolio = (ctlIxroLioPortfolio)Owner.GetPortfolioControl();
                if (portfolio == null)
                    return;
                // A null result from BuildFromPortfolio means nothing to apply, so no update is
                // scheduled.
                settings.EvaluatorInput = OptionsPanel2.BuildFromPortfolio(FirstComboItem.SelectedIndex, portfolio);
                if (settings.EvaluatorInput == null)
                    return;
                // BeginInvoke queues the update on the form's UI thread and returns at once.
                // OnComboInvoke instead uses Invoke, which waits until its update has run.
                Owner.BeginInvoke(new MethodInvoker(settings.ApplyOptionSettings));
            }

            internal void OnComboInvoke(object sender, EventArgs e)
            {
                OptionEvaluatorSettingsB settings = new OptionEvaluatorSettingsB();
                settings.Owner = this;
                ctlIxroLioPortfolio portfolio = (ctlIxroLioPortfolio)Owner.GetPortfolioControl();
                if (portfolio == null)
                    return;
                settings.EvaluatorInput = OptionsPanel2.BuildFromPortfolio(SecondComboItem.SelectedIndex, portfolio);
                if (settings.EvaluatorInput == null)
                    return;
                Owner.Invoke(new MethodInvoker(settings.ApplyOptionSettingsB));
            }
        }

        private sealed class OptionEvaluatorSettingsA
        {
            public galdaLio.OptionEvaluatorInput EvaluatorInput;
            public ComboBoxHandler Owner;

            public OptionEvaluatorSettingsA()
            {
            }

            internal void ApplyOptionSettings()
            {
                // Minimum and Maximum fill both the numeric inputs and, through
                // DateTime.FromOADate, the date pickers. There each whole unit counts one day from
                // the OLE Automation epoch and a fraction adds part of a day. FromOADate throws
                // for values outside that date range.
                Owner.Owner.ChartPanel.StrikeInput.Value = EvaluatorInput.Minimum;
                Owner.Owner.ChartPanel.PriceInput.Value = EvaluatorInput.Maximum;
                Owner.Owner.ChartPanel.VolatilityInput.Value = EvaluatorInput.Step;
                Owner.Owner.ChartPanel.FirstDateInput.Value = DateTime.FromOADate(EvaluatorInput.Minimum);
                Owner.Owner.ChartPanel.LastDateInput.Value = DateTime.FromOADate(EvaluatorInput.Maximum);
                // The visibility refresh runs last, after all five inputs hold the new values.
                Owner.Owner.ChartPanel.UpdatePrimaryModeVisibility();
            }
        }

        private sealed class OptionEvaluatorSettingsB
        {
            public galdaLio.OptionEvaluatorInput EvaluatorInput;
            public ComboBoxHandler Owner;

            public OptionEvaluatorSettingsB()
            {
            }

            internal void ApplyOptionSettingsB()
            {
                // Mirrors ApplyOptionSettings for the second group of inputs, again using Minimum
                // and Maximum for both the numeric and the date fields.
                Owner.Owner.ChartPanel.MinimumInput.Value = EvaluatorInput.Minimum;
                Owner.Owner.ChartPanel.MaximumInput.Value = EvaluatorInput.Maximum;
                Owner.Owner.ChartPanel.DividendInput.Value = EvaluatorInput.Step;
                Owner.Owner.ChartPanel.EndDateInput.Value = DateTime.FromOADate(EvaluatorInput.Minimum);
                Owner.Owner.ChartPanel.ExpiryDateInput.Value = DateTime.FromOADate(EvaluatorInput.Maximum);
                Owner.Owner.ChartPanel.UpdateSecondaryModeVisibility();
            }
        }

        /// <summary>
        /// Stores a control and a flag for a later ApplyRibbonTabs call.
        /// </summary>
        private sealed class ContextualTabState
        {
            public MainRibbonForm Owner;
            public Control Control;
            public bool IsVisible;

            public ContextualTabState()
            {
            }

            internal void ApplyVisibility()
            {
                Owner.ApplyRibbonTabs(Control, IsVisible);
            }
        }

        /// <summary>
        /// Stores the control and label text for a later SetItemLabel call, so the label can be
        /// applied from a delegate.
        /// </summary>
        private sealed class ControlTextHandler
        {
            public MainRibbonForm Owner;
            public Control Control;
            public string Text;

            public ControlTextHandler()
            {
            }

            internal void ApplyControlText()
            {
                Owner.SetItemLabel(Control, Text);
            }
        }

        private sealed class PanelSwitcher
        {
            public MainRibbonForm Owner;
            public Control Control;

            public PanelSwitcher()
            {
            }

            internal void CaptureRibbonControl()
            {
                // Whatever CreateRibbonControl returns is kept in Control, which is this holder's
                // only result.
                Control = Owner.CreateRibbonControl();
            }
        }
    }
}
