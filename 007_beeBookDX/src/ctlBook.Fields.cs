// The designer fields of ctlBook (InitializeComponent in ctlBook.Designer.cs): the declarations were not in the source;
// written from the controls InitializeComponent creates and the names the other pieces read.
namespace beeBookDX
{
    public partial class ctlBook
    {
        private System.ComponentModel.IContainer components;
        internal DevComponents.DotNetBar.ButtonX BuyButton;
        internal DevComponents.DotNetBar.ButtonX SellButton;
        internal System.Windows.Forms.Panel actionPanel;
        internal System.Windows.Forms.Label askLabel;
        internal System.Windows.Forms.Panel askPanel;
        internal beeUI.beeTableLayoutPanel beeTableLayoutPanel2;
        internal System.Windows.Forms.Panel bidPanel;
        internal System.Windows.Forms.Label buttonCaptionLabel;
        internal System.Windows.Forms.ToolStripMenuItem buyMenuItem;
        internal DevComponents.DotNetBar.ButtonX cancelButton;
        internal System.Windows.Forms.ToolStripMenuItem cancelMenuItem;
        internal System.Windows.Forms.Panel cancelPanel;
        internal DevComponents.DotNetBar.ButtonX chkSmartMove;
        internal DevComponents.DotNetBar.Controls.ComboBoxEx cmbOrderType;
        internal DevComponents.DotNetBar.Controls.ComboBoxEx cmbStrumento;
        internal System.Windows.Forms.ToolStripMenuItem defaultPriceMenuItem;
        internal System.Windows.Forms.Panel headerPanel;
        internal beeUI.beeTableLayoutPanel layoutPanel;
        internal beeUI.beeTableLayoutPanel layoutPanel2;
        internal DevComponents.DotNetBar.LabelX lblAvgPrice;
        internal System.Windows.Forms.Label lblOrderAmount;
        internal System.Windows.Forms.Label lblPendingQty;
        internal System.Windows.Forms.Label lblPortfolioQty;
        internal System.Windows.Forms.Label lblPrice;
        internal System.Windows.Forms.Label lblProfitLoss;
        internal System.Windows.Forms.Label lblQuantity;
        internal System.Windows.Forms.Label lblQuantity2;
        internal System.Windows.Forms.Label lblTargetQty;
        internal System.Windows.Forms.Panel menuPanel;
        internal System.Windows.Forms.Label orderAmountLabel;
        internal DevComponents.DotNetBar.PanelEx panelEx1;
        internal System.Windows.Forms.Panel pnlAdditional;
        internal System.Windows.Forms.Label priceLabel;
        internal beeUI.beeTableLayoutPanel priceTableLayout;
        internal DevComponents.DotNetBar.ButtonX sellButton;
        internal System.Windows.Forms.Panel sellPanel;
        internal System.Windows.Forms.Label statusLabel;
        internal DevComponents.DotNetBar.PanelEx tabContentPanel2;
        internal DevComponents.DotNetBar.SuperTabItem tabItem2;
        internal DevComponents.DotNetBar.SuperTabControlPanel tabPanel;
        internal DevComponents.DotNetBar.SuperTabControlPanel tabPanel2;
        internal DataFeedUI.TextBoxPriceControl txtPrice;
        internal beeUI.beeDoubleInput txtQuantity;
        internal DevComponents.Editors.IntegerInput txtSmartMoveSeconds;
        internal DevComponents.Editors.IntegerInput txtSmartMoveTicks;
        internal readonly ControlHolder ButtonStyleToken = new ControlHolder();

        /// <summary>The controls InitializeComponent creates through ButtonStyleToken, and the names the pieces read them by.</summary>
        internal sealed class ControlHolder
        {
            internal System.Windows.Forms.ToolStripMenuItem askMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem bidMenuItem;
            internal System.Windows.Forms.ContextMenuStrip buttonsMenu;
            internal System.Windows.Forms.Panel contentPanel;
            internal DevComponents.DotNetBar.ButtonX editOrderButton;
            internal System.Windows.Forms.ImageList imageList;
            internal System.Windows.Forms.Label infoLabel;
            internal System.Windows.Forms.ToolStripMenuItem lastMenuItem;
            internal System.Windows.Forms.Panel mainPanel;
            internal System.Windows.Forms.ToolStripMenuItem openOrderMenuItem;
            internal beeUI.beeTableLayoutPanel orderEntryLayout;
            internal System.Windows.Forms.Label orderTypeLabel;
            internal System.Windows.Forms.Panel portfolioPanel;
            internal System.Windows.Forms.Label priceCaptionLabel;
            internal System.Windows.Forms.ContextMenuStrip priceTypeMenu;
            internal DevComponents.DotNetBar.ButtonX quoteRequestButton;
            internal System.Windows.Forms.Label secondsCaptionLabel;
            internal DevComponents.DotNetBar.PanelEx tabContentPanel;
            internal DevComponents.DotNetBar.SuperTabControl tabControl;
            internal DevComponents.DotNetBar.SuperTabItem tabItem;
            internal System.Windows.Forms.Label ticksCaptionLabel;
            // moving average of the time between two OnUpdate passes (ms)
            internal double Interval;
            // the price-type menu's items as OnPriceTypeMenuOpening reads them: lastMenuItem picks LAST, askMenuItem ASK,
            // bidMenuItem MEDIAN (their Click handlers set those modes)
            internal System.Windows.Forms.ToolStripMenuItem EditMenuItem => lastMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem DeleteMenuItem => askMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem CopyMenuItem => bidMenuItem;
            // the menu ShowPriceTypeMenu opens (the one whose Opening is OnPriceTypeMenuOpening)
            internal System.Windows.Forms.ContextMenuStrip RowContextMenu => priceTypeMenu;
            // the price box's caption (it sits above txtPrice in orderEntryLayout)
            internal System.Windows.Forms.Label TitleLabel => priceCaptionLabel;
        }
    }
}
