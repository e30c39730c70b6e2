/*
 * Partial ribbon form code that keeps a one-second refresh loop going by sending a window message,
 * shows or hides the progress items, and redraws chart lists off the UI thread before handing the
 * follow-up back to the form returned by ControlFactory.ႥႠ. It also opens docked DPD and
 * market-strategy panels for a symbol picked from a data feed. Both panel openers pass a
 * permission check first, then use only the first selected symbol.
 */
namespace App.Ribbon;

using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

internal sealed partial class MainRibbonForm : global::DevComponents.DotNetBar.RibbonForm
{
    /// <summary>
    /// SendMessage is synchronous: the caller waits until the target window procedure has handled
    /// the message.
    /// </summary>
    [DllImport("user32.dll")]
    private static extern IntPtr SendMessage(HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam);

    /// <summary>
    /// Stops refreshTimer, sends the message, then rearms the timer with a 1000 ms due time and
    /// period. If the form is disposing, or anything throws, the method returns without rearming,
    /// so the timer stays stopped.
    /// </summary>
    private void StartRefreshTimer(global::System.Object p)
    {
        try
        {
            if (refreshTimer != null)
            {
                refreshTimer.Change(-1, -1);
            }
            if (IsDisposed || Disposing)
            {
                return;
            }
            // 1025 is WM_USER + 1, a message private to this window's own handler, and the call
            // blocks until that handler returns.
            SendMessage(WindowHandle, 1025u, global::System.IntPtr.Zero, global::System.IntPtr.Zero);
            if (refreshTimer != null)
            {
                refreshTimer.Change(1000, 1000);
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Despite the name, this toggles the visibility of both progress items and then repaints the
    /// top bar.
    /// </summary>
    internal void SetItemsEnabled(global::System.Boolean p)
    {
        ProgressBar.Visible = p;
        ActiveGroupState.progressItem.Visible = p;
        // Invalidate only marks the bar dirty, and the Control.Update call then paints it at once
        // instead of waiting for the message loop.
        ActiveGroupState.topBar.Invalidate();
        ((global::System.Windows.Forms.Control)ActiveGroupState.topBar).Update();
    }

    /// <summary>
    /// Lowers the thread priority and redraws every chart in both lists. With at least one
    /// back-test result, it queues context.RunLogin through BeginInvoke and returns without
    /// waiting. With none, it runs context.OpenWorkspace through Invoke, which waits for the UI
    /// thread, and only then calls frmAbout.Ⴓ. A null charts list, report or analyzer ends the
    /// method with nothing drawn. Exceptions are logged, not rethrown.
    /// </summary>
    private static void RefreshChartsAsync(global::System.Collections.Generic.List<global::miraFen.ctlChart> charts, global::System.Collections.Generic.List<global::beeChart.ctlChart2> charts2, global::fenviLin.CompleteReport report, global::beeAnalyzer.beeAnalyzerUI analyzer)
    {
        var context = new ReportContext();
        context.Analyzer = analyzer;
        context.Report = report;
        try
        {
            if (charts == null)
            {
                return;
            }
            if (context.Report == null)
            {
                return;
            }
            if (context.Analyzer == null)
            {
                return;
            }
            // The lowered priority is not restored before the method returns.
            Thread.CurrentThread.Priority = ThreadPriority.BelowNormal;
            foreach (global::miraFen.ctlChart chart in charts)
            {
                global::brameDor.Resources.UserControls.Sidebar.chartSignal.ႥႼ(chart, context.Report, '\u000C', '[');
            }
            foreach (global::beeChart.ctlChart2 chart2 in charts2)
            {
                global::brameDor.Resources.Forms.Ribbon.RibbonNew.ႣႤ(chart2, context.Report, 401, 429);
            }
            if (context.Report.MyBackTestResultCollection.Count >= 1)
            {
                ControlFactory form = ControlFactory.ႥႠ(null);
                if (form != null)
                {
                    form.BeginInvoke(new global::System.Windows.Forms.MethodInvoker(context.RunLogin));
                }
                return;
            }
            ControlFactory owner = ControlFactory.ႥႠ(null);
            if (owner != null)
            {
                owner.Invoke(new global::System.Windows.Forms.MethodInvoker(context.OpenWorkspace));
                global::brameDor.Resources.Forms.frmAbout.Ⴓ(global::brameDor.Resources.Forms.frmMain.ႠႥႰ(), global::brameDor.Resources.Forms.frmMain.ႠႥႨ(), true, (IWin32Window)null, 'Û', 188);
            }
        }
        catch (global::System.Exception ex)
        {
            global::zalneBex.Logger.Main.Error(ex);
        }
    }

    /// <summary>
    /// A null selection does nothing. An empty id is replaced with a new Guid, so each call without
    /// an id gets its own chart id.
    /// </summary>
    internal void ShowSymbolSelection(global::System.Guid p, global::DataFeed.SymbolSelection selection)
    {
        if (selection == null)
        {
            return;
        }
        if (p == global::System.Guid.Empty)
        {
            p = global::System.Guid.NewGuid();
        }
        ShowChartSelectionForId(p, selection);
        BringToFront();
        Focus();
    }

    public void OpenDpdPanel()
    {
        // Returns silently when the permission check fails. It does the same below if the feed is
        // not an IDataFeed, or if the picker yields no list, an empty list or a null first entry.
        if (!global::brameDor.frmAccountsDetails.Ⴃ((global::calneVo.UserPermissions)64, 'ť', 372))
        {
            return;
        }
        object feed = global::brameDor.Resources.Forms.Ribbon.RibbonTPOImages.ႤႳ(global::brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴗ(1162288546, 3, null), 53, 'K');
        if (!(feed is global::DataFeed.IDataFeed dataFeed))
        {
            return;
        }
        object selected = dataFeed.SelectSymbols((global::DataFeed.SymbolSelectionFlags)2, null, null);
        if (selected is not global::System.Collections.Generic.List<global::DataFeed.SymbolSelection> symbols)
        {
            return;
        }
        if (symbols.Count < 1)
        {
            return;
        }
        if (symbols[0] == null)
        {
            return;
        }
        // Only the first selected symbol is used, and its Name fills the panel title template.
        var dpd = new global::IxroLio.Tools.ctlDPD(dataFeed, symbols[0], global::calneVo.brameDorFolders.imageFolder);
        dpd.Dock = DockStyle.Fill;
        CreateDockItem(dpd, string.Format(global::brameDor.Resources.Forms.frmMain.ႠႭႤ(), symbols[0].Name), DockSide.Dpd, global::System.Guid.Empty);
    }

    public void OpenMarketStrategyPanel()
    {
        // Follows the same steps as OpenDpdPanel, with its own permission value, feed lookup
        // arguments, title and dock side.
        if (!global::brameDor.frmAccountsDetails.Ⴃ((global::calneVo.UserPermissions)65, 'ͼ', 877))
        {
            return;
        }
        object feed = global::brameDor.Resources.Forms.Ribbon.RibbonTPOImages.ႤႳ(global::brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴗ(1162288549, 4, null), 442, 'Ǆ');
        if (!(feed is global::DataFeed.IDataFeed dataFeed))
        {
            return;
        }
        var symbols = dataFeed.SelectSymbols((global::DataFeed.SymbolSelectionFlags)2, null, null) as global::System.Collections.Generic.List<global::DataFeed.SymbolSelection>;
        if (symbols == null)
        {
            return;
        }
        if (symbols.Count < 1)
        {
            return;
        }
        if (symbols[0] == null)
        {
            return;
        }
        var marketStrategy = new global::IxroLio.Tools.ctlMarketStrategy(dataFeed, symbols[0], global::calneVo.brameDorFolders.imageFolder);
        marketStrategy.Dock = DockStyle.Fill;
        CreateDockItem(marketStrategy, string.Format(global::brameDor.Resources.Forms.frmMain.ႠႭႭ(), symbols[0].Name), DockSide.MarketStrategy, global::System.Guid.Empty);
    }

    internal void UpdateItemEnabled(global::System.Object p, global::System.Boolean enabled)
    {
        // Enables or disables the whole recent-files ribbon tab at once.
        RecentFilesHost.RibbonTab.Enabled = enabled;
    }
}
