using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace IxroLio.Chain.Controls
{
    public partial class ctlWhatIfPlanner
    {
        // Members the chain control (ctlChain) creates and reads under these names.
        internal sealed partial class PlannerState
        {
            internal ToolStripSeparator actionsSeparator;
            internal bool bWhatIf;
            internal Label captionLabel;
            internal ContextMenuStrip chainContextMenu;
            internal Color colorExpirySelectedText;
            internal Color colorStrikeSelectedBack;
            internal Color colorStrikeSelectedText;
            internal ToolStripMenuItem columnSelectionMenuItem;
            internal ToolStripMenuItem columnsSetMenuItem;
            internal DataFeed.OptionChain currentChain;
            internal Label downloadLabel;
            internal ToolStripMenuItem downloadMenuItem;
            internal ToolStripSeparator downloadSeparator;
            internal double dWhatifUnderlyingPrice;
            internal PictureBox expandPicture;
            internal ToolStripMenuItem expiries2MenuItem;
            internal ToolStripMenuItem expiriesMenuItem;
            internal ToolStripMenuItem exportColumnsMenuItem;
            internal ToolStripMenuItem extendedDownloadMenuItem;
            internal ToolStripMenuItem filterMenuItem;
            internal ToolStripMenuItem gridMenuItem;
            internal ImageList imageList;
            internal ToolStripMenuItem infoMenuItem;
            internal ToolStripMenuItem layoutMenuItem;
            internal ToolStripSeparator layoutSeparator;
            internal ToolStripMenuItem loadLayoutMenuItem;
            internal ToolStripMenuItem refreshRequestMenuItem;
            internal ToolStripMenuItem refreshValuesMenuItem;
            internal Panel rightPanel;
            internal ToolStripMenuItem rowsMenuItem;
            internal DataFeed.OptionChainTradingClassExpirySelection selectedExpiry;
            internal ToolStripMenuItem showFiltersMenuItem;
            internal ToolStripMenuItem strikes17MenuItem;
            internal ToolStripMenuItem strikes49MenuItem;
            internal ToolStripMenuItem strikes5MenuItem;
            internal ToolStripMenuItem strikes65MenuItem;
            internal ToolStripMenuItem strikes9MenuItem;
            internal ToolStripSeparator strikesSeparator;
            internal Label subtitleLabel;
            internal Label titleLabel;
            internal ContextMenuStrip updateContextMenu;
            internal ToolStripMenuItem updateMenuItem;
            internal ToolStripMenuItem volumeLayoutMenuItem;
            // The state ctlChain reads (.GridColumns/.ChainData/.GridSummaries/.Properties, ctlChain_OnMouseDownEventHandler) and no file sets, typed by those reads
            internal bool IsAdvancedMode;
            internal DateTime AnalysisDate;
            internal List<DataFeed.OptionChainTradingClassExpirySelection> Expiries;
            internal Label MessageLabel;
            internal ToolStripMenuItem TitleItem;
            internal Image AlertImage;
            internal List<galdaLio.Options.Option> ChainOptions;
            internal System.Threading.Timer ResetTimer;
            internal System.Threading.Timer SelectOptionTimer;
            internal calneVo.ThreadSafeBool RefreshRequested;
            // The extended chain command the book setting shows and hides with its menu item; no designer
            // of this version places it, so it is a command of its own that no panel shows.
            internal DevComponents.DotNetBar.ButtonX cmdExtendedChain = new DevComponents.DotNetBar.ButtonX();
            internal bool bCanEnableRealtime;
        }
    }
}
