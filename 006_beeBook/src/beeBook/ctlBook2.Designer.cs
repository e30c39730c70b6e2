// The designer fields of ctlBook2 (InitializeComponent in ctlBook2.InitializeComponent.cs): the declarations were not in the source;
// written from the controls InitializeComponent creates and the names its other pieces read.
namespace beeBook
{
    public partial class ctlBook2
    {
        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.Panel ActionPanel;
        internal DevComponents.DotNetBar.SuperGrid.GridColumn BidColumn;
        internal System.Windows.Forms.Label CaptionLabel;
        internal DevComponents.DotNetBar.SuperGrid.GridColumn HighlightColumn;
        internal beeUI.beeSuperGrid OrderGrid;
        internal System.Windows.Forms.Label PositionLabel;
        internal DataFeedUI.TextBoxPriceControl PriceBox;
        internal DevComponents.DotNetBar.SuperGrid.GridColumn PriceColumn;
        internal beeUI.beeDoubleInput QuantityInput;
        internal DevComponents.DotNetBar.MicroChart SparkChart;
        internal System.Windows.Forms.Label StatusLabel;
        internal System.Windows.Forms.Panel TopPanel;
        internal DevComponents.DotNetBar.SuperGrid.GridColumn TotalColumn;
        internal DevComponents.DotNetBar.ButtonX askConfirmButton;
        internal DevComponents.DotNetBar.SuperTabItem bookTab;
        internal DevComponents.DotNetBar.SuperTabItem bookTab2;
        internal beeUI.beeTableLayoutPanel buttonLayout;
        internal DevComponents.DotNetBar.ButtonX buyButton;
        internal DevComponents.DotNetBar.ButtonX cancelButton;
        internal System.Windows.Forms.Panel captionPanel;
        internal System.Windows.Forms.ContextMenuStrip chartContextMenu;
        internal System.Windows.Forms.ToolStripMenuItem chartMenuItem1;
        internal System.Windows.Forms.ToolStripMenuItem chartMenuItem2;
        internal DevComponents.DotNetBar.SuperTabControlPanel chartTabPanel;
        internal DevComponents.DotNetBar.ButtonX closePositionButton;
        internal System.Windows.Forms.ContextMenuStrip contextMenu;
        internal System.Windows.Forms.ToolStripMenuItem contextMenuItem;
        internal System.Windows.Forms.Label descriptionLabel;
        internal DevComponents.Editors.IntegerInput durationInput;
        internal DevComponents.DotNetBar.PanelEx gridPanel;
        internal System.Windows.Forms.ImageList imageList;
        internal beeUI.beeTableLayoutPanel layoutPanel;
        internal System.Windows.Forms.ToolStripMenuItem menuItem;
        internal System.Windows.Forms.Label pnlLabel;
        internal System.Windows.Forms.Label priceLabel;
        internal DevComponents.DotNetBar.Controls.ComboBoxEx quantityBox;
        internal DevComponents.Editors.IntegerInput quantityInput;
        internal System.Windows.Forms.Label statusLabel;
        internal System.Windows.Forms.Panel summaryPanel;
        internal System.Windows.Forms.Panel tabHostPanel;
        internal System.Windows.Forms.Label titleLabel;
        internal System.Windows.Forms.Label titleLabel2;
        internal System.Windows.Forms.Label titleLabel3;
        internal System.Windows.Forms.Panel topPanel;
        internal System.Windows.Forms.Label volumeLabel;
        internal readonly BookView bookView;

