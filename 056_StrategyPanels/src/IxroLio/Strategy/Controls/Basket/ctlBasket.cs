/*
 * A trade-basket panel that shows trades in an editable grid, one row per trade, under the title
 * "Legs". The constructor builds its monitor state, calls InitializeComponent, sets the command
 * texts and then builds and styles the grid, so the grid exists before any column is added.
 * Setting Strategy either hands the control to SecuritySelectionForm.RedrawPart or, for null,
 * empties the grid rows. Four public events keep their subscribers in private delegate fields, and
 * each add and remove swaps the field atomically without a lock.
 */
using galdaLio.Strategies;
using galdaLio.Trades;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using Nevron.UI.WinForm.Controls;
using IxroLio.UI;
using StrategyPanels;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace IxroLio.Strategy.Controls.Basket 
{
    public partial class ctlBasket : AbstractPartControl
    {
        private Trade selectedTrade;
        /// <summary>
        /// Backing delegate for OnOrdersCompleted; null means no subscribers, and it is only ever
        /// replaced as a whole by the compare-and-swap loops below.
        /// </summary>
        private EventHandler<EventArgs> LoadedHandler;
        public event EventHandler<EventArgs> OnOrdersCompleted
        {
            // Delegates are immutable, so Combine builds a new list and the field is swapped only
            // if nobody changed it since it was read.
            add
            {
                EventHandler<EventArgs> handler;
                EventHandler<EventArgs> comparand;
                EventHandler<EventArgs> current = LoadedHandler;

                // CompareExchange returns the value it found; if another thread added a handler in
                // between, that value differs from handler, so the loop retries with the newer
                // list instead of losing that thread's subscriber.
                do
                {
                    handler = current;
                    comparand = (EventHandler<EventArgs>)Delegate.Combine(handler, value);
                    current = Interlocked.CompareExchange(ref LoadedHandler, comparand, handler);
                }
                while (current != handler);
            }
            // Uses the same swap loop as add, so a removal racing with an add cannot drop either
            // change.
            remove
            {
                EventHandler<EventArgs> handler;
                EventHandler<EventArgs> comparand;
                EventHandler<EventArgs> current = LoadedHandler;

                do
                {
                    handler = current;
                    // Remove returns the list unchanged when value is not subscribed and returns
                    // null once the last handler is removed.
                    comparand = (EventHandler<EventArgs>)Delegate.Remove(handler, value);
                    current = Interlocked.CompareExchange(ref LoadedHandler, comparand, handler);
                }
                while (current != handler);
            }
        }

        /// <summary>
        /// Backing delegate for OnVisibleRequired, updated with the same lock-free swap as the
        /// event above.
        /// </summary>
        private EventHandler<EventArgs> SelectionChangedHandler;
        public event EventHandler<EventArgs> OnVisibleRequired
        {
            add
            {
                EventHandler<EventArgs> handler;
                EventHandler<EventArgs> comparand;
                EventHandler<EventArgs> current = SelectionChangedHandler;

                do
                {
                    handler = current;
                    comparand = (EventHandler<EventArgs>)Delegate.Combine(handler, value);
                    current = Interlocked.CompareExchange(ref SelectionChangedHandler, comparand, handler);
                }
                while (current != handler);
            }
            remove
            {
                EventHandler<EventArgs> handler;
                EventHandler<EventArgs> comparand;
                EventHandler<EventArgs> current = SelectionChangedHandler;

                do
                {
                    handler = current;
                    comparand = (EventHandler<EventArgs>)Delegate.Remove(handler, value);
                    current = Interlocked.CompareExchange(ref SelectionChangedHandler, comparand, handler);
                }
                while (current != handler);
            }
        }

        /// <summary>
        /// Backing delegate for OnResizeRequired, updated with the same lock-free swap.
        /// </summary>
        private EventHandler<EventArgs> ProgressHandler;
        public event EventHandler<EventArgs> OnResizeRequired
        {
            add
            {
                EventHandler<EventArgs> handler;
                EventHandler<EventArgs> comparand;
                EventHandler<EventArgs> current = ProgressHandler;

                do
                {
                    handler = current;
                    comparand = (EventHandler<EventArgs>)Delegate.Combine(handler, value);
                    current = Interlocked.CompareExchange(ref ProgressHandler, comparand, handler);
                }
                while (current != handler);
            }
            remove
            {
                EventHandler<EventArgs> handler;
                EventHandler<EventArgs> comparand;
                EventHandler<EventArgs> current = ProgressHandler;

                do
                {
                    handler = current;
                    comparand = (EventHandler<EventArgs>)Delegate.Remove(handler, value);
                    current = Interlocked.CompareExchange(ref ProgressHandler, comparand, handler);
                }
                while (current != handler);
            }
        }

        /// <summary>
        /// Backing delegate for OnShowOrderManager, updated with the same lock-free swap.
        /// </summary>
        private EventHandler<EventArgs> FlattenedHandler;
        public event EventHandler<EventArgs> OnShowOrderManager
        {
            add
            {
                EventHandler<EventArgs> handler;
                EventHandler<EventArgs> comparand;
                EventHandler<EventArgs> current = FlattenedHandler;

                do
                {
                    handler = current;
                    comparand = (EventHandler<EventArgs>)Delegate.Combine(handler, value);
                    current = Interlocked.CompareExchange(ref FlattenedHandler, comparand, handler);
                }
                while (current != handler);
            }
            remove
            {
                EventHandler<EventArgs> handler;
                EventHandler<EventArgs> comparand;
                EventHandler<EventArgs> current = FlattenedHandler;

                do
                {
                    handler = current;
                    comparand = (EventHandler<EventArgs>)Delegate.Remove(handler, value);
                    current = Interlocked.CompareExchange(ref FlattenedHandler, comparand, handler);
                }
                while (current != handler);
            }
        }

        /// <summary>
        /// Adds the basket's seven columns to the given panel in a fixed order and then sizes them
        /// to the control's font.
        /// </summary>
        private void BuildGridColumns(GridPanel e)
        {
            // A null panel is ignored and gets no columns.
            if (e == null) return;

            // create columns
            var cols = new List<beeUI.GenericColumnTag>();
            cols.Add(new beeUI.GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleLeft, columnID = ColumnId.TradeID, HeaderText = "ID", ReadOnly = true });
            cols.Add(new beeUI.GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = ColumnId.TradeDescription, HeaderText = StrategySettingsPanel.DecodeString(1232473359, 1, typeof(CloseState), null), ReadOnly = true, CellType = typeof (ColorGridCell)});
            // Quantity and LimitPrice are the only columns with ReadOnly false, each with its own
            // editor type; the other columns stay locked even though the grid itself is made
            // editable.
            cols.Add(new beeUI.GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = ColumnId.Quantity, HeaderText = IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.DecodeString(1, '\u009D', 9663681), ReadOnly = false, EditorType = typeof(GridIntegerInputEditControl), CellType = typeof(QuantityGridCell)});
            cols.Add(new beeUI.GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleLeft, columnID = ColumnId.CompleteSymbol, HeaderText = "SYMBOL", ReadOnly = true});
            cols.Add(new beeUI.GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = ColumnId.LimitPrice, HeaderText = StrategySettingsPanel.DecodeString(1232473358, 4, typeof(IxroLio.Strategy.Controls.Equity.ctlEquityChart.EquityAccumulator), null), ReadOnly = false, EditorType = typeof(beeGridDoubleInputEditControl)});
            cols.Add(new beeUI.GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = ColumnId.Price, HeaderText = StrategySettingsForm.DecodeString(14, 5, 274859694), ReadOnly = true, CellType = typeof(PriceGridCell)});
            // AccountCode is added but hidden, so it keeps the last display slot without showing.
            cols.Add(new beeUI.GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleLeft, columnID = ColumnId.AccountCode, HeaderText = PriceFilterDialog.DecodeString(null, 652988211, 3, 5), ReadOnly = true, IsVisible = false});
            
            // add columns
            int i = 0;
            // DisplayIndex follows list order, so ID gets 0, Quantity 2 and AccountCode 6;
            // reordering the list reorders the visible columns.
            foreach (var col in cols)
            {
                // The cast throws InvalidCastException if the returned object is not a GridColumn,
                // which would abort the constructor.
                var gridcol = (GridColumn)IxroLio.Strategy.Resources.Controls.ctlStrategySettingsAdditionalPayoff.FindGridColumn(col, 1018, 'ϊ');
                gridcol.DisplayIndex = i++;
                e.Columns.Add(gridcol);
            }

            // resize
            beeUI.GridStyle.AutoSizeColumns(e, this.Font);
        }


        /// <summary>
        /// Replaces the strategy shown by this part.
        /// </summary>
        public override StrategyContext Strategy
        { 
            get { return strategy; }
            set
            {
                // The field is assigned before either branch runs, so the redraw call and any
                // later reads see the new value.
                strategy = value;
                if (strategy != null)
                {
                    SecuritySelectionForm.RedrawPart(this, 706, 'ʣ');
                }
                else
                {
                    // clear
                    Grid.PrimaryGrid.Rows.Clear();
                }
            }
        }

        /// <summary>
        /// Builds the state and controls, then configures the grid; BuildGridColumns needs Grid, so
        /// it must follow InitializeComponent.
        /// </summary>
        public ctlBasket()
        {
            // The state gets an empty order queue, an empty feed list and an empty form set, so
            // code that reads them later finds empty collections.
            strategyState = new IxroLio.Strategy.Resources.ctlStrategy.FeedMonitorState();
            strategyState.QueuedOrders = new ConcurrentQueue<Tuple<IDataFeed, RealMarketOrder>>();
            strategyState.Feeds = new List<IDataFeed>();
            strategyState.OpenForms = new HashSet<FrmBaseDOM>();
            strategyState.IsRunning = true;

            InitializeComponent();

            contextCommand.Properties.Text = IxroLio.Strategy.Resources.ctlStrategyLegs.TradeLimitPriceText(TradeLimitPrice.MARKET, 111, '4');
            // This reads strategyState.Command after InitializeComponent, so Command must have
            // been set by then or this line throws.
            strategyState.Command.Properties.Text = IxroLio.Strategy.Resources.ctlStrategyLegs.TradeLimitPriceText(TradeLimitPrice.Custom, 545, 'ɺ');

            // initialize grid columns
            BuildGridColumns(Grid.PrimaryGrid);

            Grid.Font = this.Font;
            // The panel is made editable so the two columns that are not read-only can accept
            // input.
            Grid.PrimaryGrid.ReadOnly = false;
            // The panel is configured twice with ConfigureGridPanel and twice with
            // ApplyGridPanelOptions, alternating, and with different arguments each time.
            PriceFilterDialog.ConfigureGridPanel(Grid.PrimaryGrid, true, 164, 177);
            IxroLio.Strategy.Resources.ctlStrategy.ApplyGridPanelOptions(Grid.PrimaryGrid, false, 725, 'ʼ');
            PriceFilterDialog.ConfigureGridPanel(Grid.PrimaryGrid, false, 691, 677);
            IxroLio.Strategy.Resources.ctlStrategy.ApplyGridPanelOptions(Grid.PrimaryGrid, false, 410, 'ǰ');

            // title
            Grid.PrimaryGrid.DefaultVisualStyles.TitleStyles.Default.Font = new System.Drawing.Font(this.Font, FontStyle.Bold);
            Grid.PrimaryGrid.DefaultVisualStyles.TitleStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            Grid.PrimaryGrid.DefaultVisualStyles.TitleStyles.Default.AllowWrap = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
            // Border lines are turned off, so the thickness set next gives spacing without a
            // visible line.
            Grid.PrimaryGrid.DefaultVisualStyles.TitleStyles.Default.BorderPattern.All = LinePattern.None;
            Grid.PrimaryGrid.DefaultVisualStyles.TitleStyles.Default.BorderThickness.All = 1;
            Grid.PrimaryGrid.Title.Text = "Legs";
            Grid.PrimaryGrid.Title.Visible = true;

        }
        private System.ComponentModel.IContainer components;
        
        private NContextMenu contextMenu;
        private NCommand contextCommand;
        /// <summary>
        /// Public so the hosting code can reach the grid directly.
        /// </summary>
        public beeSuperGrid Grid;
        private ContextMenuStrip gridContextMenu;
        private ToolStripMenuItem menuItemPrimary;
        private ToolStripMenuItem ContextMenuItem;
        private DevComponents.DotNetBar.PanelEx basketPanel;
        /// <summary>
        /// Holds the queued orders, feeds and open forms that the constructor creates before
        /// InitializeComponent runs.
        /// </summary>
        private IxroLio.Strategy.Resources.ctlStrategy.FeedMonitorState strategyState;
    }
}
