// ctlBook2's constructor, Dispose, state and the handlers its designer wires: these parts of the class are not
// in the source. Written from the pieces that read them and from the hosts that set them (008 MainTabsControl).
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using DataFeed;
using DataFeedUI;
using DevComponents.DotNetBar;

namespace beeBook
{
    public partial class ctlBook2 : UserControl
    {
        private enum PriceState { None }

        private readonly ConcurrentQueue<Tick> tickQueue = new ConcurrentQueue<Tick>();
        private ThreadSafeObject<MarketDepth> marketDepth;
        // best ask (askPrice) and best bid (askPrice2) of the depth, the quote's ask (AskPrice), the last trade price
        // (BidPrice) and the quote's bid (bookView.SafeProgress)
        private readonly ThreadSafeDouble askPrice = new ThreadSafeDouble(double.NaN);
        private readonly ThreadSafeDouble askPrice2 = new ThreadSafeDouble(double.NaN);
        private readonly ThreadSafeDouble AskPrice = new ThreadSafeDouble(double.NaN);
        private readonly ThreadSafeDouble BidPrice = new ThreadSafeDouble(double.NaN);
        private readonly ThreadSafeBool isUpdating = new ThreadSafeBool(false);
        private bool isActive;
        private PriceState priceState = PriceState.None;
        private double CurrentValue = double.NaN;
        private readonly Font HeaderFont = new Font("Microsoft Sans Serif", 11f, FontStyle.Regular);
        private Color borderColor;
        private TextBoxPriceControl.PopupSide pricePopupSide;

        private ConcurrentQueue<Tick> PendingTicks => tickQueue;
        private System.Threading.Timer refreshTimer => bookView.RefreshTimer;
        private IChartSource chartSource => bookView.ChartSource;
        private string Caption => bookView.ChartSource?.GetChartName(true) ?? string.Empty;
        private string FormatString => "F" + (bookView.ChartSource?.GetDecimalDigits() ?? 2);

        /// <summary>The price the book shows and values the position at (the price title names it).</summary>
        public ProfitLossPrice ProfitLossPriceType { get; set; } = ProfitLossPrice.LAST;
        private ProfitLossPrice ProfitLossPriceMode => ProfitLossPriceType;

        public ctlBook2()
        {
            bookView = new BookView(this);
            InitializeComponent();
            bookView.RefreshTimer = new System.Threading.Timer(UpdateTimerState, null, Timeout.Infinite, Timeout.Infinite);
            // one depth row per level of the sources' five-level depth, each cell a price cell (the pieces fill and highlight them)
            for (int level = 0; level < 5; level++)
            {
                var row = new DevComponents.DotNetBar.SuperGrid.GridRow();
                foreach (var unused in bookView.DataGrid.PrimaryGrid.Columns)
                    row.Cells.Add(new beeUI.PriceGridCell());
                bookView.DataGrid.PrimaryGrid.Rows.Add(row);
            }
        }

