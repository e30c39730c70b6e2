/*
 * Routes the strategy control's window commands. The evaluator grid commands skip quietly while
 * evaluatorControl is null and otherwise pass that control to a static helper. Two methods open
 * secondary windows that share state with the rest of the class. OpenStrategyEvolution reads the
 * strategy's settings, may ask the user to confirm first, and needs at least one snapshot before
 * it creates or raises the single evolution form held on portfolioForm. OpenExtendedChain moves
 * itself onto the GUI thread, reuses extendedChainForm when it exists, and otherwise builds the
 * form from strategy settings and the host's chain control, then wires its events.
 */
namespace IxroLio.Strategy.Controls
{
    public partial class ctlStrategy : IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// Leaves the evaluator untouched until evaluatorControl exists; otherwise the control and
        /// the given input go to a static helper together.
        /// </summary>
        public void StrategyAnalysisGrid_SetForeignRiskFreeRateInput(galdaLio.Analysis.OptionEvaluatorInput input)
        {
            if (evaluatorControl != null)
            {
                IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning.AssignEvaluatorInputs<IxroLio.Tools.ctlStrategyEvaluatorCompound, galdaLio.Analysis.OptionEvaluatorInput>(evaluatorControl, input, 886, 772);
            }
        }

        /// <summary>
        /// suppressWarnings is passed to the helper unchanged, and the call is skipped while no
        /// evaluator control exists.
        /// </summary>
        public void StrategyAnalysisGrid_Calculate(bool suppressWarnings)
        {
            if (evaluatorControl != null)
            {
                IxroLio.Strategy.Forms.Settings.frmStrategySettings.ApplyEvaluatorState<IxroLio.Tools.ctlStrategyEvaluatorCompound>(evaluatorControl, suppressWarnings, 'Ǳ', 439);
            }
        }

        public void StrategyAnalysisSimpleGrid_Calculate()
        {
            // Reads the field into a local once, so the null check and the helper call use the
            // same reference.
            var evaluator = evaluatorControl;
            if (evaluator == null)
            {
                return;
            }
            IxroLio.Strategy.Resources.ctlStrategy.RunStrategyEvaluatorActions<IxroLio.Tools.ctlStrategyEvaluatorCompound>(evaluator, 'έ', 'Κ');
        }

        public void StrategyAnalysisSimpleGrid_ExportToExcel()
        {
            var evaluator = evaluatorControl;
            if (evaluator == null)
            {
                return;
            }
            // The Excel and CSV commands call the same helper on the evaluator and differ only in
            // the trailing arguments they pass.
            StrategyPanels.ExposureGridControl.ExportEvaluatorGrid<IxroLio.Tools.ctlStrategyEvaluatorCompound>(evaluator, 'ü', 'µ');
        }

        public void StrategyAnalysisSimpleGrid_ExportToCSV()
        {
            var evaluator = evaluatorControl;
            if (evaluator == null)
            {
                return;
            }
            StrategyPanels.ExposureGridControl.ExportEvaluatorGrid<IxroLio.Tools.ctlStrategyEvaluatorCompound>(evaluator, 'ǖ', 'Ɯ');
        }

