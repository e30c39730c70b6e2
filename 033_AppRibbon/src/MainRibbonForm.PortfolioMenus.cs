/*
 * Handles the main ribbon form's click events for portfolio, strategy and simple search result
 * commands. Most handlers fetch the active control through GetPortfolio, GetStrategy or
 * GetSimpleResults, return silently when it is null, and otherwise pass it with a pair of literal
 * arguments to a static helper of another class. Handlers that share a helper differ only in those
 * literals. A few handlers forward without a null check or forward a null StrategyContext. Two
 * handlers take a string or a PortfolioData and pass it to LoadPortfolioFiles or
 * AddPortfolioPanel.
 */
using System;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using IxroLio.Chain.WhatIfSnapshots;
using IxroLio.Plugins;
using IxroLio.Portfolio;
using IxroLio.Portfolio.Forms;
using IxroLio.Search.UI.SimpleDesign;
using IxroLio.Strategy.Controls;
using IxroLio.UI;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using brameDor;
using brameDor.Forms.Subviews;
using brameDor.Resources.Forms.Ribbon;

namespace App.Ribbon
{
  internal sealed partial class MainRibbonForm : RibbonForm
  {
    /// <summary>
    /// Has no logic of its own and delegates entirely to ExportPortfolioReport, which ignores the
    /// sender and event arguments.
    /// </summary>
    private void RefreshPortfolio(object sender, EventArgs e)
    {
      ExportPortfolioReport();
    }

    private void ShowPortfolioNews(object sender, EventArgs e)
    {
      // A null control means no portfolio is active, so the handler does nothing rather than
      // passing null to the helper.
      ctlIxroLioPortfolio control = GetPortfolio();
      if (control == null)
        return;
      RibbonNewsReader.RunPortfolioSimulation<ctlIxroLioPortfolio>(control, 666, 690);
    }

    private void ShowPortfolioQuickAlerts(object sender, EventArgs e)
    {
      ctlIxroLioPortfolio control = GetPortfolio();
      if (control == null)
        return;
      // This call only decides whether to continue. The PortfolioData handed to CreateQuickAlerts
      // comes from a second GetPortfolioData call with different literal arguments, so the two
      // calls are independent.
      if (RibbonIcebergPortfolio.GetPortfolioData<ctlIxroLioPortfolio>(control, '\u0298', 643) == null)
        return;
      MetroForm form = global::App.Ribbon.SettingsPanel.CreateQuickAlerts<PortfolioData>(RibbonIcebergPortfolio.GetPortfolioData<ctlIxroLioPortfolio>(control, '\u0214', 527), '\u023D', 576);
      // CreateQuickAlerts is typed to return a MetroForm. Only a
      // FrmPortfolioAllStrategiesQuickAlerts is shown, and any other result, including null, ends
      // the handler without showing a window.
      FrmPortfolioAllStrategiesQuickAlerts alerts = form as FrmPortfolioAllStrategiesQuickAlerts;
      if (alerts == null)
        return;
      // Show is followed by BringToFront so the window also ends up above other windows when it
      // was already open behind them.
      alerts.Show();
      alerts.BringToFront();
    }

    private void OpenPortfolioWorkspace(object sender, EventArgs e)
    {
      ctlIxroLioPortfolio control = GetPortfolio();
      if (control == null)
        return;
      // The helper receives the active portfolio control and two literals. This handler adds no
      // checks beyond the null test above.
      MainWindowWorkspace.LoadPortfolioLayout<ctlIxroLioPortfolio>(control, 535, 597);
    }

    private void ApplyPortfolioLayout(object sender, EventArgs e)
    {
      ctlIxroLioPortfolio control = GetPortfolio();
      if (control == null)
        return;
      WelcomePanel.RunPortfolioActions<ctlIxroLioPortfolio>(control, '\u0121', 381);
    }

