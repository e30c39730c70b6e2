/*
 * Builds and tears down the portfolio control. Both constructors reset the shared quickAlerts
 * flags and redrawGuard, run InitializeComponent, then InitializeLayout. The parameterless
 * constructor lets InitializeLayout create an empty PortfolioData and a stopped refresh timer. The
 * data constructor skips that, adopts the given portfolio, wires the same three portfolio events
 * and sets the timer interval from whether strategies exist. Dispose undoes this: it loops until
 * IsRunning reads true or a tick limit passes, closes windows bound to the portfolio, stops the
 * timer, then unsubscribes and disposes the portfolio before releasing the cached parts.
 */
using calneVo;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using DevComponents.DotNetBar;
using IxroLio.Portfolio.Forms;
using IxroLio.UI;
using PortfolioCharts;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using IxroLio.Portfolio.Resources.Controls;

namespace IxroLio.Portfolio
{
    public partial class ctlIxroLioPortfolio : AbstractPartControl
    {
        public ctlIxroLioPortfolio()
        {
            #region Initialize
            // Flags and the context set are created before InitializeLayout, because
            // InitializeLayout passes IsCancelled on and Dispose relies on IsRunning and
            // ActiveContexts.
            quickAlerts.ActiveContexts = new HashSet<StrategyContext>();
            quickAlerts.IsRunning = new ThreadSafeBool(true);
            quickAlerts.IsCancelled = new ThreadSafeBool(false);
            quickAlerts.RedrawRequested = new ThreadSafeBool(false);
            redrawGuard = new ThreadSafeBool(false);
            #endregion

            InitializeComponent();

            // With the default true, an empty PortfolioData is created and wired here, and the
            // refresh timer starts out stopped.
            InitializeLayout();
        }

        public ctlIxroLioPortfolio(PortfolioData data)
        {
            #region Initialize
            // This is the same setup as the parameterless constructor, and it must also precede
            // InitializeLayout, which reads IsCancelled.
            quickAlerts.ActiveContexts = new HashSet<StrategyContext>();
            quickAlerts.IsRunning = new ThreadSafeBool(true);
            quickAlerts.IsCancelled = new ThreadSafeBool(false);
            quickAlerts.RedrawRequested = new ThreadSafeBool(false);
            redrawGuard = new ThreadSafeBool(false);
            #endregion

            InitializeComponent();

            // Passing false skips creating a portfolio and a timer, so the supplied data can be
            // wired below. When data is null, neither a portfolio nor a timer is created.
            InitializeLayout(false);

            // A value of -1 equals Timeout.Infinite, so the timer created below stays idle unless
            // strategies exist.
            int interval = -1;
            #region Abrindo relatório
            if (data != null)
            {
                // Any portfolio already held is disposed before it is replaced.
                if (quickAlerts.Portfolio != null)
                {
                    quickAlerts.Portfolio.Dispose();
                    quickAlerts.Portfolio = null;
                }
                quickAlerts.Portfolio = data;
                // Dispose removes these same three handlers before it disposes the portfolio.
                quickAlerts.Portfolio.OnAfterCalculate += new EventHandler(ResetRedrawGuard);
                quickAlerts.Portfolio.OnStrategyAdded += new EventHandler<StrategyContext>(RestartRefreshTimer);
                quickAlerts.Portfolio.OnDividendPayment += new PortfolioData.OnDividendPaymentDelegate(ShowAlertNotification);
                portfolioGrid.Portfolio = data;
                strategyPartControl.Portfolio = data;
                SimulationOptions.AssignPortfolio(combinedPayoff, data, 1003, 924);

                //Adiciona as colunas escolhidas pelo cliente.
                var strategiesColumns = data?.PortfolioLayout?.StrategiesColumns;
                // The type test also rejects null, and saved columns are applied only when at
                // least one exists.
                if (strategiesColumns is List<StrategyContext.Properties> && strategiesColumns.Count > 0)
                    strategyPartControl.ApplyColumnsToGrid(strategiesColumns);

                ApplyTemplate();

                #region Lança monitoramento em tempo real, caso necessário
                // With strategies present, the timer first fires after 2500 and then every 2500.
                // With none, interval stays -1 and the timer never fires.
                if (data.Strategies != null && data.Strategies.Count > 0)
                {
                    interval = 2500;
                    bool hasDataFeed = false;
                    // The loop stops at the first strategy with a non-null MainUnderlying for
                    // which the feed lookup returns non-null.
                    foreach (var entry in data.Strategies)
                        if (entry.Value != null && entry.Value.MainUnderlying != null && HedgeHistoryPanel.GetSecurityDataFeed(entry.Value.MainUnderlying, 252, 143) != null)
                        {
                            hasDataFeed = true;
                            break;
                        }
                    // Without any feed, portfolioTab is shown only when the daily history has
                    // entries. With a feed, its visibility is left unchanged.
                    if (!hasDataFeed)
                        portfolioTab.Visible = data.HistoryData.Data_Daily.Count > 0;
                }
                // This overrides the false that InitializeLayout set, so the details tab appears
                // only when simulation parameters exist.
                detailsTab.Visible = data.SimulationParameters != null;
                refreshTimer = new Timer(OnRefreshTick, null, interval, interval);
                #endregion
            }
            #endregion
        }