        /// <summary>The book grid, order grid and summary controls with the view state the pieces read through bookView.</summary>
        internal sealed class BookView
        {
            private readonly ctlBook2 owner;
            internal BookView(ctlBook2 owner) { this.owner = owner; }
            internal DevComponents.DotNetBar.SuperTabControlPanel bookTabPanel;
            internal DevComponents.DotNetBar.ButtonX buyLimitButton;
            internal DevComponents.DotNetBar.PanelEx chartPanel;
            internal DevComponents.DotNetBar.SuperGrid.GridColumn depthColumn1;
            internal DevComponents.DotNetBar.SuperGrid.GridColumn depthColumn6;
            internal DevComponents.DotNetBar.SuperGrid.GridColumn depthColumn7;
            internal beeUI.beeSuperGrid depthGrid;
            internal DevComponents.DotNetBar.ButtonX editOrderButton;
            internal System.Windows.Forms.Label headerLabel;
            internal System.Windows.Forms.ContextMenuStrip headerMenu;
            internal System.Windows.Forms.ToolStripMenuItem headerMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem headerMenuItem1;
            internal System.Windows.Forms.ToolStripMenuItem headerMenuItem2;
            internal System.Windows.Forms.ToolStripMenuItem headerMenuItem4;
            internal System.Windows.Forms.ToolStripMenuItem headerMenuItem5;
            internal DevComponents.DotNetBar.ButtonX layoutButton;
            internal System.Windows.Forms.Panel mainPanel;
            internal DevComponents.DotNetBar.SuperGrid.GridColumn orderColumn1;
            internal DevComponents.DotNetBar.SuperGrid.GridColumn orderColumn2;
            internal DevComponents.DotNetBar.SuperGrid.GridColumn orderColumn4;
            internal DevComponents.DotNetBar.PanelEx orderGridPanel;
            internal beeUI.beeTableLayoutPanel orderLayout;
            internal System.Windows.Forms.Panel pnlPanel;
            internal System.Windows.Forms.Label priceCaptionLabel;
            internal Nevron.UI.WinForm.Controls.NProgressBar progressBar;
            internal System.Windows.Forms.Label progressLabel;
            internal System.Windows.Forms.Label quantityLabel;
            internal System.Windows.Forms.Panel quantityPanel;
            internal DevComponents.DotNetBar.ButtonX sellButton;
            internal DevComponents.DotNetBar.ButtonX sellLimitButton;
            internal DevComponents.DotNetBar.SuperGrid.GridColumn spacerColumn;
            internal System.Windows.Forms.Label summaryLabel;
            internal beeUI.beeTableLayoutPanel summaryLayout;
            internal System.Windows.Forms.Label summaryValueLabel;
            internal DevComponents.DotNetBar.SuperTabControl tabControl;
            internal System.Windows.Forms.Label valueLabel;
            internal System.Windows.Forms.Panel valuePanel;
            internal DataFeed.IChartSource ChartSource;
            internal bool IsLoaded;
            internal bool IsRunning;
            internal System.Threading.Timer RefreshTimer;
            internal readonly System.Collections.Generic.List<double> Samples = new System.Collections.Generic.List<double>();
            internal beeUI.beeSuperGrid DataGrid => depthGrid;
            internal Nevron.UI.WinForm.Controls.NProgressBar ProgressBar => progressBar;
            internal System.Windows.Forms.TableLayoutPanel MainLayout => orderLayout;
            internal DevComponents.DotNetBar.SuperGrid.GridColumn BidColumn => owner.BidColumn;
            // the depth grid: bid size, bid, ask | spacer | bid, ask, ask size (FillDepthRow writes each side mirrored)
            internal DevComponents.DotNetBar.SuperGrid.GridColumn SymbolColumn => depthColumn1;
            internal DevComponents.DotNetBar.SuperGrid.GridColumn AskColumn => depthColumn6;
            internal DevComponents.DotNetBar.SuperGrid.GridColumn VolumeColumn => depthColumn7;
            // the time and sales grid: time, price, volume (owner.TotalColumn), direction
            internal DevComponents.DotNetBar.SuperGrid.GridColumn StatusColumn => orderColumn1;
            internal DevComponents.DotNetBar.SuperGrid.GridColumn NoteColumn => orderColumn2;
            internal DevComponents.DotNetBar.SuperGrid.GridColumn TotalColumn => orderColumn4;
            // the summary table's value labels (row 1: price, value, average price; row 3: P&L, caption, quantity)
            internal System.Windows.Forms.Label HintLabel => valueLabel;
            internal System.Windows.Forms.Label CaptionLabel => summaryLabel;
            internal System.Windows.Forms.Label SummaryLabel => quantityLabel;
            internal System.Windows.Forms.Label CenterPanel => summaryValueLabel;
            internal int PointCount => depthGrid.PrimaryGrid.Rows.Count;
            internal readonly calneVo.ThreadSafeDouble SafeProgress = new calneVo.ThreadSafeDouble(double.NaN);
        }
    }
}
