/*
 * Routes redraw and auto-size requests to the one view that sits on the selected tab of the
 * portfolio form. After a redraw it colours the content panel with the strategy's colour. If the
 * strategy has basket trades it gathers their IDs for the settings form; otherwise it raises
 * DataReady and closes the parent host. It also builds underlyings for the strategy from a data
 * feed's symbol selection and hooks them to option chain download events. The settings dialog is
 * kept as a single instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IxroLio.UI;
using DevComponents.DotNetBar;
using IxroLio.Strategy.Forms.Settings;
using IxroLio.Tools;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using DataFeed;
using IxroLio.Workflow.Forms;
using IxroLio.Strategy.Controls;
using IxroLio.Strategy.Resources;
using beeSettings;
using galdaLio.Trades;
using IxroLio.Strategy.UI;
using System.Collections.Concurrent;
using static IxroLio.Chain.Controls.ctlComparison;
using renlaVel;
using IxroLio.Strategy.Resources.Forms;
using elbeRen;
using IxroLio.Strategy.Controls.Views;
using StrategyPanels;

namespace IxroLio.Strategy.Controls
{
    /// <summary>
    /// Strategy properties
    /// </summary>
    public partial class ctlStrategy : AbstractPartControl
    {

        #region FastRedraw

        protected override void INT_Redraw()
        {
            
            // When this check returns true, nothing is redrawn, neither the tab views nor the
            // strategy state handled below.
            if (FuturesOptionsWarningForm.IsControlReady<Control>(this, 264, 318))
            {
                return;
            }

            // Tabs are compared by reference and the first match wins, so only the view on the
            // selected tab is redrawn. The null-conditional calls skip views that have not been
            // created. chainTab and evaluatorTab belong to this control, not to portfolioForm.
            if (portfolioForm.MainTabControl.SelectedTab == portfolioForm.SecondTab)
            {
                strategyHost?.FastRedraw();
            }
            else if (portfolioForm.MainTabControl.SelectedTab == portfolioForm.ThirdTab)
            {
                portfolioForm.PayoffView?.FastRedraw();
            }

            else if (portfolioForm.MainTabControl.SelectedTab == chainTab)
            {
                portfolioForm.ComparisonView?.FastRedraw();
            }
            else if (portfolioForm.MainTabControl.SelectedTab == portfolioForm.ExtraTab)
            {
                whatIfControl?.FastRedraw();
            }
            else if (portfolioForm.MainTabControl.SelectedTab == portfolioForm.ExtraTwoTab)
            {
                evaluatorControl?.FastRedraw();
            }
            else if (portfolioForm.MainTabControl.SelectedTab == evaluatorTab)
            {
                portfolioForm.HedgingView?.FastRedraw();
            }

            else if (portfolioForm.MainTabControl.SelectedTab == portfolioForm.FirstTab)
            {
                portfolioForm.WorkflowList?.FastRedraw();
            }
            else if (portfolioForm.MainTabControl.SelectedTab == portfolioForm.FourthTab)
            {
                volatilityControl?.FastRedraw();
            }

            else if (portfolioForm.MainTabControl.SelectedTab == portfolioForm.SummaryTab)
            {
                gammaScalpingView?.FastRedraw();
            }

            // The tab views above are redrawn even without a strategy; everything from here on
            // needs one.
            if (strategy == null)
                return;

            //Label backgrounds
            portfolioForm.ContentPanel.BackColor = strategy.Color;

            if (strategy.HasBasketTrades)
            {
                // ChangeHandler is raised before the pending trades are gathered, so its listeners
                // run first.
                portfolioForm.ChangeHandler?.Invoke(this, EventArgs.Empty);
                RefreshNonFinalizedTrades();
            }
            else
            {
                // With no basket trades, listeners get DataReady and any open parent host is
                // closed.
                DataReady?.Invoke(this, EventArgs.Empty);

                if (portfolioForm.ParentHost != null)
                    portfolioForm.ParentHost.Close();
            }
        }

        /// <summary>
        /// Passes the non finalized trades of the strategy to the pending trades form
        /// </summary>
        private void RefreshNonFinalizedTrades()
        {
            // Before initialization, no trades are gathered and no form is opened.
            if (!isInitialized)
                return;

            // Any nonzero value of this setting turns off the pending-trades handling.
            if (beeSettings.Iceberg.Strategy.ShowPendingOrdersWarning != 0)
                return;

            // A null result leaves tradeIds empty rather than failing.
            List<Trade> trades = strategy.GetAllNonFinalizedTrades(false);
            List<Guid> tradeIds = new List<Guid>();
            if (trades != null)
            {
                foreach (Trade trade in trades)
                {
                    tradeIds.Add(IxroLio.Strategy.Forms.Settings.frmStrategySettings.GetTradeId<Trade>(trade, 'α', 934));
                }
            }

            // With no parent host the IDs are not passed on; only OpenSettingsForm is queued.
            if (portfolioForm.ParentHost == null)
            {
                BeginInvoke(new MethodInvoker(OpenSettingsForm));
                return;
            }

            // ShowSettingsForm is queued only when AddNewGuids returns true. BeginInvoke posts it
            // to the UI thread, so it runs after this redraw returns.
            if (portfolioForm.ParentHost.AddNewGuids(tradeIds))
            {
                BeginInvoke(new MethodInvoker(ShowSettingsForm));
            }
        }
        #endregion FastRedraw

        #region AutoSize

        /// <summary>
        /// Uses the same tab order and targets as INT_Redraw, so a tab added to one chain also
        /// belongs in the other.
        /// </summary>
        protected override void INT_AutoSize()
        {
            if (portfolioForm.MainTabControl.SelectedTab == portfolioForm.SecondTab)
            {
                strategyHost?.ImmediateAutoSize();
            }
            else if (portfolioForm.MainTabControl.SelectedTab == portfolioForm.ThirdTab)
            {
                portfolioForm.PayoffView?.ImmediateAutoSize();
            }

            else if (portfolioForm.MainTabControl.SelectedTab == chainTab)
            {
                portfolioForm.ComparisonView?.ImmediateAutoSize();
            }
            else if (portfolioForm.MainTabControl.SelectedTab == portfolioForm.ExtraTab)
            {
                whatIfControl?.ImmediateAutoSize();
            }
            else if (portfolioForm.MainTabControl.SelectedTab == portfolioForm.ExtraTwoTab)
            {
                evaluatorControl?.ImmediateAutoSize();
            }
            else if (portfolioForm.MainTabControl.SelectedTab == evaluatorTab)
            {
                portfolioForm.HedgingView?.ImmediateAutoSize();
            }
            else if (portfolioForm.MainTabControl.SelectedTab == portfolioForm.FirstTab)
            {
                portfolioForm.WorkflowList?.ImmediateAutoSize();
            }
            else if (portfolioForm.MainTabControl.SelectedTab == portfolioForm.FourthTab)
            {
                volatilityControl?.ImmediateAutoSize();
            }
            else if (portfolioForm.MainTabControl.SelectedTab == portfolioForm.SummaryTab)
            {
                gammaScalpingView?.ImmediateAutoSize();
            }
        }
        #endregion AutoSize

        #region Unsubscribe Chain



        /// <summary>
        /// Runs when an underlying's option chain download completes; the sender must be an
        /// Underlying for anything to happen.
        /// </summary>
        private void OnOptionChainDownloaded(object sender, OptionChain chain)
        {
            if (this.strategyHost != null)
            {
                // When strategyHost exists, a sender that is not an Underlying ends the method
                // here. The repeated type test below covers the case where there is no host.
                if (!(sender is Underlying underlying))
                {
                    return;
                }

                strategyHost.ApplyUnderlying(underlying);
            }

            if (!(sender is Underlying security))
            {
                return;
            }

            // When IsTradable returns true the handler stays subscribed and runs again on later
            // downloads; otherwise it removes itself from this underlying.
            if (IxroLio.Strategy.Forms.Settings.frmStrategySettings.IsTradable<Security>(security, 366, 304))
                return;


            security.OnOptionChainDownloadCompleteRemoveHandler(OnOptionChainDownloaded);
        }

        #endregion Unsubscribe Chain

        #region Progress Bar in download chain

        /// <param name="df">DF</param>
        /// <param name="symbol">Selected underlaying</param>

        protected virtual Underlying CreateUnderlying(IDataFeed df, SymbolSelection symbol)
        {
            // A null feed gives null here, which skips the setup, and the method returns null
            // after the redraw.
            object us = df == null ? null : StrategyContext.CreateUnderlying(df, symbol);
            if(us is Underlying)
            {
                // The new underlying is linked to the strategies, subscribed to chain downloads
                // and has its status reset, all before it is added to the strategy.
                ctlStrategySettingsSecurityViewer.UpdateSecurityWithStrategies(us as Underlying, strategy);


                (us as Underlying).OnOptionChainDownloadCompleteAddHandler(OnOptionChainDownloaded);

                (us as Underlying).ResetUnderlyingAndOptionsStatus(true);


                strategy.AddSecurity(us as Underlying);
                
            }

            //Full redraw, new underlying is available and return it
            FullRedraw();

            // FullRedraw runs whether or not an underlying was created, so the view reflects the
            // new security before the caller gets it.
            return (Underlying)us;

        }


        /// <summary>
        /// Add new underlying
        /// to strategy context
        /// </summary>
        /// <returns>Added new security</returns>
        public bool AddUnderlying()
        {
            // Called off the UI thread, the method re-enters itself through a synchronous Invoke,
            // and the result comes back through the captured local.
            if (this.InvokeRequired)
            {
                bool canAddNewSymbol = true;
                Invoke((MethodInvoker)(() => canAddNewSymbol = AddUnderlying()));

                return canAddNewSymbol;
            }

            if (strategy == null)
                return false;

            // The default chain provider must be an IDataFeed, or no underlying is added.
            object selector = ctlStrategySettingsRunningStrategies.TryGetDefaultChainProvider();

            if ((selector as IDataFeed) == null)
                return false;

            // A null list, an empty list or a null first entry returns false. Only the first
            // selected symbol is used; any further selections are ignored.
            var selected_symbols = (selector as IDataFeed).SelectSymbols(SymbolSelectionFlags.DefaultNew);
            if (selected_symbols == null)
                return false;
            if (selected_symbols.Count < 1)
                return false;
            if (selected_symbols[0] == null)
                return false;

            // The result comes from the overload that takes the chosen symbol.
            return AddUnderlying(selected_symbols[0]);
        }

        #endregion Progress Bar in download chain

        #region Properties Dialog

        /// <summary>
        /// Shows properties dialog
        /// </summary>
        public void ShowProperties()
        {
            // Only the null check decides this: while the dialog is open, later calls build no
            // second one.
            if (this.settingsForm != null) {
                this.settingsForm.BringToFront();
                return;
            }

            Underlying us = strategy?.MainUnderlying;


            settingsForm = new IxroLio.Strategy.Forms.Settings.frmStrategySettings(strategy);
            // Submitting in the dialog tells this control's listeners that the settings changed.
            settingsForm.OnSubmit += delegate
            {
                OnSettingsChanged(this, default);
            };

            // Closing the dialog, whatever the outcome, clears settingsForm, so the next call builds a
            // new dialog.
            settingsForm.FormClosing += (object e, FormClosingEventArgs m) =>
            {
                // The dialog's closing sender and event args are passed through unchanged.
                OnStrategySettingsClosing(e, m);
            };
            // Show is modeless and returns at once; submit and close are handled only through the
            // two subscriptions above.
            settingsForm.Show();

        }

        #endregion Properties Dialog
    }
}
