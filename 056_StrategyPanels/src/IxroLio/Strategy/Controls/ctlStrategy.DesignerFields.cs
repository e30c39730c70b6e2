using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace IxroLio.Strategy.Controls
{
    // The controls ctlStrategy.Designer.cs creates under these names and the other pieces use, which no piece
    // declares (the pieces declare the other designer controls under their own names); types as the designer creates them.
    public partial class ctlStrategy
    {
        private SuperTabControl superTabControl1;
        private SuperTabItem superTabItem1;
        private SuperTabItem superTabItem3;
        private SuperTabItem SITBasket;
        private SuperTabItem SITAppoggio;
        private SuperTabItem SITOrdersHistory;
        private SuperTabItem SITPendingOrders;
        private SuperTabItem SITTransactions;
        private SuperTabControlPanel superTabControlPanel4;
        private SuperTabControlPanel superTabControlPanel5;
        private SuperTabControlPanel superTabControlPanel7;
        private PanelEx panelEx1;
        private PanelEx panelEx2;
        private PanelEx panelEx3;
        private PanelEx panelEx5;
        private PanelEx panelEx7;
        private PanelEx panelEx11;
        private ButtonItem ButtonItemSecurity;
        private Panel panel1;
    }
}