        /// <summary>The source whose quotes, depth and orders the book shows and trades.</summary>
        public IChartSource ChartSource
        {
            get { return bookView.ChartSource; }
            set
            {
                if (bookView.ChartSource != null)
                {
                    bookView.ChartSource.OnUpdateMarketDepth -= OnUpdateMarketDepth;
                    if (bookView.ChartSource.HistoricalEvents != null)
                        bookView.ChartSource.HistoricalEvents.OnNewQuote -= OnNewQuote;
                }
                bookView.ChartSource = value;
                marketDepth = null;
                if (value != null)
                {
                    value.OnUpdateMarketDepth += OnUpdateMarketDepth;
                    if (value.HistoricalEvents != null)
                        value.HistoricalEvents.OnNewQuote += OnNewQuote;
                }
                bookView.IsLoaded = value != null;
            }
        }

        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; gridPanel.Style.BorderColor.Color = value; }
        }

        public TextBoxPriceControl.PopupSide PricePopupSide
        {
            get { return pricePopupSide; }
            set { pricePopupSide = value; }
        }

        private void OnUpdateMarketDepth(MarketDepth depth)
        {
            if (depth == null)
                return;
            if (marketDepth == null)
                marketDepth = new ThreadSafeObject<MarketDepth>(depth);
            else
                marketDepth.Value = depth;
        }

        private void OnNewQuote(Guid id, Tick tick, int affectedBars)
        {
            if (tick == null)
                return;
            if (tick.Price > 0)
                BidPrice.Value = tick.Price;
            AskPrice.Value = tick.AskPrice;
            bookView.SafeProgress.Value = tick.BidPrice;
            tickQueue.Enqueue(new Tick(tick));
        }

        private void RefreshOnUiThread()
        {
            try
            {
                ProcessTickBatch();
            }
            finally
            {
                isUpdating.Value = false;
            }
        }

        private void OnTimerRePaintDOMs(object sender, EventArgs e) => ProcessTickBatch();

        private void ctlBook2_ThresholdChaged(object sender, EventArgs e) => bookView.DataGrid.Invalidate();

        private void OnGridChanged(object sender, EventArgs e) => OrderGrid.Invalidate();

        private void UpdatePositionDisplay() => OnPositionUpdated(this, EventArgs.Empty);

        private void HandleOrderStatusChanged(RealMarketOrderEvents sender, RealMarketOrder order, OrderStatus status) => chartSource?.NotifyExternalOrderStatus(order);

        private double GetSelectedPrice() => PriceBox.CurrentValue;

        // The value of one tick for the order quantity: tick size times quantity (RefreshBook multiplies by the multiplier).
        private double GetPnlBase() => bookView.ChartSource?.GetMinTick() ?? 0.0;

        private double GetPnlRate() => QuantityInput.Value;

        private static bool IsAskItemIncluded(MarketDepthItem item) => item != null && item.Price > 0 && item.Size > 0;

        private static bool IsBidItemIncluded(MarketDepthItem item) => item != null && item.Price > 0 && item.Size > 0;

        // The price title's menu (titleLabel, descriptionLabel) picks the price mode RefreshBook shows.
        private void HeaderMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bookView.headerMenuItem1.Checked = ProfitLossPriceType == ProfitLossPrice.BID;
            bookView.headerMenuItem2.Checked = ProfitLossPriceType == ProfitLossPrice.ASK;
            menuItem.Checked = ProfitLossPriceType == ProfitLossPrice.MEDIAN;
            bookView.headerMenuItem4.Checked = ProfitLossPriceType == ProfitLossPrice.MARKET;
            bookView.headerMenuItem5.Checked = ProfitLossPriceType == ProfitLossPrice.LAST;
        }

        private void HeaderMenuItem1_Click(object sender, EventArgs e) => SetPriceMode(ProfitLossPrice.BID);
        private void HeaderMenuItem2_Click(object sender, EventArgs e) => SetPriceMode(ProfitLossPrice.ASK);
        private void MenuItem_Click(object sender, EventArgs e) => SetPriceMode(ProfitLossPrice.MEDIAN);
        private void HeaderMenuItem4_Click(object sender, EventArgs e) => SetPriceMode(ProfitLossPrice.MARKET);
        private void HeaderMenuItem5_Click(object sender, EventArgs e) => SetPriceMode(ProfitLossPrice.LAST);

        private void SetPriceMode(ProfitLossPrice mode)
        {
            ProfitLossPriceType = mode;
            RefreshBook();
        }

        private void TitleLabel_Click(object sender, EventArgs e) => bookView.headerMenu.Show(titleLabel, 0, titleLabel.Height);

        private void DescriptionLabel_Click(object sender, EventArgs e) => bookView.headerMenu.Show(descriptionLabel, 0, descriptionLabel.Height);

        private void GridPanel_Click(object sender, EventArgs e) => Focus();

        private void QuantityBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (quantityBox.SelectedItem != null && double.TryParse(quantityBox.SelectedItem.ToString(), out double quantity))
                QuantityInput.Value = quantity;
        }

        // Switches between the five-column and the seven-column (sizes shown) depth layout.
        private void LayoutButton_Click(object sender, EventArgs e)
        {
            bookView.IsLoaded = !bookView.IsLoaded;
            ResizeGridColumns();
        }

        // The P&L label's, the spark chart's and the grid's context menus: what their items did is not in the source.
        private void PnlLabel_MouseUp(object sender, MouseEventArgs e) { }
        private void ContextMenuItem_Click(object sender, EventArgs e) { }
        private void ChartMenuItem1_Click(object sender, EventArgs e) { }
        private void ChartMenuItem2_Click(object sender, EventArgs e) { }

        protected override void Dispose(bool disposing)
        {
            isActive = true;
            if (disposing)
            {
                ChartSource = null;
                bookView.RefreshTimer?.Dispose();
                components?.Dispose();
                HeaderFont.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
