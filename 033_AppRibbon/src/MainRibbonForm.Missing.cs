using System;
using System.Globalization;
using System.Windows.Forms;
using galdaLio.Strategies;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using brameDor.Resources.UserControls.Sidebar;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using IxroLio.Chain.Controls;
using IxroLio.Strategy.Controls;
using IxroLio.UI;

namespace App.Ribbon
{
    // Members the start's code calls and no file holds, written from their callers and twins (named beside each).
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// The scanner's OnEnableDisableControls handler (MainForm.Constructor.cs wires it through ChartHandlers.SetChartActive): the
        /// scanner tab follows the scanner's controls, as its twin SetPreviewItemsEnabled (MainRibbonForm.63.2.cs) sets its
        /// tab; here the start's scanner tab ChartPanel2.ScannerTab (MainRibbonForm_.cs sets it).
        /// </summary>
        internal void ApplyChartState(object sender, bool enabled)
        {
            if (ChartPanel2.ScannerTab != null)
            {
                ChartPanel2.ScannerTab.Enabled = enabled;
            }
        }

        /// <summary>
        /// The welcome page's close button (WelcomePanel.Wrappers.cs): closes the tab that hosts the start's welcome page
        /// (a WelcomePanel docked by CreateDockContainer), as the start closes a tab (CloseDockItem).
        /// </summary>
        internal void CloseWelcomePage()
        {
            DockContainerItem item = FindDockContainerItem(GetControlByType(typeof(WelcomePanel)));
            if (item != null)
            {
                CloseDockItem(item);
            }
        }

        /// <summary>
        /// The welcome page's tutorial button (WelcomePanel.ButtonHandlers.cs): opens the tutorial link, as its twin OnTutorialClick
        /// (WelcomeControl.2.cs); the link is a hidden text.
        /// </summary>
        internal void ShowTutorial()
        {
            System.Diagnostics.Process.Start(RibbonOpen.GetText(5, 1269778484, null));
        }

        /// <summary>
        /// A key other than Enter in the analysis date input (MainRibbonForm.FilterHandlers.cs) restarts the delayed refresh: 500 ms
        /// after the last key the window refreshes (OnWindowRefresh, the refresh Enter runs at once), as its twin in
        /// MainRibbonForm.31.cs restarts refreshTimer on every key.
        /// </summary>
        internal void OnKeyDownStartTimer(object p, KeyEventArgs e)
        {
            if (this.refreshTimer == null)
            {
                this.refreshTimer = new System.Threading.Timer(new System.Threading.TimerCallback(OnDateRefreshTick), null, 500, System.Threading.Timeout.Infinite);
            }
            else
            {
                this.refreshTimer.Change(500, System.Threading.Timeout.Infinite);
            }
        }

        private void OnDateRefreshTick(object state)
        {
            OnWindowRefresh(this, EventArgs.Empty);
        }

        /// <summary>
        /// Runs the action on the main window's thread (frmMain, this form's former name, MainRibbonForm.ExamplesTab.cs), at once
        /// when already there.
        /// </summary>
        internal static void SafeCall(Action action)
        {
            MainRibbonForm form = FindExistingInstance();
            if (form != null && form.InvokeRequired)
            {
                form.BeginInvoke(action);
                return;
            }
            action();
        }

        /// <summary>
        /// Opens a chart for each selection of the list (MainRibbonForm.ExamplesTab.cs LoadChartSelections), as the start opens
        /// one chart selection (CreateChartControl).
        /// </summary>
        internal void _LoadCharts(DataFeed.ChartSelectionList list)
        {
            foreach (DataFeed.ChartSelection selection in list.Selections)
            {
                CreateChartControl(selection, null, Guid.Empty);
            }
        }

