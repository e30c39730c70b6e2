/*
 * Exposes the strategy panel's import, refresh and layout operations. LoadOpenPositions checks the
 * panel, strategy, underlying, option chain and data feed in that order. It reports the first
 * missing piece to the caller as an ImportStage, or else starts an asynchronous open-positions
 * request whose completion goes to the PanelState it built. RefreshChainView hands itself over
 * when called off the GUI thread, then syncs the expiry, underlying, payoff view and trades. The
 * layout methods either write the current layout to a chosen path, read one from a path and apply
 * it, store it as the default, or apply a freshly built one.
 */
using System;
using System.Windows.Forms;
using zalneBex;
using galdaLio;
using galdaLio.Misc;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeUI;
using DataFeed;
using IxroLio.Strategy.Classes;
using IxroLio.Strategy.UI;
using IxroLio.UI;

namespace StrategyPanels
{
    internal sealed partial class StrategyPanel : AbstractPartControl
    {
        public void LoadOpenPositions(bool e, Action<ImportStage> m)
        {
            // PanelState carries the host, replay flag, callback, instrument and session id to
            // state.Execute, which receives the asynchronous result, so this method only prepares
            // and starts the request.
            var state = new PanelState();
            state.Host = this;
            state.IsReplay = e;
            state.OnCompleted = m;

            // Every branch below except the started request invokes OnCompleted here with a
            // specific stage. On the started path the outcome is left to state.Execute.
            try
            {
                if (DataPanel == null || strategy == null)
                {
                    state.OnCompleted?.Invoke(ImportStage.Failed);
                }
                else
                {
                    state.Instrument = IxroLio.Strategy.Resources.ctlBasket.GetUnderlying<CtlStrategyDataCompound>(DataPanel, '̿', 808);

                    if (state.Instrument == null)
                    {
                        // With no instrument, an empty or null underlying list reports
                        // NoUnderlyings silently. A non-empty list shows a dialog first and
                        // reports NoInstrument.
                        if (strategy.Underlyings == null || strategy.Underlyings.Count < 1)
                        {
                            state.OnCompleted?.Invoke(ImportStage.NoUnderlyings);
                        }
                        else
                        {
                            IxroLio.Strategy.Properties.Resources.ShowTaskForm<string, IWin32Window, string>(
                                IxroLio.Strategy.Resources.ctlGeneral.GetLocalizedText17(),
                                IxroLio.Strategy.Resources.ctlGeneral.GetLocalizedText16(), false, null, 742, 'ʀ');

                            state.OnCompleted?.Invoke(ImportStage.NoInstrument);
                        }
                    }
                    else if (SecurityBasketControl.GetOptionChain<Underlying>(state.Instrument, 120, '#') == null)
                    {
                        IxroLio.Strategy.Properties.Resources.ShowTaskForm<string, IWin32Window, string>(
                            IxroLio.Strategy.Resources.ctlGeneral.GetLocalizedText13(),
                            IxroLio.Strategy.Resources.ctlGeneral.GetLocalizedText12(), false, null, 377, 'ğ');

                        state.OnCompleted?.Invoke(ImportStage.NoOptionChain);
                    }
                    else
                    {
                        var dataFeed = IxroLio.Strategy.Resources.Forms.FrmFutureOptionWarning.GetDataFeed<Security>(state.Instrument, 355, 299);

                        // A data feed alone is not enough: the request is also refused when
                        // AreSymbolsEqual reports the resolved symbol equal to null. Both cases
                        // report NoDataFeed.
                        if (dataFeed == null || IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.AreSymbolsEqual<SymbolSelection, SymbolSelection>(
                                ImportPosition.ResolveSymbol<Security>(state.Instrument, 626, 557), null, 521, 626))
                        {
                            IxroLio.Strategy.Properties.Resources.ShowTaskForm<string, IWin32Window, string>(
                                IxroLio.Strategy.Resources.ctlGeneral.GetLocalizedText02(),
                                IxroLio.Strategy.Resources.ctlGeneral.GetLocalizedText01(), true, null, 859, '̼');

                            state.OnCompleted?.Invoke(ImportStage.NoDataFeed);
                        }
                        else
                        {
                            IxroLio.Strategy.Resources.ctlBasket.LogDebugMessage<string, object, Logger>(
                                IxroLio.Strategy.Resources.ctlGeneral.GetIcebergLogger('ɧ', 524),
                                IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.DecodeString(6, 'w', 9663871),
                                StrategyParametersForm.GetIdentifier<SymbolSelection>(
                                    ImportPosition.ResolveSymbol<Security>(state.Instrument, 890, 805), '̓', 870), 505, 454);

                            // Pending window messages are pumped before the request starts, so
                            // user-triggered handlers can run at this point.
                            Application.DoEvents();
                            // SessionId stays Empty for the whole GetAllOpenPositionsAsync call
                            // and only takes the returned id afterwards. A completion reaching
                            // Execute during the call therefore sees Empty.
                            state.SessionId = Guid.Empty;

                            state.SessionId = dataFeed.GetAllOpenPositionsAsync(new OnGetAllOpenPositionsAsyncCompletedDelegate(state.Execute));
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // This also catches exceptions thrown by OnCompleted itself, in which case the
                // callback is invoked again with Failed.
                Logger.Iceberg.Error(exception);
                beeDialogs.ShowTaskError(IxroLio.Strategy.Resources.ctlGeneral.GetLocalizedText05(), exception.Message, true, null);
                state.OnCompleted?.Invoke(ImportStage.Failed);
            }
        }

        protected void RefreshChainView()
        {
            // If either check on this control reports true, the refresh is abandoned before any
            // thread test.
            if (FuturesOptionsWarningForm.IsControlReady<Control>(this, 402, 420) || PriceFilterDialog.IsControlUsable<Control>(this, 803, 813))
            {
                return;
            }

            // When the caller is not on the thread recorded in m_guiThreadID, RefreshChainView2 is
            // handed to BeginInvokeDelegate for this control. Nothing else runs on the calling
            // thread.
            if (m_guiThreadID != IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.GetManagedThreadId<System.Threading.Thread>(
                    IxroLio.Strategy.Resources.ctlGeneral.GetCurrentThread(514, 589), '·', 'ί'))
            {
                IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning.BeginInvokeDelegate<Delegate, Control>(this, new MethodInvoker(RefreshChainView2), 656, 744);
            }
            else if (DataPanel == null || strategy == null)
            {
                return;
            }
            else
            {
                // The chain view is moved to the strategy's first expiry only when the list has
                // entries and a ChainControl exists. Otherwise its current selection is kept.
                if (strategy.Expiries != null && strategy.Expiries.Count > 0 && ChainControl != null)
                {
                    ChainControl.SelectedExpiry = strategy.Expiries[0];
                }

                var security = DataPanel.GetSelectedUnderlying();
                // The underlying is applied before the zoom reset and trade redraw, so both work
                // against the newly selected underlying.
                ApplyUnderlying(security);

                ChartsPanel.ResetPayoffZoomPan();

                DataPanel.FullRedrawTradesOnly();
            }
        }

        protected void OnStrategyChanged(object e, EventArgs m)
        {
            if (strategy != null)
            {
                // Runs on every strategy change, but only when a strategy is set.
                TryRemoveUnusedOptions<StrategyContext>(strategy, 832, 813);
            }
        }

        protected void OnSplitterMoved(object e, EventArgs m)
        {
        }

        protected void OnLayoutChanged(object e, EventArgs m)
        {
        }

        public void RedrawAll()
        {
            // Copying DataPanel into a local makes the null check and the call use the same
            // reference.
            var ctlStrategyData = DataPanel;

            if (ctlStrategyData != null)
            {
                IxroLio.Strategy.Resources.Forms.frmStrategySettings.OpenOrderManager<CtlStrategyDataCompound>(ctlStrategyData, 443, 451);
            }

            // BasketControl is redrawn whether or not DataPanel exists.
            BasketControl?.FullRedraw();
        }

        protected void OnRedrawRequested(object e, EventArgs m)
        {
            RedrawAll();
        }

        public void LoadLayout()
        {
            // The resulting path is where the current layout is written; despite the method name,
            // nothing is read or applied here.
            var @object = IxroLio.Strategy.Resources.Controls.ctlStrategySettingsAdditionalPayoff.JoinOrSave<string, string, string>(
                StrategySettingsPanel.DecodeString(1232473277, 5, typeof(IxroLio.Strategy.Controls.ctlStrategy.ExpiryFilter), null),
                IxroLio.UI.Global.layoutFolder,
                IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735067, 13L, 0, 4), 184, '÷');

            // A null or empty path ends the method without writing anything or showing a message.
            if (IxroLio.Strategy.Resources.ctlGeneral.IsNullOrEmptyText<string>(@object, 48, 54))
            {
                return;
            }

            var assemblyStrategyLayout = GetStrategyLayout();

            var flag = false;

            // flag stays false when GetStrategyLayout does not yield a StrategyLayout, so that
            // case shows the same error as a failed save.
            if (assemblyStrategyLayout is StrategyLayout layout)
            {
                flag = IxroLio.Strategy.Resources.ctlBasket.SaveStrategyLayout<StrategyLayout, string>(layout, @object, 'ϸ', 937);
            }

            if (!flag)
            {
                beeDialogs.ShowTaskError(IxroLio.Strategy.Resources.ctlGeneral.GetLocalizedText05(), IxroLio.Strategy.Resources.ctlGeneral.GetLocalizedText04(), true, null);
            }
        }

        public void SaveLayout()
        {
            // A result that is not a string becomes null through "as" and takes the early return
            // below.
            var @object = IxroLio.Strategy.Resources.Forms.FrmFutureOptionWarning.ResolvePath<string, string, string>(
                StrategySettingsPanel.DecodeString(1232473273, 1, typeof(PriceFilterDialog), null),
                IxroLio.UI.Global.layoutFolder,
                IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735071, 2L, 12, 0), 'ʺ', '˺') as string;

            if (IxroLio.Strategy.Resources.ctlGeneral.IsNullOrEmptyText<string>(@object, 2, 4))
            {
                return;
            }

            Exception exception = null;
            // Reads a layout from the path and applies it further down; any exception raised while
            // reading is passed back through the ref parameter rather than thrown.
            var strategyLayout = (StrategyLayout)IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.LoadLayout<string>(@object, true, ref exception, 855, 'ͳ');

            if (strategyLayout == null)
            {
                // The error text is built from the path. The exception's extended message is
                // appended only when reading produced an exception, and the method returns without
                // applying anything.
                var message = StrategySummaryControl.FormatText<string, object>(IxroLio.Strategy.Resources.ctlGeneral.GetLocalizedText03(), @object, 997, 'Ϡ') as string;

                if (exception != null)
                {
                    message = message + StrategySettingsForm.DecodeString(13, 4, 274859618) + PriceFilterDialog.GetExtendedMessage<Exception>(exception, -1, '\u0096', 187);
                }

                beeDialogs.ShowTaskError(IxroLio.Strategy.Resources.ctlGeneral.GetLocalizedText05(), message, true, null);
                return;
            }

            ApplyStrategyLayout(strategyLayout);
        }

        public void ApplyLayout()
        {
            // When GetStrategyLayout yields no StrategyLayout, nothing is stored and no message is
            // shown, unlike the error shown by LoadLayout.
            if (GetStrategyLayout() is StrategyLayout layout)
            {
                IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning.SaveDefaultLayout<StrategyLayout>(layout, 241, 187);
            }
        }

        public void CreateDefaultLayout()
        {
            // A newly constructed layout is applied through the same ApplyStrategyLayout path that
            // SaveLayout uses, without touching any file or stored default.
            StrategyLayout strategyLayout = new StrategyLayout(true, false);
            if (strategyLayout is StrategyLayout layout)
            {
                ApplyStrategyLayout(layout);
            }
        }
    }
}
