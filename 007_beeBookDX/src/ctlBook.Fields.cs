// The designer fields of ctlBook (InitializeComponent in ctlBook.Designer.cs): the declarations were not in the source;
// written from the controls InitializeComponent creates and the names the other pieces read.
namespace beeBookDX
{
    public partial class ctlBook
    {
        private System.ComponentModel.IContainer components;
        protected internal DevComponents.DotNetBar.ButtonX BuyButton;
        protected internal DevComponents.DotNetBar.ButtonX SellButton;
        protected internal System.Windows.Forms.Panel actionPanel;
        protected internal System.Windows.Forms.Label askLabel;
        protected internal System.Windows.Forms.Panel askPanel;
        protected internal beeUI.beeTableLayoutPanel beeTableLayoutPanel2;
        protected internal System.Windows.Forms.Panel bidPanel;
        protected internal System.Windows.Forms.Label buttonCaptionLabel;
        protected internal System.Windows.Forms.ToolStripMenuItem buyMenuItem;
        protected internal DevComponents.DotNetBar.ButtonX cancelButton;
        protected internal System.Windows.Forms.ToolStripMenuItem cancelMenuItem;
        protected internal System.Windows.Forms.Panel cancelPanel;
        protected internal DevComponents.DotNetBar.ButtonX chkSmartMove;
        protected internal DevComponents.DotNetBar.Controls.ComboBoxEx cmbOrderType;
        protected internal DevComponents.DotNetBar.Controls.ComboBoxEx cmbStrumento;
        protected internal System.Windows.Forms.ToolStripMenuItem defaultPriceMenuItem;
        protected internal System.Windows.Forms.Panel headerPanel;
        protected internal beeUI.beeTableLayoutPanel layoutPanel;
        protected internal beeUI.beeTableLayoutPanel layoutPanel2;
        protected internal DevComponents.DotNetBar.LabelX lblAvgPrice;
        protected internal System.Windows.Forms.Label lblOrderAmount;
        protected internal System.Windows.Forms.Label lblPendingQty;
        protected internal System.Windows.Forms.Label lblPortfolioQty;
        protected internal System.Windows.Forms.Label lblPrice;
        protected internal System.Windows.Forms.Label lblProfitLoss;
        protected internal System.Windows.Forms.Label lblQuantity;
        protected internal System.Windows.Forms.Label lblQuantity2;
        protected internal System.Windows.Forms.Label lblTargetQty;
        protected internal System.Windows.Forms.Panel menuPanel;
        protected internal System.Windows.Forms.Label orderAmountLabel;
        protected internal DevComponents.DotNetBar.PanelEx panelEx1;
        protected internal System.Windows.Forms.Panel pnlAdditional;
        protected internal System.Windows.Forms.Label priceLabel;
        protected internal beeUI.beeTableLayoutPanel priceTableLayout;
        protected internal DevComponents.DotNetBar.ButtonX sellButton;
        protected internal System.Windows.Forms.Panel sellPanel;
        protected internal System.Windows.Forms.Label statusLabel;
        protected internal DevComponents.DotNetBar.PanelEx tabContentPanel2;
        protected internal DevComponents.DotNetBar.SuperTabItem tabItem2;
        protected internal DevComponents.DotNetBar.SuperTabControlPanel tabPanel;
        protected internal DevComponents.DotNetBar.SuperTabControlPanel tabPanel2;
        protected internal DataFeedUI.TextBoxPriceControl txtPrice;
        protected internal beeUI.beeDoubleInput txtQuantity;
        protected internal DevComponents.Editors.IntegerInput txtSmartMoveSeconds;
        protected internal DevComponents.Editors.IntegerInput txtSmartMoveTicks;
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