    private void ResetPortfolioView(object sender, EventArgs e)
    {
      ctlIxroLioPortfolio control = GetPortfolio();
      if (control == null)
        return;
      // ResetPortfolioView and ShowPortfolioSummary call the same MainForm2.ResetPortfolioLayout
      // helper and differ only in the character and integer literals passed, so changing one pair
      // leaves the other handler unaffected.
      MainForm2.ResetPortfolioLayout<ctlIxroLioPortfolio>(control, 'J', 99);
    }

    private void ShowPortfolioIcebergTrades(object sender, EventArgs e)
    {
      ctlIxroLioPortfolio control = GetPortfolio();
      if (control == null)
        return;
      // ShowPortfolioIcebergTrades and ShowPortfolioOrders share this helper and differ only in
      // the two integer literals.
      RibbonIcebergStrategyTrades.ResetPortfolioLayout<ctlIxroLioPortfolio>(control, 609, 539);
    }

    private void ExportPortfolio(object sender, EventArgs e)
    {
      // GetPortfolio is not checked here, so LoadStrategyFiles receives null when no portfolio is
      // active and must cope with that case itself.
      LoadStrategyFiles(GetPortfolio());
    }

    private void ShowPortfolioSummary(object sender, EventArgs e)
    {
      ctlIxroLioPortfolio control = GetPortfolio();
      if (control == null)
        return;
      MainForm2.ResetPortfolioLayout<ctlIxroLioPortfolio>(control, '\u00EF', 197);
    }

    private void ShowAvailablePortfolioPlugins(object sender, EventArgs e)
    {
      ctlIxroLioPortfolio control = GetPortfolio();
      if (control == null)
        return;
      // Like the quick alerts handler, this checks one GetPortfolioData result for null and then
      // fetches the data again with other literals for the form.
      if (RibbonIcebergPortfolio.GetPortfolioData<ctlIxroLioPortfolio>(control, '\u031D', 774) == null)
        return;
      // The returned form, if any, is not kept or shown here. Whatever CreateForPortfolio does
      // with the data happens inside that call.
      frmPortfolioAvailablePlugins.CreateForPortfolio(RibbonIcebergPortfolio.GetPortfolioData<ctlIxroLioPortfolio>(control, '\u017E', 357));
    }

    private void ShowPortfolioOrders(object sender, EventArgs e)
    {
      ctlIxroLioPortfolio control = GetPortfolio();
      if (control == null)
        return;
      RibbonIcebergStrategyTrades.ResetPortfolioLayout<ctlIxroLioPortfolio>(control, 15, 116);
    }

    private void GroupPortfolioByWeek(object sender, EventArgs e)
    {
      // The week and day handlers differ only in the PortfolioGroupByPeriod value passed to
      // UpdateGroupingChecks. Neither reads the active portfolio.
      UpdateGroupingChecks(PortfolioGroupByPeriod.Week);
    }

    private void GroupPortfolioByDay(object sender, EventArgs e)
    {
      UpdateGroupingChecks(PortfolioGroupByPeriod.Day);
    }

    private void ShowPortfolioStatistics(object sender, EventArgs e)
    {
      ctlIxroLioPortfolio control = GetPortfolio();
      if (control == null)
        return;
      // The integer and character literals are passed in the reverse order to most portfolio
      // helpers in this file.
      ThemeSelectorControl.SavePortfolioImage<ctlIxroLioPortfolio>(control, 531, '\u021A');
    }

    private void OnPortfolioNameChanged(object sender, string e)
    {
      // LoadPortfolioFiles takes an array, so the single name from the event is wrapped in a
      // one-element array. A null or empty name is passed on unchanged inside that array.
      LoadPortfolioFiles(new string[1]
      {
        e
      });
    }

    private void OnPortfolioDataChanged(object sender, PortfolioData e)
    {
      // The PortfolioData from the event is forwarded as is, without a null check.
      AddPortfolioPanel(e);
    }

