/*
 * Routes ribbon actions to the current chart, scanner or a spread view. Each small holder class
 * keeps references to the ribbon controls it reads and to its owning form. Its handlers fetch the
 * target through that form when the event fires, and do nothing when no target exists. Chart
 * handlers read a checkbox, color picker, button or input and push that state onto the TPOChart;
 * for button groups they first set the Checked state of the group's buttons. ShowCointegrationView
 * builds a spread view control and either attaches it to an existing dock item or opens a new dock
 * container.
 */
using System;
using DevComponents.DotNetBar;
using lorriTix;
using velroLio;
using beeUI;
using DataFeed;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        private sealed partial class CointegrationSignalHandlers
        {
            /// <summary>
            /// Builds a spread view for the pair and places it in the dock layout. The method
            /// returns without effect when no MainRibbonForm instance is found or when
            /// CreateSpreadView yields anything other than a ctlSpreadViewControl. Otherwise there
            /// are three outcomes: a new container keyed by Guid.Empty, reuse of an existing
            /// beeDockContainerItem found by viewId, or a new container keyed by control.ID.
            /// </summary>
            internal void ShowCointegrationView(CointegrationPair pair, TCointergationView view, SpreadViewTemplate template, Guid viewId)
            {
                // The as cast makes a missing instance and an instance of another type look the
                // same, and both end the method. New containers are created through this found
                // form, while the dock lookup below goes through Owner.
                MainRibbonForm form = MainRibbonForm.FindInstance() as MainRibbonForm;
                if ((object)form == null)
                {
                    return;
                }
                // The pattern match both tests the type and binds control, so a null or
                // differently typed result ends the method with nothing docked.
                if (!(brameDor.Forms.FrmNotifyFeatureTriggerLevels.CreateSpreadView<SpreadViewTemplate, CointegrationPair>(pair, view, template, viewId, Cointegration.ID, 'ˠ', 655) is ctlSpreadViewControl control))
                {
                    return;
                }
                // When AreDifferent returns false for viewId against Guid.Empty, the view goes
                // into a fresh container titled with control.Title and keyed by Guid.Empty, and
                // the lookup below is skipped.
                if (!brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.AreDifferent(viewId, Guid.Empty, 83, 5))
                {
                    form.CreateDockContainer(control, control.Title, ChartDisplayMode.Spread, Guid.Empty);
                    return;
                }
                // Only a beeDockContainerItem is reused. A null result or any other
                // DockContainerItem subtype falls through to creating a new container.
                DockContainerItem dockItem = Owner.FindDockItemById(viewId);
                if (dockItem is beeDockContainerItem existingItem)
                {
                    MainRibbonForm.AttachControlToContainer(control, existingItem);
                    return;
                }
                // The fallback container takes its title from GetTitle instead of control.Title.
                // It is keyed by control.ID rather than by Guid.Empty as in the first branch.
                form.CreateDockContainer(control, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.GetTitle<ctlSpreadViewControl>(control, 'Ζ', 966), ChartDisplayMode.Spread, control.ID);
            }
        }

        /// <summary>
        /// Binds one periodicity to a timeframe event. Owner is a public field with no check, so it
        /// must be set before the handler fires or the call on it throws a NullReferenceException.
        /// </summary>
        private sealed class PeriodicityHandler
        {
            /// <summary>
            /// Read each time the event fires, so a change to this field affects the next timeframe
            /// change.
            /// </summary>
            public PeriodicityPair Periodicity;
            public MainRibbonForm Owner;
            internal void OnTimeframeChanged(object sender, System.EventArgs e)
            {
                // The ?. operator skips the whole call, including the GetPeriodicity call and the
                // Interval read, when GetScanner returns null. Otherwise the scanner receives the
                // GetPeriodicity result together with Periodicity.Interval.
                Owner.GetScanner()?.SetAllTimeframe(brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.GetPeriodicity<PeriodicityPair>(Periodicity, 419, 438), Periodicity.Interval);
            }
        }

        /// <summary>
        /// Holds a scanner index that OnScannerRequested hands to the current scanner. The index is
        /// passed as stored, with no range check here.
        /// </summary>
        private sealed class DataFeedRegistry
        {
            public int ScannerIndex;
            public MainRibbonForm Owner;
            internal void OnScannerRequested(object sender, System.EventArgs e)
            {
                garraTra.ctlScanner scanner = Owner.GetScanner();
                if ((object)scanner == null)
                {
                    return;
                }
                // The scanner and the index both go to ApplyScannerIndex; this handler does
                // nothing further with either.
                brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ApplyScannerIndex<garraTra.ctlScanner>(scanner, ScannerIndex, 622, 523);
            }
        }

        /// <summary>
        /// Keeps the split-letters button so its handler can flip it and mirror it onto the chart.
        /// </summary>
        private sealed class ChartButtonsHolder
        {
            public DevComponents.DotNetBar.ButtonItem SplitLettersButton;
            public MainRibbonForm Owner;
            internal void OnSplitLettersToggled(object sender, System.EventArgs e)
            {
                TPOChart chart = Owner.GetTpoChart();
                if ((object)chart == null)
                {
                    return;
                }
                // Flips the button by passing the negation of its IsChecked result to SetChecked.
                // For example, a checked button gives true, so SetChecked receives false.
                brameDor.Resources.Forms.Ribbon.RibbonOrderManager.SetChecked<DevComponents.DotNetBar.ButtonItem>(SplitLettersButton, !brameDor.MethodExtensions.IsChecked<DevComponents.DotNetBar.ButtonItem>(SplitLettersButton, 146, 'à'), 88, 52);
                // The chart copies the button's Checked state after the flip, so it follows
                // whatever state the button ends in rather than a separately computed flag.
                chart.SplitLetters = SplitLettersButton.Checked;
            }
        }

        /// <summary>
        /// Handles a week and daily button pair. The two handlers are not symmetric, so check both
        /// before changing either.
        /// </summary>
        private sealed class BacktestItemsHolder
        {
            public DevComponents.DotNetBar.ButtonItem WeekGroupButton;
            public DevComponents.DotNetBar.ButtonItem DailyGroupButton;
            public MainRibbonForm Owner;
            internal void OnGroupByWeekOff(object sender, System.EventArgs e)
            {
                TPOChart chart = Owner.GetTpoChart();
                if ((object)chart == null)
                {
                    return;
                }
                // If WeekGroupButton is not checked, the daily button is cleared through
                // SetChecked and the week button is checked directly. If it was already checked,
                // both buttons stay as they are.
                if (!brameDor.MethodExtensions.IsChecked<DevComponents.DotNetBar.ButtonItem>(WeekGroupButton, 526, 'ɼ'))
                {
                    brameDor.Resources.Forms.Ribbon.RibbonOrderManager.SetChecked<DevComponents.DotNetBar.ButtonItem>(DailyGroupButton, false, 494, 386);
                    WeekGroupButton.Checked = true;
                }
                // Runs whenever a chart exists, whatever branch was taken above, so GroupByWeek
                // ends false on every call that reaches here.
                chart.GroupByWeek = false;
            }
            internal void OnGroupByWeekOn(object sender, System.EventArgs e)
            {
                TPOChart chart = Owner.GetTpoChart();
                if ((object)chart == null)
                {
                    return;
                }
                // Everything here, including the chart change, happens only when DailyGroupButton
                // is not yet checked. A repeat click while it is checked leaves both buttons and
                // chart.GroupByWeek untouched.
                if (!brameDor.MethodExtensions.IsChecked<DevComponents.DotNetBar.ButtonItem>(DailyGroupButton, 263, 'ŵ'))
                {
                    brameDor.Resources.Forms.Ribbon.RibbonOrderManager.SetChecked<DevComponents.DotNetBar.ButtonItem>(WeekGroupButton, false, 506, 406);
                    DailyGroupButton.Checked = true;
                    chart.GroupByWeek = true;
                }
            }
        }

        /// <summary>
        /// Holds the price-step combo box, numeric input and the two step buttons so both handlers
        /// can reach them.
        /// </summary>
        private sealed class OptionsItemsHolder
        {
            public DevComponents.DotNetBar.ComboBoxItem PriceStepBox;
            public beeUI.beeDoubleInput PriceStepInput;
            public DevComponents.DotNetBar.ButtonItem StepUpButton;
            public DevComponents.DotNetBar.ButtonItem StepDownButton;
            public MainRibbonForm Owner;
            internal void OnPriceStepApplied(object sender, System.EventArgs e)
            {
                TPOChart chart = Owner.GetTpoChart();
                if ((object)chart == null)
                {
                    return;
                }
                // The chart and all four controls go to InvokeAfterTemplateApplied in a single
                // call; this handler reads none of them itself.
                LanguageSelectorControl.InvokeAfterTemplateApplied<beeUI.beeDoubleInput, DevComponents.DotNetBar.ButtonItem, TPOChart, DevComponents.DotNetBar.ButtonItem, DevComponents.DotNetBar.ComboBoxItem>(chart, PriceStepBox, PriceStepInput, StepUpButton, StepDownButton, 611, 520);
            }
            internal void OnPriceStepChanged(object sender, System.EventArgs e)
            {
                TPOChart chart = Owner.GetTpoChart();
                if ((object)chart == null)
                {
                    return;
                }
                // The input is read when the event fires, and the value passes straight to
                // ChangePriceStep with no range check here.
                chart.ChangePriceStep(brameDor.Resources.Forms.frmOldFileFormatNotification.GetValue<DevComponents.Editors.DoubleInput>(PriceStepInput, 'ţ', 291));
            }
        }

        /// <summary>
        /// Holds the ACT color pickers and checkboxes. The color handlers use ?. and the toggle
        /// handlers use an explicit null check, and in both cases the chart is left alone when
        /// there is none.
        /// </summary>
        private sealed class ActColorHandler
        {
            public DevComponents.DotNetBar.ColorPickerButton ActColorPicker;
            public DevComponents.DotNetBar.ColorPickerButton ActVolumeColorPicker;
            public DevComponents.DotNetBar.CheckBoxItem ActCheckBox;
            public DevComponents.DotNetBar.CheckBoxItem ActVolumeCheckBox;
            public MainRibbonForm Owner;
            internal void OnActColorChanged(object sender, System.EventArgs e)
            {
                // Because of ?., GetSelectedColor is never evaluated when GetTpoChart returns
                // null, so the picker is not read at all in that case.
                Owner.GetTpoChart()?.ChangeACTColor(WelcomeView.GetSelectedColor<DevComponents.DotNetBar.ColorPickerButton>(ActColorPicker, 183, 198));
            }
            internal void OnActVolumeColorChanged(object sender, System.EventArgs e)
            {
                Owner.GetTpoChart()?.ChangeACTVolumeColor(WelcomeView.GetSelectedColor<DevComponents.DotNetBar.ColorPickerButton>(ActVolumeColorPicker, 466, 419));
            }
            internal void OnActToggled(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
            {
                TPOChart chart = Owner.GetTpoChart();
                if ((object)chart == null)
                {
                    return;
                }
                // The flag is read from ActCheckBox through GetChecked rather than from the event
                // args, so the chart takes the box's state at the moment the handler runs.
                chart.ACT = brameDor.Resources.UserControls.Sidebar.chartBacktest.GetChecked<DevComponents.DotNetBar.CheckBoxItem>(ActCheckBox, 'ǁ', 397);
            }
            internal void OnActVolumeToggled(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
            {
                TPOChart chart = Owner.GetTpoChart();
                if ((object)chart == null)
                {
                    return;
                }
                // Reads the volume checkbox the same way, so ACT and ACTVolume are set
                // independently of each other.
                chart.ACTVolume = brameDor.Resources.UserControls.Sidebar.chartBacktest.GetChecked<DevComponents.DotNetBar.CheckBoxItem>(ActVolumeCheckBox, 'w', 59);
            }
        }

        /// <summary>
        /// Gathers the trades-area, race and opening-range pickers and checkboxes plus three
        /// position buttons. Each handler changes one chart property or one position setting.
        /// </summary>
        private sealed class ColorPickerItemsHolder
        {
            public DevComponents.DotNetBar.ColorPickerButton TradesAreaColorPicker;
            public DevComponents.DotNetBar.ColorPickerButton TradesAreaVolumeColorPicker;
            public DevComponents.DotNetBar.CheckBoxItem TradesAreaCheckBox;
            public DevComponents.DotNetBar.CheckBoxItem TradesAreaVolumeCheckBox;
            public DevComponents.DotNetBar.ColorPickerButton RaceColorPicker;
            public DevComponents.DotNetBar.ColorPickerButton OpeningColorPicker;
            public DevComponents.DotNetBar.CheckBoxItem RaceCheckBox;
            public DevComponents.DotNetBar.CheckBoxItem OpeningRangeCheckBox;
            public DevComponents.DotNetBar.ButtonItem FirstPositionButton;
            public DevComponents.DotNetBar.ButtonItem SecondPositionButton;
            public DevComponents.DotNetBar.ButtonItem ThirdPositionButton;
            public MainRibbonForm Owner;
            internal void OnTradesAreaColorChanged(object sender, System.EventArgs e)
            {
                // As with the other ?. calls, the picker is not read when no chart is open.
                Owner.GetTpoChart()?.ChangeTradesAreaColor(WelcomeView.GetSelectedColor<DevComponents.DotNetBar.ColorPickerButton>(TradesAreaColorPicker, 620, 541));
            }
            internal void OnTradesAreaVolumeColorChanged(object sender, System.EventArgs e)
            {
                Owner.GetTpoChart()?.ChangeTradesAreaVolumeColor(WelcomeView.GetSelectedColor<DevComponents.DotNetBar.ColorPickerButton>(TradesAreaVolumeColorPicker, 275, 354));
            }
            internal void OnTradesAreaToggled(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
            {
                TPOChart chart = Owner.GetTpoChart();
                if ((object)chart == null)
                {
                    return;
                }
                // Read from the checkbox field, not from the event args, in the same way as the
                // other toggle handlers.
                chart.TradesArea = brameDor.Resources.UserControls.Sidebar.chartBacktest.GetChecked<DevComponents.DotNetBar.CheckBoxItem>(TradesAreaCheckBox, 'ū', 295);
            }
            internal void OnTradesAreaVolumeToggled(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
            {
                TPOChart chart = Owner.GetTpoChart();
                if ((object)chart == null)
                {
                    return;
                }
                chart.TradesAreaVolume = brameDor.Resources.UserControls.Sidebar.chartBacktest.GetChecked<DevComponents.DotNetBar.CheckBoxItem>(TradesAreaVolumeCheckBox, 'ư', 508);
            }
            internal void OnRaceColorChanged(object sender, System.EventArgs e)
            {
                Owner.GetTpoChart()?.ChangeRaceColor(WelcomeView.GetSelectedColor<DevComponents.DotNetBar.ColorPickerButton>(RaceColorPicker, 463, 446));
            }
            internal void OnOpeningColorChanged(object sender, System.EventArgs e)
            {
                TPOChart chart = Owner.GetTpoChart();
                if ((object)chart == null)
                {
                    return;
                }
                // Has the same effect as the ?. form used by the neighbouring color handlers: with
                // no chart, the picker is not read.
                chart.ChangeOpeningColor(WelcomeView.GetSelectedColor<DevComponents.DotNetBar.ColorPickerButton>(OpeningColorPicker, 843, 826));
            }
            internal void OnRaceToggled(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
            {
                TPOChart chart = Owner.GetTpoChart();
                if ((object)chart == null)
                {
                    return;
                }
                chart.Race = brameDor.Resources.UserControls.Sidebar.chartBacktest.GetChecked<DevComponents.DotNetBar.CheckBoxItem>(RaceCheckBox, 'Ǿ', 434);
            }
            internal void OnOpeningRangeToggled(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
            {
                TPOChart chart = Owner.GetTpoChart();
                if ((object)chart == null)
                {
                    return;
                }
                chart.OpeningRange = brameDor.Resources.UserControls.Sidebar.chartBacktest.GetChecked<DevComponents.DotNetBar.CheckBoxItem>(OpeningRangeCheckBox, 'Ɛ', 476);
            }
            /// <summary>
            /// The three position handlers act as a radio group. The chosen slot's button gets true
            /// and the other two get false, then RaceOpeningRangePositions is set to match.
            /// </summary>
            internal void OnRaceOpeningPositionFirst(object sender, System.EventArgs e)
            {
                TPOChart chart = Owner.GetTpoChart();
                if ((object)chart == null)
                {
                    return;
                }
                brameDor.Resources.Forms.Ribbon.RibbonOrderManager.SetChecked<DevComponents.DotNetBar.ButtonItem>(FirstPositionButton, true, 46, 66);
                brameDor.Resources.Forms.Ribbon.RibbonOrderManager.SetChecked<DevComponents.DotNetBar.ButtonItem>(SecondPositionButton, false, 392, 484);
                // The third button is set through its Checked property directly, while the first
                // two go through SetChecked.
                ThirdPositionButton.Checked = false;
                chart.RaceOpeningRangePositions = RaceAndORPositionEnum.First;
            }
            internal void OnRaceOpeningPositionSecond(object sender, System.EventArgs e)
            {
                TPOChart chart = Owner.GetTpoChart();
                if ((object)chart == null)
                {
                    return;
                }
                brameDor.Resources.Forms.Ribbon.RibbonOrderManager.SetChecked<DevComponents.DotNetBar.ButtonItem>(FirstPositionButton, false, 988, 944);
                brameDor.Resources.Forms.Ribbon.RibbonOrderManager.SetChecked<DevComponents.DotNetBar.ButtonItem>(SecondPositionButton, true, 25, 117);
                ThirdPositionButton.Checked = false;
                // For example, choosing Second gives First false, Second true, Third false, and
                // the positions value Second.
                chart.RaceOpeningRangePositions = RaceAndORPositionEnum.Second;
            }
            internal void OnRaceOpeningPositionThird(object sender, System.EventArgs e)
            {
                TPOChart chart = Owner.GetTpoChart();
                if ((object)chart == null)
                {
                    return;
                }
                brameDor.Resources.Forms.Ribbon.RibbonOrderManager.SetChecked<DevComponents.DotNetBar.ButtonItem>(FirstPositionButton, false, 254, 146);
                brameDor.Resources.Forms.Ribbon.RibbonOrderManager.SetChecked<DevComponents.DotNetBar.ButtonItem>(SecondPositionButton, false, 205, 161);
                ThirdPositionButton.Checked = true;
                chart.RaceOpeningRangePositions = RaceAndORPositionEnum.Third;
            }
        }

        private sealed partial class ChartPanelItemsHolder
        {
            /// <summary>
            /// The buttons of the display-mode group. This holder reaches the form through Host
            /// rather than Owner.
            /// </summary>
            public DevComponents.DotNetBar.ButtonItem TpoButton;
            public DevComponents.DotNetBar.ButtonItem OverlayButton;
            public DevComponents.DotNetBar.ButtonItem VolumeButton;
            public MainRibbonForm Host;
            /// <summary>
            /// Moves the chart to the plain view: TpoButton gets true, OverlayButton and
            /// VolumeButton get false, and both volume flags on the chart are turned off.
            /// </summary>
            internal void OnVolumeToggled(object sender, System.EventArgs e)
            {
                TPOChart chart = Host.GetTpoChart();
                if ((object)chart == null)
                {
                    return;
                }
                brameDor.Resources.Forms.Ribbon.RibbonOrderManager.SetChecked<DevComponents.DotNetBar.ButtonItem>(TpoButton, true, 745, 645);
                brameDor.Resources.Forms.Ribbon.RibbonOrderManager.SetChecked<DevComponents.DotNetBar.ButtonItem>(OverlayButton, false, 956, 976);
                brameDor.Resources.Forms.Ribbon.RibbonOrderManager.SetChecked<DevComponents.DotNetBar.ButtonItem>(VolumeButton, false, 756, 664);
                chart.Volume = false;
                chart.VolumeOverlay = false;
            }
            /// <summary>
            /// TpoButton gets false, OverlayButton true and VolumeButton false, and both Volume and
            /// VolumeOverlay on the chart are turned on. Neither handler here passes true for
            /// VolumeButton.
            /// </summary>
            internal void OnVolumeOverlayToggled(object sender, System.EventArgs e)
            {
                TPOChart chart = Host.GetTpoChart();
                if ((object)chart == null)
                {
                    return;
                }
                brameDor.Resources.Forms.Ribbon.RibbonOrderManager.SetChecked<DevComponents.DotNetBar.ButtonItem>(TpoButton, false, 919, 1019);
                brameDor.Resources.Forms.Ribbon.RibbonOrderManager.SetChecked<DevComponents.DotNetBar.ButtonItem>(OverlayButton, true, 406, 506);
                brameDor.Resources.Forms.Ribbon.RibbonOrderManager.SetChecked<DevComponents.DotNetBar.ButtonItem>(VolumeButton, false, 709, 681);
                chart.Volume = true;
                chart.VolumeOverlay = true;
            }
        }
    }
}
