using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using calneVo;
using galdaLio.Strategies;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.Strategy.Controls;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;

namespace App.Ribbon
{
    // The start's panel openers its ribbon and welcome handlers call (MainRibbonForm.ChartApplyClicks/ChartMenuClicks/MenuSelections/SymbolSelection/ChartPanels/ButtonClosures.cs,
    // WelcomePanel.ButtonHandlers/Wrappers.cs) and the strategy-file opener. Their bodies stand only in other versions' pieces, which dock through
    // CreateDockItem/DockSide (OpenDpdPanel/OpenMarketStrategyPanel: 50.4.cs, 63.2.cs; CreateStrategyView:
    // CreateStrategyControl in 29.2.cs/22.4.cs; LoadChartsOnStartup: LoadChartsFromRibbon in 61.4.cs;
    // ScanStrategyFolder: LoadStrategyFolderAsync in 22.4.cs, the welcome buttons' twins in WelcomeControl.3.cs).
    // Here they dock through the start's CreateDockContainer/PanelKind, which does the same job, and use
    // the start's own holders (ActiveStrategyCapture, FolderScanArgs in MainRibbonForm.ButtonClosures.cs).
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        // The number the strategy tab titles carry (the twins count in ControlCount / sessionCount).
        private int strategyViewCount;

        public void OpenDpdPanel()
        {
            if (!RibbonIcebergStrategyVolatilityCone.HasUserPermission(UserPermissions.BEE_DPD, 372, 'ť'))
            {
                return;
            }
            object feed = DataFeed.DataManager.SelectDataFeed(RibbonWatchlist.GetText(1162288546, 3, null));
            if (!(feed is IDataFeed dataFeed))
            {
                return;
            }
            List<SymbolSelection> symbols = dataFeed.SelectSymbols(SymbolSelectionFlags.OnlyOptions, null, null);
            if (symbols == null || symbols.Count < 1 || symbols[0] == null)
            {
                return;
            }
            IxroLio.Tools.DpdChartControl dpd = new IxroLio.Tools.DpdChartControl(dataFeed, symbols[0], brameDorFolders.imageFolder);
            dpd.Dock = DockStyle.Fill;
            CreateDockContainer(dpd, string.Format(frmMain.DpdTitleFormat(), symbols[0].Name), PanelKind.Dpd, Guid.Empty);
        }

        public void OpenMarketStrategyPanel()
        {
            if (!RibbonIcebergStrategyVolatilityCone.HasUserPermission(UserPermissions.BEE_MARKET_STRATEGY, 877, 'ͼ'))
            {
                return;
            }
            object feed = DataFeed.DataManager.SelectDataFeed(RibbonWatchlist.GetText(1162288549, 4, null));
            if (!(feed is IDataFeed dataFeed))
            {
                return;
            }
            List<SymbolSelection> symbols = dataFeed.SelectSymbols(SymbolSelectionFlags.OnlyOptions, null, null);
            if (symbols == null || symbols.Count < 1 || symbols[0] == null)
            {
                return;
            }
            IxroLio.Tools.ctlMarketStrategy marketStrategy = new IxroLio.Tools.ctlMarketStrategy(dataFeed, symbols[0], brameDorFolders.imageFolder);
            marketStrategy.Dock = DockStyle.Fill;
            CreateDockContainer(marketStrategy, string.Format(frmMain.MarketStrategyTitleFormat(), symbols[0].Name), PanelKind.MarketStrategy, Guid.Empty);
        }

        internal ctlStrategy CreateStrategyView(bool includeHidden)
        {
            ActiveStrategyCapture capture = new ActiveStrategyCapture();
            capture.Owner = this;
            capture.IncludeHidden = includeHidden;
            if (IsDisposed)
            {
                return null;
            }
            // Off the UI thread the view is built there through Invoke and read back from the capture.
            if (InvokeRequired || RefreshCount != Thread.CurrentThread.ManagedThreadId)
            {
                capture.Strategy = null;
                Invoke(new MethodInvoker(capture.Resolve));
                return capture.Strategy;
            }
            Application.UseWaitCursor = true;
            ctlStrategy control = null;
            try
            {
                StrategyContext context = null;
                ChainViewMode mode = SelectChainViewMode(null);
                if (mode == default(ChainViewMode))
                {
                    return null;
                }
                control = new ctlStrategy(ref context, mode, capture.IncludeHidden);
                control.Dock = DockStyle.Fill;
                SubscribeEvents(control);
                strategyViewCount++;
                CreateDockContainer(control, RibbonOverSpreadView.GetStrategyCaption() + strategyViewCount.ToString(), PanelKind.Strategy, Guid.NewGuid());
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
            finally
            {
                Application.UseWaitCursor = false;
            }
            return control;
        }

        // A strategy file opened as a strategy view (MainRibbonForm.StrategyOpening/OpenStrategies/WorkspaceLoading/58/ToggleHandlers.cs; twin LoadStrategyControl(object,
        // string, bool) in MainRibbonForm.29.2.cs), through the start's CreateStrategyControl and the steps its
        // ShowStrategyOnUiThread takes after docking (MainRibbonForm.StrategyOpening.cs).
        internal IxroLio.UI.AbstractPartControl OpenStrategyView(object sender, string name, bool addDockItem)
        {
            if (!File.Exists(name))
            {
                return null;
            }
            Application.UseWaitCursor = true;
            try
            {
                StrategyContext context = StrategyContext.LoadFromFile(name);
                if (context == null)
                {
                    return null;
                }
                ChainViewMode mode = SelectChainViewMode(context);
                if (mode == default(ChainViewMode))
                {
                    return null;
                }
                ctlStrategy strategy = CreateStrategyControl(context, mode, true);
                if (strategy == null)
                {
                    // No panel took the loaded context, so it is disposed here.
                    if (!context.IsDisposed)
                    {
                        context.Dispose();
                    }
                    return null;
                }
                if (addDockItem)
                {
                    CreateDockContainer(strategy, context.Name, PanelKind.Strategy, Guid.NewGuid());
                    StartStrategyRealTime(context);
                    RefreshOpenStrategies();
                }
                return strategy;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
                return null;
            }
            finally
            {
                Application.UseWaitCursor = false;
            }
        }

        internal void LoadChartsOnStartup(object p, EventArgs @as)
        {
            try
            {
                List<beeChart.ctlChart2> charts = beeChart.ctlChart2.RibbonLoadChart();
                if (charts == null || charts.Count < 1)
                {
                    return;
                }
                foreach (beeChart.ctlChart2 chart in charts)
                {
                    if (chart == null)
                    {
                        continue;
                    }
                    SubscribeChartEvents(chart);
                    CreateDockContainer(chart, chart.Title, PanelKind.ContainsCharts, chart.ID);
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
            }
        }

        internal void ScanStrategyFolder()
        {
            FolderScanArgs args = new FolderScanArgs();
            args.Owner = this;
            args.Names = Directory.GetFiles(IxroLio.UI.Global.strategyFolder, RibbonChartImages.GetString(2, 'O', 306866306) + RibbonIcebergStrategyGeneral.GetStrategyFileExtension());
            if (args.Names == null || args.Names.Length < 1)
            {
                return;
            }
            Task.Factory.StartNew(new Action(args.ApplyStrategyNames));
        }
    }
}
