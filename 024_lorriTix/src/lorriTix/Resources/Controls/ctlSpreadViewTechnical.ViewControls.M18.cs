// The members of the symbols dialog's control holder (App.Charting.MainRibbonForm.SpreadView) that its designer code creates and
// its pieces read, and that no file holds (M18): typed by their use in MainRibbonForm.Designer.cs; HasChanges is the unsaved-list
// flag MainRibbonForm.2/.3 set and read. The ten the holder's own file declares (ctlSpreadViewTechnical.cs: the grid, the pair
// count label, the period, backfill and tool buttons) were named there as MainRibbonForm.cs read them: renamed to the designer's
// names (X26), which MainRibbonForm.cs's reads follow.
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

        // Copies of proxies in ctlSpreadViewTechnical.2.cs (left out: the resource class of another version, whose own ViewControls
        // stands beside this one); the symbols dialog (MainRibbonForm.2) and AssetGridPanel name them here. Drop the copies when that
        // file comes in.
        internal static System.IO.DirectoryInfo EnsureDirectory<T0>(T0 path, char key1, int key2) where T0 : class
        {
            return System.IO.Directory.CreateDirectory(path as string);
        }

        internal static void ApplyGroupFilterVisibility<T0>(T0 row, ImageVisibility visibility, short key1, int key2) where T0 : GridGroupByRow
        {
            row.FilterImageVisibility = visibility;
        }
    }
}