        internal sealed partial class DataHost
        {
            /// <summary>
            /// Shows the strategy's what-if settings in the holder's inputs (DataHost.cs RefreshStrategy calls it): the
            /// body of its twin of the same holder, MainRibbonForm.75.3.cs, in the start's calls as its twin
            /// AlertPanelHost.LoadStrategySettings (MainRibbonForm.ModeButtons.cs): PriceInput2 the underlying price (the
            /// security's tick or the settings' increment as step), PriceInput the price change, RateInput the volatility
            /// change, DateInput and DaysRemainingLabel the analysis date.
            /// </summary>
            public void RefreshSettings(ctlStrategy p)
            {
                if (p == null)
                {
                    return;
                }
                if (!(RibbonIcebergOptionsEvaluator2D.GetStrategyWhatIfSettings(p, '7', 3) is WhatIfSettings whatIfSettings))
                {
                    return;
                }
                if (PriceInput2 == null || PriceInput == null || RateInput == null || DateInput == null)
                {
                    return;
                }

                double underlyingPrice = StrategyForm.GetUnderlyingPrice(whatIfSettings, 'Ċ', 318);
                if (!frmOldFileFormatNotification.IsInvalidNumber(underlyingPrice, 233, 146)
                    && !RibbonIcebergStrategyHedgingCharts.IsInfiniteValue(underlyingPrice, 459, 'ǈ'))
                {
                    double num = brameDor.frmConnectDataFeed.MaxOf(underlyingPrice,
                        frmStrategySettings.GetMinValue<DoubleInput>(PriceInput2, 498, 390), 840, 831);
                    num = brameDor.frmCalcoliRapidi.ႤႣ(num,
                        RibbonNew.GetMaxValue<DoubleInput>(PriceInput2, 'ʀ', 649), 624, 520);
                    frmMainImages.SetDoubleInputValue<DoubleInput>(PriceInput2, num, 'Ώ', 'Ͽ');

                    StrategyContext strategyContext =
                        RibbonIcebergStrategyVegaInOut.GetStrategyContext<AbstractPartControl>(p, 291, 296);
                    if (strategyContext != null
                        && RibbonIcebergSearchSpecificStrategyConversion.GetMainUnderlying(strategyContext, 325, 276) != null)
                    {
                        double minTick = frmDataLogin.GetMinTick(
                            RibbonIcebergSearchSpecificStrategyConversion.GetMainUnderlying(strategyContext, 144, 193), 307, 369);
                        if (!frmOldFileFormatNotification.IsInvalidNumber(minTick, 340, 303)
                            && !RibbonIcebergStrategyHedgingCharts.IsInfiniteValue(minTick, 131, '\u0080')
                            && RibbonIcebergStrategyGeneral.RoundOrAbsValue(minTick, 942, 944) > double.Epsilon)
                        {
                            frmDataLogin.SetIncrement<DoubleInput>(PriceInput2,
                                RibbonIcebergStrategyGeneral.RoundOrAbsValue(minTick, 927, 897), 477, 'ǂ');
                        }
                    }
                    else
                    {
                        frmDataLogin.SetIncrement<DoubleInput>(PriceInput2, 1d, 132, '\u009B');
                    }
                }

                double priceIncrement = RibbonIcebergStrategySimpleGridAnalysis.GetPriceIncrement(whatIfSettings, 612, 'ɢ');
                if (!frmOldFileFormatNotification.IsInvalidNumber(priceIncrement, 960, 955)
                    && !RibbonIcebergStrategyHedgingCharts.IsInfiniteValue(priceIncrement, 303, 'Ĭ')
                    && priceIncrement > double.Epsilon)
                {
                    frmDataLogin.SetIncrement<DoubleInput>(PriceInput2, priceIncrement, 713, '˖');
                }

                double priceChange = RibbonTPO.GetPriceChange(whatIfSettings, 751, '˺');
                if (!frmOldFileFormatNotification.IsInvalidNumber(priceChange, 572, 583)
                    && !RibbonIcebergStrategyHedgingCharts.IsInfiniteValue(priceChange, 752, '˳'))
                {
                    double num2 = brameDor.frmConnectDataFeed.MaxOf(priceChange,
                        frmStrategySettings.GetMinValue<DoubleInput>(PriceInput, 761, 653), 610, 533);
                    num2 = brameDor.frmCalcoliRapidi.ႤႣ(num2,
                        RibbonNew.GetMaxValue<DoubleInput>(PriceInput, 'ͅ', 844), 646, 766);
                    frmMainImages.SetDoubleInputValue<DoubleInput>(PriceInput, num2, '\u0004', 't');
                }

                double volatilityChange = RibbonTools.GetVolatilityChange(whatIfSettings, 347, 'œ');
                if (!frmOldFileFormatNotification.IsInvalidNumber(volatilityChange, 319, 324)
                    && !RibbonIcebergStrategyHedgingCharts.IsInfiniteValue(volatilityChange, 221, 'Þ'))
                {
                    double num3 = Math.Max(volatilityChange,
                        frmStrategySettings.GetMinValue<DoubleInput>(RateInput, 658, 742));
                    num3 = Math.Min(num3, ((DoubleInput)RateInput).MaxValue);
                    ((DoubleInput)RateInput).Value = num3;
                }

                if (whatIfSettings.AnalysisDate != DateTime.MinValue && whatIfSettings.AnalysisDate != DateTime.MaxValue)
                {
                    DateTime dateTime = whatIfSettings.AnalysisDate;
                    if (dateTime < DateInput.MinDate)
                    {
                        dateTime = DateInput.MinDate;
                    }
                    if (dateTime > DateInput.MaxDate)
                    {
                        dateTime = DateInput.MaxDate;
                    }
                    DateInput.Value = dateTime;
                    DateTime now = DateTime.Now;
                    DateTime date = now.Date;
                    date = date.AddHours(now.Hour);
                    date = date.AddMinutes(now.Minute);
                    if (DaysRemainingLabel != null)
                    {
                        ((BaseItem)DaysRemainingLabel).Text = (dateTime - date)
                            .TotalDays.ToString(ctlWelcome.DecodeString(604961021, null, 'ô', 5), CultureInfo.InvariantCulture) +
                            RibbonOverSpreadWatchlist.DecodeString(96012483, 8, null);
                    }
                }

                UpdateModeButtons(p);
            }

