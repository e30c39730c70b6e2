/*
 * Nested handler objects connect ribbon controls to whichever document control is currently active
 * in the main ribbon form. Each handler holds the ribbon items it reads plus a back reference to
 * the form, and these fields must be set before its methods are wired to events. A typical handler
 * method asks the form for the active chart, scanner, cointegration or price-distribution control
 * and pushes the clicked item's state into it. Most methods return without effect when no matching
 * control is active, but a few toggle their ribbon item first regardless.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DataFeed;
using beeChart;
using lorriTix;
using velroLio;
using garraTra;
using beeUI;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        private sealed partial class ChartTitleHandler
        {
            /// <summary>
            /// Changes the active chart to the current periodicity pair and refreshes the ribbon
            /// text with the chart's new title only when ChangePeriodicity reports success, so a
            /// rejected change leaves the old text in place.
            /// </summary>
            internal void OnChartTitleClick(object sender, EventArgs e)
            {
                var chart = Form.GetChartControl() as ctlChart2;
                if (chart == null) return;
                if (!chart.ChangePeriodicity(CurrentPair.Periodicity, CurrentPair.Interval)) return;
                Form.ApplyItemText(chart, chart.Title);
            }
        }

        /// <summary>
        /// Toggles the crosshair through a static call on the chart type, so it does not depend on
        /// any particular chart being active.
        /// </summary>
        private sealed class ChartSelectionMarker
        {
            public ButtonItem Item;

            internal void OnCrosshairClick(object sender, EventArgs e)
            {
                // The check mark flips before the call, and the new value is what gets passed on;
                // it flips even when no chart is open.
                Item.Checked = !Item.Checked;
                ctlChart2.RibbonSetCrosshairStatus(Item.Checked);
            }
        }

        private sealed class CointegrationMonitorHandler
        {
            public MainRibbonForm Form;
            public ctlCointegrationResult Result;
            public MethodInvoker Invoker;

            /// <summary>
            /// Creates the MethodInvoker on first use and reuses it after that. Invoke runs
            /// RunMonitor synchronously on the form's UI thread, so this may be called from a
            /// background thread.
            /// </summary>
            internal void Refresh2()
            {
                if (Invoker == null)
                    Invoker = new MethodInvoker(RunMonitor);
                Form.Invoke(Invoker);
            }

            internal void RunMonitor()
            {
                var monitor = Result as ctlCointegrationMonitor;
                if (monitor == null) return;
                monitor.StartMonitoring();
                // Monitoring starts for any monitor, but the ribbon state is only synced when this
                // monitor is still the form's active monitor control, so a background document
                // cannot overwrite the ribbon.
                if (Form.GetCointegrationMonitorControl() != monitor) return;
                Form.MonitorCommandHost.ApplyMonitorState(monitor);
            }
        }

        private sealed class FilterMissingDataHandler
        {
            public ButtonItem Item;
            public MainRibbonForm Form;

            internal void OnFilterChecked(object sender, EventArgs e)
            {
                // Flips the check first, even when no result control is active, then applies the
                // new state as the filter flag.
                Item.Checked = !Item.Checked;
                Form.GetCointegrationResultControl()?.FilterPairsWithMissingData(Item.Checked);
            }
        }

        private sealed class ButtonIconResources
        {
            public ctlCointegrationResult Result;
            public MainRibbonForm Form;

            internal void OnResultSelected(object sender, EventArgs e)
            {
                // Finds the form that owns Result and refreshes its ribbon for the control this
                // form currently resolves as active.
                MainRibbonForm.FindOwnerForm(Result)?.UpdateRibbonForControl(Form.ResolveActiveControl(), false);
            }

            /// <summary>
            /// Builds a spread view for the pair and places it in the dock layout. Result must be
            /// set, because its ID is passed to the new view.
            /// </summary>
            internal void HandleViewUpdate(CointegrationPair pair, TCointergationView view, SpreadViewTemplate template, Guid id)
            {
                var owner = MainRibbonForm.GetActiveInstance();
                if (owner == null) return;

                var spreadView = pair.CreateSpreadView(view, template, id, Result.ID) as ctlSpreadViewControl;
                if (spreadView == null) return;

                // There are three cases: an existing dock item with this id receives the view; an
                // unknown non-empty id gets a new document item keyed by the view's own ID; an
                // empty id gets a new document item with Guid.Empty.
                if (id != Guid.Empty)
                {
                    // The lookup goes through this handler's Form, while new items are created on
                    // the active instance returned above.
                    var item = Form.FindDockItemById(id) as beeDockContainerItem;
                    if (item != null)
                    {
                        MainRibbonForm.AttachControlToItem(spreadView, item);
                        return;
                    }
                    owner.CreateDockItem(spreadView, spreadView.Title, DockSide.Document, spreadView.ID);
                    return;
                }

                owner.CreateDockItem(spreadView, spreadView.Title, DockSide.Document, Guid.Empty);
            }
        }

        private sealed class TimeframeHandler
        {
            public PeriodicityPair Periodicity;
            public MainRibbonForm Form;

            internal void OnTimeframeChanged(object sender, EventArgs e)
            {
                // Applies the stored periodicity and interval to every timeframe in the active
                // scanner.
                Form.GetScannerControl()?.SetAllTimeframe(Periodicity.Periodicity, Periodicity.Interval);
            }
        }

        private sealed class ImagesMenuState
        {
            /// <summary>
            /// Index of the scanner view this menu entry selects, captured when the entry is built.
            /// </summary>
            public int Index;
            public MainRibbonForm Form;

            internal void OnScannerRequested(object sender, EventArgs e)
            {
                ctlScanner scanner = Form.GetScannerControl();
                if (scanner == null) return;
                scanner.SelectView(Index);
            }
        }

        private sealed class SplitLettersHandler
        {
            public ButtonItem Item;
            public MainRibbonForm Form;

            internal void OnSplitLettersChanged(object sender, EventArgs e)
            {
                var tpo = Form.GetPriceDistributionControl();
                if (tpo == null) return;
                // Unlike the filter toggle, the check mark only flips when a price-distribution
                // chart exists, so item and chart stay in step.
                Item.Checked = !Item.Checked;
                tpo.SplitLetters = Item.Checked;
            }
        }

        /// <summary>
        /// The two items act as a radio pair. Each method clears the other item, checks its own,
        /// and sets GroupByWeek.
        /// </summary>
        private sealed class GroupByWeekHandler
        {
            public ButtonItem WeekItem;
            public ButtonItem SecondItem;
            public MainRibbonForm Form;

            internal void ApplyGroupingMode(object sender, EventArgs e)
            {
                var tpo = Form.GetPriceDistributionControl();
                if (tpo == null) return;
                // Clicking an item that is already checked is a no-op, so GroupByWeek is not
                // reassigned. Here a WeekItem click results in GroupByWeek = false.
                if (WeekItem.Checked) return;
                SecondItem.Checked = false;
                WeekItem.Checked = true;
                tpo.GroupByWeek = false;
            }

            internal void ToggleWeekGrouping(object sender, EventArgs e)
            {
                var tpo = Form.GetPriceDistributionControl();
                if (tpo == null) return;
                // Mirror of the method above: a SecondItem click checks SecondItem and sets
                // GroupByWeek = true.
                if (SecondItem.Checked) return;
                WeekItem.Checked = false;
                SecondItem.Checked = true;
                tpo.GroupByWeek = true;
            }
        }

        private sealed class PriceStepHandler
        {
            public ComboBoxItem StepBox;
            public beeDoubleInput PriceInput;
            public ButtonItem IncreaseButton;
            public ButtonItem DecreaseButton;
            public MainRibbonForm Form;

            internal void OnApplyStep(object sender, EventArgs e)
            {
                TPOChart tpo = Form.GetPriceDistributionControl();
                if (tpo == null) return;
                // Hands the step combo, price input and increase/decrease buttons to the chart so
                // it can populate and drive them.
                tpo.BindPriceStepControls(StepBox, PriceInput, IncreaseButton, DecreaseButton);
            }

            internal void OnPriceStepChanged(object sender, EventArgs e)
            {
                TPOChart tpo = Form.GetPriceDistributionControl();
                if (tpo == null) return;
                // Sends the numeric input's current Value to the chart as the new price step.
                tpo.ChangePriceStep(PriceInput.Value);
            }
        }

        private sealed class ActColorHandler
        {
            public ColorPickerButton ActColorPicker;
            public ColorPickerButton ActVolumeColorPicker;
            public CheckBoxItem ActCheckBox;
            public CheckBoxItem ActVolumeCheckBox;
            public MainRibbonForm Form;

            internal void OnActColorChanged(object sender, EventArgs e)
            {
                // Color changes are dropped when no price-distribution chart is active; the picker
                // keeps its selection.
                Form.GetPriceDistributionControl()?.ChangeACTColor(ActColorPicker.SelectedColor);
            }

            internal void OnActVolumeColorChanged(object sender, EventArgs e)
            {
                Form.GetPriceDistributionControl()?.ChangeACTVolumeColor(ActVolumeColorPicker.SelectedColor);
            }

            internal void OnActChecked(object sender, CheckBoxChangeEventArgs e)
            {
                var tpo = Form.GetPriceDistributionControl();
                if (tpo == null) return;
                // The flag is read from the stored checkbox, not from the event args, so the
                // handler relies on the field pointing at the item that raised the event.
                tpo.ACT = ActCheckBox.Checked;
            }

            internal void OnActVolumeChecked(object sender, CheckBoxChangeEventArgs e)
            {
                var tpo = Form.GetPriceDistributionControl();
                if (tpo == null) return;
                tpo.ACTVolume = ActVolumeCheckBox.Checked;
            }
        }

        private sealed partial class ChartOpeningRangeHandlers
        {
            /// <summary>
            /// Pickers, checkboxes and buttons for the trades, race and opening overlays; each
            /// method below reads only its own item.
            /// </summary>
            public ColorPickerButton TradesColorPicker;
            public ColorPickerButton TradesVolumeColorPicker;
            public CheckBoxItem TradesCheckBox;
            public CheckBoxItem TradesVolumeCheckBox;
            public ColorPickerButton ColorPicker;
            public ColorPickerButton OpeningColorPicker;
            public CheckBoxItem RaceCheckBox;
            public CheckBoxItem OpeningCheckBox;
            public ButtonItem ShowItem;
            public ButtonItem HideItem;
            public ButtonItem RaceItem;
            public MainRibbonForm Form;

            internal void OnTradesAreaColorChanged(object sender, EventArgs e)
            {
                TPOChart tpo = Form.GetPriceDistributionControl();
                if (tpo == null) return;
                // Copies the trades picker's selected color to the chart's trades area.
                tpo.ChangeTradesAreaColor(TradesColorPicker.SelectedColor);
            }

            internal void OnTradesVolumeColorChanged(object sender, EventArgs e)
            {
                Form.GetPriceDistributionControl()?.ChangeTradesAreaVolumeColor(TradesVolumeColorPicker.SelectedColor);
            }

            /// <summary>
            /// Each overlay flag is copied from its checkbox only while a ralnetec chart
            /// is open. Otherwise the change is simply ignored.
            /// </summary>
            internal void OnTradesAreaChecked(object sender, CheckBoxChangeEventArgs e)
            {
                var tpo = Form.GetPriceDistributionControl();
                if (tpo == null) return;
                tpo.TradesArea = TradesCheckBox.Checked;
            }

            internal void OnTradesVolumeChecked(object sender, CheckBoxChangeEventArgs e)
            {
                var tpo = Form.GetPriceDistributionControl();
                if (tpo == null) return;
                tpo.TradesAreaVolume = TradesVolumeCheckBox.Checked;
            }

            internal void OnRaceColorChanged(object sender, EventArgs e)
            {
                Form.GetPriceDistributionControl()?.ChangeRaceColor(ColorPicker.SelectedColor);
            }

            internal void OnOpeningColorChanged(object sender, EventArgs e)
            {
                Form.GetPriceDistributionControl()?.ChangeOpeningColor(OpeningColorPicker.SelectedColor);
            }

            internal void OnRaceChecked(object sender, CheckBoxChangeEventArgs e)
            {
                var tpo = Form.GetPriceDistributionControl();
                if (tpo == null) return;
                // Same pattern as the other overlay flags: with no active chart the checkbox
                // changes but nothing is applied.
                tpo.Race = RaceCheckBox.Checked;
            }
        }
    }
}
