/*
 * Routes ribbon button clicks and combo-box selections on the main form to the strategy view, the
 * option evaluator and the chart panels. Small holder classes keep the owner form and the objects
 * a handler needs, so that their instance methods can be attached as event handlers or queued with
 * BeginInvoke. The tool handlers treat three buttons as one group. The clicked button is flipped,
 * the other two are unchecked, and the clicked button's new state picks either a tool call or a
 * clear call. Evaluator selections build an input object, then fill date and number inputs on the
 * form's button group from it later on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        private sealed partial class ButtonPairHost
        {
            /// <summary>
            /// Returns without touching any button unless GetStrategy yields a ctlStrategy.
            /// FirstButton is set to the negation of what IsButtonChecked reports for it, and the
            /// other two are set unchecked, so at most this button stays checked. For example,
            /// clicking while rotate is already on leaves all three unchecked and clears the tool.
            /// </summary>
            internal void OnStrategyRotateClick(object p, EventArgs e)
            {
                object objectValue;
                objectValue = Form.GetStrategy();
                if (!(objectValue is IxroLio.Strategy.Controls.ctlStrategy))
                {
                    return;
                }
                RibbonStockScanner.ApplyButtonCheckState<DevComponents.DotNetBar.ButtonItem>(FirstButton, !IcebergStrategyPanel.IsButtonChecked<DevComponents.DotNetBar.ButtonItem>(FirstButton, 787, 814), 349, 'đ');
                RibbonStockScanner.ApplyButtonCheckState<DevComponents.DotNetBar.ButtonItem>(PrimaryButton, false, 233, '¥');
                RibbonStockScanner.ApplyButtonCheckState<DevComponents.DotNetBar.ButtonItem>(SecondaryButton, false, 902, 'ϊ');
                // Read after the three updates above, so the branch follows the state just applied
                // rather than the state before the click.
                if (FirstButton.Checked)
                {
                    (objectValue as IxroLio.Strategy.Controls.ctlStrategy).StrategyAnalysis_RotateTool();
                    return;
                }
                ((IxroLio.Strategy.Controls.ctlStrategy)objectValue).StrategyAnalysis_ClearTool();
            }

            /// <summary>
            /// Same pattern as the rotate handler, with PrimaryButton as the flipped button and the
            /// zoom tool as the result. It returns early only when GetStrategy yields null.
            /// </summary>
            internal void OnStrategyZoomClick(object p, EventArgs e)
            {
                object objectValue;
                objectValue = Form.GetStrategy();
                if ((IxroLio.Strategy.Controls.ctlStrategy)objectValue == null)
                {
                    return;
                }
                RibbonStockScanner.ApplyButtonCheckState<DevComponents.DotNetBar.ButtonItem>(PrimaryButton, !IcebergStrategyPanel.IsButtonChecked<DevComponents.DotNetBar.ButtonItem>(PrimaryButton, 216, 229), 438, 'Ǻ');
                RibbonStockScanner.ApplyButtonCheckState<DevComponents.DotNetBar.ButtonItem>(FirstButton, false, 372, 'ĸ');
                RibbonStockScanner.ApplyButtonCheckState<DevComponents.DotNetBar.ButtonItem>(SecondaryButton, false, 410, 'ǖ');
                if (PrimaryButton.Checked)
                {
                    ((IxroLio.Strategy.Controls.ctlStrategy)objectValue).StrategyAnalysis_ZoomTool();
                    return;
                }
                (objectValue as IxroLio.Strategy.Controls.ctlStrategy).StrategyAnalysis_ClearTool();
            }

            /// <summary>
            /// Pan counterpart: SecondaryButton is flipped while PrimaryButton and FirstButton are
            /// unchecked, and then either the pan tool is enabled or the tool is cleared.
            /// </summary>
            internal void OnStrategyPanClick(object p, EventArgs e)
            {
                object objectValue;
                objectValue = Form.GetStrategy();
                if ((IxroLio.Strategy.Controls.ctlStrategy)objectValue == null)
                {
                    return;
                }
                RibbonStockScanner.ApplyButtonCheckState<DevComponents.DotNetBar.ButtonItem>(SecondaryButton, !IcebergStrategyPanel.IsButtonChecked<DevComponents.DotNetBar.ButtonItem>(SecondaryButton, 541, 544), 691, '˿');
                RibbonStockScanner.ApplyButtonCheckState<DevComponents.DotNetBar.ButtonItem>(PrimaryButton, false, 456, 'Ƅ');
                RibbonStockScanner.ApplyButtonCheckState<DevComponents.DotNetBar.ButtonItem>(FirstButton, false, 847, '̃');
                if (SecondaryButton.Checked)
                {
                    (objectValue as IxroLio.Strategy.Controls.ctlStrategy).StrategyAnalysis_PanTool();
                    return;
                }
                (objectValue as IxroLio.Strategy.Controls.ctlStrategy).StrategyAnalysis_ClearTool();
            }
        }

        /// <summary>
        /// Holds the form and the scanner so that OnScanTextChanged can be attached as a handler
        /// that receives the text as a string argument.
        /// </summary>
        private sealed class DocumentHost
        {
            public MainRibbonForm Owner;

            public garraTra.ctlScanner Scanner;

            public DocumentHost()
            {
            }

            /// <summary>
            /// Passes the text straight to the owner's SetItemText for this scanner and ignores the
            /// sender.
            /// </summary>
            internal void OnScanTextChanged(object p, string text)
            {
                Owner.SetItemText(Scanner, text);
            }
        }

        /// <summary>
        /// Same shape as DocumentHost, with its handler named for text entry.
        /// </summary>
        private sealed class DocumentPanelHost
        {
            public MainRibbonForm Owner;

            public garraTra.ctlScanner Scanner;

            public DocumentPanelHost()
            {
            }

            internal void OnScanTextEntered(object p, string text)
            {
                Owner.SetItemText(Scanner, text);
            }
        }

        /// <summary>
        /// Bundles both chart lists, the report and the analyzer so that ShowReport can be passed
        /// as a parameterless callback.
        /// </summary>
        internal sealed class AnalyzerContext
        {
            public List<miraFen.ctlChart> PrimaryCharts;

            public List<beeChart.ctlChart2> SecondaryCharts;

            public fenviLin.CompleteReport Report;

            public beeAnalyzer.beeAnalyzerUI Analyzer;

            public AnalyzerContext()
            {
            }

            /// <summary>
            /// Hands every field to the static RefreshChartReports in one call, and any field left
            /// unset is passed as null.
            /// </summary>
            internal void ShowReport()
            {
                MainRibbonForm.RefreshChartReports(PrimaryCharts, SecondaryCharts, Report, Analyzer);
            }
        }

        private sealed class ChartBuilder
        {
            public MainRibbonForm Owner;

            public DataFeed.ChartSelection Selection;

            public ChartBuilder()
            {
            }

            /// <summary>
            /// The title updater is created before the liveness check, but its Chart field is
            /// filled only once the chart exists.
            /// </summary>
            internal void BuildChart()
            {
                ChartTitleUpdater p;
                p = new ChartTitleUpdater();
                p.Owner = this;
                // Stops before any chart is built when IsControlLive returns true for the owner
                // form.
                if (global::App.Ribbon.SettingsPanel.IsControlLive<System.Windows.Forms.Control>(Owner, '˙', 752))
                {
                    return;
                }
                velroLio.TPOChart tPOChart;
                // The chart is built from Selection, which must be set before BuildChart runs.
                tPOChart = new velroLio.TPOChart(Selection);
                ThemeSelectorControl.SetDock<System.Windows.Forms.Control>(tPOChart, DockStyle.Fill, 237, '\u0096');
                p.Chart = tPOChart;
                // Two handlers are attached: the owner's UpdateTpoChartState and the updater's
                // UpdateChartTitle. The updater must already hold the chart, because it finds its
                // dock item by that chart.
                frmConnectDataFeed.AddChartHandler<EventHandler, velroLio.TPOChart>(p.Chart, new EventHandler(Owner.UpdateTpoChartState), 477, 470);
                frmConnectDataFeed.AddChartHandler<EventHandler, velroLio.TPOChart>(p.Chart, new EventHandler(p.UpdateChartTitle), 385, 397);
                // Added last, after the handlers are in place, as a TPO panel keyed by the chart's
                // ID and captioned with its current title.
                Owner.CreateDockContainer(p.Chart, p.Chart.Title, MainRibbonForm.PanelKind.TPO, p.Chart.ID);
            }
        }

        private sealed class ChartTitleUpdater
        {
            public velroLio.TPOChart Chart;

            public ChartBuilder Owner;

            public ChartTitleUpdater()
            {
            }

            /// <summary>
            /// Looks up the dock item that holds Chart. Nothing changes when the lookup gives null
            /// or an item that is not a DockContainerItem, such as for an event raised before
            /// CreateDockContainer has run.
            /// </summary>
            internal void UpdateChartTitle(object p, EventArgs e)
            {
                DevComponents.DotNetBar.ImageItem imageItem;
                imageItem = Owner.Owner.FindDockContainerItem(Chart);
                if (imageItem is DevComponents.DotNetBar.DockContainerItem)
                {
                    (imageItem as DevComponents.DotNetBar.DockContainerItem).Text = RibbonIcebergStrategyGridAnalysis.GetTitle<velroLio.TPOChart>(Chart, 1, 46);
                }
            }
        }

        /// <summary>
        /// Keeps the two combo items and the form, and each handler reads the selected index of one
        /// of the items.
        /// </summary>
        private sealed class ComboBoxState
        {
            public DevComponents.DotNetBar.ComboBoxItem StartItem;

            public DevComponents.DotNetBar.ComboBoxItem EvaluatorItem;

            public MainRibbonForm Owner;

            public ComboBoxState()
            {
            }

            /// <summary>
            /// Builds the input from StartItem's selected index and the evaluator, then queues
            /// UpdateInputValues with BeginInvoke. The ribbon inputs therefore change after the
            /// current event finishes, not inside it. A missing evaluator or a null input leaves
            /// the form unchanged.
            /// </summary>
            internal void OnEvaluatorSelected(object p, EventArgs e)
            {
                EvaluatorInputState state;
                object objectValue;
                // A new state object for each call keeps each queued update tied to the input it
                // was built with, even if another selection arrives before it runs.
                state = new EvaluatorInputState();
                state.Owner = this;
                objectValue = Owner.GetOptionEvaluator();
                if (!(objectValue is IxroLio.Tools.ctlOptionEvaluator))
                {
                    return;
                }
                state.Input = MainRibbonForm.BuildEvaluatorInput(FormGlobalLayout.GetSelectedIndex<DevComponents.DotNetBar.ComboBoxItem>(StartItem, 956, 918), (IxroLio.Tools.ctlOptionEvaluator)objectValue);
                if (state.Input == null)
                {
                    return;
                }
                Owner.BeginInvoke(new MethodInvoker(state.UpdateInputValues));
            }

            /// <summary>
            /// Mirror of OnEvaluatorSelected that reads EvaluatorItem and queues RefreshRanges
            /// instead.
            /// </summary>
            internal void OnEvaluatorChanged(object p, EventArgs e)
            {
                EvaluatorRangeState state;
                object objectValue;
                state = new EvaluatorRangeState();
                state.Owner = this;
                objectValue = Owner.GetOptionEvaluator();
                if ((IxroLio.Tools.ctlOptionEvaluator)objectValue == null)
                {
                    return;
                }
                state.Input = MainRibbonForm.BuildEvaluatorInput(FormGlobalLayout.GetSelectedIndex<DevComponents.DotNetBar.ComboBoxItem>(EvaluatorItem, 793, 819), objectValue as IxroLio.Tools.ctlOptionEvaluator);
                if (state.Input == null)
                {
                    return;
                }
                Owner.BeginInvoke(new MethodInvoker(state.RefreshRanges));
            }
        }

        private sealed class EvaluatorInputState
        {
            public galdaLio.Analysis.OptionEvaluatorInput Input;

            public ComboBoxState Owner;

            public EvaluatorInputState()
            {
            }

            /// <summary>
            /// Fills the first number input from the input's minimum and the price input from its
            /// maximum, each passed through RoundedRatio with 5, then sets the two date inputs.
            /// FromOADate reads a value as an OLE Automation date, where the whole part counts days
            /// and a fraction of 0.5 is noon, and it throws ArgumentException outside its supported
            /// range.
            /// </summary>
            internal void UpdateInputValues()
            {
                frmMainImages.SetDoubleInputValue<DevComponents.Editors.DoubleInput>(Owner.Owner.ButtonGroup.FirstDoubleInput, ProgressPanel.RoundedRatio(RibbonIcebergStrategyGridAnalysis.GetMinimumValue<galdaLio.Analysis.OptionEvaluatorInput>(Input, 350, 362), 5, 'ώ', 905), 'ģ', 'œ');
                frmMainImages.SetDoubleInputValue<DevComponents.Editors.DoubleInput>(Owner.Owner.ButtonGroup.PriceInput, ProgressPanel.RoundedRatio(RibbonBroker.GetMaximum<galdaLio.Analysis.OptionEvaluatorInput>(Input, 205, '\u0085'), 5, 'ş', 280), 'ϓ', 'Σ');
                Owner.Owner.ButtonGroup.FirstDateInput.Value = DateTime.FromOADate(RibbonIcebergStrategyGridAnalysis.GetMinimumValue<galdaLio.Analysis.OptionEvaluatorInput>(Input, 316, 264));
                // The expiry date reads Input.Maximum directly instead of going through a helper.
                Owner.Owner.ButtonGroup.ExpiryDateInput.Value = DateTime.FromOADate(Input.Maximum);
                // Called only after all four inputs are set, so it runs against the new values.
                Owner.Owner.ButtonGroup.ApplyIcebergRibbonState();
            }
        }

        private sealed class EvaluatorRangeState
        {
            public galdaLio.Analysis.OptionEvaluatorInput Input;

            public ComboBoxState Owner;

            public EvaluatorRangeState()
            {
            }

            /// <summary>
            /// Same steps as UpdateInputValues, but writes the second and fourth number inputs and
            /// the end and fourth date inputs, then applies the alternate ribbon state.
            /// </summary>
            internal void RefreshRanges()
            {
                frmMainImages.SetDoubleInputValue<DevComponents.Editors.DoubleInput>(Owner.Owner.ButtonGroup.SecondDoubleInput, ProgressPanel.RoundedRatio(RibbonIcebergStrategyGridAnalysis.GetMinimumValue<galdaLio.Analysis.OptionEvaluatorInput>(Input, 414, 426), 5, 'ô', 179), '\u0012', 'b');
                frmMainImages.SetDoubleInputValue<DevComponents.Editors.DoubleInput>(Owner.Owner.ButtonGroup.FourthDoubleInput, ProgressPanel.RoundedRatio(RibbonBroker.GetMaximum<galdaLio.Analysis.OptionEvaluatorInput>(Input, 666, '˒'), 5, 'Ě', 349), 'ǽ', 'ƍ');
                Owner.Owner.ButtonGroup.EndDateInput.Value = DateTime.FromOADate(RibbonIcebergStrategyGridAnalysis.GetMinimumValue<galdaLio.Analysis.OptionEvaluatorInput>(Input, 990, 1002));
                Owner.Owner.ButtonGroup.FourthDateInput.Value = DateTime.FromOADate(Input.Maximum);
                Owner.Owner.ButtonGroup.ApplyAlternateRibbonState();
            }
        }

        private sealed partial class ButtonGroup2
        {
            /// <summary>
            /// These three buttons form one exclusive group for the 3D chart tools. In the handlers
            /// below, PanButton drives rotation and ClearButton2 drives zoom.
            /// </summary>
            public DevComponents.DotNetBar.ButtonItem PanButton;

            public DevComponents.DotNetBar.ButtonItem ClearButton2;

            public DevComponents.DotNetBar.ButtonItem ClearButton;

            public MainRibbonForm Owner;

            public ButtonGroup2()
            {
            }

            /// <summary>
            /// Returns unless GetOptionEvaluator yields a ctlOptionEvaluator. It then flips
            /// PanButton, unchecks the other two, and picks Chart3D_RotateTool or Chart3D_ClearTool
            /// from PanButton's new state.
            /// </summary>
            internal void OnEvaluatorRotateClick(object p, EventArgs e)
            {
                object objectValue;
                objectValue = Owner.GetOptionEvaluator();
                if (!(objectValue is IxroLio.Tools.ctlOptionEvaluator))
                {
                    return;
                }
                RibbonStockScanner.ApplyButtonCheckState<DevComponents.DotNetBar.ButtonItem>(PanButton, !IcebergStrategyPanel.IsButtonChecked<DevComponents.DotNetBar.ButtonItem>(PanButton, 330, 375), 635, 'ȷ');
                RibbonStockScanner.ApplyButtonCheckState<DevComponents.DotNetBar.ButtonItem>(ClearButton2, false, 637, 'ȱ');
                RibbonStockScanner.ApplyButtonCheckState<DevComponents.DotNetBar.ButtonItem>(ClearButton, false, 666, '˖');
                if (PanButton.Checked)
                {
                    (objectValue as IxroLio.Tools.ctlOptionEvaluator).Chart3D_RotateTool();
                    return;
                }
                (objectValue as IxroLio.Tools.ctlOptionEvaluator).Chart3D_ClearTool();
            }

            /// <summary>
            /// Here ClearButton2 is flipped and the others unchecked, in a different order than in
            /// the rotate handler, and ClearButton2's result picks zoom or clear. Neither handler
            /// in this group ever checks ClearButton.
            /// </summary>
            internal void OnEvaluatorZoomClick(object p, EventArgs e)
            {
                object objectValue;
                objectValue = Owner.GetOptionEvaluator();
                if ((IxroLio.Tools.ctlOptionEvaluator)objectValue == null)
                {
                    return;
                }
                RibbonStockScanner.ApplyButtonCheckState<DevComponents.DotNetBar.ButtonItem>(PanButton, false, 834, '̎');
                RibbonStockScanner.ApplyButtonCheckState<DevComponents.DotNetBar.ButtonItem>(ClearButton2, !IcebergStrategyPanel.IsButtonChecked<DevComponents.DotNetBar.ButtonItem>(ClearButton2, 754, 719), 998, 'Ϊ');
                RibbonStockScanner.ApplyButtonCheckState<DevComponents.DotNetBar.ButtonItem>(ClearButton, false, 903, 'ϋ');
                if (ClearButton2.Checked)
                {
                    ((IxroLio.Tools.ctlOptionEvaluator)objectValue).Chart3D_ZoomTool();
                    return;
                }
                (objectValue as IxroLio.Tools.ctlOptionEvaluator).Chart3D_ClearTool();
            }
        }
    }
}