            /// <summary>
            /// The what-if mode buttons (modes 0 to 3), as its twin of the same holder (MainRibbonForm.75.3.cs), the mode
            /// read as AlertPanelHost.UpdateModeButtons (MainRibbonForm.ModeButtons.cs) reads it.
            /// </summary>
            public void UpdateModeButtons(ctlStrategy p)
            {
                if (p == null)
                {
                    return;
                }
                int mode = ViewControlHelpers.GetWhatIfStrategyIndex(p, 29, 57);
                if (FirstModeItem != null)
                {
                    FirstModeItem.Checked = mode == 0;
                }
                if (SecondModeItem != null)
                {
                    SecondModeItem.Checked = mode == 1;
                }
                if (ResetButton != null)
                {
                    ResetButton.Checked = mode == 2;
                }
                if (ApplyButton != null)
                {
                    ApplyButton.Checked = mode == 3;
                }
            }
        }
    }

    internal partial class OrderConfirmationControl
    {
        /// <summary>
        /// The portfolio's 3D chart Z input (MainRibbonForm.OptionInputs.cs SettingsTabHelper.SetZInput), as the evaluator's
        /// SetChart3DZInput beside it sets the evaluator's.
        /// </summary>
        internal static void SetChart3DZInput(global::IxroLio.Portfolio.ctlIxroLioPortfolio portfolio, global::galdaLio.Analysis.OptionEvaluatorInput input, int key1, int key2)
        {
            portfolio.Analysis_Chart3D_ZInput = input;
        }
    }
}

namespace brameDor
{
    /// <summary>
    /// The log DataManagerExt.cs writes the data manager's check and error messages to (chart.Log), in no file:
    /// the program's main log.
    /// </summary>
    internal static class chart
    {
        internal static zalneBex.Logger Log => zalneBex.Logger.Main;
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    // Hidden texts; their resource table is not in the source, so they give no text.
    internal static partial class RibbonOpen
    {
        // The tutorial link (MainRibbonForm.ShowTutorial, as its twin WelcomeControl.2.cs OnTutorialClick).
        internal static string GetText(int index, int key, object salt)
        {
            return string.Empty;
        }
    }

    internal static partial class RibbonIcebergPortfolio
    {
        // The portfolio files' extension (MainRibbonForm.PortfolioOpening.cs, 12.3.cs; its strategy twin GetStrategyFileExtension).
        internal static string GetPortfolioFileExtension()
        {
            return string.Empty;
        }
    }
}
