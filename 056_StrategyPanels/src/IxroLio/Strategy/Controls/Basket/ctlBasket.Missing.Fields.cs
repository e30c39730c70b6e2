using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace IxroLio.Strategy.Controls.Basket
{
    public partial class ctlBasket
    {
        // StrategyPanel3's layout parts and event slots (basketEvents); no file declares it, its fields are the
        // ones StrategyPanel3's pieces name, typed as its designer creates them (the rest as the calls use them).
        internal struct BasketEventHandlers
        {
            internal IContainer components;
            internal PanelEx MainPanel;
            internal PanelEx BasketPanel;
            internal PanelEx ChartsPanel;
            internal ExpandableSplitter ChartSplitter;
            internal SuperTabItem TabItem;
            internal Control SidePanel;
            internal Control SplitterBar;
            internal Control chainPanel;
            internal Control headerPanel;
            internal Control rightPanel;
            internal Control toolbarPanel;
            internal bool IsHorizontal;
            internal bool isSimpleMode;
            internal EventHandler BasketHandler;
            internal EventHandler BasketChangedHandler;
            internal EventHandler FilterHandler;
            internal EventHandler BasketChanged;
            internal EventHandler BasketRefresh;
            internal EventHandler StateChanged;
            internal EventHandler ordersChanged;
        }
    }
}
