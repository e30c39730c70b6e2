/*
 * Two small members of the partial control: one reruns ShowCalculations, and one tests a currency
 * description against the strategy's currency code.
 */
using SymbolManagerConnector;
using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio;
using galdaLio.Portfolio;
using beeUI;
using EasyScript;
using DevComponents.DotNetBar;
using beeUI.Resources;
using IxroLio.UI;
using IxroLio.Payoff.Resources;

namespace IxroLio.Payoff
{
    public partial class ctlComparisonPayoff : AbstractPartControl
    {
        void Label1_MouseLeave(object sender, EventArgs e)
        {
            ShowCalculations();
        }

        /// <summary>
        /// Returns true only when Name exactly equals strategy.ISOCurrencyCode; string == is
        /// case-sensitive, so "usd" would not match "USD".
        /// </summary>
        bool Paste_SelectCurrency(CurrencyDescription cd)
        {
            return cd.Name == strategy.ISOCurrencyCode;
        }
    }
}
