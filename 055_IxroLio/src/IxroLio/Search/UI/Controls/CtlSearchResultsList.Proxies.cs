/*
 * Static helpers that each do one property read or write on a chart area, dock manager, ribbon
 * localization or the user-folder class; their key arguments are ignored except in SetRibbonText,
 * where they pick the property.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using DevComponents.DotNetBar;


namespace IxroLio.Search.UI.Controls
{
    public partial class CtlSearchResultsList : UserControl
    {
        internal static void SetChartAreaColor<T0>(T0 area, Color color, int key1, short key2) where T0 : ChartArea
        {
            area.BackColor = color;
        }

        internal static string ResolveAppDataFolder(short key1, int key2)
        {
            return UserFolders.AppData;
        }

        internal static DockContainerItem GetActiveDockContainer<T0>(T0 manager, short key1, int key2) where T0 : DotNetBarManager
        {
            // The as cast yields null when the active item is not a DockContainerItem.
            return manager.ActiveDockContainerItem as DockContainerItem;
        }

        internal static void SetRibbonText<T0, T1>(T0 localization, T1 text, char key1, int key2) where T0 : RibbonLocalization where T1 : class
        {
            // key1 XOR key2 equal to 26 sets MinimizeRibbonText and 27 sets QatAddItemText; any
            // other result changes nothing, and text that is not a string is stored as null.
            switch ((key1 ^ key2) - 26)
            {
                case 0:
                    localization.MinimizeRibbonText = text as string;
                    break;
                case 1:
                    localization.QatAddItemText = text as string;
                    break;
            }
        }
    }
}