        /// <summary>
        /// Both constructors share this method. It must run after InitializeComponent because it
        /// touches the designer's controls.
        /// </summary>
        private void InitializeLayout(bool createPortfolio = true)
        {
            strategy = null;
            if (createPortfolio)
            {
                #region Criar um novo objeto de portfolio e atualiza a referência
                quickAlerts.Portfolio = new PortfolioData();
                quickAlerts.Portfolio.OnAfterCalculate += new EventHandler(ResetRedrawGuard);
                quickAlerts.Portfolio.OnStrategyAdded += new EventHandler<StrategyContext>(RestartRefreshTimer);
                quickAlerts.Portfolio.OnDividendPayment += new PortfolioData.OnDividendPaymentDelegate(ShowAlertNotification);
                #endregion
                portfolioGrid.Portfolio = quickAlerts.Portfolio;
                strategyPartControl.Portfolio = quickAlerts.Portfolio;
                SimulationOptions.AssignPortfolio(combinedPayoff, quickAlerts.Portfolio, 563, 580);

                #region Timer
                // The due time and period are both Timeout.Infinite, so the timer never fires
                // until it is changed.
                refreshTimer = new Timer(OnRefreshTick, null, Timeout.Infinite, Timeout.Infinite);
                #endregion
            }

            #region Alertas
            {
                strategiesTab.Visible = true;
                detailsTab.Visible = false;
            }
            #endregion
            m_autoSize = true;
            m_fullRedrawRequired = true;

            PortfolioSettingsPanel.SetThreadSafeValue(quickAlerts.IsCancelled, true, 100, 'W');

            #region Eventos
            combinedPayoff.OnRequestOpenSettings += OnSettingsRequested;
            strategyPartControl.AddLoadCompleted(RemoveStrategiesByName);
            strategyPartControl.AddCloseRequested(OnStrategyChanged);

            strategyPartControl.AddPropertiesChanged(OnPortfolioPropertiesChanged);

            #region AbTabControl
            //Muda a cor de fundo
            tabControl.TabStripColor.Background.Colors = new Color[] { StyleManager.MetroColorGeneratorParameters.CanvasColor };
            //Atualiza as cores da tab
            var controlBox = tabControl.TabStripColor.ControlBoxDefault;
            // A light canvas, for example one with luminance 200 (above 127), gets a black control
            // box, and darker canvases get white, which keeps the box readable.
            controlBox.Image = StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > 127 ? Color.Black : Color.White;
            tabControl.SelectedTabIndex = 0;
            #endregion

            #endregion

            #region Lista de controles Portfolio
            // This pairs with instances.Remove in Dispose, so each constructed control stays in
            // the list until it is disposed.
            instances.Add(this);//no caso do usuario criar um portfolio entao possuimos duas intancias e assim podemos atualizar ambos os controles com eventos
            #endregion
        }

