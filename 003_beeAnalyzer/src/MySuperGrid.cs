/*
 * Subclasses the SuperGrid control so each instance enables double buffering and gives both scroll
 * bars the application scroll appearance when constructed.
 */
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.DotNetBar.SuperGrid;

namespace beeAnalyzer
{
    public partial class MySuperGrid : SuperGridControl
    {
        public MySuperGrid() : base()
        {
            // Paints through an off-screen buffer, which usually reduces flicker while the grid
            // redraws.
            this.DoubleBuffered = true;
            // Horizontal and vertical bars are set alike so both share one look.
            this.HScrollBar.Appearance = DevComponents.DotNetBar.eScrollBarAppearance.ApplicationScroll;
            this.VScrollBar.Appearance = DevComponents.DotNetBar.eScrollBarAppearance.ApplicationScroll;
        }

    }

}
