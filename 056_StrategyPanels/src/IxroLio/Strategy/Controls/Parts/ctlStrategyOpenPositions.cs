/*
 * Lists the current strategy's open positions in a SuperGrid, one row per security with a nonzero
 * traded quantity, and shows the sum of their values in the footer. INT_FullRedraw rebuilds the
 * rows from strategy.Securities and tags each row with its Security. INT_Redraw refreshes the
 * existing rows in place. Both pass every row through SetRowData, which fills the cells and
 * returns that row's value, and hand the running sum to SetTotal to compose the footer text. The
 * static constructor prepares the two HTML color strings that SetTotal inserts into the footer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using galdaLio;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using zalneBex;
using DevComponents.DotNetBar.SuperGrid.Style;
using IxroLio.UI;
using IxroLio.Strategy.Forms.Settings;
using IxroLio.Strategy.Forms.Strategy;
using IxroLio.Strategy.Controls.Views;
using StrategyPanels;

namespace IxroLio.Strategy.Controls.Parts
{
    public class ctlStrategyOpenPositions : AbstractPartControl
    {
        /// <summary>
        /// HTML color string from ColorTranslator.ToHtml, put into the footer text when the total
        /// is positive; assigned once in the static constructor.
        /// </summary>
        private static readonly string POSITIVE;
        /// <summary>
        /// HTML form of Color.Coral, put into the footer text when the total is negative.
        /// </summary>
        private static readonly string RED;
        /// <summary>
        /// SetRowData addresses cells by these values through grdTrades.GetCell, so each one used
        /// there needs a matching columnID in CreateColumns.
        /// </summary>
        protected enum Columns
        {
            DATAFEED,
            SYMBOL,
            NAME,
            QTY,
            AVGPRICE,
            PRICE,
            ATNOW
        }
        private beeSuperGrid grdTrades;
        private ctlPayoff.ComponentHolder components;
        public ctlStrategyOpenPositions()
        {
            // The component holder is created before InitializeComponent so that Dispose always
            // finds it non-null.
            components = new ctlPayoff.ComponentHolder();
            InitializeComponent();
            CreateColumns();
            StrategySettingsControl.InitializeGridStyle(grdTrades, Font, 422, 'ƀ');
            grdTrades.PrimaryGrid.Footer.Visible = true;
            ctlStrategySettingsCurrencySimple.SetTextRowOption(grdTrades.PrimaryGrid.Footer, true, 226, 183);
            // Starts the footer empty; SetTotal writes the real text on each redraw.
            grdTrades.PrimaryGrid.Footer.Text = string.Empty;
            // The title row copies the footer's two background colors, so the title and footer
            // share one background.
            grdTrades.PrimaryGrid.DefaultVisualStyles.TitleStyles.Default.Background.Color1 = grdTrades.PrimaryGrid.DefaultVisualStyles.FooterStyles.Default.Background.Color1;
            grdTrades.PrimaryGrid.DefaultVisualStyles.TitleStyles.Default.Background.Color2 = grdTrades.PrimaryGrid.DefaultVisualStyles.FooterStyles.Default.Background.Color2;
            ((VisualStyle)grdTrades.PrimaryGrid.DefaultVisualStyles.TitleStyles.Default).TextColor = Color.White;
            ((VisualStyle)grdTrades.PrimaryGrid.DefaultVisualStyles.TitleStyles.Default).Font = new Font(this.Font, FontStyle.Bold);
            ((CellVisualStyle)grdTrades.PrimaryGrid.DefaultVisualStyles.TitleStyles.Default).Alignment = Alignment.MiddleCenter;
            ((CellVisualStyle)grdTrades.PrimaryGrid.DefaultVisualStyles.TitleStyles.Default).AllowWrap = Tbool.True;
            ((VisualStyle)grdTrades.PrimaryGrid.DefaultVisualStyles.TitleStyles.Default).BorderColor.All = Color.Black;
            ((VisualStyle)grdTrades.PrimaryGrid.DefaultVisualStyles.TitleStyles.Default).BorderPattern.All = LinePattern.None;
            ((VisualStyle)grdTrades.PrimaryGrid.DefaultVisualStyles.TitleStyles.Default).BorderThickness.All = 1;
            ((GridTextRow)grdTrades.PrimaryGrid.Title).Text = StrategySettingsForm.DecodeString(2, 8, 274859578);
            ((GridElement)grdTrades.PrimaryGrid.Title).Visible = true;
        }
        #region IDisposable Support
        /// <summary>
        /// Clearing the rows drops their Tag references to Security objects. The owned components
        /// are then disposed and nulled, so a second Dispose call skips them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                grdTrades.PrimaryGrid.Rows.Clear();
                if (components.OwnedComponents != null)
                {
                    components.OwnedComponents.Dispose();
                    components.OwnedComponents = null;
                }
            }
            base.Dispose(disposing);
        }
        #endregion
        /// <summary>
        /// Builds seven read-only column descriptions, with text columns left-aligned and numeric
        /// ones right-aligned. QTY, PRICE and ATNOW use custom cell types. Each description becomes
        /// a GridColumn whose DisplayIndex follows list order, 0 through 6, and the columns are
        /// auto-sized at the end.
        /// </summary>
        protected void CreateColumns()
        {
            var columns = new List<GenericColumnTag>();
            columns.Add(new GenericColumnTag
            { columnID = Columns.DATAFEED, AutoSize = false, Alignment = Alignment.MiddleLeft, HeaderText = StrategySettingsPanel.DecodeString(1232473557, 1, typeof(ctlStrategy.j), null), Nome = ctlStrategySettingsCurrencySimple.DecodeString(7, '?', 9663660), ReadOnly = true });
            columns.Add(new GenericColumnTag
            { columnID = Columns.SYMBOL, AutoSize = false, Alignment = Alignment.MiddleLeft, HeaderText = StrategySettingsForm.DecodeString(5, 0, 274859521), Nome = FrmAccountMismatch.DecodeString(997735120, 10L, 6, 8), ReadOnly = true });
            columns.Add(new GenericColumnTag
            { columnID = Columns.NAME, AutoSize = false, Alignment = Alignment.MiddleLeft, HeaderText = FrmAccountMismatch.DecodeString(997735066, 10L, 14, 6), Nome = StrategySettingsPanel.DecodeString(1232473550, 7, typeof(StrategyView), null), ReadOnly = true });
            columns.Add(new GenericColumnTag
            { columnID = Columns.QTY, AutoSize = false, Alignment = Alignment.MiddleRight, HeaderText = ctlStrategySettingsCurrencySimple.DecodeString(2, '\u008A', 9663668), Nome = StrategySettingsForm.DecodeString(4, 5, 274859549), ReadOnly = true, CellType = typeof(QuantityGridCell) });
            columns.Add(new GenericColumnTag
            { columnID = Columns.AVGPRICE, AutoSize = false, Alignment = Alignment.MiddleRight, HeaderText = PriceFilterDialog.DecodeString(null, 652988236, 5, 6), Nome = StrategySettingsPanel.DecodeString(1232473537, 7, typeof(StrategyPanel.FutureSelectionState), null), ReadOnly = true });
            columns.Add(new GenericColumnTag
            { columnID = Columns.PRICE, AutoSize = false, Alignment = Alignment.MiddleRight, HeaderText = ctlStrategySettingsCurrencySimple.DecodeString(7, '\u0095', 9663675), Nome = StrategySettingsForm.DecodeString(13, 6, 274859540), ReadOnly = true, CellType = typeof(PriceGridCell), PriceGridCellSupportsNeutral = false });
            columns.Add(new GenericColumnTag
            { columnID = Columns.ATNOW, AutoSize = false, Alignment = Alignment.MiddleRight, HeaderText = StrategySettingsPanel.DecodeString(1232473599, 4, typeof(StrategySettingsForm), null), Nome = ctlStrategySettingsCurrencySimple.DecodeString(1, 'æ', 9663569), ReadOnly = true, CellType = typeof(CurrencyGridCell) });
            // Clearing first means a repeated call replaces the columns instead of appending
            // duplicates.
            grdTrades.PrimaryGrid.Columns.Clear();
            int index = 0;
            foreach (var column in columns)
            {
                // The result must be a GridColumn; otherwise the `as` cast yields null and the
                // next line throws.
                var gridColumn = IxroLio.Strategy.Resources.Controls.ctlStrategySettingsAdditionalPayoff.FindGridColumn(column, 30, '.') as GridColumn;
                gridColumn.DisplayIndex = index++;
                grdTrades.PrimaryGrid.Columns.Add(gridColumn);
            }
            GridStyle.AutoSizeColumns(grdTrades.PrimaryGrid, Font);
        }
        /// <summary>
        /// Rebuilds every row. With no strategy it returns early and leaves the previous rows and
        /// footer as they were.
        /// </summary>
        protected override void INT_FullRedraw()
        {
            if (strategy == null)
            {
                return;
            }
            // Sorting by name gives the rows a stable alphabetical order. Securities that share
            // the same Name are kept together under that name, in strategy order.
            var securities = new SortedDictionary<string, List<Security>>();
            grdTrades.PrimaryGrid.Rows.Clear();
            foreach (var item in strategy.Securities)
            {
                // Skips null securities and those without Trades. The quantity test then keeps
                // only open positions: a quantity of exactly 0.0 is left out, while -2 (a short
                // position) is kept.
                if (item == null || item.Trades == null)
                {
                    continue;
                }
                if (item.Trades.Quantity != 0.0)
                {
                    // Name is the dictionary key, so a security with a null Name makes
                    // SortedDictionary throw; this happens outside the per-row try.
                    if (!securities.TryGetValue(item.Name, out var sameName))
                    {
                        sameName = new List<Security>();
                        securities.Add(item.Name, sameName);
                    }
                    sameName.Add(item);
                }
            }
            var total = 0.0;
            foreach (var group in securities)
            foreach (var item in group.Value)
            {
                GridRow row = new GridRow();
                // A failure for one security is logged and its row is not added. If the failure
                // comes from Rows.Add, that row's value is already in the total.
                try
                {
                    // The row gets its cells before Tag is set and SetRowData runs, because
                    // SetRowData reads and writes cells through GetCell.
                    IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning.FillGridRowCells(row, grdTrades.PrimaryGrid, 227, 201);
                    row.Tag = item;
                    total += SetRowData(row);
                    grdTrades.PrimaryGrid.Rows.Add(row);
                }
                catch (Exception exc)
                {
                    Logger.Iceberg.Error(ctlStrategySettingsCurrencySimple.DecodeString(7, '¤', 9663583), exc);
                }
            }
            SetTotal(total);
        }
        /// <summary>
        /// Refreshes values only. It reuses the rows and Security tags from the last full redraw,
        /// so a security whose quantity crosses zero is not added or removed until INT_FullRedraw
        /// runs again.
        /// </summary>
        protected override void INT_Redraw()
        {
            if (strategy == null)
            {
                return;
            }
            var total = 0.0;
            foreach (GridElement item in grdTrades.PrimaryGrid.Rows)
            {
                // Only GridRow elements add to the total; other elements in Rows are ignored.
                if (item is GridRow)
                    total += SetRowData((GridRow)item);
            }
            SetTotal(total);
        }
        /// <summary>
        /// Returns 0 for a null row or a Tag that is not a Security. The value comes from
        /// GetSecurityValue before the try block, and the empty catch swallows cell errors, so the
        /// row still counts toward the total even if filling its cells fails.
        /// </summary>
        protected virtual double SetRowData(GridRow row)
        {
            if (row == null) return 0.0;
            var sec = row.Tag as Security;
            if (sec == null) return 0.0;
            var NOMINAL = SecurityBasketControl.GetSecurityValue(sec, 'ȉ', 522);
            try
            {
                grdTrades.GetCell(row, Columns.DATAFEED).Value = sec.DataFeed.DataFeedName;
                grdTrades.GetCell(row, Columns.SYMBOL).Value = sec.Symbol.Symbol;
                grdTrades.GetCell(row, Columns.NAME).Value = sec.Symbol.Name;
                grdTrades.GetCell(row, Columns.QTY).Value = (object)sec.Trades.Quantity;
                GridCell avgPriceCell = grdTrades.GetCell(row, Columns.AVGPRICE);
                var avgPrice = sec.Trades.AverageLoadPrice;
                // The format pattern gets PriceDecimalDigits + 1 as its argument; for example, a
                // security with 2 price digits passes 3. Formatting uses InvariantCulture, so the
                // decimal separator does not depend on the user's locale.
                avgPriceCell.Value = avgPrice.ToString(string.Format(StrategySettingsPanel.DecodeString(1232473585, 3, typeof(StrategySettingsControl), null), sec.PriceDecimalDigits + 1), CultureInfo.InvariantCulture);
                if (grdTrades.GetCell(row, Columns.PRICE) is PriceGridCell priceCell)
                {
                    ((GridCell)priceCell).Value = sec.ProfitLossPriceValue;
                    priceCell.TestResetHighligh();
                }
                if (grdTrades.GetCell(row, Columns.ATNOW) is CurrencyGridCell currencyCell)
                {
                    // The ATNOW cell takes its currency symbol from the security's LastTradePrice
                    // property.
                    currencyCell.CurrencySymbol = sec.GetPropertyCurrencySymbol(Security.Properties.LastTradePrice);
                    ((GridCell)currencyCell).Value = NOMINAL;
                }
            }
            catch { }
            return NOMINAL;
        }
        /// <summary>
        /// Uses the strategy's currency symbol unless MonetaryExchangeInfo is present, in which
        /// case that symbol wins. Because double.Epsilon is the smallest positive double, the first
        /// branch is taken only for an exact zero, which is shown as plain currency text. Any other
        /// total is wrapped in fragments that carry POSITIVE or RED, followed by the amount and a
        /// closing fragment.
        /// </summary>
        protected virtual void SetTotal(double total)
        {
            var t = PriceFilterDialog.DecodeString(null, 652988242, 4, 1);
            var CURRENCY = strategy.CurrencySymbol;
            if (strategy.MonetaryExchangeInfo != null)
            {
                CURRENCY = strategy.MonetaryExchangeInfo.CurrencySymbol;
            }
            if (Math.Abs(total) < double.Epsilon)
            {
                t = t + calneVo.Extensions.ToCurrencyString(total, CURRENCY);
            }
            else
            {
                if (total > 0.0)
                {
                    t = t + PriceFilterDialog.DecodeString(null, 652988347, 5, 11) + POSITIVE + PriceFilterDialog.DecodeString(null, 652988294, 8, 11);
                }
                else
                {
                    t = t + PriceFilterDialog.DecodeString(null, 652988346, 4, 12) + RED + PriceFilterDialog.DecodeString(null, 652988300, 2, 1);
                }
                t = t + calneVo.Extensions.ToCurrencyString(total, CURRENCY);
                t = t + ctlStrategySettingsCurrencySimple.DecodeString(6, '\u0005', 9663500);
            }
            ((GridTextRow)grdTrades.PrimaryGrid.Footer).Text = t;
        }
        /// <summary>
        /// Adds the title row if visible, the column header, one DefaultRowHeight per row and the
        /// footer if visible. For example, a row height of 20, a header of 24, 3 rows, and a
        /// visible title and footer give 20 + 24 + 60 + 20 = 124.
        /// </summary>
        public int GetIdealHeight()
        {
            int e = 0;
            if (grdTrades.PrimaryGrid.Title.Visible)
            {
                e += grdTrades.PrimaryGrid.DefaultRowHeight;
            }
            e += grdTrades.PrimaryGrid.ColumnHeader.RowHeight;
            e += grdTrades.PrimaryGrid.DefaultRowHeight * grdTrades.PrimaryGrid.Rows.Count;
            if (grdTrades.PrimaryGrid.Footer.Visible)
            {
                e += grdTrades.PrimaryGrid.DefaultRowHeight;
            }
            return e;
        }
        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            grdTrades = new beeUI.beeSuperGrid();
            SuspendLayout();
            ((SuperGridControl)grdTrades).Dock = DockStyle.Fill;
            ((SuperGridControl)grdTrades).FilterExprColors.SysFunction = FuturesOptionsWarningForm.PickStatusColor('ɷ', 613);
            ((SuperGridControl)grdTrades).LicenseKey = ctlStrategySettingsCurrencySimple.DecodeString(6, '\u001B', 9663693);
            ((SuperGridControl)grdTrades).Location = new Point(0, 0);
            ((SuperGridControl)grdTrades).Name = PriceFilterDialog.DecodeString(null, 652988291, 8, 8);
            ((SuperGridControl)grdTrades).PrimaryGrid.Footer.Text = FrmAccountMismatch.DecodeString(997735071, 10L, 3, 0);
            ((SuperGridControl)grdTrades).Size = new Size(743, 466);
            ((SuperGridControl)grdTrades).TabIndex = 0;
            ((SuperGridControl)grdTrades).Text = StrategySettingsPanel.DecodeString(1232473583, 4, typeof(SecurityBasketControl), null);
            AutoScaleDimensions = new SizeF(7.0F, 14.0F);
            ((Control)this).AutoScaleMode = AutoScaleMode.Font;
            ((Control)this).Controls.Add((Control)grdTrades);
            ((Control)this).DoubleBuffered = true;
            ((Control)this).Font = new Font(StrategySettingsForm.DecodeString(12, 3, 274859567), 9.0F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ((Control)this).Name = FrmAccountMismatch.DecodeString(997735117, 7L, 2, 2);
            ((Control)this).Size = new Size(743, 466);
            ((Control)this).ResumeLayout(false);
        }
        /// <summary>
        /// Runs once before the first instance is created. Resources are initialized before
        /// PickColor is called, and both color strings are fixed from then on.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        static ctlStrategyOpenPositions()
        {
            IxroLio.Strategy.Properties.Resources.InitializeResources();
            POSITIVE = ColorTranslator.ToHtml(StrategyEditorControl.PickColor(873, 1001));
            RED = ColorTranslator.ToHtml(Color.Coral);
        }
        #endregion Component Designer generated code
    }
}
