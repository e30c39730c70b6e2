/*
 * Nested handler classes for the main ribbon form. Most keep the ribbon items and owning form they
 * need in public fields, and their methods are used as event handlers or as delegates run on the
 * form's thread. Toggle handlers fetch the current strategy control and stop at the first missing
 * piece; otherwise they copy a button's Checked state into strategy or workflow settings. Palette
 * handlers pass one fixed PaletteItem per button to ApplyPalette. Strategy combo handlers build an
 * OptionEvaluatorInput, and a second object writes its values into DisplayTab inputs.
 */
using System;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.Editors;
using DataFeed;
using miraFen;
using galdaLio;
using IxroLio.UI;
using IxroLio.Strategy.Controls;
using IxroLio.Workflow;
using IxroLio.Workflow.Designer;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        private sealed partial class ClickContext
        {
            /// <summary>
            /// Only a ctlStrategy is handled: null or any other part control fails the is test, and
            /// the click does nothing. The button is updated first, so the Checked value read
            /// afterwards is the one copied into HasHedgingCrosshair.
            /// </summary>
            internal void OnHedgingCrosshairChanged(object sender, EventArgs e)
            {
                AbstractPartControl abstractPartControl = this.Owner.GetStrategyControl();
                if (abstractPartControl is ctlStrategy)
                {
                    RibbonIcebergStrategyGeneral.Ⴅ<ButtonItem>(this.Button, !ChartCommandHelper.Ⴓ<ButtonItem>(this.Button, 'ȇ', 'ɝ'), 527, 554);
                    ((ctlStrategy)abstractPartControl).HasHedgingCrosshair = this.Button.Checked;
                }
            }
        }

        /// <summary>
        /// Reaches the owning form through the shared crosshair ClickContext and keeps its own
        /// delta hedge button.
        /// </summary>
        private sealed class DeltaHedgeHandler
        {
            public ButtonItem deltaHedgeItem;

            public MainRibbonForm.ClickContext crosshairHandler;

            /// <summary>
            /// Each guard returns silently, so a click with no strategy, no part control or no
            /// StrategyContext leaves the button and settings unchanged. If the final check on the
            /// strategy is true, a message form is shown and nothing is toggled.
            /// </summary>
            internal void OnDeltaHedgeToggled(object sender, EventArgs e)
            {
                // This is a direct cast. A null result passes and is caught just below, but a part
                // control of another type throws InvalidCastException here.
                ctlStrategy strategy = (ctlStrategy)this.crosshairHandler.Owner.GetStrategyControl();
                if (strategy == null)
                {
                    return;
                }
                if (RibbonIcebergVolatilityFinder.ႰႥ<AbstractPartControl>(strategy, 'Ï', 179) == null)
                {
                    return;
                }
                // The part control is fetched from the strategy again and passed on. If that
                // yields no StrategyContext, the click is ignored.
                if (RibbonStockScanner.Ⴄ<StrategyContext>(RibbonIcebergVolatilityFinder.ႰႥ<AbstractPartControl>(strategy, '|', 0), 140, 185) == null)
                {
                    return;
                }
                if (RibbonIcebergIVCompare.ႷႰ<ctlStrategy>(strategy, 357, 338))
                {
                    LanguageSelectorControl.CreateMessageForm<IWin32Window, string, string>(RibbonIcebergStrategyGeneral.ႤႣႳ(), RibbonIcebergStrategyGeneral.ႤႣႨ(), false, null, '\u0007', 8);
                    return;
                }
                // DeltaHedge and GlobalHedgeEnable both get the same Checked value, so they stay
                // equal after every toggle. FullRedrawRequired is set only after both have
                // changed.
                RibbonIcebergStrategyGeneral.Ⴅ<ButtonItem>(this.deltaHedgeItem, !ChartCommandHelper.Ⴓ<ButtonItem>(this.deltaHedgeItem, 'ð', 'ª'), 194, 231);
                ((AbstractPartControl)strategy).Strategy.Settings.DeltaHedge = this.deltaHedgeItem.Checked;
                ((AbstractPartControl)strategy).Strategy.Settings.GlobalHedgeEnable = this.deltaHedgeItem.Checked;
                ((AbstractPartControl)strategy).FullRedrawRequired = true;
            }
        }

        /// <summary>
        /// Toggles the workflow manager's Enabled flag from a ribbon button for the current
        /// strategy.
        /// </summary>
        private sealed class ManagerEnableHandler
        {
            public ButtonItem managerToggleItem;

            public MainRibbonForm owner;

            internal void OnManagerToggled(object sender, EventArgs e)
            {
                ctlStrategy strategy = (ctlStrategy)this.owner.GetStrategyControl();
                if (strategy == null)
                {
                    return;
                }
                // The StrategyContext is asked for an extension of type WorkflowExtension. The as
                // cast turns any other result into null, which ends the handler.
                WorkflowExtension workflowExtension = RibbonIcebergStrategyHedgingCharts.ႨႨ<StrategyContext, Type>(RibbonIcebergVolatilityFinder.ႰႥ<AbstractPartControl>(strategy, '̜', 864), typeof(WorkflowExtension), 269, 316) as WorkflowExtension;
                if (workflowExtension == null)
                {
                    return;
                }
                if (ProgressHostControl.GetWorkflowManager<WorkflowExtension>(workflowExtension, 462, 447) == null)
                {
                    return;
                }
                // Checked gets the negated helper result and is then copied to Manager.Enabled, so
                // the button and the manager agree after each click.
                this.managerToggleItem.Checked = !ChartCommandHelper.Ⴓ<ButtonItem>(this.managerToggleItem, 'Ĩ', 'Ų');
                workflowExtension.Manager.Enabled = this.managerToggleItem.Checked;
            }
        }

        /// <summary>
        /// Each of the three buttons sends itself and a fixed PaletteItem value to ApplyPalette.
        /// </summary>
        private sealed class FirstGroupState
        {
            public ButtonItem firstPaletteItem;

            public ButtonItem secondPaletteItem;

            public ButtonItem thirdPaletteItem;

            public MainRibbonForm owner;

            internal void OnFirstPaletteClick(object sender, EventArgs e)
            {
                // The literal 0 converts implicitly to any enum, so unlike the other values it
                // needs no cast.
                this.owner.ApplyPalette(this.firstPaletteItem, 0);
            }

            internal void OnSecondPaletteClick(object sender, EventArgs e)
            {
                this.owner.ApplyPalette(this.secondPaletteItem, (PaletteItem)1);
            }

            internal void OnThirdPaletteClick(object sender, EventArgs e)
            {
                this.owner.ApplyPalette(this.thirdPaletteItem, (PaletteItem)2);
            }
        }

        /// <summary>
        /// Same pattern as the first group, with values 3, 4 and 8.
        /// </summary>
        private sealed class SecondGroupState
        {
            public ButtonItem firstShapeItem;

            public ButtonItem secondShapeItem;

            public ButtonItem thirdShapeItem;

            public MainRibbonForm owner;

            internal void OnFirstShapeClick(object sender, EventArgs e)
            {
                this.owner.ApplyPalette(this.firstShapeItem, (PaletteItem)3);
            }

            internal void OnSecondShapeClick(object sender, EventArgs e)
            {
                this.owner.ApplyPalette(this.secondShapeItem, (PaletteItem)4);
            }

            internal void OnThirdShapeClick(object sender, EventArgs e)
            {
                // This button maps to 8. The connector group uses 5 to 7.
                this.owner.ApplyPalette(this.thirdShapeItem, (PaletteItem)8);
            }
        }

        /// <summary>
        /// Connector buttons map to values 5, 6 and 7 in order.
        /// </summary>
        private sealed class ConnectorPaletteHandler
        {
            public ButtonItem firstConnectorItem;

            public ButtonItem secondConnectorItem;

            public ButtonItem thirdConnectorItem;

            public MainRibbonForm owner;

            internal void OnFirstConnectorClick(object sender, EventArgs e)
            {
                this.owner.ApplyPalette(this.firstConnectorItem, (PaletteItem)5);
            }

            internal void OnSecondConnectorClick(object sender, EventArgs e)
            {
                this.owner.ApplyPalette(this.secondConnectorItem, (PaletteItem)6);
            }

            internal void OnThirdConnectorClick(object sender, EventArgs e)
            {
                this.owner.ApplyPalette(this.thirdConnectorItem, (PaletteItem)7);
            }
        }

        /// <summary>
        /// Holds the arguments for BuildChart so the call can run as a parameterless delegate.
        /// </summary>
        private sealed class BuildChartContext
        {
            public MainRibbonForm owner;

            public ChartSelection chartSelection;

            public SymbolSelection symbolSelection;

            public Guid chartId;

            public ctlChart chartControl;

            /// <summary>
            /// The built chart is stored in chartControl, so the caller reads it from this object
            /// after LoadChart has run.
            /// </summary>
            internal void LoadChart()
            {
                this.chartControl = this.owner.BuildChart(this.chartSelection, this.symbolSelection, this.chartId);
            }
        }

        private sealed class RibbonControlSet
        {
            public ComboBoxItem strategyComboItem;

            public ComboBoxItem strategyPresetComboItem;

            public MainRibbonForm owner;

            /// <summary>
            /// A control that is not a ctlStrategy becomes null through the as cast and ends the
            /// handler. The updater object is created before that check either way.
            /// </summary>
            internal void OnStrategyApply(object sender, EventArgs e)
            {
                MainRibbonForm.EvaluatorInputUpdater2 updater = new MainRibbonForm.EvaluatorInputUpdater2();
                updater.parentHandler = this;
                AbstractPartControl strategy = this.owner.CreateRibbonControl() as ctlStrategy;
                if (strategy == null)
                {
                    return;
                }
                // The selected strategy combo entry and the strategy feed BuildFromStrategy. A
                // null input skips the UI update.
                updater.input = OptionsPanel2.BuildFromStrategy(brameDor.Resources.Forms.Common.ႨႭ<ComboBoxItem>(this.strategyComboItem, 'Ł', 'ű'), (ctlStrategy)strategy);
                // BeginInvoke queues ApplyEvaluatorInputs on the form's thread and returns at
                // once, so the inputs change after this handler has finished.
                if (updater.input != null)
                {
                    ((Control)this.owner).BeginInvoke(new MethodInvoker(updater.ApplyEvaluatorInputs));
                }
            }

            /// <summary>
            /// Uses GetStrategyControl rather than CreateRibbonControl. It also uses Invoke, which
            /// blocks until ApplyEvaluatorInputsOnUi has run.
            /// </summary>
            internal void OnStrategyPresetChanged(object sender, EventArgs e)
            {
                MainRibbonForm.EvaluatorInputInvoker invoker = new MainRibbonForm.EvaluatorInputInvoker();
                invoker.parentHandler = this;
                AbstractPartControl abstractPartControl = this.owner.GetStrategyControl();
                if (!(abstractPartControl is ctlStrategy))
                {
                    return;
                }
                invoker.input = OptionsPanel2.BuildFromStrategy(brameDor.Resources.Forms.Common.ႨႭ<ComboBoxItem>(this.strategyPresetComboItem, 'ƣ', 'Ɠ'), abstractPartControl as ctlStrategy);
                if (invoker.input != null)
                {
                    ((Control)this.owner).Invoke(new MethodInvoker(invoker.ApplyEvaluatorInputsOnUi));
                }
            }
        }

        /// <summary>
        /// Carries the input and handler set into the delegate queued by OnStrategyApply.
        /// </summary>
        private sealed class EvaluatorInputUpdater2
        {
            public OptionEvaluatorInput input;

            public MainRibbonForm.RibbonControlSet parentHandler;

            /// <summary>
            /// Three numeric inputs and two dates are filled from the input before ApplyPercentMode
            /// runs, so that call sees the new values.
            /// </summary>
            internal void ApplyEvaluatorInputs()
            {
                RibbonBroker.Ⴜ<DoubleInput>(this.parentHandler.owner.DisplayTab.LowerBoundInput, frmStrategySettings.ႣႣ<OptionEvaluatorInput>(this.input, 'Ό', 966), 756, 'ʓ');
                RibbonBroker.Ⴜ<DoubleInput>(this.parentHandler.owner.DisplayTab.QuantityInput, frmStrategySettings.ႣႣ<OptionEvaluatorInput>(this.input, 'ǫ', 416), 722, 'ʵ');
                RibbonBroker.Ⴜ<DoubleInput>(this.parentHandler.owner.DisplayTab.LimitInput, RibbonIcebergStrategyVolatilitySmile.Ⴈ<OptionEvaluatorInput>(this.input, '̕', 793), 851, '̴');
                // The double is an OLE Automation date whose fractional part is the time of day,
                // so .5 means noon. FromOADate throws ArgumentException for values outside its
                // range.
                this.parentHandler.owner.DisplayTab.StartDateInput.Value = DateTime.FromOADate(frmStrategySettings.ႣႣ<OptionEvaluatorInput>(this.input, 'ʷ', 765));
                // Maximum is read directly as a property and also treated as an OLE Automation
                // date.
                this.parentHandler.owner.DisplayTab.EndDateInput.Value = DateTime.FromOADate(this.input.Maximum);
                this.parentHandler.owner.DisplayTab.ApplyPercentMode();
            }
        }

        private sealed class EvaluatorInputInvoker
        {
            public OptionEvaluatorInput input;

            public MainRibbonForm.RibbonControlSet parentHandler;

            /// <summary>
            /// Same layout as ApplyEvaluatorInputs, but it targets the stop, maximum and date
            /// inputs and ends with ApplyRangeMode.
            /// </summary>
            internal void ApplyEvaluatorInputsOnUi()
            {
                RibbonBroker.Ⴜ<DoubleInput>(this.parentHandler.owner.DisplayTab.StopInput, frmStrategySettings.ႣႣ<OptionEvaluatorInput>(this.input, 'A', 11), 816, '͗');
                RibbonBroker.Ⴜ<DoubleInput>(this.parentHandler.owner.DisplayTab.MaximumInput, frmStrategySettings.ႣႣ<OptionEvaluatorInput>(this.input, 'ϑ', 922), 324, 'ģ');
                RibbonBroker.Ⴜ<DoubleInput>(this.parentHandler.owner.DisplayTab.MaximumInput2, RibbonIcebergStrategyVolatilitySmile.Ⴈ<OptionEvaluatorInput>(this.input, 'ɩ', 613), 763, 'ʜ');
                this.parentHandler.owner.DisplayTab.EndDateInput2.Value = DateTime.FromOADate(frmStrategySettings.ႣႣ<OptionEvaluatorInput>(this.input, 'ǀ', 394));
                this.parentHandler.owner.DisplayTab.SettleDateInput.Value = DateTime.FromOADate(this.input.Maximum);
                this.parentHandler.owner.DisplayTab.ApplyRangeMode();
            }
        }

        /// <summary>
        /// Each handler looks up the owning form from the chart when it fires and does nothing if
        /// none is found.
        /// </summary>
        private sealed class ChartEventHandlers
        {
            public ctlChart chartControl;

            internal void OnChartDataChanged(object sender, EventArgs e)
            {
                // The chart's title is set as the chart's item label on the owning form.
                MainRibbonForm.FindOwnerForm(this.chartControl)?.SetItemLabel(this.chartControl, WatchlistSettingsPanel.GetChartTitle<ctlChart>(this.chartControl, 587, 'Ȳ'));
            }

            internal void OnChartRefresh(object sender, EventArgs e)
            {
                MainRibbonForm form = MainRibbonForm.FindOwnerForm(this.chartControl);
                if (form == null)
                {
                    return;
                }
                // The control returned by CreateRibbonControl is passed to ApplyRibbonTabs with
                // false.
                form.ApplyRibbonTabs(form.CreateRibbonControl(), false);
            }

            internal void OnChartClosed(object sender, EventArgs e)
            {
                // Calls BindOrderManagers with null and true, and only when an owning form exists.
                MainRibbonForm.FindOwnerForm(this.chartControl)?.BindOrderManagers(null, true);
            }

            /// <summary>
            /// Three guards must pass: a form is found, the first check on it is true, and the
            /// second is false. Only then is SyncChartSeries run synchronously on the form's thread
            /// through Invoke.
            /// </summary>
            internal void OnChartUpdateRequested(object sender, EventArgs e)
            {
                MainRibbonForm.ChartHandlerContext context = new MainRibbonForm.ChartHandlerContext();
                context.ChartState = this;
                context.Owner = MainRibbonForm.FindOwnerForm(this.chartControl);
                if (context.Owner == null)
                {
                    return;
                }
                if (!frmMainImages.Ⴅ<Control>(context.Owner, 880, '͊'))
                {
                    return;
                }
                if (RibbonIcebergStrategy3DAnalysis.Ⴈ<Control>(context.Owner, 959, 963))
                {
                    return;
                }
                ((Control)context.Owner).Invoke(new MethodInvoker(context.SyncChartSeries));
            }

            /// <summary>
            /// The index is forwarded unchanged. A null form fails the is test, so nothing is
            /// shown.
            /// </summary>
            internal void OnChartSelected(object sender, int index)
            {
                RibbonForm ribbonForm = MainRibbonForm.FindOwnerForm(this.chartControl);
                if (ribbonForm is MainRibbonForm)
                {
                    (ribbonForm as MainRibbonForm).ShowIndicatorSearch(ribbonForm as MainRibbonForm, index);
                }
            }
        }

        private sealed partial class ChartHandlerContext
        {
            /// <summary>
            /// Form resolved from the chart when the update request arrived.
            /// </summary>
            public MainRibbonForm Owner;

            /// <summary>
            /// Handler set that created this context, which gives access to its chart.
            /// </summary>
            public MainRibbonForm.ChartEventHandlers ChartState;
        }
    }
}
