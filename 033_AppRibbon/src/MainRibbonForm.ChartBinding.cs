/*
 * Nested helpers of the main ribbon form that hold event handlers and the state captured for calls
 * made later on the form. The option handlers build an OptionEvaluatorInput from the portfolio
 * using a combo box's selected index. They hand it to a small holder object whose method is queued
 * or invoked on the form, and that method copies the minimum and maximum into numeric and date
 * inputs on the alerts panel and reapplies a layout. The chart tool handlers keep three ribbon
 * buttons mutually exclusive and switch the 3D chart's drag tool. The other holders capture an
 * owner and arguments so that a parameterless method can open or create charts, a watchlist or an
 * order feed, keeping any result in a field.
 */
using DataFeed;
using System;
using DevComponents.DotNetBar;
using IxroLio.Portfolio;
using miraFen;
using dalmeRel;
using System.Windows.Forms;
using galdaLio.Analysis;
using IxroLio.Volatility.Controls.Charts;
using brameDor.Resources.Forms.Ribbon;


namespace App.Ribbon
{
    /// <summary>
    /// Represents the main user interface of form.
    /// </summary>
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        #region APACHE

        private sealed partial class CrosshairToggleHandler
        {
            /// <summary>
            /// Returns without touching the button when there is no implied compare control;
            /// otherwise it flips ActionItem and copies the new checked state onto the control, so
            /// the button and the crosshair stay in step.
            /// </summary>
            internal void OnCrosshairToggled(object sender, EventArgs e)
            {
                ctlImpliedCompare ctlustomUserUI = Owner.GetImpliedCompare();
                if (ctlustomUserUI == null) return;

                ActionItem.Checked = !ActionItem.Checked;
                ctlustomUserUI.HasCrosshair = ActionItem.Checked;
            }
        }

        /// <summary>
        /// StrikeItem, ExpiryItem and Owner must all be assigned before either handler is attached,
        /// because both handlers read them without null checks.
        /// </summary>
        internal sealed class OptionInputHandler
        {
            public ComboBoxItem StrikeItem;
            public ComboBoxItem ExpiryItem;
            public MainRibbonForm Owner;

            /// <summary>
            /// Builds the input from StrikeItem's selected index. A null input means nothing is
            /// applied. BeginInvoke only queues the update, so this returns before the alerts panel
            /// changes.
            /// </summary>
            internal void OnOptionInputReady(object sender, EventArgs e)
            {
                ChartImageMarker marker = new ChartImageMarker();
                marker.ParentHandler = this;
                marker.EvaluatorInput = ChartPanel7.CreateOptionInputFromPortfolio(StrikeItem.SelectedIndex, Owner.GetPortfolio());
                if (marker.EvaluatorInput == null) return;

                Owner.BeginInvoke(new MethodInvoker(marker.ApplyEvaluatorSettings));
            }

            /// <summary>
            /// Builds the input from ExpiryItem's selected index rather than StrikeItem's. It uses
            /// Invoke, so the call blocks until ApplyStrikeSettings has run on the form's thread.
            /// </summary>
            internal void OnStrikeChanged(object sender, EventArgs e)
            {
                StrikeDateHandler handler = new StrikeDateHandler();
                handler.ParentHandler = this;
                handler.EvaluatorInput = ChartPanel7.CreateOptionInputFromPortfolio(ExpiryItem.SelectedIndex, Owner.GetPortfolio());
                if (handler.EvaluatorInput == null) return;

                Owner.Invoke(new MethodInvoker(handler.ApplyStrikeSettings));
            }
        }

        /// <summary>
        /// Carries one OptionEvaluatorInput and its parent handler into the delegate queued by
        /// OnOptionInputReady.
        /// </summary>
        internal sealed class ChartImageMarker
        {
            public OptionEvaluatorInput EvaluatorInput;
            public OptionInputHandler ParentHandler;

            /// <summary>
            /// Writes the same Minimum and Maximum twice: once as plain numbers, then read as OLE
            /// Automation dates, where the whole part counts days and the fraction is time of day
            /// (0.25 is six hours).
            /// </summary>
            internal void ApplyEvaluatorSettings()
            {
                ParentHandler.Owner.AlertsPanel.LowerBoundInput.Value = EvaluatorInput.Minimum;
                ParentHandler.Owner.AlertsPanel.StepInput.Value = EvaluatorInput.Maximum;
                // DateTime.FromOADate throws for values outside its supported range. If the first
                // call throws, neither date input changes. If only the second throws, the start
                // date is already set. Either way the layout call below still runs.
                try
                {
                    ParentHandler.Owner.AlertsPanel.StartDateInput.Value = DateTime.FromOADate(EvaluatorInput.Minimum);
                    ParentHandler.Owner.AlertsPanel.EndDateInput2.Value = DateTime.FromOADate(EvaluatorInput.Maximum);
                }
                catch
                {
                }
                ParentHandler.Owner.AlertsPanel.ApplyRibbonLayout();
            }
        }

