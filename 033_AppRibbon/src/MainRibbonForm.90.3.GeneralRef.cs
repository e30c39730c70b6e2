namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Handlers for general strategy commands. Each one is a no-op when Form is null, and most
        /// also stop when no strategy is active.
        /// </summary>
        private sealed class GeneralRef
        {
            public MainRibbonForm Form;

            public GeneralRef()
            {
            }

            internal void OnEnableChanged(object sender, System.EventArgs e)
            {
                // The argument true is passed on every call to CreateStrategyView.
                Form?.CreateStrategyView(true);
            }

            internal void OnResetRequested(object sender, System.EventArgs e)
            {
                Form?.ScanStrategyFolder();
            }

            internal void OnOpenSettings(object sender, System.EventArgs e)
            {
                // SaveStrategyFile receives the strategy even when it is null, so that method
                // must handle a null argument itself.
                MainRibbonForm.SaveStrategyFile(Form?.GetStrategy());
            }

            internal void OnRefreshRequested(object sender, System.EventArgs e)
            {
                Form?.SaveActiveStrategy();
            }

            internal void OnConnectFeed(object sender, System.EventArgs e)
            {
                MainRibbonForm form = Form;
                if (form == null)
                {
                    return;
                }
                global::IxroLio.Strategy.Controls.ctlStrategy ctlStrategy = form.GetStrategy();
                if (ctlStrategy == null)
                {
                    return;
                }
                global::brameDor.frmConnectDataFeed.ConnectStrategy<global::IxroLio.Strategy.Controls.ctlStrategy>(ctlStrategy, 963, 975);
            }

            internal void OnShowSplash(object sender, System.EventArgs e)
            {
                MainRibbonForm form = Form;
                if (form == null)
                {
                    return;
                }
                global::IxroLio.Strategy.Controls.ctlStrategy ctlStrategy = form.GetStrategy();
                if (ctlStrategy == null)
                {
                    return;
                }
                global::brameDor.SplashScreen.ShowStrategySplash<global::IxroLio.Strategy.Controls.ctlStrategy>(ctlStrategy, 847, '͕');
            }

            internal void OnLockStrategy(object sender, System.EventArgs e)
            {
                MainRibbonForm form = Form;
                if (form == null)
                {
                    return;
                }
                global::IxroLio.Strategy.Controls.ctlStrategy ctlStrategy = form.GetStrategy();
                if (ctlStrategy == null)
                {
                    return;
                }
                global::App.Ribbon.ScanStatusControl.RunStrategyAction<global::IxroLio.Strategy.Controls.ctlStrategy>(ctlStrategy, 'Ģ', 317);
            }

            internal void OnStartStrategy(object sender, System.EventArgs e)
            {
                MainRibbonForm form = Form;
                if (form == null)
                {
                    return;
                }
                global::IxroLio.Strategy.Controls.ctlStrategy ctlStrategy = form.GetStrategy();
                if (ctlStrategy == null)
                {
                    return;
                }
                global::brameDor.SplashScreen.OpenStrategyPanel<global::IxroLio.Strategy.Controls.ctlStrategy>(ctlStrategy, 'ϱ', 'ν');
            }

            internal void OnDefaultLayout(object sender, System.EventArgs e)
            {
                // The layout state is reset before the strategy is looked up, so it happens even
                // when no strategy is open.
                brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.ResetLayoutState(203, 166);
                Form?.GetStrategy()?.SetDefaultStrategyLayout();
            }

            internal void OnStrategyFinderAction(object sender, System.EventArgs e)
            {
                MainRibbonForm form = Form;
                if (form == null)
                {
                    return;
                }
                global::IxroLio.Strategy.Controls.ctlStrategy ctlStrategy = form.GetStrategy();
                if (ctlStrategy == null)
                {
                    return;
                }
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.OpenStrategyFinder<global::IxroLio.Strategy.Controls.ctlStrategy>(ctlStrategy, 'Õ', '\u009F');
            }
        }
    }
}