        public void OpenStrategyEvolution()
        {
            if (strategy == null)
            {
                return;
            }
            // The command needs a strategy and settings returned for it; if either is missing it
            // ends with no message.
            if (StrategyPanels.StrategySummaryControl.GetSettings<galdaLio.Strategies.StrategyContext>(strategy, 436, 'ƒ') == null)
            {
                return;
            }

            // The settings are fetched again here rather than reused from the check above. When
            // the helper's flag is false, the user has to confirm before the window opens.
            if (!IxroLio.Strategy.Resources.Forms.FrmFutureOptionWarning.GetSettingFlag<galdaLio.Strategies.StrategySettings>(StrategyPanels.StrategySummaryControl.GetSettings<galdaLio.Strategies.StrategyContext>(strategy, 827, '̝'), 'Ϭ', 939))
            {
                var trades = strategy.GetAllTrades();
                // Only trades accepted by HasCompletionReason are counted, and the count picks which
                // of two messages the dialog shows.
                trades = System.Linq.Enumerable.ToList<galdaLio.Trades.Trade>(System.Linq.Enumerable.Where<galdaLio.Trades.Trade>(trades, DelegateCache.ExpirySelector.HasCompletionReason));
                string message;
                // The count of qualifying trades picks the text: for example, two qualifying
                // trades select text 39, and none selects text 40.
                if (trades != null && trades.Count >= 1)
                {
                    message = IxroLio.Strategy.Resources.ctlStrategy.GetLocalizedText39();
                }
                else
                {
                    message = IxroLio.Strategy.Resources.ctlStrategy.GetLocalizedText40();
                }
                // Only a Custom1 result goes on; any other dialog result ends the command without
                // opening the window.
                if (IxroLio.Strategy.Controls.Views.ctlPayoff.ShowTaskDialog<string, string, string, string, string, System.Windows.Forms.IWin32Window>(IxroLio.Strategy.Resources.ctlStrategy.GetLocalizedText43(), IxroLio.Strategy.Resources.ctlStrategy.GetLocalizedText41(), new string[] { IxroLio.Strategy.Resources.ctlStrategy.GetLocalizedText44(), IxroLio.Strategy.Resources.ctlStrategy.GetLocalizedText42() }, null, message, IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735064, 9L, 9, 7), false, IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735067, 12L, 2, 4), '΄', 963) != (int)DevComponents.DotNetBar.eTaskDialogResult.Custom1)
                {
                    return;
                }

                // Runs before the snapshot check, so the settings are applied even when the method
                // then stops for lack of snapshots.
                IxroLio.Strategy.Resources.Forms.frmStrategySettings.ApplyStrategySettings<galdaLio.Strategies.StrategySettings>(StrategyPanels.StrategySummaryControl.GetSettings<galdaLio.Strategies.StrategyContext>(strategy, 143, '©'), true, 'Ė', 328);