        private sealed class StrikeDateHandler
        {
            public OptionEvaluatorInput EvaluatorInput;
            public OptionInputHandler ParentHandler;

            /// <summary>
            /// Mirrors ApplyEvaluatorSettings but targets the minimum, maximum and end-date inputs
            /// and finishes with the alternate layout.
            /// </summary>
            internal void ApplyStrikeSettings()
            {
                ParentHandler.Owner.AlertsPanel.MinimumInput.Value = EvaluatorInput.Minimum;
                ParentHandler.Owner.AlertsPanel.MaximumInput.Value = EvaluatorInput.Maximum;
                // Any out-of-range date is swallowed in the same way as in ApplyEvaluatorSettings,
                // leaving the date inputs partly or wholly unchanged.
                try
                {
                    ParentHandler.Owner.AlertsPanel.EndDateInput.Value = DateTime.FromOADate(EvaluatorInput.Minimum);
                    ParentHandler.Owner.AlertsPanel.MaximumDateInput.Value = DateTime.FromOADate(EvaluatorInput.Maximum);
                }
                catch
                {
                }
                ParentHandler.Owner.AlertsPanel.ApplyAlternateRibbonLayout();
            }
        }

        private sealed partial class PartControlHandler
        {
            public ComboBoxItem ExpiryItem;
            public ComboBoxItem SecondItem;
            public MainRibbonForm Owner;

            /// <summary>
            /// Unlike OptionInputHandler, this checks for a missing portfolio before building the
            /// input, and it returns when either the portfolio or the built input is null. The
            /// chart update is queued with BeginInvoke and runs after this returns.
            /// </summary>
            internal void OnPartControlSelected(object sender, EventArgs e)
            {
                EvaluatorChartHandler handler = new EvaluatorChartHandler();
                handler.Context = this;
                ctlIxroLioPortfolio portfolio = Owner.GetPortfolio();
                if (portfolio == null) return;

                handler.EvaluatorInput = ChartPanel7.CreateOptionInputFromPortfolio(ExpiryItem.SelectedIndex, portfolio);
                if (handler.EvaluatorInput == null) return;

                Owner.BeginInvoke(new MethodInvoker(handler.UpdateOptionCharts));
            }
        }

        #endregion

        #region Tools Ribbon

        /// <summary>
        /// Each tool handler toggles its own button and clears the other two. For example, with
        /// Zoom checked, clicking Rotate checks Rotate, unchecks Zoom and Pan, and sets the rotate
        /// tool. Clicking Rotate again leaves all three unchecked and clears the drag mode.
        /// </summary>
        internal sealed class ChartToolHandler
        {
            public ButtonItem RotateItem;
            public ButtonItem ZoomItem;
            public ButtonItem PanItem;
            public MainRibbonForm Owner;

            internal void OnRotateToolSelected(object sender, EventArgs e)
            {
                // With no portfolio, no button state changes, so the buttons cannot drift from the
                // chart.
                ctlIxroLioPortfolio ctlustomUserUI = Owner.GetPortfolio();
                if (ctlustomUserUI == null) return;

                RotateItem.Checked = !RotateItem.Checked;
                ZoomItem.Checked = false;
                PanItem.Checked = false;
                if (RotateItem.Checked)
                    ctlustomUserUI.Analysis_Chart3D_SetRotateTool();
                else
                    ctlustomUserUI.Analysis_Chart3D_ClearDragMode();
            }

            internal void OnZoomToolSelected(object sender, EventArgs e)
            {
                ctlIxroLioPortfolio ctlustomUserUI = Owner.GetPortfolio();
                if (ctlustomUserUI == null) return;

                ZoomItem.Checked = !ZoomItem.Checked;
                RotateItem.Checked = false;
                PanItem.Checked = false;
                if (ZoomItem.Checked)
                    ctlustomUserUI.Analysis_Chart3D_SetZoomTool();
                else
                    ctlustomUserUI.Analysis_Chart3D_ClearDragMode();
            }

