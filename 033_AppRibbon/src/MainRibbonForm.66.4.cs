/*
 * Routes the main window's ribbon commands to the strategy control or simple search-results list
 * that is currently open. Each handler looks up that control through GetStrategyControl or
 * GetSimpleResultsListControl on every click instead of keeping a reference. It then passes the
 * control to a static helper together with a fixed pair of arguments that belongs to that handler.
 * Most strategy handlers also cast the control to ctlStrategy and do nothing when it is missing or
 * of another type. The periodicity, configure, toggle, plugins and what-if handlers pass along
 * whatever the lookup returned, including null, and leave that case to the callee.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using brameDor.Resources.UserControls.Sidebar;
using IxroLio.UI;
using IxroLio.UI.Forms.Portfolio;
using IxroLio.Chain.WhatIfSnapshots;
using IxroLio.Plugins;
using IxroLio.Strategy.Controls;
using IxroLio.Search.UI.SimpleDesign;
using DataFeed;

namespace App.Ribbon
{
    /// <summary>
    /// Main strategy window event handler
    /// </summary>
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        #region Event handlers

        /// <summary>
        /// The lookup and the context check act only as gates. When either one yields null, neither
        /// the button nor the control's crosshair flag is changed.
        /// </summary>
        private void OnStrategyCrosshairClick(object p, EventArgs e)
        {
            var ctl = GetStrategyControl();
            if (ctl == null)
            {
                return;
            }

            // The context is never used after the null test. It only decides whether this strategy
            // control takes part in the toggle below.
            var strategyContext = StrategyChartPanel.GetStrategy<IxroLio.UI.AbstractPartControl>(ctl, 267, 'Ď');

            if (strategyContext != null)
            {
                // Toggle comparison crosshair for the strategy
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.Ⴍ<ButtonItem>(AccountsDetailsView.Ⴃ, !brameDor.Resources.UserControls.Sidebar.chartSignal.Ⴓ<ButtonItem>(AccountsDetailsView.Ⴃ, 155, 'Û'), 'ǩ', 483);
                // The helper call above receives the negation of what the same button's query
                // returns. Checked is read only after that call, so the control's
                // HasComparisonCrosshair flag matches the button's state as the helper left it,
                // not as it was before the click.
                ctl.HasComparisonCrosshair = AccountsDetailsView.Ⴃ.Checked;
            }
        }

        /// <summary>
        /// The results list is fetched on each click, so the command acts on whichever list is
        /// current. A null lookup means there is no list, and the click is ignored.
        /// </summary>
        private void OnSearchResultsOpen(object p, EventArgs e)
        {
            var by = GetSimpleResultsListControl();
            if (by == null)
            {
                return;
            }
            // Only the lookup result is null-checked. If the control is some other type, the
            // as-cast yields null, and that null is what reaches the helper.
            brameDor.frmConnectDataFeed.ႤႰ<CtlSimpleResultsList>(by as CtlSimpleResultsList, 'ʍ', 'ʬ');
        }

        private void OnSearchResultsChartStrategy(object p, EventArgs e)
        {
            var by = GetSimpleResultsListControl();
            if (by == null)
            {
                return;
            }
            // OnSearchResultsChartSecondary calls the same helper, and the argument pair is the
            // only difference between the two commands.
            brameDor.Resources.UserControls.Sidebar.chartStrategy.ႥႭ<CtlSimpleResultsList>(by as CtlSimpleResultsList, 876, 'ͼ');
        }

        private void OnSearchResultsAphorism(object p, EventArgs e)
        {
            var by = GetSimpleResultsListControl();
            if (by == null)
            {
                return;
            }
            // OnSearchResultsAphorismSecondary calls the same helper with a different argument
            // pair. The pair alone selects the variant.
            brameDor.Resources.Forms.Aphorisms.ႷႳ<CtlSimpleResultsList>(by as CtlSimpleResultsList, 705, 678);
        }

        private void OnSearchResultsChartSecondary(object p, EventArgs e)
        {
            var by = GetSimpleResultsListControl();
            if (by == null)
            {
                return;
            }
            // This is the same call as in OnSearchResultsChartStrategy with a different fixed
            // pair, so changing one handler's pair does not affect the other.
            brameDor.Resources.UserControls.Sidebar.chartStrategy.ႥႭ<CtlSimpleResultsList>(by as CtlSimpleResultsList, 56, ')');
        }

        private void OnSearchResultsPortfolio(object p, EventArgs e)
        {
            var by = GetSimpleResultsListControl();
            if (by == null)
            {
                return;
            }
            // Like the other results commands, this one depends on the cast succeeding. If the
            // cast fails, a null list is passed on.
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ႤႳ<CtlSimpleResultsList>(by as CtlSimpleResultsList, '͠', 780);
        }

        private void OnSearchResultsAphorismSecondary(object p, EventArgs e)
        {
            var by = GetSimpleResultsListControl();
            if (by == null)
            {
                return;
            }
            brameDor.Resources.Forms.Aphorisms.ႷႳ<CtlSimpleResultsList>(by as CtlSimpleResultsList, 76, 36);
        }

        /// <summary>
        /// The as-cast and the null check cover two cases together: no strategy control, and a
        /// control that is not a ctlStrategy. In either case nothing is sent to the helper.
        /// </summary>
        private void OnStrategyPortfolioA(object p, EventArgs e)
        {
            var ctl = GetStrategyControl() as IxroLio.Strategy.Controls.ctlStrategy;
            if (ctl == null)
            {
                return;
            }
            // Several portfolio handlers below share this helper and differ only in their argument
            // pair. Keep each pair attached to its own handler when rewiring ribbon buttons.
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ႨႰ<ctlStrategy>(ctl, 7, 10);
        }

        private void OnStrategyFeatureA(object p, EventArgs e)
        {
            var ctl = GetStrategyControl() as IxroLio.Strategy.Controls.ctlStrategy;
            if (ctl == null)
            {
                return;
            }
            // ApplyStrategyActions is shared by several handlers, including OnStrategyFeatureC, E,
            // G and OnStrategyEvaluatorToggle. Each handler passes its own fixed pair.
            PowerSavingsSidebar.ApplyStrategyActions<IxroLio.Strategy.Controls.ctlStrategy>(ctl, 608, 543);
        }

        private void OnStrategyOrderManager(object p, EventArgs e)
        {
            var ctl = GetStrategyControl() as IxroLio.Strategy.Controls.ctlStrategy;
            if (ctl == null)
            {
                return;
            }
            // The first argument is written as a char literal, while the OnStrategyOrderManagerAlt
            // and B variants pass other char and int pairs to the same helper.
            brameDor.Resources.Forms.Ribbon.RibbonOrderManager.ႭႨ<ctlStrategy>(ctl, '̲', 873);
        }

        private void OnStrategyFeatureB(object p, EventArgs e)
        {
            var ctl = GetStrategyControl() as IxroLio.Strategy.Controls.ctlStrategy;
            if (ctl == null)
            {
                return;
            }
            SidebarPanel.RunStrategyCommand<ctlStrategy>(ctl, 382, 350);
        }

        private void OnStrategyFeatureC(object p, EventArgs e)
        {
            var ctl = GetStrategyControl() as IxroLio.Strategy.Controls.ctlStrategy;
            if (ctl == null)
            {
                return;
            }
            PowerSavingsSidebar.ApplyStrategyActions<ctlStrategy>(ctl, 132, 4);
        }

        private void OnStrategyBrokerAction(object p, EventArgs e)
        {
            var ctl = GetStrategyControl() as IxroLio.Strategy.Controls.ctlStrategy;
            if (ctl == null)
            {
                return;
            }
            // Both values are cast explicitly because C# has no implicit conversion from int to
            // char, even for constants.
            brameDor.Resources.Forms.Ribbon.RibbonBroker.ႥႠ(ctl, (char)3, (char)34);
        }

        private void OnStrategyOptimizationEstimate(object p, EventArgs e)
        {
            var ctl = GetStrategyControl() as IxroLio.Strategy.Controls.ctlStrategy;
            if (ctl == null)
            {
                return;
            }
            // The optimization-estimate helper is reached from several handlers, each with its own
            // pair. The strategy control is its only other input.
            brameDor.Resources.UserControls.Sidebar.ctlOptimizationEstimate.ႨႼ(ctl, 4, 15);
        }

        private void OnStrategyPortfolioB(object p, EventArgs e)
        {
            var ctl = GetStrategyControl() as IxroLio.Strategy.Controls.ctlStrategy;
            if (ctl == null)
            {
                return;
            }
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ႨႰ(ctl, 358, 360);
        }

        private void OnStrategyWorkspaceAction(object p, EventArgs e)
        {
            var ctl = GetStrategyControl() as IxroLio.Strategy.Controls.ctlStrategy;
            if (ctl == null)
            {
                return;
            }
            // GlobalWorkspace is called by the workspace handlers with an int and a char. The char
            // literal here differs in each of those handlers.
            brameDor.GlobalWorkspace.Ⴜ(ctl, 793, 'ͻ');
        }

        private void OnStrategyFeatureD(object p, EventArgs e)
        {
            var ctl = GetStrategyControl() as IxroLio.Strategy.Controls.ctlStrategy;
            if (ctl == null)
            {
                return;
            }
            SidebarPanel.RunStrategyCommand(ctl, 597, 628);
        }

        private void OnStrategyVolatilityFinder(object p, EventArgs e)
        {
            var ctl = GetStrategyControl() as IxroLio.Strategy.Controls.ctlStrategy;
            if (ctl == null)
            {
                return;
            }
            // The volatility finder helper takes an int and a char. OnStrategyVolatilityFinderAlt
            // and AltB reuse it with other values.
            brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.ႭႤ(ctl, 345, 'ţ');
        }

        private void OnStrategyWorkspaceAltAction(object p, EventArgs e)
        {
            var ctl = GetStrategyControl() as IxroLio.Strategy.Controls.ctlStrategy;
            if (ctl == null)
            {
                return;
            }
            brameDor.GlobalWorkspace.Ⴜ(ctl, 990, 'ν');
        }

        private void OnStrategyOptimizationEstimateAlt(object p, EventArgs e)
        {
            var ctl = GetStrategyControl() as IxroLio.Strategy.Controls.ctlStrategy;
            if (ctl == null)
            {
                return;
            }
            brameDor.Resources.UserControls.Sidebar.ctlOptimizationEstimate.ႨႼ(ctl, 813, 801);
        }

        private void OnStrategyBacktest(object p, EventArgs e)
        {
            var ctl = GetStrategyControl() as IxroLio.Strategy.Controls.ctlStrategy;
            if (ctl == null)
            {
                return;
            }
            // Unlike the other sidebar calls, this one passes a false flag ahead of the argument
            // pair.
            brameDor.Resources.UserControls.Sidebar.ctlSidebarBacktest.ႷႨ(ctl, false, 604, 594);
        }

        private void OnStrategyPortfolioC(object p, EventArgs e)
        {
            var ctl = GetStrategyControl() as IxroLio.Strategy.Controls.ctlStrategy;
            if (ctl == null)
            {
                return;
            }
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ႨႰ(ctl, 869, 872);
        }

        private void OnStrategyFeatureE(object p, EventArgs e)
        {
            var ctl = GetStrategyControl() as IxroLio.Strategy.Controls.ctlStrategy;
            if (ctl == null)
            {
                return;
            }
            PowerSavingsSidebar.ApplyStrategyActions(ctl, 668, 739);
        }

        private void OnStrategyOrderManagerAlt(object p, EventArgs e)
        {
            var ctl = GetStrategyControl() as IxroLio.Strategy.Controls.ctlStrategy;
            if (ctl == null)
            {
                return;
            }
            brameDor.Resources.Forms.Ribbon.RibbonOrderManager.ႭႨ(ctl, 'Ȳ', 617);
        }

        private void OnStrategyFeatureF(object p, EventArgs e)
        {
            var ctl = GetStrategyControl() as IxroLio.Strategy.Controls.ctlStrategy;
            if (ctl == null)
            {
                return;
            }
            SidebarPanel.RunStrategyCommand(ctl, 183, 151);
        }

        private void OnStrategyFeatureG(object p, EventArgs e)
        {
            var ctl = GetStrategyControl() as IxroLio.Strategy.Controls.ctlStrategy;
            if (ctl == null)
            {
                return;
            }
            PowerSavingsSidebar.ApplyStrategyActions(ctl, 621, 749);
        }

        private void OnStrategyPlugins(object p, EventArgs e)
        {
            var by = GetStrategyControl();
            // Here a missing control does not stop the handler. The context becomes null, and
            // CreateForStrategy is still called with that null.
            var ctx = by == null ? null : StrategyChartPanel.GetStrategy<IxroLio.UI.AbstractPartControl>(by, 303, 'Ī');
            IxroLio.Plugins.frmAvailablePlugins.CreateForStrategy(ctx);
        }

        private void OnStrategyConfigure(object p, EventArgs e)
        {
            // The lookup result goes straight to ApplyStrategy, null included, together with a
            // false flag.
            this.StrategyRibbon.ApplyStrategy(GetStrategyControl(), false);
        }

        private void OnStrategyWhatIfSnapshots(object p, EventArgs e)
        {
            var by = GetStrategyControl();
            var ctx = by == null ? null : StrategyChartPanel.GetStrategy<IxroLio.UI.AbstractPartControl>(by, 861, '͘');
            // This follows the same pattern as OnStrategyPlugins: with no strategy control,
            // ShowWindowForStrategy receives a null context instead of being skipped.
            IxroLio.Chain.WhatIfSnapshots.FrmWhatIfPlanSnapshots.ShowWindowForStrategy(ctx);
        }

        private void OnStrategyFeatureH(object p, EventArgs e)
        {
            var ctl = GetStrategyControl() as IxroLio.Strategy.Controls.ctlStrategy;
            if (ctl == null)
            {
                return;
            }
            SidebarPanel.RunStrategyCommand(ctl, 869, 839);
        }

        private void OnStrategyWorkspaceThird(object p, EventArgs e)
        {
            var ctl = GetStrategyControl() as IxroLio.Strategy.Controls.ctlStrategy;
            if (ctl == null)
            {
                return;
            }
            brameDor.GlobalWorkspace.Ⴜ(ctl, 784, 'ʹ');
        }

        private void OnStrategyFeatureI(object p, EventArgs e)
        {
            var ctl = GetStrategyControl() as IxroLio.Strategy.Controls.ctlStrategy;
            if (ctl == null)
            {
                return;
            }
            SidebarPanel.RunStrategyCommand(ctl, 272, 307);
        }

        private void OnStrategyAnalysisA(object p, EventArgs e)
        {
            var ctl = GetStrategyControl() as IxroLio.Strategy.Controls.ctlStrategy;
            if (ctl == null)
            {
                return;
            }
            // ProgressStatusPanel serves OnStrategyAnalysisA and OnStrategyAnalysisB, which differ
            // only in the pair passed.
            ProgressStatusPanel.ApplyStrategyAction(ctl, 686, 719);
        }

        private void OnStrategyAnalysisB(object p, EventArgs e)
        {
            var ctl = GetStrategyControl() as IxroLio.Strategy.Controls.ctlStrategy;
            if (ctl == null)
            {
                return;
            }
            ProgressStatusPanel.ApplyStrategyAction(ctl, 524, 622);
        }

        private void OnStrategyWorkspaceFourth(object p, EventArgs e)
        {
            var ctl = GetStrategyControl() as IxroLio.Strategy.Controls.ctlStrategy;
            if (ctl == null)
            {
                return;
            }
            brameDor.GlobalWorkspace.Ⴜ(ctl, 329, 'Ĭ');
        }

        private void OnStrategyOptimizationEstimateB(object p, EventArgs e)
        {
            var ctl = GetStrategyControl() as IxroLio.Strategy.Controls.ctlStrategy;
            if (ctl == null)
            {
                return;
            }
            brameDor.Resources.UserControls.Sidebar.ctlOptimizationEstimate.ႨႼ(ctl, 298, 295);
        }

        private void OnStrategyVolatilityFinderAlt(object p, EventArgs e)
        {
            var ctl = GetStrategyControl() as IxroLio.Strategy.Controls.ctlStrategy;
            if (ctl == null)
            {
                return;
            }
            brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.ႭႤ(ctl, 467, 'Ǩ');
        }

        private void OnStrategyPortfolioD(object p, EventArgs e)
        {
            var ctl = GetStrategyControl() as IxroLio.Strategy.Controls.ctlStrategy;
            if (ctl == null)
            {
                return;
            }
            // This pair is the reverse of OnStrategyPortfolioA's (7, 10 there, 8, 7 here), so the
            // two cannot be merged by reusing one pair.
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ႨႰ(ctl, 8, 7);
        }

        private void OnStrategyEvaluatorToggle(object p, EventArgs e)
        {
            var ctl = GetStrategyControl() as IxroLio.Strategy.Controls.ctlStrategy;
            if (ctl == null)
            {
                return;
            }
            PowerSavingsSidebar.ApplyStrategyActions(ctl, 552, 681);
        }

        private void OnStrategyFeatureJ(object p, EventArgs e)
        {
            var ctl = GetStrategyControl() as IxroLio.Strategy.Controls.ctlStrategy;
            if (ctl == null)
            {
                return;
            }
            // IcebergSettingsPanel takes an int and a char. OnStrategyFeatureK calls it with
            // different values.
            IcebergSettingsPanel.RunStrategyAction(ctl, 753, 'ʻ');
        }

        private void OnStrategyWorkspaceFifth(object p, EventArgs e)
        {
            var ctl = GetStrategyControl() as IxroLio.Strategy.Controls.ctlStrategy;
            if (ctl == null)
            {
                return;
            }
            brameDor.GlobalWorkspace.Ⴜ<ctlStrategy>(ctl, 399, 'ǩ');
        }

        private void OnStrategyToggle(object p, EventArgs e)
        {
            // The lookup result is passed without a null check, so RefreshStrategyGrid may receive
            // null when no strategy is open.
            ChartPanel2.RefreshStrategyGrid(GetStrategyControl(), false);
        }

        private void OnStrategyAnalysisOutputSetup(object p, EventArgs e)
        {
            // This handler uses the uncast strategy control, because it only needs the
            // StrategyAnalysis_SimpleGrid_SelectedOutputs property.
            var ctl = GetStrategyControl();
            if (ctl == null)
            {
                return;
            }

            // The dialog is seeded with the control's current output selection, so it opens
            // showing what is already chosen.
            var dlg = new IxroLio.UI.Forms.Portfolio.FrmAnalysisOutputSetup(
                ctl.StrategyAnalysis_SimpleGrid_SelectedOutputs);

            try
            {
                // The modal dialog is shown through a helper whose result is compared against
                // DialogResult.OK below.
                var dr = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.Ⴃ<System.Windows.Forms.Form>(dlg, 73, '-');
                // A change is accepted only when all three hold: OK was chosen, a Result exists,
                // and it has at least one entry. For example, OK with an empty list leaves the
                // previous selection in place.
                if (dr == System.Windows.Forms.DialogResult.OK && dlg.Result != null && dlg.Result.Count >= 1)
                {
                    // The control is looked up again instead of reusing ctl, so the new selection
                    // goes to whichever strategy is current once the dialog closes. If none is
                    // open, the selection is dropped.
                    ctl = GetStrategyControl();
                    if (ctl != null)
                    {
                        ctl.StrategyAnalysis_SimpleGrid_SelectedOutputs = dlg.Result;
                    }
                }
            }
            finally
            {
                // Disposing in finally releases the dialog even if showing it or assigning the
                // result throws.
                dlg.Dispose();
            }
        }

        private void OnStrategyVolatilityFinderAltB(object p, EventArgs e)
        {
            var ctl = GetStrategyControl() as IxroLio.Strategy.Controls.ctlStrategy;
            if (ctl == null)
            {
                return;
            }
            brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.ႭႤ(ctl, 278, 'į');
        }

        private void OnStrategyPortfolioE(object p, EventArgs e)
        {
            var ctl = GetStrategyControl() as IxroLio.Strategy.Controls.ctlStrategy;
            if (ctl == null)
            {
                return;
            }
            // This uses the same portfolio helper as the other portfolio handlers. Only the pair
            // 96 and 112 identifies this command.
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ႨႰ(ctl, 96, 112);
        }

        private void OnChartPeriodicityOneMinute(object p, EventArgs e)
        {
            // A periodicity is a base unit plus a count. Minutely with 1 gives one-minute
            // intervals, and the following handlers change only the count or the unit.
            CheckControls.SetPeriodicity(GetStrategyControl(), DataFeed.Periodicity.Minutely, 1);
        }

        private void OnChartPeriodicityFiveMinutes(object p, EventArgs e)
        {
            // Minutely with 5 gives a five-minute interval. The strategy control is passed
            // unchecked, so CheckControls decides what happens when none is open.
            CheckControls.SetPeriodicity(GetStrategyControl(), DataFeed.Periodicity.Minutely, 5);
        }

        private void OnChartPeriodicityFifteenMinutes(object p, EventArgs e)
        {
            // Minutely with 15 gives a fifteen-minute interval.
            CheckControls.SetPeriodicity(GetStrategyControl(), DataFeed.Periodicity.Minutely, 15);
        }

        private void OnChartPeriodicityThirtyMinutes(object p, EventArgs e)
        {
            // Minutely with 30 gives a thirty-minute interval.
            CheckControls.SetPeriodicity(GetStrategyControl(), DataFeed.Periodicity.Minutely, 30);
        }

        private void OnChartPeriodicityOneUnitTypeTwo(object p, EventArgs e)
        {
            // The unit switches to Hourly here. A count of 1 gives one hour, not sixty minutes
            // expressed as Minutely.
            CheckControls.SetPeriodicity(GetStrategyControl(), DataFeed.Periodicity.Hourly, 1);
        }

        private void OnChartPeriodicityTwoUnits(object p, EventArgs e)
        {
            // Hourly with 2 gives a two-hour interval.
            CheckControls.SetPeriodicity(GetStrategyControl(), DataFeed.Periodicity.Hourly, 2);
        }

        private void OnChartPeriodicityFourUnits(object p, EventArgs e)
        {
            // Hourly with 4 gives a four-hour interval.
            CheckControls.SetPeriodicity(GetStrategyControl(), DataFeed.Periodicity.Hourly, 4);
        }

        private void OnChartPeriodicityTypeThree(object p, EventArgs e)
        {
            // Daily with a count of 1 gives one day.
            CheckControls.SetPeriodicity(GetStrategyControl(), DataFeed.Periodicity.Daily, 1);
        }

        private void OnChartPeriodicityTypeFour(object p, EventArgs e)
        {
            // Weekly with a count of 1 gives one week.
            CheckControls.SetPeriodicity(GetStrategyControl(), DataFeed.Periodicity.Weekly, 1);
        }

        private void OnStrategyOptimizationEstimateC(object p, EventArgs e)
        {
            var ctl = GetStrategyControl() as IxroLio.Strategy.Controls.ctlStrategy;
            if (ctl == null)
            {
                return;
            }
            // This is the same optimization-estimate helper as OnStrategyOptimizationEstimate with
            // a different fixed pair.
            brameDor.Resources.UserControls.Sidebar.ctlOptimizationEstimate.ႨႼ(ctl, 698, 692);
        }

        private void OnStrategyOrderManagerB(object p, EventArgs e)
        {
            var ctl = GetStrategyControl() as IxroLio.Strategy.Controls.ctlStrategy;
            if (ctl == null)
            {
                return;
            }
            // The order manager helper is called with a char first and an int second, as in
            // OnStrategyOrderManager and OnStrategyOrderManagerAlt.
            brameDor.Resources.Forms.Ribbon.RibbonOrderManager.ႭႨ(ctl, 'ʕ', 713);
        }

        private void OnStrategyOptimizationEstimateD(object p, EventArgs e)
        {
            var ctl = GetStrategyControl() as IxroLio.Strategy.Controls.ctlStrategy;
            if (ctl == null)
            {
                return;
            }
            // This is another optimization-estimate variant, which differs from its siblings only
            // in the pair 127 and 112.
            brameDor.Resources.UserControls.Sidebar.ctlOptimizationEstimate.ႨႼ(ctl, 127, 112);
        }

        private void OnStrategyPortfolioF(object p, EventArgs e)
        {
            var ctl = GetStrategyControl() as IxroLio.Strategy.Controls.ctlStrategy;
            if (ctl == null)
            {
                return;
            }
            // This is another portfolio variant, selected by the pair 197 and 212.
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ႨႰ(ctl, 197, 212);
        }

        private void OnStrategyFeatureK(object p, EventArgs e)
        {
            var ctl = GetStrategyControl() as IxroLio.Strategy.Controls.ctlStrategy;
            if (ctl == null)
            {
                return;
            }
            // IcebergSettingsPanel is called with an int and a char, as in OnStrategyFeatureJ but
            // with other values.
            IcebergSettingsPanel.RunStrategyAction(ctl, 490, 'ơ');
        }

        private void OnStrategyOptimizationEstimateE(object p, EventArgs e)
        {
            var ctl = GetStrategyControl() as IxroLio.Strategy.Controls.ctlStrategy;
            if (ctl == null)
            {
                return;
            }
            // This optimization-estimate variant takes the pair 850 and 834. The ctlStrategy cast
            // above must succeed for the call to happen.
            brameDor.Resources.UserControls.Sidebar.ctlOptimizationEstimate.ႨႼ(ctl, 850, 834);
        }

        private void OnStrategyWorkspaceSixth(object p, EventArgs e)
        {
            var ctl = GetStrategyControl() as IxroLio.Strategy.Controls.ctlStrategy;
            if (ctl == null)
            {
                return;
            }
            // This workspace variant has its own int and char pair, and it is skipped when no
            // ctlStrategy is current.
            brameDor.GlobalWorkspace.Ⴜ(ctl, 953, 'Ϟ');
        }

        private void OnStrategyFeatureL(object p, EventArgs e)
        {
            var ctl = GetStrategyControl() as IxroLio.Strategy.Controls.ctlStrategy;
            if (ctl == null)
            {
                return;
            }
            // RunStrategyCommand is called with the pair 435 and 407. Like the other strategy
            // commands, it is skipped when no ctlStrategy is open.
            SidebarPanel.RunStrategyCommand(ctl, 435, 407);
        }

        #endregion
    }
}
