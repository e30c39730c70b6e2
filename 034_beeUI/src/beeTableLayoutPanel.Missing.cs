using System.Windows.Forms;

namespace beeUI
{
    public partial class beeTableLayoutPanel
    {
        /// <summary>
        /// Mono's TableLayoutPanel reads a control's position from its last layout and fails before the first one
        /// (009's strategy panel reads it in its constructor, with layout suspended): a control placed in a cell is there.
        /// </summary>
        public new TableLayoutPanelCellPosition GetPositionFromControl(Control control)
        {
            TableLayoutPanelCellPosition cell = GetCellPosition(control);
            if (cell.Column >= 0 && cell.Row >= 0)
                return cell;
            return base.GetPositionFromControl(control);
        }
    }
}
