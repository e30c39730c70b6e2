using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;

namespace StrategyPanels
{
    internal sealed partial class BasketStrategyControl
    {
        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private IContainer components;

        private Label lblMode;
        private CheckBoxX chkStats;
        private CheckBoxX chkImbalances;
        private CheckBoxX chkBasketTrades;
        private CheckBoxX chkLegs;
        private CheckBoxX chkTrades;
        private TableLayoutPanel _optionsLayoutPanel;
        private TableLayoutPanel trgLayout;
    }
}