    private void OpenStrategySpeechSettings(object sender, EventArgs e)
    {
      ctlStrategy strategy = GetStrategy();
      if (strategy == null)
        return;
      // The four settings handlers that follow pass indexes 0, 1, 2 and 3 to the same helper, each
      // with its own literal pair. Each then calls RefreshStrategyRibbon with the same strategy.
      CtlSettingsSpeech.SetComparisonStrategyIndex<ctlStrategy>(strategy, 0, '\u010A', 313);
      // RefreshStrategyRibbon runs only after SetComparisonStrategyIndex returns, so it works on
      // the strategy as that call left it.
      RibbonItemRegistry.RefreshStrategyRibbon(strategy);
    }

    private void OpenStrategyMessageSettings(object sender, EventArgs e)
    {
      ctlStrategy strategy = GetStrategy();
      if (strategy == null)
        return;
      CtlSettingsSpeech.SetComparisonStrategyIndex<ctlStrategy>(strategy, 1, '\u0192', 417);
      RibbonItemRegistry.RefreshStrategyRibbon(strategy);
    }

    private void OpenStrategyAlertSettings(object sender, EventArgs e)
    {
      ctlStrategy strategy = GetStrategy();
      if (strategy == null)
        return;
      CtlSettingsSpeech.SetComparisonStrategyIndex<ctlStrategy>(strategy, 2, '\u008B', 184);
      RibbonItemRegistry.RefreshStrategyRibbon(strategy);
    }

    private void OpenStrategyWindowSettings(object sender, EventArgs e)
    {
      ctlStrategy strategy = GetStrategy();
      if (strategy == null)
        return;
      CtlSettingsSpeech.SetComparisonStrategyIndex<ctlStrategy>(strategy, 3, '\u00AC', 159);
      RibbonItemRegistry.RefreshStrategyRibbon(strategy);
    }

    private void ShowStrategyChartSettings(object sender, EventArgs e)
    {
      ctlStrategy strategy = GetStrategy();
      if (strategy == null)
        return;
      // ShowStrategyChartSettings, ShowStrategyPriceChart and ShowStrategyPriceHistory all route
      // through chartStrategy.ApplyStrategyAction and differ only in their literals.
      brameDor.Resources.UserControls.Sidebar.chartStrategy.ApplyStrategyAction<ctlStrategy>(strategy, 249, '\u00ED');
    }

    private void ShowStrategyVolatilityCone(object sender, EventArgs e)
    {
      ctlStrategy strategy = GetStrategy();
      if (strategy == null)
        return;
      // ShowStrategyVolatilityCone, ShowStrategyVolatility and ToggleStrategyVolatilityCone share
      // ExecuteStrategyCommand. Despite its name, the toggle handler keeps no state of its own and
      // passes its own literal pair.
      RibbonIcebergStrategyVolatilityCone.ExecuteStrategyCommand<ctlStrategy>(strategy, 862, '\u0358');
    }

    private void ShowStrategyMonitor(object sender, EventArgs e)
    {
      ctlStrategy strategy = GetStrategy();
      if (strategy == null)
        return;
      // TradingSettingsPanel.InvokeStrategyAction serves five handlers in this file: monitor,
      // trade list, history, risk report and costs. Only the literal pair tells them apart.
      TradingSettingsPanel.InvokeStrategyAction<ctlStrategy>(strategy, 815, '\u03AE');
    }

    private void ShowStrategyGreeks(object sender, EventArgs e)
    {
      ctlStrategy strategy = GetStrategy();
      if (strategy == null)
        return;
      DataFeedGridForm.ResetStrategyView<ctlStrategy>(strategy, 10, 18);
    }

    private void ShowStrategyComparison(object sender, EventArgs e)
    {
      ctlStrategy strategy = GetStrategy();
      if (strategy == null)
        return;
      // ShowStrategyComparison and the First to Fourth comparison handlers all call
      // ApplyStrategyCommand with a character first and an integer second.
      RibbonIcebergStrategyComparison.ApplyStrategyCommand<ctlStrategy>(strategy, '\u0138', 335);
    }

