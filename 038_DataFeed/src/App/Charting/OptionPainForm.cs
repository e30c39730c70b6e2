/*
 * Shows a borderless pop-up list of prices around a start price and records which price the user
 * picks. SetPrices builds the grid: one start row, then up to 50 rows above and 50 below. Each new
 * row's price comes from the ValueChanged or Formatter handler, or else from adding or subtracting
 * the step. Keys, the mouse wheel and paging add more rows at either edge, seeded from the current
 * first or last row's boxed double Tag. A timer marks the rows that match the live bid, ask and
 * mid quotes. A click, Enter or losing focus with a selected row stores the choice in LastPrice,
 * and LastKey records which key ended the list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;


namespace App.Charting
{
    // Small pop-up window listing prices around the current one

    internal sealed partial class OptionPainForm : Form
    {
        /// <summary>
        /// Returns the price that follows the given one
        /// </summary>
        public delegate double ValueChangedHandler(OptionPainForm sender, double value);

        /// <summary>
        /// Returns the display text of a price
        /// </summary>
        public delegate string FormatHandler(OptionPainForm sender, double value);

        /// <summary>
        /// Marker of a price row
        /// </summary>
        public enum PriceRowKind
        {
            /// <summary>
            /// None is what a marker Tag falls back to when the cast fails, and it leaves the theme
            /// text colour unchanged.
            /// </summary>
            None,
            Bid,
            Ask,
            Mid
        }

        // posted to ourselves to bring the start row into view
        private const int WM_SHOW_ROW = 0x0401;

        /// <summary>
        /// Wraps this window's handle so that SetPrices can post WM_SHOW_ROW to it; it is built
        /// once the constructor has read Handle.
        /// </summary>
        private readonly HandleRef handleRef;
        /// <summary>
        /// Set by SetPrices and consumed and cleared by WndProc; null means a WM_SHOW_ROW message
        /// has nothing to do.
        /// </summary>
        private GridRow pendingRow;
        /// <summary>
        /// Supplies the symbol that OnTimerTick looks up; when it is null no quote markers are ever
        /// set.
        /// </summary>
        private DataFeedUI.TextBoxPriceControl priceControl;
        /// <summary>
        /// Used as the increment when no ValueChanged or Formatter handler is attached, and half of
        /// it is the match tolerance in PricesMatch; with a step of zero and no handler, each added
        /// row repeats the edge price.
        /// </summary>
        private double priceStep;
        /// <summary>
        /// Captured in SetPrices just before Show and reapplied in OnFormShown, which keeps the
        /// current height.
        /// </summary>
        private int formWidth = 75;
        /// <summary>
        /// Built once in the constructor from the theme text colour and passed to every row's
        /// format string in AddRow.
        /// </summary>
        private string fontColorText;
        /// <summary>
        /// Marker text colours, chosen in the constructor by theme and applied in
        /// OnGridGetCellStyle.
        /// </summary>
        private Color bidColor;
        private Color askColor;
        private Color midColor;

        /// <summary>
        /// Next price above a given one
        /// </summary>
        public event ValueChangedHandler ValueChanged;

        /// <summary>
        /// Next price below a given one
        /// </summary>
        public event ValueChangedHandler Formatter;

        /// <summary>
        /// Text of a price
        /// </summary>
        public event FormatHandler TextFormatter;

        #region + Properties +

        /// <summary>
        /// Holds the start price after SetPrices, then the price of a clicked row, or of the
        /// selected row on Enter or deactivate; it is unchanged when the list ends by Escape or a
        /// typed key.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double LastPrice { get; private set; }

        /// <summary>
        /// Set only by Escape, Delete, Back, Enter or a digit or sign key; a click or deactivate
        /// leaves the previous value.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Keys LastKey { get; private set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsSelectable
        {
            // Constant false; nothing in this class reads it.
            get { return false; }
        }

        /// <summary>
        /// Allows prices at or below zero
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsGridEnabled { get; set; }

        /// <summary>
        /// A price was taken when the window lost focus
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsSorted { get; private set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ColumnCount
        {
            // Reading this resizes the marker column as a side effect, and the value returned is
            // the widest marker label in pixels.
            get { return MeasureMarkerColumn(); }
        }

        #endregion

        #region + Constructor +

        /// <summary>
        /// .ctor
        /// </summary>
        /// <param name="a"></param>
        public OptionPainForm(DataFeedUI.TextBoxPriceControl a = null, bool b = false)
        {
            // Runs first so that grid, the columns and timer exist before they are configured
            // below.
            InitializeComponent();

            DataFeed.Resources.CtlBaseBook.PrepareLayout(this, 201, 169);

            if (!OrderTicketControl.IsControlReady(this, 'ǎ', 'ǃ'))
                this.CreateHandle();

            // Reading Handle here fixes the window that PostMessage in SetPrices will target.
            this.handleRef = new HandleRef(this, this.Handle);

            grid.Font = this.Font;
            grid.AllowDrop = false;

            // Adjusts the grid panel through helper calls, then limits selection to whole rows and
            // removes grid lines.
            GridPanel panel = grid.PrimaryGrid;
            DataFeed.ChartSources.FrmChartOrderQuantity.SetPanelOption(panel, false, 607, 636);
            DataFeed.CtlHistoryParameters.SetContainerFlag(panel, true, 49, '\u001E');
            DataFeed.ChartMarketOrderParameters.SetPanelFlag(panel, false, 37, 113);
            DataFeed.ChartSources.FrmChartOrderQuantity.SetPanelSetting(panel, false, '\u0091', 135);
            DataFeed.OpenInterestByStrike.ChartDataItem.SetPanelState(panel, false, 'λ', 953);
            DataFeed.ChartSources.FrmChartOrderQuantity.SetPanelSetting(panel, false, 'ȧ', 560);
            panel.GroupByRow.Visible = false;
            panel.SelectionGranularity = SelectionGranularity.Row;
            panel.GridLines = GridLines.None;

            grid.KeyDown += new KeyEventHandler(OnGridKeyDown);
            grid.MouseWheel += new MouseEventHandler(OnGridMouseWheel);
            grid.CellClick += new EventHandler<GridCellClickEventArgs>(OnGridCellClick);
            grid.GetCellStyle += new EventHandler<GridGetCellStyleEventArgs>(OnGridGetCellStyle);
            grid.GetCellFormattedValue += new EventHandler<GridGetCellFormattedValueEventArgs>(OnGridGetCellFormattedValue);

            // The price control may be null; the handler below is then not registered and the
            // timer does nothing.
            this.priceControl = a;
            this.IsGridEnabled = b;

            if (priceControl != null)
                AddComponentHandler(priceControl, new EventHandler(OnPriceControlEvent), 278, 'Ĩ');

            var ts = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
            // A canvas luminance above 127 counts as light, so for a white canvas (255) the text
            // is black and the markers are red, green and orange.
            var isLightTheme = calneVo.Extensions.Luminance(ts.CanvasColor) > 127;
            // - font color of the price text
            Color fontColor = isLightTheme ? Color.Black : Color.White;
            // Formats the R, G and B bytes of fontColor into one string through format strings
            // fetched at runtime.
            this.fontColorText = String.Format(DataFeed.OptionChainFilters.GetString(null, 2029676406, 2, null), fontColor.R.ToString(DataFeed.ComboRealMarketOrder.GetString(849891844, 8, 31)), fontColor.G.ToString(DataFeed.ComboRealMarketOrder.GetString(849891854, 2, 0)), fontColor.B.ToString(DataFeed.ComboRealMarketOrder.GetString(849891852, 0, 11)));

            this.bidColor = isLightTheme ? Color.Red : Color.Coral;
            this.askColor = isLightTheme ? Color.Green : Color.PaleGreen;
            this.midColor = isLightTheme ? Color.Orange : Color.Yellow;

            // No Interval is set, so the WinForms Timer default of 100 ms applies.
            this.timer.Enabled = true;
        }
        #endregion

        #region + Message handling +

        /// <summary>
        /// Brings the start row into view once the window is shown
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // Every other message goes to the base handler unchanged.
            if (m.Msg != WM_SHOW_ROW)
            {
                base.WndProc(ref m);
                return;
            }

            // A message arriving with no pending row, such as a repeat post, is ignored.
            if (pendingRow == null)
                return;

            // Because the message is posted, this runs from the message loop after SetPrices has
            // returned, so after EndDataUpdate and Show.
            DataFeed.OpenInterestByExpiry.SelectRow(pendingRow, true, 453, 396);
            DataFeed.ChartTrailingStop.ShowElement(pendingRow, true, 'Ə', 'ǁ');

            // Cleared so that a repeated message does nothing.
            pendingRow = null;
        }

        #endregion

        #region + Showing +

        /// <summary>
        /// Fills the list around the given price and shows the window
        /// </summary>
        public void SetPrices(double price, double step)
        {
            // Reset here so that closing without a pick still reports the start price.
            LastPrice = price;
            priceStep = step;

            GridRow row = null;
            try
            {
                // The finally block ends the data update even if a price handler throws partway
                // through.
                grid.PrimaryGrid.BeginDataUpdate();

                // On an empty grid the start row is both Rows[0] and the last row, so it seeds
                // both directions: price 100 with step 0.25 and no handlers gives 101 rows, from
                // 112.5 down to 87.5.
                row = AddRow(price, false);
                AddRowsAbove(50);
                AddRowsBelow(50);
            }
            finally
            {
                grid.PrimaryGrid.EndDataUpdate();
            }

            DataFeed.OrderBracketsInfo.ActivateControl(grid, ']', '\u0012');
            ButtonGridControl.RefreshControl(grid, 'ī', 'Ě');

            // The row is kept for WndProc, which selects it and brings it into view once the
            // posted message is handled.
            pendingRow = row;
            beeUI.UIExtensions.PostMessage(handleRef, (uint)WM_SHOW_ROW, IntPtr.Zero, IntPtr.Zero);

            formWidth = Width;
            Show();
        }

        private void OnPriceControlEvent(object sender, EventArgs e)
        {
            // Fired through the handler registered on the price control, and passes this form to
            // DismissForm.
            DataFeed.ChartSources.FrmChartOrderQuantity.DismissForm(this, 376, 'ũ');
        }

        private void OnFormShown(object sender, EventArgs e)
        {
            // Focuses the grid, then restores the width saved in SetPrices and keeps the current
            // height.
            DataFeed.ChartTrailingStop.FocusControl(grid, 111, 16);
            Size = new Size(formWidth, Height);
        }

        private void OnFormDeactivate(object sender, EventArgs e)
        {
            // Wired to both Deactivate and Leave; without a selected row that has a price, the
            // form is left as it is and IsSorted does not change.
            if (!TrySelectCurrentRow())
                return;

            IsSorted = true;
            DataFeed.ChartSources.FrmChartOrderQuantity.DismissForm(this, 916, '΅');
        }

        #endregion

        #region + Rows +

        /// <summary>
        /// Takes the price of the selected row
        /// </summary>
        private bool TrySelectCurrentRow()
        {
            // Uses the first selected row whose Tag is set; a Tag that is not a boxed double makes
            // the cast throw, and the catch returns false with LastPrice unchanged.
            GridPanel panel = grid.PrimaryGrid;

            if (panel.GetSelectedRows() == null)
                return false;

            try
            {
                foreach (GridRow row in panel.GetSelectedRows())
                {
                    if (row == null || row.Tag == null)
                        continue;

                    LastPrice = (double)row.Tag;
                    return true;
                }
            }
            catch
            {
                return false;
            }

            return false;
        }

        /// <summary>
        /// Adds a price row at the top or at the bottom
        /// </summary>
        private GridRow AddRow(double price, bool atTop)
        {
            // The event is copied to a local so that the null check and the call use the same
            // delegate.
            FormatHandler formatter = TextFormatter;
            string text = formatter == null ? null : formatter(this, price);
            // The text is null when no TextFormatter is attached; it is placed into a
            // runtime-fetched format string along with fontColorText.
            text = string.Format(DataFeed.OpenInterestOptionPain.GetString(0, 1488752757, 6, typeof(DataFeed.SymbolSelectionList)), text, fontColorText);

            GridCell priceCell = new GridCell();
            // The price is stored as a boxed double on both the cell and the row, and every reader
            // unboxes it with a (double) cast, so it has to stay a double.
            priceCell.Tag = price;
            priceCell.Value = text;

            GridRow row = new GridRow();
            row.Tag = price;
            row.Cells.Add(priceCell);

            // Second cell, index 1, is the one OnTimerTick fills with bid, ask or mid labels; it
            // starts out empty.
            GridCell markerCell = new GridCell();
            markerCell.Value = string.Empty;
            row.Cells.Add(markerCell);

            if (atTop)
                grid.PrimaryGrid.Rows.Insert(0, row);
            else
                grid.PrimaryGrid.Rows.Add(row);

            return row;
        }

        private void AddRowsAbove(int count)
        {
            if (count <= 0)
                return;

            // With no rows there is no edge price to continue from.
            if (grid.PrimaryGrid.Rows.Count == 0)
                return;

            double price;
            try
            {
                // A Tag that is missing or not a double ends the call without adding anything.
                price = (double)grid.PrimaryGrid.Rows[0].Tag;
            }
            catch
            {
                return;
            }

            for (int i = 0; i < count; i++)
            {
                // The handler gives the next price upward; when it returns the same price, the
                // range is taken as ended and no duplicate row is added.
                if (ValueChanged != null)
                {
                    double next = ValueChanged(this, price);
                    if (Math.Abs(next - price) < double.Epsilon)
                        return;

                    price = next;
                }
                else
                {
                    price += priceStep;
                }

                // Each inserted row becomes Rows[0], so the next call continues from it.
                AddRow(price, true);
            }
        }

        private void AddRowsBelow(int count)
        {
            if (count <= 0)
                return;

            if (grid.PrimaryGrid.Rows.Count == 0)
                return;

            double price;
            try
            {
                // Continues from the bottom row, the lowest price added so far.
                price = (double)grid.PrimaryGrid.Rows[grid.PrimaryGrid.Rows.Count - 1].Tag;
            }
            catch
            {
                return;
            }

            for (int i = 0; i < count; i++)
            {
                // Formatter supplies the next price downward, with the same stop-on-same-price
                // rule as above.
                if (Formatter != null)
                {
                    double next = Formatter(this, price);
                    if (Math.Abs(next - price) < double.Epsilon)
                        return;

                    price = next;
                }
                else
                {
                    price -= priceStep;
                }

                // Unless IsGridEnabled, the list stops before zero: from 10 with step 0.25 it adds
                // 9.75 down to 0.25 (39 rows), and reaching 0 ends the loop.
                if (!IsGridEnabled && price < double.Epsilon)
                    return;

                AddRow(price, false);
            }
        }

        /// <summary>
        /// Fits the marker column to its longest label
        /// </summary>
        private int MeasureMarkerColumn()
        {
            // Starts at -1 and becomes the widest of the three runtime-fetched labels.
            int width = -1;
            string[] labels = new string[]
            {
                DataFeed.OrderBracketsInfo.GetString(1672802509, 2, '¤'),
                DataFeed.FrmOrderConfirmation.GetString(2, 757161044, null),
                DataFeed.IChartSourceAssetsSettingsControl.GetString(1533700676, 1, 'î')
            };

            for (int i = 0; i < labels.Length; i++)
            {
                Size size = TextRenderer.MeasureText(labels[i], grid.Font);
                width = Math.Max(width, size.Width);
            }

            // Fixes the column at the widest label plus 2 pixels, so a 30-pixel label gives a
            // 32-pixel column.
            markerColumn.AutoSizeMode = ColumnAutoSizeMode.None;
            markerColumn.MinimumWidth = width + 2;
            markerColumn.Width = width + 2;

            return width;
        }

        #endregion

        #region + Grid events +

        private void OnGridKeyDown(object sender, KeyEventArgs e)
        {
            // The key checks are separate ifs with no else, so after dismissing, the later checks
            // still run, though none of them match these keys.
            if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
            {
                LastKey = e.KeyCode;
                DataFeed.ChartSources.FrmChartOrderQuantity.DismissForm(this, 638, 'ɯ');
            }

            // Arrow keys extend the list by one row at the matching edge.
            if (e.KeyCode == Keys.Up)
                AddRowsAbove(1);

            if (e.KeyCode == Keys.Down)
                AddRowsBelow(1);

            if (e.KeyCode == Keys.PageUp)
            {
                // Paging adds one row more than the number currently visible, inside a data update
                // so the grid refreshes once.
                int count = SingleAssetChartSettingsControl.GetVisibleRowCount(grid.PrimaryGrid, 'Ƃ', 'Ǔ') + 1;
                grid.PrimaryGrid.BeginDataUpdate();
                AddRowsAbove(count);
                grid.PrimaryGrid.EndDataUpdate();
            }

            if (e.KeyCode == Keys.PageDown)
            {
                int count = SingleAssetChartSettingsControl.GetVisibleRowCount(grid.PrimaryGrid, 'ǜ', 'ƍ') + 1;
                grid.PrimaryGrid.BeginDataUpdate();
                AddRowsBelow(count);
                grid.PrimaryGrid.EndDataUpdate();
            }

            if (e.KeyCode == Keys.Enter)
            {
                // Without a selected priced row, Enter does nothing and the form stays open.
                if (!TrySelectCurrentRow())
                    return;

                // Marked handled so the grid does not act on the Enter key itself.
                e.Handled = true;
                LastKey = e.KeyCode;
                DataFeed.ChartSources.FrmChartOrderQuantity.DismissForm(this, 919, 'Ά');
            }

            // typing a price hands the key back to the price box
            switch (e.KeyCode)
            {
                // These keys set LastKey and close without touching LastPrice, so LastPrice still
                // holds the start price or the last pick.
                case Keys.D0:
                case Keys.D1:
                case Keys.D2:
                case Keys.D3:
                case Keys.D4:
                case Keys.D5:
                case Keys.D6:
                case Keys.D7:
                case Keys.D8:
                case Keys.D9:
                case Keys.NumPad0:
                case Keys.NumPad1:
                case Keys.NumPad2:
                case Keys.NumPad3:
                case Keys.NumPad4:
                case Keys.NumPad5:
                case Keys.NumPad6:
                case Keys.NumPad7:
                case Keys.NumPad8:
                case Keys.NumPad9:
                case Keys.OemMinus:
                case Keys.Add:
                case Keys.Oemplus:
                case Keys.Subtract:
                    LastKey = e.KeyCode;
                    Close();
                    break;
            }
        }

        private void OnGridMouseWheel(object sender, MouseEventArgs e)
        {
            // One standard wheel notch is 120: a delta of 240 adds 2 rows above, -360 adds 3
            // below, and a partial delta such as 60 rounds to 0 and is ignored.
            int lines = e.Delta / 120;
            if (lines == 0)
                return;

            if (grid.PrimaryGrid.Rows.Count == 0)
                return;

            grid.PrimaryGrid.BeginDataUpdate();

            if (lines > 0)
                AddRowsAbove(lines);
            else
                AddRowsBelow(-lines);

            grid.PrimaryGrid.EndDataUpdate();
        }

        private void OnGridCellClick(object sender, GridCellClickEventArgs e)
        {
            // A click on any cell takes its row's price and closes; if the cast fails, the catch
            // leaves the form open.
            if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridRow.Tag == null)
                return;

            try
            {
                LastPrice = (double)e.GridCell.GridRow.Tag;
                Close();
            }
            catch
            {
            }
        }

        private void OnGridGetCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e)
        {
            if (e == null || e.GridCell == null || e.GridCell.Tag == null)
                return;

            // Only price cells are reformatted; marker cells keep the label set by OnTimerTick.
            if (e.GridCell.GridColumn != priceColumn)
                return;

            double price;
            try
            {
                price = (double)e.GridCell.Tag;
            }
            catch
            {
                return;
            }

            // When a TextFormatter is attached, the text shown comes from it at draw time instead
            // of the composite Value set in AddRow.
            if (TextFormatter != null)
                e.FormattedValue = TextFormatter(this, price);
        }

        private void OnGridGetCellStyle(object sender, GridGetCellStyleEventArgs e)
        {
            if (e == null || e.Style == null || e.GridCell == null)
                return;

            // Selected states use the theme base colour and every other state uses the canvas
            // colour; the fill is solid because Color2 copies Color1, and the text colour is
            // derived from the background.
            MetroColorGeneratorParameters parameters = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;

            switch (e.StyleType)
            {
                case StyleType.Selected:
                case StyleType.SelectedMouseOver:
                case StyleType.ReadOnlySelected:
                case StyleType.ReadOnlySelectedMouseOver:
                    e.Style.Background.Color1 = parameters.BaseColor;
                    break;

                default:
                    e.Style.Background.Color1 = parameters.CanvasColor;
                    break;
            }

            e.Style.Background.Color2 = e.Style.Background.Color1;
            e.Style.TextColor = calneVo.Extensions.InverseBW(e.Style.Background.Color1);

            // Only marker cells with a Tag get a quote colour; every other cell keeps the contrast
            // colour above.
            if (e.GridCell.GridColumn != markerColumn || e.GridCell.Tag == null)
                return;

            PriceRowKind kind;
            try
            {
                // A Tag that is not a PriceRowKind falls back to None.
                kind = (PriceRowKind)e.GridCell.Tag;
            }
            catch
            {
                kind = PriceRowKind.None;
            }

            switch (kind)
            {
                case PriceRowKind.Bid:
                    e.Style.TextColor = bidColor;
                    break;

                case PriceRowKind.Ask:
                    e.Style.TextColor = askColor;
                    break;

                case PriceRowKind.Mid:
                    e.Style.TextColor = midColor;
                    break;
            }
        }

        /// <summary>
        /// Marks the rows at the current bid, ask and mid price
        /// </summary>
        private void OnTimerTick(object sender, EventArgs e)
        {
            if (priceControl == null)
                return;

            object data = null;
            // Symbol takes precedence over MLSymbol, and each is read from its own tick cache.
            if (priceControl.Symbol != null)
                data = DataFeed.TickCache.GetCacheDataByKey(priceControl.Symbol.Identifier);
            else if (priceControl.MLSymbol != null)
                data = DataFeed.MultiLegTickCache.GetCacheDataByKey(priceControl.MLSymbol.Identifier);

            // A missing entry or a non-Tick value skips this tick and leaves the existing markers
            // in place.
            DataFeed.Tick tick = data as DataFeed.Tick;
            if (tick == null)
                return;

            double bid = tick.BidPrice;
            double ask = tick.AskPrice;
            // The mid price is rounded to the symbol's tick so that it can equal a row price.
            double mid = tick.TryGetBidAskAverage();

            if (priceControl.Symbol != null)
            {
                mid = priceControl.Symbol.RoundTick(mid);
            }
            else if (priceControl.MLSymbol != null)
            {
                DataFeed.IDataFeed feed = priceControl.MLSymbol.DataFeed;
                if (feed != null)
                    mid = feed.RoundTick(priceControl.MLSymbol, mid);
            }

            // Each tick clears every marker before checking again, so the markers move with the
            // quotes.
            foreach (GridRow row in grid.PrimaryGrid.Rows)
            {
                // Rows without a marker cell at index 1 are skipped.
                if (row == null || row.Cells == null || row.Cells.Count < 2)
                    continue;

                GridCell marker = row.Cells[1];
                marker.Value = string.Empty;
                marker.Tag = null;

                // A row with no Tag becomes NaN and gets no marker.
                double price = row.Tag == null ? double.NaN : Convert.ToDouble(row.Tag);
                if (double.IsNaN(price) || double.IsInfinity(price))
                    continue;

                // A row matches when the difference is below half the price step, or below
                // double.Epsilon without a step. When one price is both bid and ask, bid wins, and mid is only checked
                // if neither matches.
                if (PricesMatch(price, bid) && !double.IsNaN(bid) && !double.IsInfinity(bid))
                {
                    marker.Value = DataFeed.OrderBracketsInfo.GetString(1672802505, 6, 'k');
                    marker.Tag = PriceRowKind.Bid;
                }
                else if (PricesMatch(price, ask) && !double.IsNaN(ask) && !double.IsInfinity(ask))
                {
                    marker.Value = DataFeed.FrmOrderConfirmation.GetString(4, 757161042, null);
                    marker.Tag = PriceRowKind.Ask;
                }
                else if (PricesMatch(price, mid) && !double.IsNaN(mid) && !double.IsInfinity(mid))
                {
                    marker.Value = DataFeed.IChartSourceAssetsSettingsControl.GetString(1533700675, 6, 'i');
                    marker.Tag = PriceRowKind.Mid;
                }
            }
        }

        private bool PricesMatch(double rowPrice, double quote)
        {
            // A step of 0.25 gives a tolerance of 0.125, so row 100 matches a bid of 100.1;
            // without a positive step only an exact match counts, and a NaN quote never matches.
            double tolerance = priceStep > 0 ? priceStep / 2 : double.Epsilon;
            return Math.Abs(rowPrice - quote) < tolerance;
        }

        #endregion

        #region + Designer +

        protected override void Dispose(bool disposing)
        {
            // Disposing the container also disposes the timer and tooltip it owns.
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up the grid with the price column first and the marker column second, since the
        /// marker is read at index 1. It also hooks up the timer and sends both Deactivate and
        /// Leave to OnFormDeactivate. The form is borderless, hidden from the taskbar and placed
        /// manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grid = new beeUI.beeSuperGrid();
            this.priceColumn = new GridColumn();
            this.markerColumn = new GridColumn();
            this.toolTip = new ToolTip(this.components);
            this.timer = new System.Windows.Forms.Timer(this.components);
            DataFeed.Resources.CtlBaseBook.PrepareLayout(this, 380, 285);
            // 
            // grid
            // 
            DataFeed.Resources.ChartSources.SingleAsset.SetBackColor(this.grid, DataFeed.ChartMarketOrderParameters.GetColor(709, 'ʌ'), 'Ȁ', 563);
            this.grid.Dock = DockStyle.Fill;
            DataFeed.Resources.ctlOrderManager.SetExpandButtonType(this.grid, ExpandButtonType.None, 998, 922);
            DataFeed.SecurityTypeConverter.SetForeColor(this.grid, DataFeed.ComboRealMarketOrder.GetColor(272, 324), 'ϵ', 995);
            DataFeedUI.TextBoxPriceControl.SetGridKey(this.grid, DataFeed.OpenInterestOptionPain.GetString(1, 1488752700, 2, typeof(DataFeed.Resources.Forms.frmSelectChart)), 412, 407);
            this.grid.Location = new Point(0, 0);
            this.grid.Name = DataFeed.OpenInterestOptionPain.GetString(7, 1488752643, 4, typeof(DataFeed.OrderSmartMove));
            DataFeed.ChartMarketOrderParameters.SetPanelFlag(this.grid.PrimaryGrid, true, 17, 68);
            this.grid.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
            this.grid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            this.grid.PrimaryGrid.ColumnHeader.Visible = false;
            this.grid.PrimaryGrid.Columns.Add(this.priceColumn);
            this.grid.PrimaryGrid.Columns.Add(this.markerColumn);
            DataFeed.OpenInterestByStrike.SetPanelSize(this.grid.PrimaryGrid, 24, 157, 'é');
            DataFeed.ChartSources.FrmChartOrderQuantity.SetPanelOption(this.grid.PrimaryGrid, false, 173, 142);
            DataFeed.ChartSources.FrmChartOrderQuantity.SetPanelOption(this.grid.PrimaryGrid, true, 642, 678);
            this.grid.PrimaryGrid.ExpandButtonType = ExpandButtonType.Square;
            this.grid.PrimaryGrid.FilterLevel = FilterLevel.None;
            DataFeedUI.TextBoxPriceControl.SetGroupByRowText(this.grid.PrimaryGrid.GroupByRow, DataFeed.ChartSources.FrmChartOrderQuantity.GetString(377483055, 26, 5, '"'), 815, '\u033E');
            DataFeed.ChartMarketOrderParameters.SetPanelFlag(this.grid.PrimaryGrid, false, 155, 207);
            DataFeed.CtlHistoryParameters.SetContainerFlag(this.grid.PrimaryGrid, true, 346, 'ŵ');
            DataFeed.ComboRealMarketOrder.SetPanelValue(this.grid.PrimaryGrid, 1, 684, 677);
            DataFeed.OpenInterestByStrike.SetPanelSize(this.grid.PrimaryGrid, 40, 64, '5');
            DataFeed.FrmBaseDOM.SetContainerSetting(this.grid.PrimaryGrid, false, 'ϗ', 915);
            DataFeed.ChartSources.FrmChartOrderQuantity.SetPanelSetting(this.grid.PrimaryGrid, false, 'ɕ', 579);
            DataFeed.SecurityTypeConverter.SetPanelBehavior(this.grid.PrimaryGrid, false, 250, 255);
            DataFeed.QuantityAmountSelection.SetPanelMode(this.grid.PrimaryGrid, true, 844, 819);
            DataFeed.OpenInterestByStrike.ChartDataItem.SetPanelState(this.grid.PrimaryGrid, false, 'ʡ', 675);
            DataFeed.Resources.ctlOrderManager.SetContainerOption(this.grid.PrimaryGrid, false, 'Ǹ', 471);
            DataFeed.OpenInterestDistribution.SetPanelHeight(this.grid.PrimaryGrid, 24, 710, 'ʇ');
            this.grid.Size = new Size(331, 282);
            this.grid.TabIndex = 1;
            this.grid.Text = DataFeed.BookSettingsControl.GetString(909063577, 0, 28, null);
            // 
            // priceColumn
            // 
            this.priceColumn.AutoSizeMode = ColumnAutoSizeMode.AllCells;
            this.priceColumn.CellStyles.Default.Alignment = Alignment.MiddleRight;
            this.priceColumn.CellStyles.Default.AllowMultiLine = Tbool.False;
            this.priceColumn.CellStyles.Default.AllowWrap = Tbool.False;
            this.priceColumn.ColumnSortMode = ColumnSortMode.None;
            this.priceColumn.EditorType = typeof(GridLabelXEditControl);
            this.priceColumn.Name = DataFeed.BookSettingsControl.GetString(909063585, 8, 29, null);
            // 
            // markerColumn
            // 
            this.markerColumn.AllowEdit = false;
            this.markerColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
            this.markerColumn.CellStyles.Default.Alignment = Alignment.MiddleLeft;
            this.markerColumn.ColumnSortMode = ColumnSortMode.None;
            this.markerColumn.EnableFiltering = Tbool.False;
            this.markerColumn.HeaderText = DataFeed.BookSettingsControl.GetString(909063586, 3, 9, null);
            this.markerColumn.Name = DataFeed.BookSettingsControl.GetString(909063593, 8, 18, null);
            this.markerColumn.ReadOnly = true;
            // 
            // timer
            // 
            this.timer.Tick += new EventHandler(this.OnTimerTick);
            // 
            // OptionPainForm
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(331, 282);
            this.Controls.Add(this.grid);
            this.DoubleBuffered = true;
            this.Font = new Font(DataFeed.ComboRealMarketOrder.GetString(849891855, 4, 26), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = DataFeed.ChartSources.FrmChartOrderQuantity.GetString(377483111, 18, 2, '\u0098');
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = DataFeed.IChartSourceAssetsSettingsControl.GetString(1533700680, 3, '7');
            this.Deactivate += new EventHandler(this.OnFormDeactivate);
            this.Shown += new EventHandler(this.OnFormShown);
            this.Leave += new EventHandler(this.OnFormDeactivate);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Owns the tooltip and timer, and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private beeUI.beeSuperGrid grid;
        private GridColumn priceColumn;
        private GridColumn markerColumn;
        private ToolTip toolTip;
        private System.Windows.Forms.Timer timer;

        #endregion
    }
}
