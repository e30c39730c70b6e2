/*
 * Builds the full column layout of a DevComponents SuperGrid panel that lists Trade records, one
 * column per Trade.Properties value. CreateGridColumns first describes every column as a
 * beeUI.GenericColumnTag with a header, alignment, Nome, read-only flag and, for editable columns,
 * an editor control and sometimes a cell type. It then clears the panel's existing columns and
 * adds the tags in list order. While adding, each column gets a sorting index equal to its list
 * position and, when the class's PropertiesHeaders dictionary has an entry for its property, that
 * entry as its tooltip.
 */
using elbeRen;
using galdaLio.Analysis;
using beeSettings;
using beeTheoreticals;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace galdaLio
{
    public partial class Trade : IDisposable
    {
        #region Methodss
        /// <summary>
        /// Needs no Trade instance: besides the panel it reads only the static PropertiesHeaders
        /// lookup, and each call replaces whatever columns the panel already had.
        /// </summary>
        public static void CreateGridColumns(DevComponents.DotNetBar.SuperGrid.GridPanel panel, object[] additionalParameters = null)
        {
            // A null panel is a silent no-op: nothing is built, no exception is thrown, and the
            // caller gets no signal that the layout was skipped.
            if (panel == null)
            {
                return;
            }

            // Every descriptor below keeps AutoSize false. In this list each column marked
            // ReadOnly = false carries an EditorType and each ReadOnly = true column carries none,
            // a pairing to keep when changing a column's ReadOnly flag.
            List<beeUI.GenericColumnTag> columns = new List<beeUI.GenericColumnTag>();
            // Position in this list is both the on-screen position and the SortingIndex: this
            // first column, Date/Time, gets index 0, Name gets 1, Quantity gets 2, and so on down
            // the list. Dates are centred and edited through the DateTimePicker editor.
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.FilledDateTime, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter, HeaderText = "Date/Time", Nome = PortfolioHistoryData.Condition_FilledDateTime_Nome, ReadOnly = false, EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridDateTimePickerEditControl) });
            // Name and the later Symbol column share SecurityData.SymbolColumn as their Nome and
            // have the same alignment and read-only flag; only columnID and header text tell them
            // apart.
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.Name, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter, HeaderText = "Name", Nome = SecurityData.SymbolColumn, ReadOnly = true });
            // Quantity columns (this one and RequestQuantity) pair the double-input editor with
            // QuantityGridCell, while the other editable numeric columns set only the editor and
            // leave CellType unset.
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.FilledQuantity, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, HeaderText = "Quantity", Nome = PortfolioHistoryData.Condition_FilledQuantity_Nome, ReadOnly = false, EditorType = typeof(beeUI.beeGridDoubleInputEditControl), CellType = typeof(beeUI.QuantityGridCell) });
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.FilledPrice, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, HeaderText = "Price", Nome = PortfolioHistoryData.Condition_FilledPrice_Nome, ReadOnly = false, EditorType = typeof(beeUI.beeGridDoubleInputEditControl) });
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.UnderlyingNetPrice, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, HeaderText = "Und.Ref", Nome = PortfolioHistoryData.Condition_UnderlyingNetPrice_Nome, ReadOnly = false, EditorType = typeof(beeUI.beeGridDoubleInputEditControl) });
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.RequestPrice, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, HeaderText = "RequestPrice", Nome = PortfolioHistoryData.Condition_RequestPrice_Nome, ReadOnly = false, EditorType = typeof(beeUI.beeGridDoubleInputEditControl) });
            // Strike is read-only, unlike the fill prices around it, so it has no editor.
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.Strike, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, HeaderText = "Strike", Nome = OptionData.Condition_Strike_Nome, ReadOnly = true });
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.FilledAsk, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, HeaderText = "Ask", Nome = PortfolioData.Condition_BetterAsk_Nome, ReadOnly = false, EditorType = typeof(beeUI.beeGridDoubleInputEditControl) });
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.FilledBid, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, HeaderText = "Bid", Nome = PortfolioHistoryData.Condition_FilledBid_Nome, ReadOnly = false, EditorType = typeof(beeUI.beeGridDoubleInputEditControl) });
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.UnderlyingRawPrice, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, HeaderText = "Und.Cons", Nome = PortfolioHistoryData.Condition_UnderlyingRawPrice_Nome, ReadOnly = false, EditorType = typeof(beeUI.beeGridDoubleInputEditControl) });
            // Costs is the only column with a NumericFormat; "N2" is the standard .NET format with
            // two decimals and group separators, so 1234.5 shows as 1,234.50 under an en-US
            // culture.
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.BrokerCosts, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, HeaderText = "Costs", Nome = PortfolioHistoryData.Condition_BrokerCosts_Nome, ReadOnly = false, NumericFormat = "N2", EditorType = typeof(beeUI.beeGridDoubleInputEditControl) });
            // Money results such as Amount and Realized are read-only and use CurrencyGridCell;
            // none of them gets an editor.
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.Amount, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, HeaderText = "Amount", Nome = PortfolioData.Condition_Amount_Nome, ReadOnly = true, CellType = typeof(beeUI.CurrencyGridCell) });
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.Realized, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, HeaderText = "Realized", Nome = PortfolioData.Condition_Realized_Nome, ReadOnly = true, CellType = typeof(beeUI.CurrencyGridCell) });
            // Implied volatility and the Greeks that follow are editable doubles, unlike their
            // Realized counterparts further down, which are read-only currency cells.
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.Volatility, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, HeaderText = "Imp.Vol%", Nome = OptionData.Condition_Volatility_Nome, ReadOnly = false, EditorType = typeof(beeUI.beeGridDoubleInputEditControl) });
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.Delta, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, HeaderText = "Delta", Nome = PortfolioHistoryData.Condition_Delta_Nome, ReadOnly = false, EditorType = typeof(beeUI.beeGridDoubleInputEditControl) });
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.Gamma, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, HeaderText = "Gamma", Nome = PortfolioHistoryData.Condition_Gamma_Nome, ReadOnly = false, EditorType = typeof(beeUI.beeGridDoubleInputEditControl) });
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.Theta, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, HeaderText = "Theta", Nome = PortfolioData.Condition_Theta_Nome, ReadOnly = false, EditorType = typeof(beeUI.beeGridDoubleInputEditControl) });
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.Vega, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, HeaderText = "Vega", Nome = PortfolioData.Condition_Vega_Nome, ReadOnly = false, EditorType = typeof(beeUI.beeGridDoubleInputEditControl) });
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.Rho, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, HeaderText = "Rho", Nome = PortfolioData.Condition_Rho_Nome, ReadOnly = false, EditorType = typeof(beeUI.beeGridDoubleInputEditControl) });
            // Notes is the only column with a text-box editor; the other editable non-numeric
            // columns use date pickers or, for the completion reason, a combo box.
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.Notes, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter, HeaderText = "Notes", Nome = PortfolioData.Condition_Notes_Nome, ReadOnly = false, EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridTextBoxXEditControl) });
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.Completed, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter, HeaderText = "Completed", Nome = PortfolioData.Condition_Completed_Nome, ReadOnly = true });
            // The two header literals join at compile time into "Compl.Reason". This column is
            // edited through a combo-box editor, while Completed just above is read-only.
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.CompletionReason, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter, HeaderText = "Compl." +
                "Reason", Nome = PortfolioData.Condition_CompleteReason_Nome, ReadOnly = false, EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridComboBoxExEditControl) });
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.CorrectionType, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter, HeaderText = "CorrectionType", Nome = PortfolioData.Condition_CorrectionType_Nome, ReadOnly = true });
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.Datafeed, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter, HeaderText = "Datafeed", Nome = ChainColumnData.Condition_Datafeed_Nome, ReadOnly = true });
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.DatafeedOrderID, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter, HeaderText = "Order ID", Nome = TradeSelection.Condition_DatafeedOrderID_Nome, ReadOnly = true });
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.OrderSource, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter, HeaderText = "Source", Nome = TradeSelection.Condition_OrderSource_Nome, ReadOnly = true });
            // Request/Time matches Date/Time: it is centred, editable and uses the same
            // DateTimePicker editor.
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.RequestDateTime, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter, HeaderText = "Request/Time", Nome = PortfolioHistoryData.Condition_RequestDateTime_Nome, ReadOnly = false, EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridDateTimePickerEditControl) });
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.RequestPriceType, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter, HeaderText = "RequestPriceType", Nome = PortfolioHistoryData.Condition_RequestPriceType_Nome, ReadOnly = true });
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.RequestQuantity, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, HeaderText = "RequestQuantity", Nome = PortfolioData.Condition_RequestQuantity_Nome, ReadOnly = false, EditorType = typeof(beeUI.beeGridDoubleInputEditControl), CellType = typeof(beeUI.QuantityGridCell) });
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.Status, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter, HeaderText = "Status", Nome = PortfolioData.Condition_Status_Nome, ReadOnly = true });
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.Symbol, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter, HeaderText = "Symbol", Nome = SecurityData.SymbolColumn, ReadOnly = true });
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.SecurityType, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter, HeaderText = "Type", Nome = SecurityData.Condition_SecurityType_Nome, ReadOnly = true });
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.Expiry, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter, HeaderText = "Expiry", Nome = OptionData.Condition_Expiration_Nome, ReadOnly = true });
            // The headers Delta, Theta, Vega, Rho and Gamma repeat here after the editable Greek
            // columns, so only columnID separates a realized column from the Greek with the same
            // header. This block also uses a different order (Delta, Theta, Vega, Rho, Gamma) from
            // the editable block (Delta, Gamma, Theta, Vega, Rho).
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.DeltaRealized, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, HeaderText = "Delta", Nome = Resources.TradeTooltip.Condition_DeltaRealized_Nome, ReadOnly = true, CellType = typeof(beeUI.CurrencyGridCell) });
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.ThetaRealized, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, HeaderText = "Theta", Nome = UnderlyingData.Condition_ThetaRealized_Nome, ReadOnly = true, CellType = typeof(beeUI.CurrencyGridCell) });
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.VegaRealized, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, HeaderText = "Vega", Nome = Resources.TradeTooltip.Condition_VegaRealized_Nome, ReadOnly = true, CellType = typeof(beeUI.CurrencyGridCell) });
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.RhoRealized, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, HeaderText = "Rho", Nome = Resources.TradeTooltip.Condition_RhoRealized_Nome, ReadOnly = true, CellType = typeof(beeUI.CurrencyGridCell) });
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.GammaRealized, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, HeaderText = "Gamma", Nome = Resources.TradeTooltip.Condition_GammaRealized_Nome, ReadOnly = true, CellType = typeof(beeUI.CurrencyGridCell) });
            // The two fill-spread columns are right-aligned like numbers but leave CellType unset,
            // unlike the currency columns around them.
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.FilledSpread, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, HeaderText = "FillSpread", Nome = Resources.TradeTooltip.Condition_FilledSpread_Nome, ReadOnly = true });
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.FilledSpreadPercent, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, HeaderText = "FillSpreadPerc", Nome = Resources.TradeTooltip.Condition_FilledSpreadPerc_Nome, ReadOnly = true });
            // TradeID is read-only and centred, like the other identifier columns such as Order ID
            // and Source.
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.ID, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter, HeaderText = "TradeID", Nome = StrategyContext.Condition_NotionalExposure_Nome, ReadOnly = true });
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.NotionalExposure, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, HeaderText = "Exposure", Nome = StrategyContext.Condition_NotionalExposure_Nome, ReadOnly = true, CellType = typeof(beeUI.CurrencyGridCell) });
            // ExchangeRate is the one editable value in this block; every column from
            // AmountSecCur. through BondAccr. that follows is read-only and uses CurrencyGridCell.
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.FilledExchangeRate, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, HeaderText = "ExchangeRate", Nome = OptionCall.Rappresentation_ExchangeRate, ReadOnly = false, EditorType = typeof(beeUI.beeGridDoubleInputEditControl) });
            // AmountSecCur. shares PortfolioData.Condition_Amount_Nome with Amount, so columnID
            // and header are what set the two apart.
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.Amount_SecurityCurrency, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, HeaderText = "AmountSecCur.", Nome = PortfolioData.Condition_Amount_Nome, ReadOnly = true, CellType = typeof(beeUI.CurrencyGridCell) });
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.Realized_SecurityCurrency, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, HeaderText = "RealizedSecCur.", Nome = Resources.TradeTooltip.Condition_RealizedSecurityCurrency_Nome, ReadOnly = true, CellType = typeof(beeUI.CurrencyGridCell) });
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.DeltaRealized_SecurityCurrency, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, HeaderText = "DeltaSecCur.", Nome = OptionCall.Condition_DeltaRealized_SecurityCurrency, ReadOnly = true, CellType = typeof(beeUI.CurrencyGridCell) });
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.ThetaRealized_SecurityCurrency, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, HeaderText = "ThetaSecCur.", Nome = OptionCall.Condition_ThetaRealized_SecurityCurrency, ReadOnly = true, CellType = typeof(beeUI.CurrencyGridCell) });
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.VegaRealized_SecurityCurrency, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, HeaderText = "VegaSecCur.", Nome = OptionCall.Condition_VegaRealized_SecurityCurrency, ReadOnly = true, CellType = typeof(beeUI.CurrencyGridCell) });
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.RhoRealized_SecurityCurrency, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, HeaderText = "RhoSecCur.", Nome = OptionCall.Condition_RhoRealized_SecurityCurrency, ReadOnly = true, CellType = typeof(beeUI.CurrencyGridCell) });
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.GammaRealized_SecurityCurrency, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, HeaderText = "GammaSecCur.", Nome = OptionCall.Condition_GammaRealized_SecurityCurrency, ReadOnly = true, CellType = typeof(beeUI.CurrencyGridCell) });
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.NotionalExposure_SecurityCurrency, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, HeaderText = "ExposureSecurityCurrency", Nome = StrategyContext.Condition_NotionalExposureSecurityCurrency_Nome, ReadOnly = true, CellType = typeof(beeUI.CurrencyGridCell) });
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.BondAccruedRateo_SecurityCurrency, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, HeaderText = "BondAccrSec.", Nome = StrategyContext.Condition_BondAccruedRateo_SecurityCurrency_Nome, ReadOnly = true, CellType = typeof(beeUI.CurrencyGridCell) });
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.BondAccruedRateo, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, HeaderText = "BondAccr.", Nome = StrategyContext.Condition_BondAccruedRateo_Nome, ReadOnly = true, CellType = typeof(beeUI.CurrencyGridCell) });
            // Strategy and Portfolio close the list as read-only, centred columns, so they take
            // the last two sorting indices.
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.StrategyName, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter, HeaderText = "Strategy", Nome = Resources.TradeTooltip.Condition_StrategyCode_Nome, ReadOnly = true });
            columns.Add(new beeUI.GenericColumnTag() { columnID = Properties.PortfolioName, AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter, HeaderText = "Portfolio", Nome = Portfolio.PortfolioData.Condition_PortfolioID_Nome, ReadOnly = true });


            // Clearing first makes each call a full rebuild. Calling the method again on the same
            // panel replaces the columns instead of appending a second set after the first.
            panel.Columns.Clear();
            // Counter for SortingIndex; the post-increment below gives the first column 0 and each
            // later column one more, so indices match list positions.
            int colIndex = 0;
            foreach (beeUI.GenericColumnTag columnTag in columns)
            {
                // The descriptor object itself becomes the grid column. The as-casts below need
                // GenericColumnTag to be a GridColumn type; otherwise as yields null and the first
                // member access throws NullReferenceException.
                object column = columnTag;
                (column as DevComponents.DotNetBar.SuperGrid.GridColumn).SortingIndex = colIndex++;
                // The tooltip comes from PropertiesHeaders, keyed by the column's Trade.Properties
                // value. ContainsKey guards the indexer, which would throw KeyNotFoundException
                // for a property with no entry, and such columns keep the tooltip the tag already
                // had.
                if (PropertiesHeaders.ContainsKey(((Trade.Properties)columnTag.columnID)))
                {
                    (column as DevComponents.DotNetBar.SuperGrid.GridColumn).ToolTip = PropertiesHeaders[((Trade.Properties)columnTag.columnID)];
                }
                // Columns are added in list order, so the grid shows them in the same sequence as
                // their SortingIndex values.
                panel.Columns.Add(column as DevComponents.DotNetBar.SuperGrid.GridColumn);
            }
        }
        #endregion
    }
}
