// The members of the symbols dialog's control holder (App.Charting.MainRibbonForm.SpreadView) that its designer code creates and
// its pieces read, and that no file holds: typed by their use in MainRibbonForm.Designer.cs; HasChanges is the unsaved-list
// flag MainRibbonForm.SymbolSelections.cs and MainRibbonForm.SymbolList.cs set and read. The ten the holder's own file declares (ctlSpreadViewTechnical.cs: the grid, the pair
// count label, the period, backfill and tool buttons) were named there as MainRibbonForm.cs read them: renamed to the designer's
// names, which MainRibbonForm.cs's reads follow.
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace lorriTix.Resources.Controls
{
    internal partial class ctlSpreadViewTechnical
    {
        internal partial class ViewControls
        {
            public IContainer Components;
            public RibbonTabItem RibbonTab;
            public QatCustomizeItem QatCustomizeItem;
            public RibbonBar RefreshBar;
            public RibbonBar PeriodicityBar;
            public ItemContainer OptionsContainer;
            public ItemContainer PeriodicityContainer;
            public ItemContainer FileContainer;
            public ContextMenuStrip GridContextMenu;
            public ToolStripMenuItem AddSymbolsMenuItem;
            public beeUI.beeTableLayoutPanel LayoutPanel;
            public ButtonX OkButton;
            public ButtonX CancelDialogButton;
            public Label SecondLabel;
            public PictureBox SymbolsPictureBox;
            public GridColumn SymbolColumn;
            public bool HasChanges;
        }
    }
}
