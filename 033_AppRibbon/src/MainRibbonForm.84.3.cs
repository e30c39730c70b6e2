/*
 * Small nested helper classes of MainRibbonForm each carry the values for one call into the form
 * and a parameterless method that makes that call, storing any result in a field so the caller can
 * read it afterwards. ComboSelectionHandler uses two of them, OptionInputFiller and
 * ImageAssetType, and hands their methods to the UI thread as MethodInvoker delegates. Other
 * members are event handlers: the zoom and pan handlers keep three tool buttons mutually exclusive
 * and set the 3D chart's drag mode. Chart2EventState reacts to one beeChart.ctlChart2's events by
 * finding the form that owns that chart and updating ribbon items. Every public field a method
 * reads must be set before that method runs.
 */
using System;
using System.Windows.Forms;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        private sealed partial class ButtonGroupState
        {
            /// <summary>
            /// Toggles DragButton and unchecks the other two tool buttons, so after a click at most
            /// one of the three stays checked. Turning the button on sets the zoom tool, and
            /// turning it off clears drag mode. Nothing happens if the portfolio is missing or is
            /// not a ctlIxroLioPortfolio, because the as cast then yields null.
            /// </summary>
            internal void OnZoomToolClick(object sender, EventArgs e)
            {
                var portfolio = OwnerForm.GetPortfolio() as IxroLio.Portfolio.ctlIxroLioPortfolio;
                if (portfolio == null)
                    return;
                DragButton.Checked = !DragButton.Checked;
                FirstButton.Checked = false;
                ThirdButton.Checked = false;
                if (DragButton.Checked)
                    portfolio.Analysis_Chart3D_SetZoomTool();
                else
                    portfolio.Analysis_Chart3D_ClearDragMode();
            }

            /// <summary>
            /// Works like OnZoomToolClick, but for ThirdButton and the pan tool. Example: with zoom
            /// active, a pan click sets ThirdButton true, clears DragButton and calls
            /// Analysis_Chart3D_SetPanTool. A second pan click sets ThirdButton false and clears
            /// drag mode.
            /// </summary>
            internal void OnPanToolClick(object sender, EventArgs e)
            {
                var portfolio = OwnerForm.GetPortfolio() as IxroLio.Portfolio.ctlIxroLioPortfolio;
                if (portfolio == null)
                    return;
                ThirdButton.Checked = !ThirdButton.Checked;
                DragButton.Checked = false;
                FirstButton.Checked = false;
                if (ThirdButton.Checked)
                    portfolio.Analysis_Chart3D_SetPanTool();
                else
                    portfolio.Analysis_Chart3D_ClearDragMode();
            }
        }

        /// <summary>
        /// Holds the argument and the result of OpenChartDialog. Set OwnerForm and Selection before
        /// calling LoadChart, then read Chart.
        /// </summary>
        private sealed class BarLicenseKeys
        {
            public MainRibbonForm OwnerForm;
            public DataFeed.SymbolSelection Selection;
            public miraFen.ctlChart Chart;

            internal void LoadChart()
            {
                Chart = OwnerForm.OpenChartDialog(Selection);
            }
        }

        /// <summary>
        /// Uses the same pattern for OpenChartById, passing ChartId and Selection and keeping the
        /// returned chart.
        /// </summary>
        private sealed class ChartIdLaunchState
        {
            public MainRibbonForm OwnerForm;
            public System.Guid ChartId;
            public DataFeed.SymbolSelection Selection;
            public miraFen.ctlChart Chart;

            internal void LoadChartById()
            {
                Chart = OwnerForm.OpenChartById(ChartId, Selection);
            }
        }

        /// <summary>
        /// Carries a ChartSelection to ShowChartSelection and keeps no result.
        /// </summary>
        private sealed class ChartSelectionRunner
        {
            public MainRibbonForm OwnerForm;
            public DataFeed.ChartSelection ChartSelection;

            internal void ApplyChartSelection()
            {
                OwnerForm.ShowChartSelection(ChartSelection);
            }
        }

        /// <summary>
        /// Passes its three inputs to CreateChart in the order ChartSelection, Selection, ChartId
        /// and keeps the returned chart in Chart.
        /// </summary>
        private sealed class ChartCreateState
        {
            public MainRibbonForm OwnerForm;
            public DataFeed.ChartSelection ChartSelection;
            public DataFeed.SymbolSelection Selection;
            public System.Guid ChartId;
            public miraFen.ctlChart Chart;

            internal void LoadChartWithSelection()
            {
                Chart = OwnerForm.CreateChart(ChartSelection, Selection, ChartId);
            }
        }

        /// <summary>
        /// Wraps CreateChartFromSource; Chart holds the beeChart.ctlChart2 it returns.
        /// </summary>
        private sealed class ChartSourceLoader
        {
            public MainRibbonForm OwnerForm;
            public DataFeed.IChartSource Source;
            public beeChart.ctlChart2 Chart;

            internal void LoadChartFromSource()
            {
                Chart = OwnerForm.CreateChartFromSource(Source);
            }
        }

        /// <summary>
        /// Holds handlers bound to one chart. Each handler looks up the form that owns Chart and
        /// does nothing when FindOwnerForm returns null, so events from a chart with no owning form
        /// are ignored.
        /// </summary>
        private sealed class Chart2EventState
        {
            public beeChart.ctlChart2 Chart;

            internal void OnChartRefresh(object sender, EventArgs e)
            {
                // The null-conditional call skips the update when no owning form is found;
                // otherwise the chart's title becomes the chart's item text.
                MainRibbonForm.FindOwnerForm(Chart)?.SetItemTextOnUi(Chart, WelcomePanel.GetChartTitle<beeChart.ctlChart2>(Chart, 758, 661));
            }

            internal void OnChartLoaded(object sender, EventArgs e)
            {
                MainRibbonForm form = MainRibbonForm.FindOwnerForm(Chart);
                if (form == null)
                    return;
                // Hides whatever control ResolveContent returns once this chart has loaded.
                form.SetItemVisibleOnUi(form.ResolveContent(), false);
            }

            internal void OnChartStateChanged(object sender, EventArgs e)
            {
                MainRibbonForm form = MainRibbonForm.FindOwnerForm(Chart);
                if (form == null)
                    return;
                // The object casts force a reference comparison, so only the chart that is
                // currently the form's ChartControl updates the button; events from any other
                // chart return here.
                if ((object)form.ChartControl != (object)Chart)
                    return;
                // The z-score view button is enabled exactly when GetChartData returns data for
                // this chart, and disabled when it returns null.
                form.AssetsZScoreViewButton.GroupButton.Enabled = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyCharts.GetChartData<beeChart.ctlChart2>(Chart, 108, 100) != null;
            }

            internal void OnChartCleared(object sender, EventArgs e)
            {
                MainRibbonForm form = MainRibbonForm.FindOwnerForm(Chart);
                if (form == null)
                    return;
                // Passes a null feed to BindDataFeed, with the flag set, whenever this chart is
                // cleared.
                form.BindDataFeed(null, true);
            }

            internal void OnChartUnloaded(object sender, EventArgs e)
            {
                MainRibbonForm form = MainRibbonForm.FindOwnerForm(Chart);
                if (form == null)
                    return;
                // Applies the chart's state to the z-score button only when this chart is the
                // form's resolved content, again compared by reference.
                if ((object)form.ResolveContent() == (object)Chart)
                    form.AssetsZScoreViewButton.ApplyChart2State(Chart);
            }
        }

        /// <summary>
        /// Holds an analyzer window and a report: ShowAnalyzer displays the window, and
        /// RunAnalyzerReport applies the report through the window's controller.
        /// </summary>
        private sealed class AnalyzerReportHandler
        {
            public beeAnalyzer.beeAnalyzerUI AnalyzerUI;
            public fenviLin.CompleteReport Report;

            internal void ShowAnalyzer()
            {
                brameDor.MethodExtensions.ShowForm<Form>(AnalyzerUI, 814, 886);
            }

            internal void RunAnalyzerReport()
            {
                // Applies Report through the controller taken from AnalyzerUI, in Apply mode and
                // with the Italiano language setting.
                brameDor.Resources.Forms.Aphorisms.ApplyReportTemplate<beeAnalyzer.controller, fenviLin.CompleteReport>(
                    brameDor.Resources.Forms.Ribbon.RibbonTPOImages.GetAnalyzerController<beeAnalyzer.beeAnalyzerUI>(AnalyzerUI, 1007, 'ό'),
                    Report,
                    beeAnalyzer.GeneralReportTemplateApplicationMode_Enum.Apply,
                    beeAnalyzer.Lingua.Italiano,
                    'Ω',
                    966);
                // Restores the default cursor; this line runs only when the template call returns
                // normally.
                AnalyzerUI.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Forwards the image event arguments unchanged to SaveChartImage.
        /// </summary>
        private sealed class ChartImageRequest
        {
            public MainRibbonForm OwnerForm;
            public beeExpertGenerator.Forms.CreateChartImageEventArgs ImageArgs;

            internal void CreateChartImage()
            {
                OwnerForm.SaveChartImage(ImageArgs);
            }
        }

        /// <summary>
        /// Carries a target control and a visibility flag to SetItemVisibleOnUi.
        /// </summary>
        private sealed class ControlVisibilityUpdater
        {
            public MainRibbonForm OwnerForm;
            public Control Target;
            public bool IsVisible;

            internal void ApplyVisibility()
            {
                OwnerForm.SetItemVisibleOnUi(Target, IsVisible);
            }
        }

        /// <summary>
        /// Reacts to two combo boxes: PeriodItem drives the inputs that OptionInputFiller fills,
        /// and TypeItem drives the inputs that ImageAssetType fills.
        /// </summary>
        private sealed class ComboSelectionHandler
        {
            public DevComponents.DotNetBar.ComboBoxItem PeriodItem;
            public DevComponents.DotNetBar.ComboBoxItem TypeItem;
            public MainRibbonForm OwnerForm;

            internal void OnComboChanged(object sender, EventArgs e)
            {
                // The filler is created and linked back to this handler before any check, because
                // FillOptionInputs reaches the form's ActionButton through ComboHandler.
                var filler = new OptionInputFiller();
                filler.ComboHandler = this;
                var portfolio = OwnerForm.GetPortfolio() as IxroLio.Portfolio.ctlIxroLioPortfolio;
                if (portfolio == null)
                    return;
                filler.Input = StatusPanel.BuildExpiryInput(brameDor.Resources.Forms.Ribbon.RibbonTPOImages.GetSelectedIndex<DevComponents.DotNetBar.ComboBoxItem>(PeriodItem, 136, 222), portfolio);
                // A null expiry input means there is nothing to fill, so no UI work is queued.
                if (filler.Input == null)
                    return;
                // BeginInvoke posts FillOptionInputs to the form's UI thread and returns without
                // waiting, so the inputs are filled after this handler finishes.
                OwnerForm.BeginInvoke(new MethodInvoker(filler.FillOptionInputs));
            }

            internal void OnComboRefresh(object sender, EventArgs e)
            {
                var filler = new ImageAssetType();
                filler.ComboHandler = this;
                // This is a direct cast, unlike the as cast in OnComboChanged: a null portfolio
                // still returns below, but a portfolio of another type raises
                // InvalidCastException.
                var portfolio = (IxroLio.Portfolio.ctlIxroLioPortfolio)OwnerForm.GetPortfolio();
                if (portfolio == null)
                    return;
                filler.Input = StatusPanel.BuildExpiryInput(brameDor.Resources.Forms.Ribbon.RibbonTPOImages.GetSelectedIndex<DevComponents.DotNetBar.ComboBoxItem>(TypeItem, 349, 267), portfolio);
                if (filler.Input == null)
                    return;
                // Invoke runs FillOptionDefaults on the UI thread and blocks until it has
                // finished.
                OwnerForm.Invoke(new MethodInvoker(filler.FillOptionDefaults));
            }
        }

        /// <summary>
        /// Copies one OptionEvaluatorInput into the first group of ActionButton's inputs.
        /// ComboHandler and Input must both be set before FillOptionInputs runs.
        /// </summary>
        private sealed class OptionInputFiller
        {
            public galdaLio.OptionEvaluatorInput Input;
            public ComboSelectionHandler ComboHandler;

            internal void FillOptionInputs()
            {
                var menu = ComboHandler.OwnerForm.ActionButton;
                WelcomeForm.SetInputValue<DevComponents.Editors.DoubleInput>(menu.StartInput, brameDor.Resources.Forms.Ribbon.RibbonTPO.GetEvaluatorValue<galdaLio.OptionEvaluatorInput>(Input, 'K', 80), 57, 76);
                WelcomeForm.SetInputValue<DevComponents.Editors.DoubleInput>(menu.EndInput, brameDor.Resources.UserControls.Sidebar.ctlSidebarExpert.GetEvaluatorBound<galdaLio.OptionEvaluatorInput>(Input, 606, 529), 649, 764);
                WelcomeForm.SetInputValue<DevComponents.Editors.DoubleInput>(menu.ResultInput, brameDor.Resources.Forms.Ribbon.RibbonTPO.GetEvaluatorValue<galdaLio.OptionEvaluatorInput>(Input, 'ȼ', 544), 900, 1009);
                // Date values arrive as OLE Automation date doubles and are converted with
                // DateTime.FromOADate, which throws ArgumentException for values outside its
                // range.
                menu.FirstDateInput.Value = DateTime.FromOADate(brameDor.Resources.Forms.Ribbon.RibbonTPO.GetEvaluatorValue<galdaLio.OptionEvaluatorInput>(Input, 'Ļ', 288));
                // The end date comes straight from Input.Maximum rather than from
                // GetEvaluatorValue.
                menu.ThirdDateInput.Value = DateTime.FromOADate(Input.Maximum);
                // Runs only after all five inputs above have been written.
                menu.UpdateFirstPanels();
            }
        }

        /// <summary>
        /// Works like OptionInputFiller for the second group: LimitInput, MaximumInput, StepInput,
        /// MinDateInput and FourthDateInput, ending with UpdateSecondPanels.
        /// </summary>
        private sealed class ImageAssetType
        {
            public galdaLio.OptionEvaluatorInput Input;
            public ComboSelectionHandler ComboHandler;

            internal void FillOptionDefaults()
            {
                var menu = ComboHandler.OwnerForm.ActionButton;
                WelcomeForm.SetInputValue<DevComponents.Editors.DoubleInput>(menu.LimitInput, brameDor.Resources.Forms.Ribbon.RibbonTPO.GetEvaluatorValue<galdaLio.OptionEvaluatorInput>(Input, 'ɴ', 623), 61, 72);
                WelcomeForm.SetInputValue<DevComponents.Editors.DoubleInput>(menu.MaximumInput, brameDor.Resources.UserControls.Sidebar.ctlSidebarExpert.GetEvaluatorBound<galdaLio.OptionEvaluatorInput>(Input, 412, 467), 924, 1001);
                WelcomeForm.SetInputValue<DevComponents.Editors.DoubleInput>(menu.StepInput, brameDor.Resources.Forms.Ribbon.RibbonTPO.GetEvaluatorValue<galdaLio.OptionEvaluatorInput>(Input, 'Ʋ', 430), 41, 92);
                menu.MinDateInput.Value = DateTime.FromOADate(brameDor.Resources.Forms.Ribbon.RibbonTPO.GetEvaluatorValue<galdaLio.OptionEvaluatorInput>(Input, 'Ε', 910));
                menu.FourthDateInput.Value = DateTime.FromOADate(Input.Maximum);
                menu.UpdateSecondPanels();
            }
        }

        /// <summary>
        /// Carries a control and its new text to SetItemTextOnUi.
        /// </summary>
        private sealed class ControlTextUpdater
        {
            public MainRibbonForm OwnerForm;
            public Control Target;
            public string Text;

            internal void ApplyText()
            {
                OwnerForm.SetItemTextOnUi(Target, Text);
            }
        }

        /// <summary>
        /// Stores the control that ResolveContent returns in Found, for the caller to read after
        /// FindControl.
        /// </summary>
        private sealed class ControlFinder
        {
            public MainRibbonForm OwnerForm;
            public Control Found;

            internal void FindControl()
            {
                Found = OwnerForm.ResolveContent();
            }
        }

        private sealed class DockItemState
        {
            public beeUI.beeDockContainerItem DockItem;

            /// <summary>
            /// Returns true only when id equals the Guid read from DockItem.
            /// </summary>
            internal bool MatchesDockId(Guid id)
            {
                return id == brameDor.FormGlobalLayout.GetDockItemId<beeUI.beeDockContainerItem>(DockItem, '²', 186);
            }
        }

        /// <summary>
        /// Shared holder of the form; ButtonImageKey reaches the form through its Host field.
        /// </summary>
        private sealed class DockLayoutHost
        {
            public MainRibbonForm OwnerForm;
        }

        private sealed class ButtonImageKey
        {
            public DevComponents.DotNetBar.DockContainerItem DockItem;
            public DockLayoutHost Host;

            /// <summary>
            /// Passes DockItem to the form's SelectDockContainer. The form is reached through Host,
            /// so Host and its OwnerForm must be set first.
            /// </summary>
            internal void RemoveDockItem()
            {
                Host.OwnerForm.SelectDockContainer(DockItem);
            }
        }

        private sealed partial class DockItemHolder
        {
            /// <summary>
            /// The dock item this holder carries.
            /// </summary>
            public beeUI.beeDockContainerItem DockItem;
        }
    }
}