    private void ShowStrategyInfo(object sender, EventArgs e)
    {
      ctlStrategy strategy = GetStrategy();
      if (strategy == null)
        return;
      brameDor.Resources.Forms.frmAbout.RunStrategyControlActions<ctlStrategy>(strategy, '\u034D', 840);
    }

    private void ToggleStrategyCrosshair(object sender, EventArgs e)
    {
      ctlStrategy strategy = GetStrategy();
      if (strategy == null)
        return;
      // The crosshair is toggled only when a StrategyContext can be obtained for the strategy.
      // Otherwise the button and the strategy flag are both left unchanged.
      if (RibbonIcebergStrategyVegaInOut.GetStrategyContext<AbstractPartControl>(strategy, 806, 813) == null)
        return;
      // The current checked state is read through IsButtonChecked and its negation is passed to
      // ApplyButtonCheckState, which flips the crosshair button. For example, checked true becomes
      // a request for false.
      RibbonStockScanner.ApplyButtonCheckState<ButtonItem>(RibbonItemRegistry.CrosshairButton, !IcebergStrategyPanel.IsButtonChecked<ButtonItem>(RibbonItemRegistry.CrosshairButton, 409, 420), 921, '\u03D5');
      // The flag is copied from the button's Checked property after the toggle call returns, so
      // the strategy mirrors whatever state the button actually ended up in rather than the
      // requested value.
      strategy.HasComparisonCrosshair = RibbonItemRegistry.CrosshairButton.Checked;
    }

    private void ShowSearchResultNotice(object sender, EventArgs e)
    {
      CtlSimpleResultsList results = GetSimpleResults();
      if (results == null)
        return;
      // The search result handlers read the active simple results list and skip the call when none
      // is present, in the same way as the strategy and portfolio handlers.
      brameDor.Resources.Forms.frmOldFileFormatNotification.ChooseResultColumns<CtlSimpleResultsList>(results, 609, '\u0272');
    }

    private void ShowSearchResultCommon(object sender, EventArgs e)
    {
      CtlSimpleResultsList results = GetSimpleResults();
      if (results == null)
        return;
      brameDor.Resources.Forms.Common.ApplyResultsListLayout<CtlSimpleResultsList>(results, 740, 734);
    }

    private void ShowSearchResultMain(object sender, EventArgs e)
    {
      CtlSimpleResultsList results = GetSimpleResults();
      if (results == null)
        return;
      // ShowSearchResultMain and ShowSearchResultFrame share frmMain.ProcessResultsList and differ
      // only in their integer and character literals.
      brameDor.Resources.Forms.frmMain.ProcessResultsList<CtlSimpleResultsList>(results, 596, '\u024B');
    }

    private void ShowSearchResultPlanning(object sender, EventArgs e)
    {
      CtlSimpleResultsList results = GetSimpleResults();
      if (results == null)
        return;
      // Both arguments after the results list are character literals here, unlike the mixed
      // integer and character pairs of the other search result handlers.
      brameDor.Resources.Forms.Common.ApplyResultsFilter<CtlSimpleResultsList>(results, '\u03A1', '\u03BB');
    }

    private void ShowSearchResultTools(object sender, EventArgs e)
    {
      CtlSimpleResultsList results = GetSimpleResults();
      if (results == null)
        return;
      RibbonTools.ClearFilters<CtlSimpleResultsList>(results, '\u01D5', '\u01C9');
    }

    private void ShowSearchResultFrame(object sender, EventArgs e)
    {
      CtlSimpleResultsList results = GetSimpleResults();
      if (results == null)
        return;
      brameDor.Resources.Forms.frmMain.ProcessResultsList<CtlSimpleResultsList>(results, 3, '#');
    }

    private void ShowStrategyTradeList(object sender, EventArgs e)
    {
      ctlStrategy strategy = GetStrategy();
      if (strategy == null)
        return;
      TradingSettingsPanel.InvokeStrategyAction<ctlStrategy>(strategy, 856, '\u03DA');
    }