            internal void OnPanToolSelected(object sender, EventArgs e)
            {
                ctlIxroLioPortfolio ctlustomUserUI = Owner.GetPortfolio();
                if (ctlustomUserUI == null) return;

                PanItem.Checked = !PanItem.Checked;
                ZoomItem.Checked = false;
                RotateItem.Checked = false;
                if (PanItem.Checked)
                    ctlustomUserUI.Analysis_Chart3D_SetPanTool();
                else
                    ctlustomUserUI.Analysis_Chart3D_ClearDragMode();
            }
        }

        #endregion

        /// <summary>
        /// TargetControl must be set before ResolveOwner runs, because Owner is derived from it.
        /// </summary>
        internal sealed class ControlContext
        {
            public Control TargetControl;
            public MainRibbonForm Owner;

            internal void ResolveOwner()
            {
                Owner = MainRibbonForm.FindOwnerForm(TargetControl);
            }
        }

        internal sealed class WatchlistHandler
        {
            public MainRibbonForm Owner;
            public ctlWatchlist Watchlist;

            /// <summary>
            /// Owner must already be set, and the created view is kept in Watchlist for the caller.
            /// </summary>
            internal void InitializeWatchlist()
            {
                Watchlist = Owner.CreateWatchlistView();
            }
        }

        private sealed class EmptyHolder
        {
        }

        private sealed class DomOpenHandler
        {
            public MainRibbonForm Owner;
            public IDataFeed Feed;
            public bool ShouldSubscribe;
            public Action<object> OrderManagerOpenHandler;
            public ctlBaseOrderManager.OnOpenDOMDelegate OpenDomDelegate;

            /// <summary>
            /// Passes the captured Feed and flag together, so a single parameterless delegate can
            /// carry both.
            /// </summary>
            internal void SubscribeFeedWithFlag()
            {
                Owner.ApplyOrderFeed(Feed, ShouldSubscribe);
            }

            /// <summary>
            /// CreateBookForm reports through isExisting whether it returned a form that was
            /// already open. The order-manager hook and the default start position are set only on
            /// a new form, so an existing form keeps its position. The delegate is created on first
            /// use and then reused for later forms. Show is called in both cases.
            /// </summary>
            internal void OnSymbolSelected(object sender, SymbolSelection selection)
            {
                bool isExisting = false;
                FrmBaseDOM dom = RibbonOverSpreadScanner.CreateBookForm(selection, 0d, ref isExisting, 841, 834);
                if (dom == null) return;

                if (!isExisting)
                {
                    if (OrderManagerOpenHandler == null)
                        OrderManagerOpenHandler = HandleOrderManagerOpened;
                    dom.OnOpenOrderManager = OrderManagerOpenHandler;
                    dom.StartPosition = FormStartPosition.WindowsDefaultLocation;
                }
                dom.Show();
            }

            /// <summary>
            /// Ignores the sender and always applies a null feed with the flag true.
            /// </summary>
            internal void HandleOrderManagerOpened(object sender)
            {
                Owner.ApplyOrderFeed(null, true);
            }
        }

        internal sealed class ChartBinder
        {
            public MainRibbonForm Owner;
            public SymbolSelection Selection;
            public ctlChart Chart;

            /// <summary>
            /// The opened chart is stored in Chart, so it can be read once the call has finished.
            /// </summary>
            internal void BindChart()
            {
                Chart = Owner.OpenChartFromSelection(Selection);
            }
        }

        private sealed class ChartLoader
        {
            public MainRibbonForm Owner;
            public Guid ChartId;
            public SymbolSelection Selection;
            public ctlChart Chart;

            /// <summary>
            /// Opens by the captured ChartId together with the selection, and keeps the result in
            /// Chart.
            /// </summary>
            internal void LoadChart()
            {
                Chart = Owner.OpenChartById(ChartId, Selection);
            }
        }

        private sealed class ChartSelectionHandler
        {
            public MainRibbonForm Owner;
            public ChartSelection Selection;

            internal void OpenSelection()
            {
                Owner.OpenChartSelection(Selection);
            }
        }

        private sealed class ChartCreateState
        {
            public MainRibbonForm Owner;
            public ChartSelection ChartSelection;
            public SymbolSelection SymbolSelection;
            public Guid ChartId;
            public ctlChart Chart;

            /// <summary>
            /// Passes the chart selection, the symbol selection and the id together, and stores the
            /// created control in Chart.
            /// </summary>
            internal void CreateChart()
            {
                Chart = Owner.CreateChartControl(ChartSelection, SymbolSelection, ChartId);
            }
        }

        private sealed class ScratchHolderOne
        {
        }

        private sealed class ScratchHolderTwo
        {
        }
    }
}
