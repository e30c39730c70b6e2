/*
 * Fills a read-only details panel from a SymbolSelection, one text box per field, in the
 * two-column table that InitializeComponent builds. ShowSymbolSelection needs the constructor to
 * have run first, and on each call it overwrites every text box, so no text is left over from an
 * earlier selection. The static generic helpers after Dispose each read or assign a single
 * property of the object they are given.
 */
using System;
using System.Windows.Forms;
using galdaLio;
using beeUI;
using DataFeed;
using galdaLio.Options;
using galdaLio.Trades;
using galdaLio.Strategies;

namespace App.OptionInfo
{
    internal sealed partial class SymbolDetailsPanel : UserControl
    {
        public SymbolDetailsPanel()
        {
            // This creates every label, text box and holder control; any access to them before it
            // returns would hit null fields.
            InitializeComponent();
        }

        public void ShowSymbolSelection(SymbolSelection selection)
        {
            // A null selection returns early and leaves the previous selection's values on screen
            // instead of clearing them.
            if (selection == null)
                return;

            holder.Ⴈ.Text = calneVo.Extensions.TrimExt(MarketSessionHelper.ႨႥ(selection, 998, 922), false);
            txtDataFeed.Text = calneVo.Extensions.TrimExt(selection.DataFeed, false);
            txtSymbol.Text = calneVo.Extensions.TrimExt(selection.Symbol, false);
            holder.Ⴗ.Text = calneVo.Extensions.TrimExt(selection.SecurityType, false);
            txtInfo.Text = calneVo.Extensions.TrimExt(
                IxroLio.UI.Controls.ctlPortfolioHistoryDataChart.ChartStatus.ႤႭ(selection, 'ž', 260), false);
            holder.Ⴜ.Text = calneVo.Extensions.TrimExt(
                IxroLio.UI.Resources.ctlEditOptionGeneral.ႰႣ(selection, 'Õ', 161), false);

            // DateTime.MinValue, DateTime.MaxValue and any date in 1970 are all treated as having
            // no usable expiry, so the row shows the raw strExpiry text; any other date is printed
            // with the current culture's short-date pattern "d".
            if (selection.Expiry != DateTime.MinValue && selection.Expiry != DateTime.MaxValue && selection.Expiry.Year != 1970)
                holder.ႰႥ.Text = selection.Expiry.ToString("d");
            else
                holder.ႰႥ.Text = calneVo.Extensions.TrimExt(selection.strExpiry, false);

            txtLocalSymbol.Text = calneVo.Extensions.TrimExt(selection.LocalSymbol, false);
            holder.ႰႰ.Text = calneVo.Extensions.TrimExt(selection.TradingClass, false);
            txtExchange.Text = calneVo.Extensions.TrimExt(selection.Exchange, false);
            txtPrimaryExchange.Text = calneVo.Extensions.TrimExt(selection.PrimaryExchange, false);

            // With a null or empty symbol only the currency code is shown; otherwise the code is
            // followed by the symbol in parentheses, e.g. code USD and symbol $ give "USD ($)".
            if (string.IsNullOrEmpty(selection.CurrencySymbol))
                holder.ႰႠ.Text = calneVo.Extensions.TrimExt(selection.CurrencyCode, false);
            else
                holder.ႰႠ.Text = string.Format("{0} ({1})",
                    calneVo.Extensions.TrimExt(selection.CurrencyCode, false),
                    calneVo.Extensions.TrimExt(selection.CurrencySymbol, false));
        }

        /// <summary>
        /// The designer's component container is released only on an explicit Dispose call, not
        /// during finalization; base.Dispose then handles the control itself and its children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each helper from here down reads or assigns exactly one property on its first argument,
        /// which the generic constraint restricts to a specific base type.
        /// </summary>
        internal static galdaLio.Security GetSecurity<T>(T trade, short code1, int code2) where T : Trade
        {
            return trade.Security;
        }

        internal static void SetGridCellValue<TValue, TCell>(TCell cell, TValue value, short code1, int code2)
            where TCell : DevComponents.DotNetBar.SuperGrid.GridCell
        {
            cell.Value = value;
        }

        internal static System.Windows.Forms.ToolStripItemCollection
            GetDropDownItems<T>(T item, int code1, int code2) where T : System.Windows.Forms.ToolStripDropDownItem
        {
            return item.DropDownItems;
        }

        internal static void ApplyOptionSettings<T>(T option, double rate, int code1, char code2) where T : Option
        {
            option.RiskFreeRate = rate;
        }

        internal static System.Drawing.Color GetThetaColor<T>(T template, char code1, int code2)
            where T : PayoffChartTemplate
        {
            return template.GreeksThetaColor;
        }

        internal static void SetAxisMaximum<T>(T axis, double maximum, char code1, int code2) where T : System.Windows.Forms.DataVisualization.Charting.Axis
        {
            axis.Maximum = maximum;
        }

        internal static void SetTabStyle<T>(T tabControl, DevComponents.DotNetBar.eSuperTabStyle style, int code1, int code2)
            where T : DevComponents.DotNetBar.SuperTabControl
        {
            tabControl.TabStyle = style;
        }

        internal static DataFeed.IDataFeed GetDataFeed<T>(T security, int code1, int code2)
            where T : galdaLio.Security
        {
            return security.DataFeed;
        }

        internal static System.DateTime GetExpiryDate<T>(T security, char code1, short code2)
            where T : galdaLio.Security
        {
            return security.ExpiryDate;
        }

        internal static SecurityType GetSecurityType<T>(T security, short code1, char code2) where T : galdaLio.Security
        {
            return security.SecurityType;
        }

        internal static void SetCellAlignment<T>(T style, DevComponents.DotNetBar.SuperGrid.Style.Alignment alignment,
            int code1, short code2)
            where T : DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle
        {
            style.Alignment = alignment;
        }

        /// <summary>
        /// The cell position is passed by reference, so the caller's struct is read where it is,
        /// and only its Row is returned.
        /// </summary>
        internal static int GetRowIndex(
            ref System.Windows.Forms.TableLayoutPanelCellPosition position, int code1, int code2)
        {
            return position.Row;
        }
    }
}
