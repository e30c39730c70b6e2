/*
 * Copies the display state of a TPO chart onto the ribbon items that control it, so the menus
 * match the chart's current settings. ChartAxisState and AccountPanelItem hold public references
 * to ribbon tabs, bars, buttons, check boxes, combo items and color pickers. UpdateChartMenu reads
 * the chart and its options and sets each held item in turn. Most items are checked for null
 * before use, so a holder filled with only some of its items still works. The method ends by
 * passing the template combo, value input, overlay and mode items to the chart's
 * OnAfterTemplateApplied.
 */
using velroLio;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm
    {
        internal sealed partial class ChartAxisState
        {
            /// <summary>
            /// Ribbon tab, chart bar and button items that this holder keeps for the chart tab.
            /// </summary>
            public DevComponents.DotNetBar.RibbonTabItem RibbonTab;
            public DevComponents.DotNetBar.ButtonItem FirstButton;
            public DevComponents.DotNetBar.ButtonItem ManageOrdersItem;
            public DevComponents.DotNetBar.ButtonItem MicroChartItem;
            public DevComponents.DotNetBar.RibbonBar ChartBar;
            public DevComponents.DotNetBar.ButtonItem FourthButton;
            public DevComponents.DotNetBar.ButtonItem ActiveOrdersItem;
            public DevComponents.DotNetBar.ButtonItem OrdersItem;
            public DevComponents.DotNetBar.ButtonItem CancelledFilterItem;
            public DevComponents.DotNetBar.ButtonItem EighthButton;
            public DevComponents.DotNetBar.ButtonItem LegendItem;
        }

        internal sealed class AccountPanelItem
        {
            /// <summary>
            /// The TPO tab and the items that UpdateChartMenu keeps in step with a chart. Each of
            /// them except TemplateValueInput, OverlayButton and ModeButton is skipped when null.
            /// </summary>
            public DevComponents.DotNetBar.RibbonTabItem TpoTab;
            public DevComponents.DotNetBar.ButtonItem ProfileButton;
            public DevComponents.DotNetBar.ButtonItem RangeButton;
            public DevComponents.DotNetBar.ButtonItem ValueAreaButton;
            public DevComponents.DotNetBar.ComboBoxItem TemplateCombo;
            public beeUI.beeDoubleInput TemplateValueInput;
            public DevComponents.DotNetBar.ButtonItem OverlayButton;
            public DevComponents.DotNetBar.ButtonItem ModeButton;
            public DevComponents.DotNetBar.CheckBoxItem ShowLettersCheck;
            public DevComponents.DotNetBar.CheckBoxItem ShowVolumeCheck;
            public DevComponents.DotNetBar.CheckBoxItem ShowPocCheck;
            public DevComponents.DotNetBar.CheckBoxItem ShowValueAreaCheck;
            public DevComponents.DotNetBar.CheckBoxItem ShowSinglePrintCheck;
            public DevComponents.DotNetBar.CheckBoxItem ShowInitialBalanceCheck;
            public DevComponents.DotNetBar.ColorPickerButton BackgroundColorButton;
            public DevComponents.DotNetBar.ColorPickerButton LetterColorButton;
            public DevComponents.DotNetBar.ColorPickerButton VolumeColorButton;
            public DevComponents.DotNetBar.ColorPickerButton PocColorButton;
            public DevComponents.DotNetBar.ColorPickerButton InitialBalanceColorButton;
            public DevComponents.DotNetBar.ColorPickerButton OpenRangeColorButton;
            /// <summary>
            /// Items for the race and opening-range position. UpdateChartMenu checks
            /// NoRacePositionItem for value 0, RacePositionOneItem for 1 and RacePositionTwoItem
            /// for 2.
            /// </summary>
            public DevComponents.DotNetBar.ButtonItem NoRacePositionItem;
            public DevComponents.DotNetBar.ButtonItem RacePositionOneItem;
            public DevComponents.DotNetBar.ButtonItem RacePositionTwoItem;
            /// <summary>
            /// Items for the volume display. For any pair of Volume and VolumeOverlay values,
            /// exactly one of these three ends up checked.
            /// </summary>
            public DevComponents.DotNetBar.ButtonItem VolumeOffItem;
            public DevComponents.DotNetBar.ButtonItem VolumeItem;
            public DevComponents.DotNetBar.ButtonItem VolumeOverlayOffItem;

            /// <summary>
            /// Returns with nothing changed when chart is null or when the first lookup on it
            /// yields null. Otherwise each present item takes its state from the chart or its
            /// options.
            /// </summary>
            public void UpdateChartMenu(TPOChart chart)
            {
                if (chart == null)
                {
                    return;
                }

                if (frmMain.ႨႨ<TPOChart>(chart, '˧', 701) == null)
                {
                    return;
                }

                if (ProfileButton != null)
                {
                    RibbonOrderManager.Ⴜ<DevComponents.DotNetBar.ButtonItem>(ProfileButton, frmUIPreview.ႭႳ<TPOChart>(chart, 907, 915), 950, 986);
                }

                if (RangeButton != null)
                {
                    RibbonOrderManager.Ⴜ<DevComponents.DotNetBar.ButtonItem>(RangeButton, !frmDataLogin.ႤႠ<TPOChart>(chart, 926, 987), 370, 286);
                }

                if (ValueAreaButton != null)
                {
                    RibbonOrderManager.Ⴜ<DevComponents.DotNetBar.ButtonItem>(ValueAreaButton, frmDataLogin.ႤႠ<TPOChart>(chart, 747, 686), 1020, 912);
                }

                if (TemplateCombo != null)
                {
                    // The combo's index becomes 0 when the check on the chart's options is true
                    // and 1 when it is false, because the result is negated before the
                    // conditional.
                    ResourceLookup.ႰႥ<DevComponents.DotNetBar.ComboBoxItem>(TemplateCombo, !RibbonChart_it.ႷႳ<TPOOptions>(frmMain.ႨႨ<TPOChart>(chart, '˺', 672), 302, 278) ? 1 : 0, 989, 1005);
                }

                if (ShowLettersCheck != null)
                {
                    ctlOptimizationEstimate.ႠႠ<DevComponents.DotNetBar.CheckBoxItem>(ShowLettersCheck, RibbonIcebergIVCompare.Ⴓ<TPOChart>(chart, '˳', 756), 351, 'ŧ');
                }

                if (ShowVolumeCheck != null)
                {
                    ctlOptimizationEstimate.ႠႠ<DevComponents.DotNetBar.CheckBoxItem>(ShowVolumeCheck, frmDataLogin.ႤႠ<TPOChart>(chart, 597, 531), 53, '\r');
                }

                if (ShowPocCheck != null)
                {
                    ctlOptimizationEstimate.ႠႠ<DevComponents.DotNetBar.CheckBoxItem>(ShowPocCheck, brameDor.MethodExtensions.Ⴓ<TPOChart>(chart, 'Â', 'Ä'), 192, 'ø');
                }

                if (ShowValueAreaCheck != null)
                {
                    ctlOptimizationEstimate.ႠႠ<DevComponents.DotNetBar.CheckBoxItem>(ShowValueAreaCheck, frmUIPreview.ႭႳ<TPOChart>(chart, 490, 499), 556, 'Ȕ');
                }

                if (ShowSinglePrintCheck != null)
                {
                    ctlOptimizationEstimate.ႠႠ<DevComponents.DotNetBar.CheckBoxItem>(ShowSinglePrintCheck, SuperGridView.GetRaceFlag<TPOChart>(chart, 654, 733), 12, '4');
                }

                if (ShowInitialBalanceCheck != null)
                {
                    ctlOptimizationEstimate.ႠႠ<DevComponents.DotNetBar.CheckBoxItem>(ShowInitialBalanceCheck, frmUIPreview.ႭႳ<TPOChart>(chart, 653, 663), 765, '˅');
                }

                if (BackgroundColorButton != null)
                {
                    SettingsView.SetSelectedColor<DevComponents.DotNetBar.ColorPickerButton>(BackgroundColorButton, WatchlistSettingsPanel.GetPocColor<TPOOptions>(frmMain.ႨႨ<TPOChart>(chart, 'Ȥ', 638), 446, 447), 523, 604);
                }

                if (LetterColorButton != null)
                {
                    SettingsView.SetSelectedColor<DevComponents.DotNetBar.ColorPickerButton>(LetterColorButton, ctlSidebarBacktest.ႠႠ<TPOOptions>(frmMain.ႨႨ<TPOChart>(chart, 'Ϩ', 946), 'Ο', 988), 855, 768);
                }

                if (VolumeColorButton != null)
                {
                    SettingsView.SetSelectedColor<DevComponents.DotNetBar.ColorPickerButton>(VolumeColorButton, chartStrategy.ႣႷ<TPOOptions>(frmMain.ႨႨ<TPOChart>(chart, 'ď', 341), 204, 128), 871, 816);
                }

                if (PocColorButton != null)
                {
                    PocColorButton.SelectedColor = frmDataLogin.ႤႥ<TPOOptions>(frmMain.ႨႨ<TPOChart>(chart, 'ș', 579), 323, 362);
                }

                if (InitialBalanceColorButton != null)
                {
                    // These two pickers read their colors directly from chart.Options.
                    InitialBalanceColorButton.SelectedColor = chart.Options.InitialBalanceColor;
                }

                if (OpenRangeColorButton != null)
                {
                    OpenRangeColorButton.SelectedColor = chart.Options.OpenRangeColor;
                }

                if (NoRacePositionItem != null)
                {
                    // Each position item is checked only when the enum equals its value. For any
                    // value other than 0, 1 or 2, all three stay unchecked.
                    NoRacePositionItem.Checked = chart.RaceOpeningRangePositions == (RaceAndORPositionEnum)0;
                }

                if (RacePositionTwoItem != null)
                {
                    RacePositionTwoItem.Checked = chart.RaceOpeningRangePositions == (RaceAndORPositionEnum)2;
                }

                if (RacePositionOneItem != null)
                {
                    RacePositionOneItem.Checked = chart.RaceOpeningRangePositions == (RaceAndORPositionEnum)1;
                }

                if (VolumeOffItem != null)
                {
                    // Example: Volume true and VolumeOverlay false leaves VolumeOffItem and
                    // VolumeItem unchecked and checks VolumeOverlayOffItem. Volume false checks
                    // only VolumeOffItem, whatever the overlay flag is.
                    VolumeOffItem.Checked = !chart.Volume;
                }

                if (VolumeItem != null)
                {
                    VolumeItem.Checked = chart.Volume && chart.VolumeOverlay;
                }

                if (VolumeOverlayOffItem != null)
                {
                    VolumeOverlayOffItem.Checked = chart.Volume && !chart.VolumeOverlay;
                }

                // Runs after every item is set. It receives the four items even when some of them
                // are null, since no null check guards this call.
                chart.OnAfterTemplateApplied(TemplateCombo, TemplateValueInput, OverlayButton, ModeButton);
            }
        }
    }
}
