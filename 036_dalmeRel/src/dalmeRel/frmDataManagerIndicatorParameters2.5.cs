/*
 * Holds the per-instance state of a Metro-styled form: a lookup string, color picker buttons, the
 * chosen color and a settings tab.
 */
using DataFeed;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using PrinoTec.EasyScript;
using lorreRia;
using jallaLix;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace dalmeRel
{
    public partial class frmDataManagerIndicatorParameters2 : MetroForm
    {
	    private string lookupChars;
        /// <summary>
        /// Stays null until an array is assigned.
        /// </summary>
        private ColorPickerButton[] colorButtons;
	    /// <summary>
	    /// Until assigned this holds default(Color), the same value as Color.Empty.
	    /// </summary>
	    private Color selectedColor;
	    private SuperTabItem settingsTab;
    }
}