    private void ShowStrategyReport(object sender, EventArgs e)
    {
      ctlStrategy strategy = GetStrategy();
      if (strategy == null)
        return;
      // ShowStrategyReport and ShowStrategyBacktest share RunStrategyActions with different
      // integer pairs.
      BinaryStreamExtensions.RunStrategyActions<ctlStrategy>(strategy, 240, 161);
    }

    private void ShowStrategySplash(object sender, EventArgs e)
    {
      ctlStrategy strategy = GetStrategy();
      if (strategy == null)
        return;
      // SplashScreen.InvokeStrategyAction serves the splash, dashboard and tools handlers, each
      // with its own literal pair.
      SplashScreen.InvokeStrategyAction<ctlStrategy>(strategy, 502, '\u01D3');
    }

    private void ShowStrategyHistory(object sender, EventArgs e)
    {
      ctlStrategy strategy = GetStrategy();
      if (strategy == null)
        return;
      TradingSettingsPanel.InvokeStrategyAction<ctlStrategy>(strategy, 387, '\u0100');
    }

    private void ShowStrategyCharts(object sender, EventArgs e)
    {
      ctlStrategy strategy = GetStrategy();
      if (strategy == null)
        return;
      // ShowStrategyCharts, ShowStrategyMarketCharts and ShowStrategyCharting share
      // RunStrategyAction with two integers each.
      RibbonIcebergStrategyCharts.RunStrategyAction<ctlStrategy>(strategy, 99, 20);
    }

    private void ShowStrategyOptions(object sender, EventArgs e)
    {
      ctlStrategy strategy = GetStrategy();
      if (strategy == null)
        return;
      ComponentHelpers.ApplyStrategyOptions<ctlStrategy>(strategy, 774, '\u0357');
    }

    private void ShowStrategyComparisonFirst(object sender, EventArgs e)
    {
      ctlStrategy strategy = GetStrategy();
      if (strategy == null)
        return;
      RibbonIcebergStrategyComparison.ApplyStrategyCommand<ctlStrategy>(strategy, '\u03A3', 987);
    }

    private void ShowStrategyComparisonSecond(object sender, EventArgs e)
    {
      ctlStrategy strategy = GetStrategy();
      if (strategy == null)
        return;
      RibbonIcebergStrategyComparison.ApplyStrategyCommand<ctlStrategy>(strategy, '\u02CC', 693);
    }

    private void ShowStrategyComparisonThird(object sender, EventArgs e)
    {
      ctlStrategy strategy = GetStrategy();
      if (strategy == null)
        return;
      RibbonIcebergStrategyComparison.ApplyStrategyCommand<ctlStrategy>(strategy, '\u00E1', 155);
    }

    private void ShowStrategyMarketCharts(object sender, EventArgs e)
    {
      ctlStrategy strategy = GetStrategy();
      if (strategy == null)
        return;
      RibbonIcebergStrategyCharts.RunStrategyAction<ctlStrategy>(strategy, 303, 343);
    }

    private void ShowStrategyComparisonFourth(object sender, EventArgs e)
    {
      ctlStrategy strategy = GetStrategy();
      if (strategy == null)
        return;
      RibbonIcebergStrategyComparison.ApplyStrategyCommand<ctlStrategy>(strategy, '\u0002', 121);
    }

    private void ShowStrategyPriceChart(object sender, EventArgs e)
    {
      ctlStrategy strategy = GetStrategy();
      if (strategy == null)
        return;
      brameDor.Resources.UserControls.Sidebar.chartStrategy.ApplyStrategyAction<ctlStrategy>(strategy, 868, '\u0371');
    }

    private void ShowStrategyDashboard(object sender, EventArgs e)
    {
      ctlStrategy strategy = GetStrategy();
      if (strategy == null)
        return;
      SplashScreen.InvokeStrategyAction<ctlStrategy>(strategy, 513, '\u0227');
    }

    private void ToggleStrategyExpert(object sender, EventArgs e)
    {
      ctlStrategy strategy = GetStrategy();
      if (strategy == null)
        return;
      // Besides the strategy, the helper receives false and two integer literals. No state is
      // flipped in this handler, despite its Toggle name.
      brameDor.Resources.UserControls.Sidebar.ctlSidebarExpert.LoadStrategyFromPortfolio<ctlStrategy>(strategy, false, 864, 861);
    }

