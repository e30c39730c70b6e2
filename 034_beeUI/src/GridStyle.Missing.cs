using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;

namespace beeUI
{
    // Members 060's properties strip (CtlStrategyPropertiesHorizontal) calls and no file of the tree holds,
    // modelled on their siblings here.
    public static partial class GridStyle
    {
        /// <summary>Gives the panel the default panel style (SetGridPanelStyle).</summary>
        public static void SetDefault(GridPanel panel, Font defaultFont)
        {
            SetGridPanelStyle(panel, defaultFont);
        }

        /// <summary>Adds to the row one plain cell for each of the panel's columns it has no cell for yet.</summary>
        public static void CreateCells(GridRow row, GridPanel panel)
        {
            for (int i = row.Cells.Count; i < panel.Columns.Count; i++)
                row.Cells.Add(new GridCell());
        }
    }

    public partial class HighlightGridCell
    {
        /// <summary>Whether the cell shows its highlight; the properties strip clears it on its highlight row.</summary>
        public bool Highlight { get; set; }
    }

    public static partial class beeDialogs
    {
        /// <summary>Returns the file name to write, chosen under basePath\folder with fileName proposed, or "" when the user cancels.</summary>
        public static string SelectSaveFile(string basePath, string folder, string fileName)
        {
            using (var dlg = new SaveFileDialog { InitialDirectory = Path.Combine(basePath, folder), FileName = fileName, OverwritePrompt = true })
                return dlg.ShowDialog() == DialogResult.OK ? dlg.FileName : "";
        }

        /// <summary>Returns the chosen existing file under basePath\folder, with fileName proposed, or "" when the user cancels.</summary>
        public static string SelectOpenFile(string basePath, string folder, string fileName)
        {
            using (var dlg = new OpenFileDialog { InitialDirectory = Path.Combine(basePath, folder), FileName = fileName, CheckFileExists = true })
                return dlg.ShowDialog() == DialogResult.OK ? dlg.FileName : "";
        }
    }
}
