/*
 * Nested helper classes of the main ribbon form hold the state that event handlers and deferred UI
 * calls need, each reaching the form through an Owner field its creator assigns. The load and
 * selection handlers choose an action from the evaluator's view mode. The input builder turns the
 * style combo index and the selected data item into an OptionEvaluatorInput with a range, then
 * queues a MaximumUpdater through BeginInvoke to push that range into the chart and the alert
 * view. The load-files scope moves redraws and portfolio binding onto the form's thread with
 * Invoke, skipping the call when either of two checks on the form is true. No shown method checks
 * Owner for null, so it must be set before any handler is wired.
 */
using System;
using System.Windows.Forms;
using galdaLio.Analysis;
using galdaLio.Portfolio;
using brameDor;
using brameDor.Forms;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using IxroLio.Portfolio;
using IxroLio.Tools;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        private sealed partial class EvaluationState
        {
            /// <summary>
            /// Pushes Input into the evaluator's chart first, then copies its range to the alert
            /// view; both numeric boxes get their values rounded to 5 decimal places.
            /// </summary>
            internal void BindInputRanges()
            {
                DataManagerExt.SetChartInput(Evaluator, Input, 'ˋ', 'ʃ');
                frmMainImages.SetDoubleInputValue<DoubleInput>(Handler.Owner.AlertView.ValueInput, ProgressPanel.RoundedRatio(RibbonIcebergStrategyGridAnalysis.GetMinimumValue(Input, 175, 155), 5, 'ǲ', 437), '˜', 'ʬ');
                frmMainImages.SetDoubleInputValue<DoubleInput>(Handler.Owner.AlertView.MaximumInput, ProgressPanel.RoundedRatio(RibbonBroker.GetMaximum(Input, 262, 'Ŏ'), 5, 'ʇ', 704), 'ï', '\u009F');
                // Minimum and Maximum are read as OLE Automation dates, so they must lie in the
                // range DateTime.FromOADate accepts or it throws ArgumentException; the ribbon
                // visibility refresh comes last so it sees every new value.
                Handler.Owner.AlertView.MinimumDateInput.Value = DateTime.FromOADate(Input.Minimum);
                Handler.Owner.AlertView.MaximumDateInput.Value = DateTime.FromOADate(Input.Maximum);
                Handler.Owner.AlertView.RefreshRibbonVisibility();
            }
        }

        private sealed class ButtonItemHolder
        {
            public ButtonItem CrosshairButton;

            public MainRibbonForm Owner;

            /// <summary>
            /// Does nothing unless the form's option evaluator control is a ctlOptionEvaluator.
            /// Otherwise it inverts the button's checked state and reads Checked back, so the
            /// chart's crosshair follows whatever state the button ends up in.
            /// </summary>
            internal void ToggleCrosshair(object sender, EventArgs e)
            {
                UserControl control = Owner.GetOptionEvaluator();
                if (!(control is ctlOptionEvaluator evaluator))
                {
                    return;
                }
                RibbonStockScanner.ApplyButtonCheckState(CrosshairButton, !IcebergStrategyPanel.IsButtonChecked(CrosshairButton, 787, 814), 530, 'ɞ');
                evaluator.Chart2D_HasCrosshair = CrosshairButton.Checked;
            }
        }

        private sealed class SelectionContext
        {
            public MainRibbonForm Owner;

            public ctlOptionEvaluator Evaluator;

            /// <summary>
            /// Applies the ribbon for the active control first. In CHART_2D mode the evaluator
            /// input is only updated; every other view mode gets a full ConfigureEvaluatorInput.
            /// </summary>
            internal void HandleLoad(object sender, EventArgs e)
            {
                Owner.ApplyControlRibbon(Owner.ResolveActiveControl(), true);
                if (RibbonIcebergStrategyGridAnalysis.GetViewMode(Evaluator, 'd', '1') != ctlOptionEvaluator.OptionEvaluatorViewMode.CHART_2D)
                {
                    Owner.ConfigureEvaluatorInput(Evaluator);
                }
                else
                {
                    Owner.UpdateEvaluatorInput(Evaluator);
                }
            }

            /// <summary>
            /// A 2D chart and a 3D chart hand the selection to different form methods; any other
            /// view mode ignores the selection.
            /// </summary>
            internal void HandleSelectionChanged(object sender, DataSelectionItem item)
            {
                ctlOptionEvaluator.OptionEvaluatorViewMode viewMode = RibbonIcebergStrategyGridAnalysis.GetViewMode(Evaluator, 'Ń', 'Ė');
                if (viewMode == ctlOptionEvaluator.OptionEvaluatorViewMode.CHART_2D)
                {
                    Owner.HandleEvaluatorSelection(Evaluator, item);
                }
                else if (viewMode == ctlOptionEvaluator.OptionEvaluatorViewMode.CHART_3D)
                {
                    Owner.DispatchSelectionUpdate(Evaluator, item);
                }
            }
        }

        private sealed class DataSelectionInputBuilder
        {
            public MainRibbonForm Owner;

            public DataSelectionItem Selection;

            public ctlOptionEvaluator Evaluator;

            /// <summary>
            /// The combo index decides which data item can yield an input. When the selection does
            /// not match that index, Input stays null and nothing is queued.
            /// </summary>
            internal void BuildInputs()
            {
                MaximumUpdater updater = new MaximumUpdater();
                updater.Parent = this;
                updater.Input = null;
                // Index 1 and any index other than 0 to 3 share the days-to-expiration input built
                // after the switch. Index 1 needs the DaysToExpiration selection, while the
                // default case needs ExpiryDate.
                bool buildTimeInput = false;
                switch (FormGlobalLayout.GetSelectedIndex(Owner.AlertView.StyleCombo, 591, 613))
                {
                    case 0:
                        if (Selection == DataSelectionItem.Underlying)
                        {
                            OptionEvaluatorInput priceInput = new OptionEvaluatorInput();
                            IcebergStrategyPanel.SetInputParameter(priceInput, InputParameterType.UnderlyingPrice, 680, 726);
                            // The underlying range spans 10% below to 10% above the current
                            // underlying price, rounded to 5 places; a price of 100 gives 90 to
                            // 110.
                            frmCalcoliRapidiCommissioni.SetMinimum(priceInput, ProgressPanel.RoundedRatio(RibbonTPO.GetUnderlyingPrice(RibbonIcebergStrategyFinderResults.GetOptionCalc(Evaluator, 253, 185), 366, 'ň') * 0.9, 5, '\'', 96), 989, 954);
                            ComponentHelpers.SetMaximum(priceInput, ProgressPanel.RoundedRatio(RibbonTPO.GetUnderlyingPrice(RibbonIcebergStrategyFinderResults.GetOptionCalc(Evaluator, 548, 608), 981, 'ϳ') * 1.1, 5, '²', 245), 145, 154);
                            updater.Input = priceInput;
                        }
                        break;
                    case 1:
                        buildTimeInput = Selection == DataSelectionItem.DaysToExpiration;
                        break;
                    case 2:
                        if (Selection == DataSelectionItem.Volatility)
                        {
                            OptionEvaluatorInput volatilityInput = new OptionEvaluatorInput();
                            IcebergStrategyPanel.SetInputParameter(volatilityInput, InputParameterType.Volatility, 170, 212);
                            // The minimum comes from GetVolatility while the maximum reads
                            // Evaluator.Volatility directly, both rounded to 3 places; a
                            // volatility of 0.30 gives a maximum of 0.45.
                            volatilityInput.Minimum = ProgressPanel.RoundedRatio(ProgressPanel.GetVolatility(Evaluator, '\u0358', 867) * 0.5, 3, 'Í', 138);
                            volatilityInput.Maximum = Math.Round(Evaluator.Volatility * 1.5, 3);
                            updater.Input = volatilityInput;
                        }
                        break;
                    case 3:
                        if (Selection == DataSelectionItem.RiskFreeRate)
                        {
                            // The risk-free range is half to one and a half times the current
                            // rate, rounded to 2 places; a rate of 0.04 gives 0.02 to 0.06.
                            updater.Input = new OptionEvaluatorInput
                            {
                                InputParameter = InputParameterType.RiskFreeRate,
                                Minimum = Math.Round(Evaluator.RiskFreeRate * 0.5, 2),
                                Maximum = Math.Round(Evaluator.RiskFreeRate * 1.5, 2)
                            };
                        }
                        break;
                    default:
                        buildTimeInput = Selection == DataSelectionItem.ExpiryDate;
                        break;
                }
                if (buildTimeInput)
                {
                    OptionEvaluatorInput timeInput = new OptionEvaluatorInput();
                    IcebergStrategyPanel.SetInputParameter(timeInput, InputParameterType.DaysToExpiration, 142, 240);
                    // The time range always starts at zero days; its maximum is the rounded-up
                    // value derived from the evaluator's analysis date.
                    frmCalcoliRapidiCommissioni.SetMinimum(timeInput, 0d, 777, 878);
                    ComponentHelpers.SetMaximum(timeInput, RibbonChart.RoundUpValue(ctlSidebarStrategy.GetAnalysisDate(Evaluator, 'ͱ', '̘'), '\'', 56), 244, 255);
                    updater.Input = timeInput;
                }
                if (updater.Input != null)
                {
                    // BeginInvoke posts the update to the form's message queue, so it runs after
                    // this handler returns. The updater then reads Evaluator and Owner through
                    // Parent at that later time.
                    Owner.BeginInvoke(new MethodInvoker(updater.UpdateMaximum));
                }
            }
        }

        private sealed class MaximumUpdater
        {
            public OptionEvaluatorInput Input;

            public DataSelectionInputBuilder Parent;

            /// <summary>
            /// Runs only with a non-null Input, because BuildInputs queues it only then. The value
            /// box takes the input's minimum, while the maximum box is set straight from
            /// Input.Maximum without the 5-place rounding that BindInputRanges applies.
            /// </summary>
            internal void UpdateMaximum()
            {
                DataManagerExt.SetChartInput(Parent.Evaluator, Input, '\u0349', '\u0301');
                frmMainImages.SetDoubleInputValue<DoubleInput>(Parent.Owner.AlertView.ValueInput, RibbonIcebergStrategyGridAnalysis.GetMinimumValue(Input, 252, 200), ']', '-');
                ((DoubleInput)Parent.Owner.AlertView.MaximumInput).Value = Input.Maximum;
            }
        }

        private sealed class MenuItemContext
        {
            public int PortfolioColumn;

            public MainRibbonForm Owner;

            /// <summary>
            /// Returns quietly when the form has no portfolio control; otherwise the stored column
            /// index is applied to that portfolio's chart axis setting.
            /// </summary>
            internal void OnPortfolioChanged(object sender, EventArgs e)
            {
                ctlIxroLioPortfolio portfolio = Owner.GetPortfolio();
                if (portfolio == null)
                {
                    return;
                }
                RibbonTPOImages.ApplyChartsXAxisExtension(portfolio, PortfolioColumn, 299, 289);
            }
        }

        private sealed class ExtraGroupState
        {
            public MainRibbonForm Owner;

            public string Symbol;

            internal void ApplySymbol()
            {
                Owner.ShowOpenDialog(Symbol);
            }
        }

        private sealed partial class LoadFilesScope
        {
            public MainRibbonForm Owner;

            public Action BeforeLoad;

            public Action<PortfolioData> OnPortfolioLoaded;

            public Action AfterLoad;

            /// <summary>
            /// Created on the first InvokeRedrawControl call and reused for every later Invoke, so
            /// repeated redraws allocate no new delegate.
            /// </summary>
            public MethodInvoker UpdateInvoker;

            /// <summary>
            /// Cached in the same way for InvokeRedrawWithCursor.
            /// </summary>
            public MethodInvoker InvokeUpdate;

            public EventHandler<string> SymbolHandler;

            public EventHandler<PortfolioData> PortfolioHandler;

            public string[] Files;

            internal void ApplySymbols()
            {
                Owner.LoadPortfolioFiles(Files);
            }

            /// <summary>
            /// Returns without redrawing when either check on Owner is true. Otherwise Invoke runs
            /// RedrawControl on the form's thread and blocks the caller until it finishes.
            /// </summary>
            internal void InvokeRedrawControl()
            {
                if (global::App.Ribbon.SettingsPanel.IsControlLive<Control>(Owner, 'ɼ', 597) || TradingSettingsPanel.IsControlReady<Control>(Owner, 412, 390))
                {
                    return;
                }
                if (UpdateInvoker == null)
                {
                    UpdateInvoker = new MethodInvoker(RedrawControl);
                }
                Owner.Invoke(UpdateInvoker);
            }

            /// <summary>
            /// The cursor is set before painting. Update forces the invalidated area to repaint at
            /// once instead of waiting for the message loop, so the new cursor and the fresh paint
            /// show together.
            /// </summary>
            internal void RedrawControl()
            {
                ThemeSelectorControl.SetCursor<Control, Cursor>(Owner, frmStrategySettings.GetWaitCursor(486, 440), 788, 831);
                Owner.Invalidate();
                Owner.Update();
            }

            /// <summary>
            /// Follows the same guard-and-invoke pattern as InvokeRedrawControl, but with its own
            /// cached delegate and the cursor chosen in RedrawWithCursor.
            /// </summary>
            internal void InvokeRedrawWithCursor()
            {
                if (global::App.Ribbon.SettingsPanel.IsControlLive<Control>(Owner, 'ʫ', 642) || TradingSettingsPanel.IsControlReady<Control>(Owner, 976, 970))
                {
                    return;
                }
                if (InvokeUpdate == null)
                {
                    InvokeUpdate = new MethodInvoker(RedrawWithCursor);
                }
                Owner.Invoke(InvokeUpdate);
            }

            internal void RedrawWithCursor()
            {
                ThemeSelectorControl.SetCursor<Control, Cursor>(Owner, MainWindowWorkspace.GetCursor('Í', 169), 920, 947);
                Owner.Invalidate();
                Owner.Update();
            }

            /// <summary>
            /// The binder captures this scope and the portfolio before the guard. If either check
            /// on Owner is true, binding is skipped; otherwise Invoke runs it synchronously on the
            /// form's thread.
            /// </summary>
            internal void ApplyPortfolio(PortfolioData portfolio)
            {
                PortfolioControlBinder binder = new PortfolioControlBinder();
                binder.Context = this;
                binder.Portfolio = portfolio;
                if (global::App.Ribbon.SettingsPanel.IsControlLive<Control>(Owner, 'ŉ', 352) || TradingSettingsPanel.IsControlReady<Control>(Owner, 507, 481))
                {
                    return;
                }
                Owner.Invoke(new MethodInvoker(binder.BindPortfolioControl));
            }

            internal void OnSymbolSelected(object sender, string fileName)
            {
                // Wraps the single file name in a one-element array, so one selected file goes
                // through the same loading path as the Files batch in ApplySymbols.
                Owner.LoadPortfolioFiles(new string[] { fileName });
            }

            internal void OnPortfolioSelected(object sender, PortfolioData portfolio)
            {
                Owner.AddPortfolioPanel(portfolio);
            }
        }
    }
}
