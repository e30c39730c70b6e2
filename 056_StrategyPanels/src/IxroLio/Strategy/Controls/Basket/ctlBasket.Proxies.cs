// Designer proxy members of IxroLio.Strategy.Controls.Basket.ctlBasket that the left-out
// settings panels' and dialogs' InitializeComponent call and no file holds, each doing the designer step its name and
// arguments say, as its twin FrmAccountMismatch.GetControls does, the layout's own cell collection (StrategySettingsPanel2.InitializeComponent adds to it by column and row).
using System.Windows.Forms;

namespace IxroLio.Strategy.Controls.Basket
{
    public partial class ctlBasket
    {
        internal static TableLayoutControlCollection GetControls<T0>(T0 layout, int key1, int key2) where T0 : TableLayoutPanel
        {
            return layout.Controls;
        }
    }
}
