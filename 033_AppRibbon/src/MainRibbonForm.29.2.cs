/*
 * Opens strategy views in the ribbon form: it loads a saved strategy file into a docked control,
 * creates a new empty strategy control, and hands every *.ips file in the strategy folder to a
 * background dispatcher. Both creation paths first choose a chain view mode and give up with null
 * on Unknown. They show the wait cursor and clear it in finally. They log exceptions instead of
 * rethrowing, so callers must handle a null result. CreateStrategyControl routes calls from other
 * threads through a resolver run by Invoke.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using IxroLio.Strategy.Controls;
using galdaLio;
using zalneBex;
using calneVo;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        internal IxroLio.Strategy.Controls.ctlStrategy LoadStrategyControl(object sender, string name, bool addDockItem = true)
        {
            // A missing file returns null before the wait cursor is set, so there is nothing to
            // restore.
            if (!File.Exists(name))
            {
                Logger.Iceberg.Warn("Strategy file not found: " + name);
                return null;
            }

            Application.UseWaitCursor = true;
            try
            {
                var refresher = new StrategyLayoutRefresher();
                galdaLio.StrategyContext sc_orig = StrategyContext.LoadFromFile(name, false);
                if (sc_orig == null)
                {
                    Logger.Iceberg.Warn("Unable to load the strategy: " + name);
                    return null;
                }

                ChainViewMode mode = SelectChainViewMode(sc_orig);
                if (mode == ChainViewMode.Unknown)
                    return null;

                refresher.Strategy = CreateStrategyPanel(sc_orig, mode, true);
                if (refresher.Strategy == null)
                {
                    // When no panel could be built, the loaded context is disposed here; the
                    // IsDisposed check avoids disposing it a second time.
                    if (!sc_orig.IsDisposed)
                    {
                        sc_orig.Dispose();
                        sc_orig = null;
                    }
                    Logger.Iceberg.Warn("Unable to create the strategy control: " + name);
                    return null;
                }

                // With addDockItem false, the control is returned without a dock item, context
                // configuration or layout refresh, which leaves that to the caller.
                if (addDockItem)
                {
                    this.CreateDockItem(refresher.Strategy, sc_orig.Name, ViewMode.Strategy, Guid.NewGuid());
                    ConfigureStrategyContext(sc_orig);
                    // The layout refresh is deferred through DelayedActions with a delay value of
                    // 2500 rather than run inline.
                    DelayedActions.AddAction(2500, new Action(refresher.RefreshLayout));
                }

                CloseRegisteredWindows();

                return refresher.Strategy;
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
                return null;
            }
            finally
            {
                // Runs on every exit after the cursor was set, including the early null returns
                // and the catch path.
                Application.UseWaitCursor = false;
            }
        }

        internal IxroLio.Strategy.Controls.ctlStrategy CreateStrategyControl(bool new_tab_page = true)
        {
            var resolver = new StrategyResolver();
            resolver.Owner = this;
            resolver.IsActive = new_tab_page;

            // Checked before Invoke, because invoking on a disposed form throws.
            if (IsDisposed)
                return null;

            // Invoke blocks until ResolveStrategy finishes on the form's thread, so
            // resolver.Strategy can be read right after it.
            if (InvokeRequired || RefreshCount != Thread.CurrentThread.ManagedThreadId)
            {
                resolver.Strategy = null;
                Invoke(new MethodInvoker(resolver.ResolveStrategy));
                return resolver.Strategy;
            }

            Application.UseWaitCursor = true;
            IxroLio.Strategy.Controls.ctlStrategy control = null;
            try
            {
                StrategyContext strategy_ctx = null;

                // Determining the correct chain form for the active pane.
                ChainViewMode form = SelectChainViewMode(null);

                if (form == ChainViewMode.Unknown)
                    return null;

                control = new IxroLio.Strategy.Controls.ctlStrategy(ref strategy_ctx, form, new_tab_page);
                control.Dock = DockStyle.Fill;

                AttachStrategyHandlers(control);
                // The counter is raised before the title is built, so the first control gets the
                // caption followed by 1.
                this.ribbonControl.ControlCount++;
                string title = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.StrategyCaption + this.ribbonControl.ControlCount.ToString();

                this.CreateDockItem(control, title, ViewMode.Strategy, Guid.NewGuid());
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                Application.UseWaitCursor = false;
            }
            // Null if construction failed or the mode was Unknown; otherwise the control built
            // before any later exception.
            return control;
        }

        internal void LoadStrategyFiles()
        {
            var dispatcher = new StrategyNameDispatcher();
            dispatcher.Owner = this;
            // Only top-level files matching *.ips are collected; GetFiles throws if the folder is
            // missing, and nothing here catches that.
            dispatcher.Names = Directory.GetFiles(IxroLio.UI.Global.strategyFolder, "*.ips");

            if (dispatcher.Names == null || dispatcher.Names.Length < 1)
                return;

            // The dispatcher runs on the thread pool, and this method returns without waiting for
            // it.
            Task.Run(new Action(dispatcher.DispatchNames));
        }
    }
}
