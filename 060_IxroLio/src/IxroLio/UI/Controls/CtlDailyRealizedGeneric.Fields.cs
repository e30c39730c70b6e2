/*
 * Holds this partial control's two private fields, a DailyRealizedDetailCells instance and a
 * DotNetBar PanelEx.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace IxroLio.UI.Controls
{
    public sealed partial class CtlDailyRealizedGeneric : UserControl
    {
        private DailyRealizedDetailCells detailCells;
        private PanelEx panel;
    }
}
