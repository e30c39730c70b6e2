/*
 * Shows a call-series chain grid and a put-series grid, both kept on the same strategy and expiry,
 * plus a download panel that takes over while the main underlying's chain is downloading or no
 * valid price exists. INT_FullRedraw and INT_Redraw choose between that status display and
 * redrawing both grids. A one-shot thread timer posts message 1025 to this window, so WndProc can
 * run LayoutChildren on the GUI thread. A helper form is created when no usable price exists and
 * closed once one does. Calls from other threads are marshaled to the GUI thread first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using IxroLio.UI;
using OptionChainGrid;

namespace IxroLio.Chain.Controls
{
    public partial class CtlSimpleChain : AbstractPartControl
    {
        /// <summary>
        /// Null while no helper form exists; OpenChainWindow checks it so that only one form is
        /// created at a time.
        /// </summary>
        private WhatIfPlannerForm chainHost;
        private DevComponents.DotNetBar.ExpandableSplitter splitter;
        private ChainGridPanel chainPanel;
        /// <summary>
        /// statusLabel and StatusLabel differ only by case: the first receives the heading text and
        /// the second the detail message.
        /// </summary>
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.Label StatusLabel;
        private PanelEx optionsPanel;
        private CheckBoxX firstCheckBox;
        private CheckBoxX optionThreeBox;
        private CheckBoxX optionFiveBox;
        private ButtonX actionButton;
        private IxroLio.Chain.Resources.ctlComparison.ViewControls comparisonPanel;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override StrategyContext Strategy
        {
            get
            {
                return base.Strategy;
            }
            set
            {
                // Pushing the value to both grids keeps the call and put chains on the same
                // strategy.
                base.Strategy = value;
                chainPanel.Strategy = value;
                comparisonPanel.PutChain.Strategy = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OptionChainTradingClassExpirySelection SingleExpiry
        {
            get
            {
                return comparisonPanel.SingleExpiry;
            }
            set
            {
                // The comparison panel stores the selection and the getter reads it back, while
                // both grids receive the same value.
                comparisonPanel.SingleExpiry = value;
                chainPanel.TradingSelection = value;
                comparisonPanel.PutChain.TradingSelection = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool DrawPutOnTop
        {
            get
            {
                // Only DockStyle.Bottom reads as true, so a dock of Fill or None also reports
                // false.
                return chainPanel.Dock == DockStyle.Bottom;
            }
            set
            {
                if (value)
                {
                    // With the call grid and splitter docked at the bottom, the put chain ends up
                    // above them; the splitter is moved with the grid so it stays between the two.
                    chainPanel.Dock = DockStyle.Bottom;
                    splitter.Dock = DockStyle.Bottom;
                }
                else
                {
                    chainPanel.Dock = DockStyle.Top;
                    splitter.Dock = DockStyle.Top;
                }
            }
        }

        public CtlSimpleChain()
        {
            comparisonPanel = new IxroLio.Chain.Resources.ctlComparison.ViewControls();
            InitializeComponent();

            // In the designer the setup below is skipped: there are no series, handlers, timer or
            // row instance count, only the layout from InitializeComponent.
            if (DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }

            chainPanel.Series = OptionSeries.CALL;
            comparisonPanel.PutChain.Series = OptionSeries.PUT;
            chainPanel.AddRowHandler(OnItemsChanged);
            comparisonPanel.PutChain.AddRowHandler(OnItemsRefreshed);
            chainPanel.AddRenderHandler(OnEnabledChanged);
            comparisonPanel.PutChain.AddRenderHandler(OnActiveChanged);
            // Due time and period of -1 create the timer disabled; ResetRedrawTimer arms it.
            comparisonPanel.RedrawTimer = new System.Threading.Timer(OnRedrawTimerFired, null, -1, -1);
            // Paired with OptionChainRow.RemoveInstance in Dispose, so each live control is
            // counted once.
            OptionChainRow.AddInstance();
            // Each checkbox's Tag names the grid column it controls, so the one shared
            // CheckedChanged handler can tell the boxes apart.
            comparisonPanel.OptionOneBox.Tag = ChainGridPanel.ColumnId.Bid;
            firstCheckBox.Tag = ChainGridPanel.ColumnId.Ask;
            optionThreeBox.Tag = ChainGridPanel.ColumnId.Last;
            comparisonPanel.OptionFourBox.Tag = ChainGridPanel.ColumnId.Volume;
            optionFiveBox.Tag = ChainGridPanel.ColumnId.OpenInterest;
            comparisonPanel.OptionSixBox.Tag = ChainGridPanel.ColumnId.ImpliedVolatility;
            comparisonPanel.OptionSevenBox.Tag = ChainGridPanel.ColumnId.Delta;
            comparisonPanel.OptionEightBox.Tag = ChainGridPanel.ColumnId.Gamma;
            comparisonPanel.OptionNineBox.Tag = ChainGridPanel.ColumnId.Theta;
            comparisonPanel.OptionTenBox.Tag = ChainGridPanel.ColumnId.Vega;

            comparisonPanel.OptionOneBox.CheckedChanged += OnCheckBoxCheckedChanged;
            firstCheckBox.CheckedChanged += OnCheckBoxCheckedChanged;
            optionThreeBox.CheckedChanged += OnCheckBoxCheckedChanged;
            comparisonPanel.OptionFourBox.CheckedChanged += OnCheckBoxCheckedChanged;
            optionFiveBox.CheckedChanged += OnCheckBoxCheckedChanged;
            comparisonPanel.OptionSixBox.CheckedChanged += OnCheckBoxCheckedChanged;
            comparisonPanel.OptionSevenBox.CheckedChanged += OnCheckBoxCheckedChanged;
            comparisonPanel.OptionEightBox.CheckedChanged += OnCheckBoxCheckedChanged;
            comparisonPanel.OptionNineBox.CheckedChanged += OnCheckBoxCheckedChanged;
            comparisonPanel.OptionTenBox.CheckedChanged += OnCheckBoxCheckedChanged;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The helper form is closed before the grids drop their cached entries and before
                // the timer goes away.
                CloseChainWindow();
                chainPanel?.ResetCachedEntries();
                comparisonPanel.PutChain?.ResetCachedEntries();
                OptionChainRow.RemoveInstance();
                if (comparisonPanel.RedrawTimer != null)
                {
                    comparisonPanel.RedrawTimer.Dispose();
                    // Nulling the field makes OnRedrawTimerFired and ResetRedrawTimer skip a timer
                    // that has already been disposed.
                    comparisonPanel.RedrawTimer = null;
                }
                if (comparisonPanel.Components != null)
                {
                    comparisonPanel.Components.Dispose();
                    comparisonPanel.Components = null;
                }
            }
            base.Dispose(disposing);
        }

        protected override void WndProc(ref Message m)
        {
            // 1025 is the message OnRedrawTimerFired posts. Handling it here runs the layout on
            // the GUI thread instead of the timer's thread-pool thread.
            if (m.Msg == 1025)
            {
                LayoutChildren();
                return;
            }
            base.WndProc(ref m);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void INT_AutoSize()
        {
            chainPanel.ImmediateAutoSize();
            comparisonPanel.PutChain.ImmediateAutoSize();
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void INT_FullRedraw()
        {
            // With no strategy or no main underlying, nothing can be shown, so the status panel is
            // hidden and the grids are left untouched.
            if (strategy == null || ctlQuickComparison.GetMainUnderlying(strategy, 770, '̾') == null)
            {
                comparisonPanel.DownloadPanel.Visible = false;
                return;
            }

            // While the chain downloads, the grids are not redrawn. The panel shows a
            // normal-coloured progress bar and the current download message, which is null if no
            // status exists yet.
            if (IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadDownloadingFlag(ctlQuickComparison.GetMainUnderlying(strategy, 603, 'ɧ'), 187, 152))
            {
                comparisonPanel.DownloadPanel.Visible = true;
                IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.SetControlNameAndText(statusLabel, IxroLio.Chain.Resources.ctlChain.GetChainString13(), 91, 20);
                comparisonPanel.ProgressBar.ColorTable = eProgressBarItemColor.Normal;
                ChainDownloadStatus downloadStatus = GetOptionsChainDownloadStatus(ctlQuickComparison.GetMainUnderlying(strategy, 708, '˸'), 419, 496);
                string message = downloadStatus == null ? null : IxroLio.Chain.Forms.FrmExtendedChain.GetDownloadMessage(downloadStatus, 221, 154);
                IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.SetControlNameAndText(StatusLabel, message, 757, 698);
                // Keeps a full redraw pending so that a later pass replaces the progress display
                // once the download ends.
                m_fullRedrawRequired = true;
                return;
            }

            // The live price is tried first and the last historical price is the fallback. Only
            // when both are invalid does the helper form open and the progress bar switch to
            // paused.
            double price = ctlQuickComparison.GetSecurityValue(ctlQuickComparison.GetMainUnderlying(strategy, 523, 'ȷ'), 564, 617);
            if (!ChainHelpers.IsPriceValid(price, 682, 730))
            {
                if (ctlQuickComparison.GetMainUnderlying(strategy, 83, 'o').HistoricalData != null)
                {
                    price = ctlQuickComparison.GetMainUnderlying(strategy, 126, 'B').HistoricalData.GetLastPrice();
                }
                if (!calneVo.Extensions.IsValidPrice(price))
                {
                    OpenChainWindow();
                    comparisonPanel.ProgressBar.ColorTable = eProgressBarItemColor.Paused;
                    statusLabel.Text = string.Empty;
                    StatusLabel.Text = IxroLio.Chain.Resources.ctlChain.GetChainString14();
                    comparisonPanel.DownloadPanel.Visible = true;
                    m_fullRedrawRequired = true;
                    return;
                }
            }

            // From here on a usable price exists, so the helper form and status panel go away and
            // both grids get a full redraw.
            CloseChainWindow();
            comparisonPanel.DownloadPanel.Visible = false;
            chainPanel.FullRedraw();
            comparisonPanel.PutChain.FullRedraw();
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void INT_Redraw()
        {
            if (strategy == null || ctlQuickComparison.GetMainUnderlying(strategy, 716, '˰') == null)
            {
                comparisonPanel.DownloadPanel.Visible = false;
                return;
            }

            // During a download a fast redraw is not enough, because the status panel has to be
            // refreshed; the code goes back through FullRedraw.
            if (IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadDownloadingFlag(ctlQuickComparison.GetMainUnderlying(strategy, 31, '#'), 984, 1019))
            {
                FullRedraw();
                return;
            }

            chainPanel.FastRedraw();
            comparisonPanel.PutChain.FastRedraw();
        }

        private void OpenChainWindow()
        {
            if (IsControlActive(this, 343, 331))
            {
                return;
            }

            // Off the GUI thread the work is handed to HandleRefresh on this control and does not
            // go on here.
            if (Thread.CurrentThread.ManagedThreadId != m_guiThreadID)
            {
                IxroLio.Chain.Resources.ctlWhatIfPlanner.InvokeOnControl(this, new MethodInvoker(HandleRefresh), 343, 339);
                return;
            }

            if (strategy == null)
            {
                return;
            }
            if (ctlQuickComparison.GetMainUnderlying(strategy, 37, '\u0019') == null)
            {
                return;
            }
            // An existing form is reused; without this check each redraw with no price would
            // create another one.
            if (chainHost != null)
            {
                return;
            }

            string securityName = IxroLio.Chain.Forms.FrmExtendedChain.GetSecurityName(ctlQuickComparison.GetMainUnderlying(strategy, 320, 'ż'), 137, 187);
            chainHost = new WhatIfPlannerForm(securityName);
            // Closing and disposal of the form are both observed, so the control can react however
            // the form ends.
            chainHost.FormClosing += OnFormClosing;
            chainHost.Disposed += OnChainDisposed;
            // ReleaseChain is queued with a delay of 5000 through DelayedActions.
            DelayedActions.AddAction(5000, new Action(ReleaseChain));
        }

        private void CloseChainWindow()
        {
            if (IsControlActive(this, 246, 234))
            {
                return;
            }

            if (Thread.CurrentThread.ManagedThreadId != m_guiThreadID)
            {
                // Control.Invoke blocks the calling thread until ResetChain has run on the GUI
                // thread.
                base.Invoke(new MethodInvoker(ResetChain));
                return;
            }

            // Null-safe: if no form exists, closing is a no-op.
            chainHost?.Close();
        }

        private void ResetRedrawTimer(object sender, EventArgs e)
        {
            System.Threading.Timer timer = comparisonPanel.RedrawTimer;
            if (timer == null)
            {
                return;
            }
            // A one-shot 200 ms due time with period -1. Each call pushes the firing back, so a
            // burst of calls leads to one firing 200 ms after the last.
            timer.Change(200, -1);
        }

        private void LayoutChildren()
        {
            Size clientSize = comparisonPanel.ContentPanel.ClientSize;
            // Splits the content height evenly between the two grids after removing the splitter.
            // For example, a height of 415 with a 10-pixel splitter gives 202.5, which Math.Round
            // rounds to the even value 202.
            int height = (int)Math.Round((clientSize.Height - splitter.Height) * 0.5);
            if (chainPanel != null)
            {
                chainPanel.Height = height;
                // After resizing, both grids re-select the strike nearest the price.
                chainPanel.SelectNearestStrike();
            }
            comparisonPanel.PutChain?.SelectNearestStrike();
        }

        private void OnRedrawTimerFired(object state)
        {
            System.Threading.Timer timer = comparisonPanel.RedrawTimer;
            if (timer != null)
            {
                // The timer is stopped before posting, so a single arming produces a single layout
                // pass.
                timer.Change(-1, -1);
            }
            // PostMessage only queues the message and returns, so this thread-pool callback never
            // waits on the GUI thread.
            UIExtensions.PostMessage(HWND, 1025u, IntPtr.Zero, IntPtr.Zero);
        }
    }
}