    private void ShowStrategyRiskReport(object sender, EventArgs e)
    {
      ctlStrategy strategy = GetStrategy();
      if (strategy == null)
        return;
      TradingSettingsPanel.InvokeStrategyAction<ctlStrategy>(strategy, 614, '\u02E4');
    }

    private void ShowStrategyBacktest(object sender, EventArgs e)
    {
      ctlStrategy strategy = GetStrategy();
      if (strategy == null)
        return;
      BinaryStreamExtensions.RunStrategyActions<ctlStrategy>(strategy, 803, 882);
    }

    private void ShowStrategyTools(object sender, EventArgs e)
    {
      ctlStrategy strategy = GetStrategy();
      if (strategy == null)
        return;
      SplashScreen.InvokeStrategyAction<ctlStrategy>(strategy, 998, '\u03C3');
    }

    private void ShowStrategyCosts(object sender, EventArgs e)
    {
      ctlStrategy strategy = GetStrategy();
      if (strategy == null)
        return;
      TradingSettingsPanel.InvokeStrategyAction<ctlStrategy>(strategy, 445, '\u013E');
    }

    private void ShowStrategyCharting(object sender, EventArgs e)
    {
      ctlStrategy strategy = GetStrategy();
      if (strategy == null)
        return;
      RibbonIcebergStrategyCharts.RunStrategyAction<ctlStrategy>(strategy, 629, 514);
    }

    private void ShowStrategyPlugins(object sender, EventArgs e)
    {
      ctlStrategy strategy = GetStrategy();
      // With no active strategy the context is null, and CreateForStrategy is still called with
      // that null instead of the handler returning early.
      StrategyContext context = strategy == null ? null : RibbonIcebergStrategyVegaInOut.GetStrategyContext<AbstractPartControl>(strategy, 404, 415);
      frmAvailablePlugins.CreateForStrategy(context);
    }

    private void ShowStrategyProperties(object sender, EventArgs e)
    {
      // GetStrategy is passed straight to the opener together with false, so a null strategy
      // reaches StrategyViewOpener.Open unchanged.
      StrategyViewOpener.Open(GetStrategy(), false);
    }

    private void ShowWhatIfPlanSnapshots(object sender, EventArgs e)
    {
      ctlStrategy strategy = GetStrategy();
      // As with the plugins handler, the snapshot window is requested even when no strategy is
      // active, with a null context, and the literal pair here differs from the plugins call.
      StrategyContext context = strategy == null ? null : RibbonIcebergStrategyVegaInOut.GetStrategyContext<AbstractPartControl>(strategy, 400, 411);
      FrmWhatIfPlanSnapshots.ShowWindowForStrategy(context);
    }

    private void ShowStrategyVolatility(object sender, EventArgs e)
    {
      ctlStrategy strategy = GetStrategy();
      if (strategy == null)
        return;
      RibbonIcebergStrategyVolatilityCone.ExecuteStrategyCommand<ctlStrategy>(strategy, 848, '\u0357');
    }

    private void ToggleStrategyVolatilityCone(object sender, EventArgs e)
    {
      ctlStrategy strategy = GetStrategy();
      if (strategy == null)
        return;
      // The toggle passes a small integer and character literal pair, unlike the larger pairs of
      // the other two ExecuteStrategyCommand handlers.
      RibbonIcebergStrategyVolatilityCone.ExecuteStrategyCommand<ctlStrategy>(strategy, 9, '\u0001');
    }

    private void ShowStrategyPriceHistory(object sender, EventArgs e)
    {
      ctlStrategy strategy = GetStrategy();
      if (strategy == null)
        return;
      brameDor.Resources.UserControls.Sidebar.chartStrategy.ApplyStrategyAction<ctlStrategy>(strategy, 341, '\u0143');
    }
  }
}
