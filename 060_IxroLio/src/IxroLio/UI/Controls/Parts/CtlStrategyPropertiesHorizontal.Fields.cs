using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace IxroLio.UI.Controls.Parts
{
    // The controls ctlStrategyPropertiesHorizontal.cs's designer creates that no file declares, and the grid's
    // begin-edit handler it wires, whose body is in no file (it does the least its caller needs), and two switches
    // 050 sets.
    public sealed partial class CtlStrategyPropertiesHorizontal
    {
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem midPriceToolStripMenuItem;
        private ToolStripMenuItem closePriceToolStripMenuItem;
        private ToolStripMenuItem theoreticalPriceToolStripMenuItem;
        private ToolStripMenuItem addRealizedToEquityToolStripMenuItem;
        private ColorDialog colorDialog;
        private PanelEx panelEx1;

        private void superGridControl1_BeginEdit(object sender, GridEditEventArgs e)
        {
        }

        // Display switches 050's hedging settings subview sets on its strip; no version of this class reads them.
        public bool ShowAggregatedIV { get; set; }

        public bool ShowActualPWW { get; set; }
    }
}
