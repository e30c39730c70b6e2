/*
 * Shows a strategy's trades in a read-only, multi-select grid, with rows sorted by fill time,
 * newest first. Assigning Strategy applies that strategy's column list and the saved column
 * layout, then subscribes to the strategy's column and security events. Those event handlers keep
 * the visible columns and the underlyings in step with the strategy. Trade lists waiting to be
 * deleted are handed over through a thread-safe holder. They are removed on the UI thread when a
 * custom window message arrives.
 */
namespace IxroLio.UI.Controls.Parts
{
    using App.OptionStrategyEditors;
    using DevComponents.DotNetBar.SuperGrid;
    using calneVo;
    using galdaLio.Strategies;
    using galdaLio.Trades;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Threading;
    using System.Windows.Forms;

    public partial class CtlStrategyTrades : AbstractPartControl
    {
        /// <summary>
        /// Holds a pending trade list for the message loop. WndProc takes it out with Set(null), so
        /// each list that is handed over is deleted once.
        /// </summary>
        private readonly ThreadSafeObject<List<Trade>> synchronizedTrades;
        /// <summary>
        /// Static, so it is shared by every instance. The Strategy setter fills it only while it is
        /// blank, which means it is built once per process.
        /// </summary>
        private static string ColumnsLayoutFilter;
        private static string cachedText;
        private static string ColumnsLayoutKey;
        private EventHandler<EventArgs> selectionChangedHandler;
        private ContextMenuStrip contextMenu;
        private ToolStripSeparator menuSeparator;
        private ToolStripMenuItem columnsMenuItem;
        private UnderlyingEditorControl.ControlsHolder gridHolder;

        /// <summary>
        /// The add and remove accessors update the handler with a compare-exchange loop, so
        /// concurrent subscribers do not lose each other's delegates.
        /// </summary>
        public event EventHandler<EventArgs> OnOptionRecalculated
        {
            add
            {
                EventHandler<EventArgs> current = this.selectionChangedHandler;
                EventHandler<EventArgs> original;
                do
                {
                    original = current;
                    EventHandler<EventArgs> combined = (EventHandler<EventArgs>)Delegate.Combine(original, value);
                    // If another thread replaced the field after it was read, CompareExchange
                    // returns that newer value and the loop combines again. It ends only when the
                    // swap succeeds against the value it read.
                    current = Interlocked.CompareExchange(ref this.selectionChangedHandler, combined, original);
                }
                while (current != original);
            }
            remove
            {
                EventHandler<EventArgs> current = this.selectionChangedHandler;
                EventHandler<EventArgs> original;
                do
                {
                    original = current;
                    EventHandler<EventArgs> remaining = (EventHandler<EventArgs>)Delegate.Remove(original, value);
                    current = Interlocked.CompareExchange(ref this.selectionChangedHandler, remaining, original);
                }
                while (current != original);
            }
        }