        /// <summary>
        /// Cleanup runs only when disposing is true. The order matters: windows and the timer are
        /// released while the portfolio is still set, and handlers are removed before the portfolio
        /// is disposed.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                instances.Remove(this);
                #region Memória
                {
                    // A starting tick value is taken here. The loop below spins without sleeping
                    // until IsRunning reads true, and once the tick difference exceeds 30000 it
                    // logs a warning and stops waiting.
                    int start = CtlAnalysis.GetTickSeed(57, '~');
                    while (!PortfolioSettingsControl2.GetThreadSafeValue(quickAlerts.IsRunning, 969, 1008))
                    {
                        if (CtlAnalysis.GetTickSeed(652, 'ˋ') - start > 30000)
                        {
                            GreeksSettingsControl.LogWarning(PortfolioRecord.GetLogger('ϥ', 958), PortfolioWorkspaceControl.LookupString(2016742847, 5, null, '\u0003'), 948, 908);
                            break;
                        }
                    }

                    {   //Removendo referência de classes que usam o objeto Portfolio 

                        //Libera as janelas abertas
                        Forms.HedgeSettings.FrmHedgeSettings.CloseByPortfolio(quickAlerts.Portfolio);

                        // Like the call above, these closes pass quickAlerts.Portfolio while it is
                        // still set, because it is nulled further down.
                        FrmPortfolioAllStrategiesQuickAlerts.CloseByPortfolio(quickAlerts.Portfolio);

                        FrmPortfolioSettings.CloseByPortfolio(quickAlerts.Portfolio);
                        if (quickAlerts.WorkerState != null)
                        {
                            quickAlerts.WorkerState.Close();
                            quickAlerts.WorkerState = null;
                        }

                        //Timer
                        if (refreshTimer != null)
                        {
                            // The timer is disposed before the portfolio is released, so it
                            // schedules no further callbacks against it.
                            refreshTimer.Dispose();
                            refreshTimer = null;
                        }

                        quickAlerts.ActiveContexts?.Clear();
                        quickAlerts.ActiveContexts = null;

                        //Portfolio
                        if (quickAlerts.Portfolio != null)
                        {
                            // The handlers are unsubscribed before Dispose, so the portfolio keeps
                            // no references back to this control.
                            quickAlerts.Portfolio.OnStrategyAdded -= RestartRefreshTimer;
                            quickAlerts.Portfolio.OnDividendPayment -= ShowAlertNotification;
                            quickAlerts.Portfolio.OnAfterCalculate -= ResetRedrawGuard;
                            quickAlerts.Portfolio.Dispose();
                            quickAlerts.Portfolio = null;
                        }
                        if (payoffView != null)
                        {
                            payoffView.Dispose();
                            payoffView = null;
                        }
                        //Payoff.
                        quickAlerts.CacheState?.Dispose();
                        quickAlerts.CacheState = null;
                        quickAlerts.DataLoader?.Dispose();
                        quickAlerts.DataLoader = null;
                        primaryPart?.Dispose();
                        primaryPart = null;
                        tertiaryPart?.Dispose();
                        tertiaryPart = null;
                        secondaryPart?.Dispose();
                        secondaryPart = null;
                        quickAlerts.SimulationSummary?.Dispose();
                        quickAlerts.SimulationSummary = null;
                        quickAlerts.Calculator?.Dispose();
                        quickAlerts.Calculator = null;
                        dailyRealizedControl?.Dispose();
                        dailyRealizedControl = null;
                        strategyContext = null;
                        // This mirrors the AddLoadCompleted subscription made in InitializeLayout.
                        strategyPartControl.RemoveLoadCompleted(RemoveStrategiesByName);

                        components?.Dispose();
                        components = null;

                        quickAlerts.OwnerForm = null;

                        averageRedrawMs = 0;
                    }
                }
                #endregion
            }
            // The base class is always called, whether or not managed cleanup ran.
            base.Dispose(disposing);
        }
    }
}
