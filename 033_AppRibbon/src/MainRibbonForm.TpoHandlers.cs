/*
 * Event handlers that copy ribbon control state into the form's current TPO chart or watchlist.
 * Each nested class holds public references to its ribbon controls and to the owning
 * MainRibbonForm. Its handlers fetch the target through Owner.GetTpoChart or Owner.GetWatchlist
 * and return early when that yields null. Several handlers keep groups of buttons mutually
 * exclusive and then set the matching chart properties. Owner and the control fields are
 * dereferenced without checks, so they must be assigned before any event fires.
 */
using System;
using DevComponents.DotNetBar;
using velroLio;
using dalmeRel;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        private sealed partial class GroupByWeekHandler
        {
            /// <summary>
            /// One-way switch: once WeekFallbackButton is checked, later calls return early and
            /// change nothing. Otherwise GroupByWeekButton is cleared, the fallback is checked and
            /// chart.GroupByWeek becomes true. With no chart, neither button changes.
            /// </summary>
            internal void OnWeekGroupingChanged(object sender, EventArgs e)
            {
                TPOChart chart = Owner.GetTpoChart();
                if (chart == null)
                    return;

                if (WeekFallbackButton.Checked)
                    return;

                GroupByWeekButton.Checked = false;
                WeekFallbackButton.Checked = true;
                chart.GroupByWeek = true;
            }
        }

        /// <summary>
        /// Price step controls, with the owning form as the source of the chart.
        /// </summary>
        private sealed class PriceStepHandlers
        {
            public ComboBoxItem PriceStepCombo;
            public beeUI.beeDoubleInput PriceStepInput;
            public ButtonItem PriceStepButton;
            public ButtonItem PriceStepToggle;
            public MainRibbonForm Owner;

            /// <summary>
            /// Hands the chart, all four price step controls and two fixed integers to an external
            /// static routine. Every update happens there; this method only supplies the arguments
            /// and skips the call when no chart exists.
            /// </summary>
            internal void OnPriceStepApplied(object sender, EventArgs e)
            {
                TPOChart chart = Owner.GetTpoChart();
                if (chart == null)
                    return;

                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityRealTimeImplied.RaiseAfterTemplateApplied(chart, PriceStepCombo, PriceStepInput, PriceStepButton, PriceStepToggle, 153, 228);
            }

            /// <summary>
            /// Reads PriceStepInput.Value when the event fires; the event arguments are ignored.
            /// </summary>
            internal void OnPriceStepChanged(object sender, EventArgs e)
            {
                Owner.GetTpoChart()?.ChangePriceStep(PriceStepInput.Value);
            }
        }

        /// <summary>
        /// ACT and ACT volume color pickers and on/off checkboxes, each forwarded to the current
        /// chart.
        /// </summary>
        private sealed class ActColorHandlers
        {
            public ColorPickerButton ActColorPicker;
            public ColorPickerButton ActVolumeColorPicker;
            public CheckBoxItem ActCheckBox;
            public CheckBoxItem ActVolumeCheckBox;
            public MainRibbonForm Owner;

            /// <summary>
            /// The null-conditional call makes this a no-op when there is no chart; the picker
            /// keeps its new color anyway.
            /// </summary>
            internal void OnActColorChanged(object sender, EventArgs e)
            {
                Owner.GetTpoChart()?.ChangeACTColor(ActColorPicker.SelectedColor);
            }

            internal void OnActVolumeColorChanged(object sender, EventArgs e)
            {
                Owner.GetTpoChart()?.ChangeACTVolumeColor(ActVolumeColorPicker.SelectedColor);
            }

            /// <summary>
            /// Takes the value from ActCheckBox.Checked rather than from the event arguments, so
            /// the chart follows the checkbox as it stands when the handler runs.
            /// </summary>
            internal void OnActCheckChanged(object sender, CheckBoxChangeEventArgs e)
            {
                TPOChart chart = Owner.GetTpoChart();
                if (chart == null)
                    return;

                chart.ACT = ActCheckBox.Checked;
            }

            internal void OnActVolumeCheckChanged(object sender, CheckBoxChangeEventArgs e)
            {
                TPOChart chart = Owner.GetTpoChart();
                if (chart == null)
                    return;

                chart.ACTVolume = ActVolumeCheckBox.Checked;
            }
        }

        /// <summary>
        /// Colors and toggles for trades area, trades area volume, race and opening range. Also
        /// holds three buttons that act as a single choice of Left, Center or Right placement.
        /// </summary>
        private sealed class TradesAreaHandlers
        {
            public ColorPickerButton TradesColorPicker;
            public ColorPickerButton TradesVolumeColorPicker;
            public CheckBoxItem TradesAreaCheckBox;
            public CheckBoxItem TradesAreaVolumeCheckBox;
            public ColorPickerButton RaceColorPicker;
            public ColorPickerButton OpeningColorPicker;
            public CheckBoxItem RaceCheckBox;
            public CheckBoxItem OpeningRangeCheckBox;
            public ButtonItem PositionsFirstButton;
            public ButtonItem PositionsSecondButton;
            public ButtonItem PositionsThirdButton;
            public MainRibbonForm Owner;

            internal void OnTradesAreaColorChanged(object sender, EventArgs e)
            {
                Owner.GetTpoChart()?.ChangeTradesAreaColor(TradesColorPicker.SelectedColor);
            }

            internal void OnTradesAreaVolumeColorChanged(object sender, EventArgs e)
            {
                Owner.GetTpoChart()?.ChangeTradesAreaVolumeColor(TradesVolumeColorPicker.SelectedColor);
            }

            /// <summary>
            /// With no chart, the checkbox still shows its new state but nothing is applied.
            /// </summary>
            internal void OnTradesAreaChecked(object sender, CheckBoxChangeEventArgs e)
            {
                TPOChart chart = Owner.GetTpoChart();
                if (chart == null)
                    return;

                chart.TradesArea = TradesAreaCheckBox.Checked;
            }

            internal void OnTradesAreaVolumeChecked(object sender, CheckBoxChangeEventArgs e)
            {
                TPOChart chart = Owner.GetTpoChart();
                if (chart == null)
                    return;

                chart.TradesAreaVolume = TradesAreaVolumeCheckBox.Checked;
            }

            internal void OnRaceColorChanged(object sender, EventArgs e)
            {
                Owner.GetTpoChart()?.ChangeRaceColor(RaceColorPicker.SelectedColor);
            }

            internal void OnOpeningColorChanged(object sender, EventArgs e)
            {
                Owner.GetTpoChart()?.ChangeOpeningColor(OpeningColorPicker.SelectedColor);
            }

            internal void OnRaceChecked(object sender, CheckBoxChangeEventArgs e)
            {
                TPOChart chart = Owner.GetTpoChart();
                if (chart == null)
                    return;

                chart.Race = RaceCheckBox.Checked;
            }

            internal void OnOpeningRangeChecked(object sender, CheckBoxChangeEventArgs e)
            {
                TPOChart chart = Owner.GetTpoChart();
                if (chart == null)
                    return;

                chart.OpeningRange = OpeningRangeCheckBox.Checked;
            }

            /// <summary>
            /// The three position handlers check exactly one button and clear the other two, then
            /// set the matching enum value. For example, choosing the second button gives Center.
            /// With no chart, the guard leaves all three buttons unchanged.
            /// </summary>
            internal void OnPositionsModeZeroSelected(object sender, EventArgs e)
            {
                TPOChart chart = Owner.GetTpoChart();
                if (chart == null)
                    return;

                PositionsFirstButton.Checked = true;
                PositionsSecondButton.Checked = false;
                PositionsThirdButton.Checked = false;
                chart.RaceOpeningRangePositions = RaceAndORPositionEnum.Left;
            }

            internal void OnPositionsModeOneSelected(object sender, EventArgs e)
            {
                TPOChart chart = Owner.GetTpoChart();
                if (chart == null)
                    return;

                PositionsFirstButton.Checked = false;
                PositionsSecondButton.Checked = true;
                PositionsThirdButton.Checked = false;
                chart.RaceOpeningRangePositions = RaceAndORPositionEnum.Center;
            }

            internal void OnPositionsModeTwoSelected(object sender, EventArgs e)
            {
                TPOChart chart = Owner.GetTpoChart();
                if (chart == null)
                    return;

                PositionsFirstButton.Checked = false;
                PositionsSecondButton.Checked = false;
                PositionsThirdButton.Checked = true;
                chart.RaceOpeningRangePositions = RaceAndORPositionEnum.Right;
            }
        }

        /// <summary>
        /// Three mutually exclusive volume modes, each shown by one checked button.
        /// VolumeToggleButton means off (Volume false, VolumeOverlay false). VolumeOverlayButton
        /// means both true. VolumeButton means Volume true with VolumeOverlay false.
        /// </summary>
        private sealed class ToolbarMarker
        {
            public ButtonItem VolumeToggleButton;
            public ButtonItem VolumeOverlayButton;
            public ButtonItem VolumeButton;
            public MainRibbonForm Owner;

            /// <summary>
            /// The button flags are updated before the chart, and only when a chart exists. Without
            /// one, the displayed mode stays as it was.
            /// </summary>
            internal void OnVolumeDisabled(object sender, EventArgs e)
            {
                TPOChart chart = Owner.GetTpoChart();
                if (chart == null)
                    return;

                VolumeToggleButton.Checked = true;
                VolumeOverlayButton.Checked = false;
                VolumeButton.Checked = false;
                chart.Volume = false;
                chart.VolumeOverlay = false;
            }

            internal void OnVolumeEnabled(object sender, EventArgs e)
            {
                TPOChart chart = Owner.GetTpoChart();
                if (chart == null)
                    return;

                VolumeToggleButton.Checked = false;
                VolumeOverlayButton.Checked = true;
                VolumeButton.Checked = false;
                chart.Volume = true;
                chart.VolumeOverlay = true;
            }

            /// <summary>
            /// Volume stays on but drawn without overlay. This is the only mode where the two chart
            /// flags differ.
            /// </summary>
            internal void OnVolumeEnabledOverlayOff(object sender, EventArgs e)
            {
                TPOChart chart = Owner.GetTpoChart();
                if (chart == null)
                    return;

                VolumeToggleButton.Checked = false;
                VolumeOverlayButton.Checked = false;
                VolumeButton.Checked = true;
                chart.Volume = true;
                chart.VolumeOverlay = false;
            }
        }

        /// <summary>
        /// Four quick alert buttons whose Tag values are passed to the watchlist.
        /// </summary>
        private sealed class FirstGroupHandlers
        {
            public ButtonItem QuickAlertButtonOne;
            public ButtonItem QuickAlertButtonTwo;
            public ButtonItem QuickAlertButtonThree;
            public ButtonItem QuickAlertButtonFour;
            public MainRibbonForm Owner;

            /// <summary>
            /// Tag is cast with 'as string', so a non-string Tag is passed on as null.
            /// </summary>
            internal void OnQuickAlertOneClicked(object sender, EventArgs e)
            {
                Owner.GetWatchlist()?.AddQuickAlert(QuickAlertButtonOne.Tag as string);
            }

            /// <summary>
            /// Same effect as the null-conditional form used by the other three handlers.
            /// </summary>
            internal void OnQuickAlertTwoClicked(object sender, EventArgs e)
            {
                ctlWatchlist watchlist = Owner.GetWatchlist();
                if (watchlist == null)
                    return;

                watchlist.AddQuickAlert(QuickAlertButtonTwo.Tag as string);
            }

            internal void OnQuickAlertThreeClicked(object sender, EventArgs e)
            {
                Owner.GetWatchlist()?.AddQuickAlert(QuickAlertButtonThree.Tag as string);
            }

            internal void OnQuickAlertFourClicked(object sender, EventArgs e)
            {
                Owner.GetWatchlist()?.AddQuickAlert(QuickAlertButtonFour.Tag as string);
            }
        }

        private sealed class MicroChartHandler
        {
            public ButtonItem MicroChartButton;
            public MainRibbonForm Owner;

            /// <summary>
            /// The button is flipped here rather than relying on its own check state, and the new
            /// value is then pushed to the watchlist. With no watchlist the button is not flipped
            /// at all.
            /// </summary>
            internal void OnMicroChartVisibilityChanged(object sender, EventArgs e)
            {
                ctlWatchlist watchlist = Owner.GetWatchlist();
                if (watchlist == null)
                    return;

                MicroChartButton.Checked = !MicroChartButton.Checked;
                watchlist.MicroChartVisible = MicroChartButton.Checked;
            }
        }

        private sealed class ChartMenuHolder2
        {
            public ButtonItem SessionFilterButton;
            public MainRibbonForm Owner;

            /// <summary>
            /// Unlike MicroChartHandler, this flips the button before checking for a watchlist. The
            /// button therefore changes state even when there is no watchlist to update.
            /// </summary>
            internal void OnSessionFilterChanged(object sender, EventArgs e)
            {
                SessionFilterButton.Checked = !SessionFilterButton.Checked;

                ctlWatchlist watchlist = Owner.GetWatchlist();
                if (watchlist == null)
                    return;

                watchlist.FilterInSession = SessionFilterButton.Checked;
            }
        }

        /// <summary>
        /// One instance per timeframe menu entry. It carries its own periodicity and reaches the
        /// form through Parent, so Parent and Parent.Owner must be set.
        /// </summary>
        private sealed class PeriodicityItemHolder
        {
            public DataFeed.PeriodicityPair Periodicity;
            public ChartMenuHolder2 Parent;

            /// <summary>
            /// Applies both parts of the stored pair, Periodicity and Interval, to the watchlist
            /// via SetAllTimeframe.
            /// </summary>
            internal void OnTimeframeChanged(object sender, EventArgs e)
            {
                Parent.Owner.GetWatchlist()?.SetAllTimeframe(Periodicity.Periodicity, Periodicity.Interval);
            }
        }

        /// <summary>
        /// One instance per entry, identified by WatchlistIndex and reaching the form through
        /// Parent.Owner.
        /// </summary>
        private sealed class IntervalItemHolder
        {
            public int WatchlistIndex;
            public ChartMenuHolder2 Parent;

            /// <summary>
            /// Passes the watchlist, this entry's index and two fixed integers to an external
            /// static routine. The call is skipped when there is no watchlist.
            /// </summary>
            internal void OnWatchlistChanged(object sender, EventArgs e)
            {
                ctlWatchlist watchlist = Parent.Owner.GetWatchlist();
                if (watchlist == null)
                    return;

                brameDor.Resources.Forms.frmMain.SetWatchlistBarsCount(watchlist, WatchlistIndex, 721, 763);
            }
        }

        private sealed partial class FilterHandlers
        {
            /// <summary>
            /// Menu buttons for filtering and the owning form. No handlers using them appear here.
            /// </summary>
            public ButtonItem LegendItem;
            public ButtonItem MenuItemTwo;
            public ButtonItem MenuItemThree;
            public ButtonItem FilledItem;
            public ButtonItem CancelledItem;
            public ButtonItem MenuItemSix;
            public MainRibbonForm Owner;
        }
    }
}
