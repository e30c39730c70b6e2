/*
 * Groups ribbon items of the main form into holder classes with public fields that nothing in
 * these classes sets, and copies state from a control into those items. ChartPanel2 loads the
 * option evaluator's model index, volatility and chart range into its inputs while chart redraw is
 * off, then toggles two pairs of panels from the model combo. AlertSettings shows one of two view
 * buttons and checks one of two grouping buttons from the portfolio control. Any field may be
 * null, and each method skips missing items or returns early.
 */
using System;

using DevComponents.DotNetBar;
using DevComponents.Editors.DateTimeAdv;

using beeUI;

using IxroLio.Portfolio;
using IxroLio.Tools;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        internal sealed class ChartPanel2
        {
            public RibbonTabItem OptionsRibbonTab;
            public ComboBoxItem ModelComboItem;
            public beeDoubleInput VolatilityInput;
            public beeDoubleInput MaxPriceInput;
            public DateTimeInput StartDateInput;
            public DateTimeInput EndDateInput;
            public ButtonItem CalculateButton;
            public ControlContainerItem SettingsItem;
            public ControlContainerItem ChartItem;
            public ControlContainerItem ResultsItem;
            public ControlContainerItem FooterItem;

            ///////////////////////////////////////////////////////
            /// <summary>
            /// This method refresh the values displayed into the Volatility parameters panel
            /// </summary>
            public void BindOptionEvaluatorInputs(ctlOptionEvaluator p)
            {
                //
                if ((null == p))
                    return;
                //
                if (null != CalculateButton)
                    CalculateButton.Text = "Vol: " + p.Volatility.ToString("P2") + "\0";
                //
                p.Chart2D_RedrawEnabled = false;
                //
                if (null != ModelComboItem)
                {
                    // The enum is cast to int, and only values 0 to 3 are copied into the combo;
                    // for example 2 selects the third entry, while 5 leaves the previous selection
                    // unchanged.
                    int parameterType = (int)p.Input.InputParameterType;
                    if (parameterType >= 0 && parameterType <= 3)
                        ModelComboItem.SelectedIndex = parameterType;
                }
                //
                if (null != VolatilityInput)
                    VolatilityInput.Value = Math.Round(p.Input.Volatility, 5);
                // MaxPriceInput shows Maximum rounded to five decimals, so 101.234567 becomes
                // 101.23457. EndDateInput reads the same Maximum below, so the price and the end
                // date come from one value.
                if (null != MaxPriceInput)
                    MaxPriceInput.Value = Math.Round(p.Chart2D_Input.Maximum, 5);
                // FromOADate reads the chart bounds as OLE Automation dates, counting days from
                // its base date with the fraction as time of day. A value outside the range
                // DateTime accepts throws ArgumentException.
                if (null != StartDateInput)
                    StartDateInput.Value = DateTime.FromOADate(p.Chart2D_Input.Minimum);
                if (null != EndDateInput)
                    EndDateInput.Value = DateTime.FromOADate(p.Chart2D_Input.Maximum);
                //
                p.Chart2D_RedrawEnabled = true;
            }

            ///////////////////////////////////////////////////////
            /// <summary>
            /// This method refreshes the current status of the visibility of the panel items
            /// </summary>
            public void UpdateWhatIfRibbon()
            {
                // All six items must exist, because a single null field skips the toggles and the
                // tab refresh.
                if (null == ModelComboItem)
                    return;
                if (null == SettingsItem)
                    return;
                if (null == ChartItem)
                    return;
                if (null == ResultsItem)
                    return;
                if (null == FooterItem)
                    return;
                if (null == OptionsRibbonTab)
                    return;
                //
                if (ModelComboItem.SelectedIndex == 1)
                {
                    // Index 1 hides the settings and chart items and shows results and footer. Any
                    // other index, including -1 for no selection, does the reverse, so the two
                    // pairs are never shown together.
                    SettingsItem.Visible = ChartItem.Visible = false;
                    ResultsItem.Visible = FooterItem.Visible = true;
                }
                else
                {
                    SettingsItem.Visible = ChartItem.Visible = true;
                    ResultsItem.Visible = FooterItem.Visible = false;
                }
                //
                OptionsRibbonTab.Refresh();
            }
        }

        /// <summary>
        /// Mirrors the portfolio control's view mode and grouping period onto the portfolio tab's
        /// buttons. It reads the control only and does not write back.
        /// </summary>
        internal sealed class AlertSettings
        {
            public RibbonTabItem PortfolioRibbonTab;
            public ButtonItem SummaryViewButton;
            public ButtonItem DetailViewButton;
            public ButtonItem GroupByPeriodButton;
            public ButtonItem GroupByDefaultButton;

            ///////////////////////////////////////////////////////
            /// <summary>
            /// This method initializes the view of the grouping period
            /// </summary>
            public void RefreshPortfolioViewRibbon(ctlIxroLioPortfolio p)
            {
                //
                if (null == p)
                    return;
                //
                var o = p.PortfolioView;
                //
                if (null != SummaryViewButton)
                    SummaryViewButton.Visible = ((int)o == 0);
                // View 0 shows only the summary button and view 1 only the detail button. Any
                // other value hides both.
                if (null != DetailViewButton)
                    DetailViewButton.Visible = ((int)o == 1);

                //
                if (null != GroupByPeriodButton)
                    GroupByPeriodButton.Checked = ((int)p.Portfolio.GroupingPeriod == 1);
                // Grouping period 1 checks the period button and 0 checks the default button.
                // Other values clear both checks.
                if (null != GroupByDefaultButton)
                    GroupByDefaultButton.Checked = ((int)p.Portfolio.GroupingPeriod == 0);
            }
        }

        internal sealed partial class AlertRibbonBar
        {
            public RibbonTabItem ToolsRibbonTab;
            public ButtonItem ExportButton;
            public ButtonItem RefreshButton;
        }
    }
}