        public CtlStrategyTrades()
        {
            this.gridHolder = new UnderlyingEditorControl.ControlsHolder();
            this.synchronizedTrades = new ThreadSafeObject<List<Trade>>(null);
            // InitializeComponent must run first, because CreateColumns and the settings below all
            // use the grid.
            this.InitializeComponent();
            this.CreateColumns();
            this.gridHolder.SuperGrid.Font = this.Font;
            this.gridHolder.SuperGrid.PrimaryGrid.SelectionGranularity = SelectionGranularity.RowWithCellHighlight;
            OptionEditorControl.ApplyFilterImageVisibility(this.gridHolder.SuperGrid.PrimaryGrid.GroupByRow, ImageVisibility.Auto, 253, 176);
            this.gridHolder.SuperGrid.PrimaryGrid.GroupByRow.Visible = true;
            this.gridHolder.SuperGrid.PrimaryGrid.AllowEdit = false;
            this.gridHolder.SuperGrid.PrimaryGrid.MultiSelect = true;
            UnderlyingEditor.ApplyGridPanelOptions(this.gridHolder.SuperGrid.PrimaryGrid, false, 'g', 21);
            this.gridHolder.SuperGrid.GetCellFormattedValue += new EventHandler<GridGetCellFormattedValueEventArgs>(this.FormatCellValue);
            this.gridHolder.SuperGrid.GetCellToolTip += new EventHandler<GridGetCellToolTipEventArgs>(this.ShowCellToolTip);
            this.gridHolder.SuperGrid.GetColumnHeaderToolTip += new EventHandler<GridGetColumnHeaderToolTipEventArgs>(this.ShowColumnHeaderToolTip);
            this.gridHolder.SuperGrid.ColumnMoved += new EventHandler<GridColumnEventArgs>(this.SaveColumnsLayout2);
            // GetColumnByID returns an IDisposable, so the result is type-checked before it is
            // used as a column. If no such column exists, the grid stays unsorted.
            IDisposable dispose = this.gridHolder.SuperGrid.GetColumnByID(Trade.Properties.FilledDateTime, null);
            if (dispose is GridColumn)
            {
                this.gridHolder.SuperGrid.PrimaryGrid.SetSort((GridColumn) dispose, SortDirection.Descending);
            }
            this.m_fullRedrawRequired = true;
            TradeListWriter.Enabled = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.strategy != null)
                {
                    // Detaches from the strategy so that it no longer calls into a disposed
                    // control.
                    this.strategy.OnTradesColumnsChanged -= new EventHandler<EventArgs>(this.HandleTradesColumnsChanged);
                    this.strategy.OnSecurityAdded -= new EventHandler<EventArgs>(this.HandleSecurityAdded);
                    this.strategy.OnSecurityRemoved -= new EventHandler<EventArgs>(this.HandleSecurityRemoved);
                }
                this.gridHolder.SuperGrid.PrimaryGrid.Rows.Clear();
                if (this.gridHolder.Components != null)
                {
                    // Components is set to null after disposal, so a second Dispose call skips
                    // this block.
                    this.gridHolder.Components.Dispose();
                    this.gridHolder.Components = null;
                }
                base.Host = null;
            }
            base.Dispose(disposing);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public override StrategyContext Strategy
        {
            get =>
                base.strategy;
            set
            {
                // Unsubscribes from the old strategy before replacing it. Otherwise both
                // strategies would keep driving this grid.
                if (base.strategy != null)
                {
                    base.strategy.OnTradesColumnsChanged -= new EventHandler<EventArgs>(this.HandleTradesColumnsChanged);
                    base.strategy.OnSecurityAdded -= new EventHandler<EventArgs>(this.HandleSecurityAdded);
                    base.strategy.OnSecurityRemoved -= new EventHandler<EventArgs>(this.HandleSecurityRemoved);
                }
                base.strategy = value;
                // A null or empty column list leaves the current columns unchanged, which are the
                // defaults from CreateColumns.
                if ((base.strategy != null) && (base.strategy.TradeViewColumns != null) && (base.strategy.TradeViewColumns.Count > 0))
                {
                    this.SetColumnsLayout(base.strategy.TradeViewColumns);
                }
                if (OptionStrategyEditor.IsBlank(ColumnsLayoutFilter, 774, '̐'))
                {
                    ColumnsLayoutFilter = CtlPortfolioHistoryDataInfoPanel.JoinPathOrText(CtlPortfolioHistoryDataChart.ChartStatus.GetAppDataPath(354, 352), "", 922, 'ϋ');
                }
                // Runs even when the strategy is null, so the saved layout is still applied.
                this.LoadColumnsLayout(ColumnsLayoutFilter);
                if (base.strategy != null)
                {
                    base.strategy.OnTradesColumnsChanged += new EventHandler<EventArgs>(this.HandleTradesColumnsChanged);
                    base.strategy.OnSecurityAdded += new EventHandler<EventArgs>(this.HandleSecurityAdded);
                    base.strategy.OnSecurityRemoved += new EventHandler<EventArgs>(this.HandleSecurityRemoved);
                    this.RefreshUnderlyings();
                }
                this.gridHolder.ExpandPanel.Expanded = false;
            }
        }

        protected virtual void CreateColumns()
        {
            // Builds every trade column first. SetColumnsLayout then picks the default visible set
            // and order from the columns that exist.
            StrategyPanelHost.CreateGridColumns(this.gridHolder.SuperGrid.PrimaryGrid, null, '\u009C', 141);
            this.SetColumnsLayout(Trade.GetDefaultLayout(false));
        }

        protected override void WndProc(ref Message m)
        {
            // 0x0401 is WM_USER + 1, a message private to this window. It is handled here and is
            // not passed to the base class.
            if (m.Msg == 0x0401)
            {
                List<Trade> trades = this.synchronizedTrades.Set(null);
                if (trades != null)
                {
                    // Runs on the UI thread. If the holder was already empty, nothing happens.
                    this.DeleteTrades(trades);
                }
                return;
            }
            base.WndProc(ref m);
        }

        private void HandleSecurityRemoved(object sender, EventArgs e)
        {
            this.RefreshUnderlyings();
        }

        private void HandleSecurityAdded(object sender, EventArgs e)
        {
            this.RefreshUnderlyings();
        }

        private void HandleTradesColumnsChanged(object sender, EventArgs e)
        {
            // Ignores changes this control raised itself, so its own layout is not applied again.
            if (sender == this)
            {
                return;
            }
            if (this.strategy == null)
            {
                return;
            }
            if (this.strategy.TradeViewColumns == null)
            {
                return;
            }
            // Every column is hidden first, so only the strategy's listed columns end up visible.
            foreach (GridColumn column in this.gridHolder.SuperGrid.PrimaryGrid.Columns)
            {
                column.Visible = false;
            }
            int num = 0;
            foreach (Trade.Properties current in this.strategy.TradeViewColumns)
            {
                // IDs with no matching column are skipped and do not use up a display index.
                GridColumn column = this.gridHolder.SuperGrid.GetColumnByID(current, null) as GridColumn;
                if (column != null)
                {
                    column.Visible = true;
                    // Listed columns get indices 0, 1, 2 and so on in list order. For example,
                    // with columns A, B, C and D and the list [C, A], C becomes 0 and A becomes 1.
                    column.DisplayIndex = num++;
                }
            }
            // Hidden columns are placed after the visible ones in collection order. In the same
            // example, B becomes 2 and D becomes 3, so no display indices overlap.
            foreach (GridColumn column in this.gridHolder.SuperGrid.PrimaryGrid.Columns)
            {
                if (!column.Visible)
                {
                    column.DisplayIndex = num++;
                }
            }
        }
    }
}
