/*
 * Declares the child controls of the order entry panel, shared across its partial files. The
 * account, order type, price and bracket inputs are read by SubmitOrder, and the submit button is
 * restyled by the hover handlers.
 */
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using beeUI;

namespace OrderFeed
{
    internal sealed partial class OrderEntryPanel
    {
        internal Label            AccountLabel;
        internal Label            PriceLabel;
        internal Label            QuantityLabel;
        internal Label            BracketLabel;
        private beeTableLayoutPanel m_FocusCtrl;
        private Label             m_FocusCtrlName;
        private ComboBoxEx        cbAccount;
        private ComboBoxEx        cbOrderType;
        private beeDoubleInput    uDoubleInputPrice;
        /// <summary>
        /// Its expanded state decides whether brackets are sent and how tall the panel is.
        /// </summary>
        private ExpandablePanel   exbTemplates;
        /// <summary>
        /// Index 0 is Amount and any other index is Prices.
        /// </summary>
        private ComboBoxEx        cbBracketMode;
        private beeDoubleInput    m_StopPrice;
        private beeDoubleInput    m_TakeProfitPrice;
        private ButtonX           m_Submit;
        private ButtonX           m_Cancel;
    }
}