                // On this confirmed path an empty or missing snapshot list ends silently; the
                // message below is shown only when the confirmation was not needed.
                if (strategy.Snapshots == null || strategy.Snapshots.Count < 1)
                {
                    return;
                }
            }

            if (strategy.Snapshots == null || strategy.Snapshots.Count < 1)
            {
                IxroLio.Strategy.Properties.Resources.ShowTaskForm<string, System.Windows.Forms.IWin32Window, string>(IxroLio.Strategy.Resources.ctlStrategy.GetLocalizedText31(), IxroLio.Strategy.Resources.ctlStrategy.GetLocalizedText30(), true, null, 753, 'ʗ');
                return;
            }

            // While portfolioForm holds an evolution form, later calls only bring it to the front
            // instead of creating a second one. The closing handler is attached once, when the
            // form is created.
            if (portfolioForm.StrategyEvolutionForm == null)
            {
                portfolioForm.StrategyEvolutionForm = new IxroLio.StrategyEvolution.frmStrategyEvolution(strategy);
                portfolioForm.StrategyEvolutionForm.FormClosing += OnStrategyEvolutionClosing;
                portfolioForm.StrategyEvolutionForm.Show();
            }
            else
            {
                portfolioForm.StrategyEvolutionForm.BringToFront();
            }
        }

        public void OpenExtendedChain()
        {
            // If either of these two helper checks returns true, the command does nothing.
            if (StrategyPanels.FuturesOptionsWarningForm.IsControlReady<System.Windows.Forms.Control>(this, 661, 675))
            {
                return;
            }

            if (StrategyPanels.PriceFilterDialog.IsControlEnabled<System.Windows.Forms.Control>(this, 865, 879))
            {
                return;
            }

            // When called from a thread other than the one recorded in m_guiThreadID, the method
            // queues itself on this control through a MethodInvoker and returns. All form work
            // below then runs on the GUI thread.
            if (m_guiThreadID != IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.GetManagedThreadId<System.Threading.Thread>(IxroLio.Strategy.Resources.ctlGeneral.GetCurrentThread(223, 144), 'ſ', 'ŗ'))
            {
                IxroLio.Strategy.Resources.Controls.ctlStrategySettingsAdditionalPayoff.InvokeDelegate<System.Delegate, System.Windows.Forms.Control>(this, new System.Windows.Forms.MethodInvoker(OpenExtendedChain), 166, 'À');
                return;
            }

            // An existing extended chain form is shown and focused instead of building another
            // one.
            if (extendedChainForm != null)
            {
                StrategyPanels.StrategySettingsForm.ShowAndFocus<System.Windows.Forms.Control>(extendedChainForm, 295, 318);
                return;
            }
            // The wait cursor and message pump come before the try, and the finally block turns
            // Application.UseWaitCursor off again whether or not the setup below throws.
            IxroLio.Strategy.Properties.Resources.SetWaitCursor(true, '̿', 837);
            StrategyPanels.StrategySummaryControl.PumpMessages(278, 'Ł');
            try
            {
                extendedChainForm = new IxroLio.Chain.Forms.FrmExtendedChain();
                // The closing handler is attached right after construction, before any
                // configuration step that could fail.
                StrategyPanels.SecurityBasketControl.AddFormClosingHandler<System.Windows.Forms.Form, System.Windows.Forms.FormClosingEventHandler>(extendedChainForm, OnExtendedChainClosing, 57, '#');
                object customExpiries = null;
                object customStrikes = null;
                // These defaults of 4 expiries and 17 strikes hold only when neither the
                // strategy's chain settings nor the host chain control supply values.
                int numExpiries = 4;
                int numStrikes = 17;
                if (strategy != null)
                {
                    // Chain view settings from the strategy override the defaults first. Their
                    // custom expiry and strike lists are taken as they are.
                    var chainSettings = StrategyPanels.SecurityBasketControl.GetChainViewSettings<galdaLio.Strategies.StrategyContext>(strategy, '¾', '´');
                    if (chainSettings != null)
                    {
                        numExpiries = IxroLio.Strategy.Forms.Settings.ctlStrategySettingsPriceFilters.GetNumExpiries<galdaLio.Strategies.ChainViewSettings>(chainSettings, 681, 676);
                        numStrikes = IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning.GetNumStrikes<galdaLio.Strategies.ChainViewSettings>(chainSettings, 883, '̓');
                        customExpiries = chainSettings.CustomExpiries;
                        customStrikes = chainSettings.CustomStrikes;
                    }
                }
                // The host's chain control, when present, has the final say: its layout, colours
                // and filters are copied onto the new form's chain.
                if (strategyHost != null)
                {
                    if (strategyHost.ChainControl != null)
                    {
                        // Passes a new empty list to the host's chain control before its current
                        // layout is read and copied.
                        strategyHost.ChainControl.SetExpandedExpiries(new System.Collections.Generic.List<DataFeed.OptionChainTradingClassExpirySelection>());
                        extendedChainForm.chain.SetLayout(strategyHost.ChainControl.GetCurrentChainLayout(), true);
                        IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.ApplyChainColors<IxroLio.Chain.Controls.ctlChain>(extendedChainForm.chain, IxroLio.Strategy.Properties.Resources.GetExpiryColors<IxroLio.Chain.Controls.ctlChain>(strategyHost.ChainControl, 967, 951), 83, 14);
                        IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.ApplyChainColors<IxroLio.Chain.Controls.ctlChain>(extendedChainForm.chain, StrategyPanels.BasketStrategyControl.GetStrikeColors<IxroLio.Chain.Controls.ctlChain>(strategyHost.ChainControl, 'Ã', '\u0090'), 31, 65);
                        IxroLio.Strategy.Resources.ctlStrategyLegs.SetChainExpiryColors<IxroLio.Chain.Controls.ctlChain>(extendedChainForm.chain, IxroLio.Strategy.Controls.Equity.ctlEquityChart.GetExpiryColor<IxroLio.Chain.Controls.ctlChain>(strategyHost.ChainControl, 898, 1005), 'ʈ', 'ʷ');
                        StrategyPanels.FuturesOptionsWarningForm.SetExpiryTextColor<IxroLio.Chain.Controls.ctlChain>(extendedChainForm.chain, IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.GetChainForeColor<IxroLio.Chain.Controls.ctlChain>(strategyHost.ChainControl, 324, 316), 245, 160);
                        IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning.SetChainColors<IxroLio.Chain.Controls.ctlChain>(extendedChainForm.chain, IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.GetChainForeColor<IxroLio.Chain.Controls.ctlChain>(strategyHost.ChainControl, 478, 423), 'ϗ', 897);
                        IxroLio.Strategy.Resources.ctlStrategyLegs.SetChainExpiryColors<IxroLio.Chain.Controls.ctlChain>(extendedChainForm.chain, IxroLio.Strategy.Controls.Equity.ctlEquityChart.GetExpiryColor<IxroLio.Chain.Controls.ctlChain>(strategyHost.ChainControl, 347, 299), 'Ű', 'İ');
                        IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning.SetChainColors<IxroLio.Chain.Controls.ctlChain>(extendedChainForm.chain, IxroLio.Strategy.Classes.ImportPosition.GetStrikeBackColor<IxroLio.Chain.Controls.ctlChain>(strategyHost.ChainControl, 568, 549), 'Ǿ', 425);
                        IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.SetStrikeTextColor<IxroLio.Chain.Controls.ctlChain>(extendedChainForm.chain, IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.GetChainForeColor<IxroLio.Chain.Controls.ctlChain>(strategyHost.ChainControl, 291, 345), 1019, 987);
                        extendedChainForm.chain.ColorStrikeSelectedBack = StrategyPanels.StrategySettingsPanel3.GetStrikeSelectedColor<IxroLio.Chain.Controls.ctlChain>(strategyHost.ChainControl, 257, 375);
                        extendedChainForm.chain.ColorStrikeSelectedText = strategyHost.ChainControl.ColorStrikeSelectedText;
                        // The host's custom filters replace any taken from the strategy settings,
                        // even when the host returns null.
                        customExpiries = strategyHost.ChainControl.GetCustomFilterExpiries();
                        customStrikes = strategyHost.ChainControl.GetCustomFilterStrikes();
                        // Counts are taken from the host only when its custom list is missing, of
                        // another type or empty. For example, an empty expiry list sets
                        // numExpiries to the host's NumExpiries, while a list with entries keeps
                        // the earlier value, 4 by default.
                        if (!(customExpiries is System.Collections.Generic.List<DataFeed.OptionChainTradingClassExpirySelection>) || (customExpiries as System.Collections.Generic.List<DataFeed.OptionChainTradingClassExpirySelection>).Count < 1)
                        {
                            numExpiries = strategyHost.ChainControl.NumExpiries;
                        }
                        if (!(customStrikes is System.Collections.Generic.List<double>) || ((System.Collections.Generic.List<double>)customStrikes).Count < 1)
                        {
                            numStrikes = strategyHost.ChainControl.NumStrikesFromATM;
                        }
                    }
                }

                // Expiries are converted with "as", so a value of another type becomes null.
                // Strikes use a direct cast, so a non-null value that is not a List<double> throws
                // InvalidCastException, which the catch below logs.
                extendedChainForm.chain.SetAllFilters(numExpiries, numStrikes, customExpiries as System.Collections.Generic.List<DataFeed.OptionChainTradingClassExpirySelection>, (System.Collections.Generic.List<double>)customStrikes);
                extendedChainForm.chain.Strategy = strategy;
                // The option handlers need strategyHost, so they are attached only when it is set.
                if (strategyHost != null)
                {
                    extendedChainForm.chain.OnAddOption += strategyHost.CreateOption;
                    extendedChainForm.chain.OnSetOptionQuantity += strategyHost.AddOptionTrade;
                }
                // Filter and layout changes made on the extended chain are routed back to this
                // control's ApplyChainFilters and ApplyChainLayout.
                extendedChainForm.chain.OnFiltersChanged += ApplyChainFilters;
                extendedChainForm.chain.OnLayoutChanged += ApplyChainLayout;
                extendedChainForm.Show();
            }
            catch (System.Exception ex)
            {
                // The exception is logged and not rethrown. Any form already assigned to
                // extendedChainForm before the failure stays assigned, so the next call takes the
                // reuse path above.
                zalneBex.Logger.Iceberg.Error((object)ex);
            }
            finally
            {
                // Clears the application-wide wait cursor and pumps pending messages so that the
                // cursor change takes effect at once.
                System.Windows.Forms.Application.UseWaitCursor = false;
                System.Windows.Forms.Application.DoEvents();
            }
        }
    }
}
