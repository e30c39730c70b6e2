using System.Drawing;

namespace beeUI
{
    // The cells' back colour it sets; the value is held.
    public partial class beeTableLayoutPanel
    {
        public Color CellBackColor { get; set; }
    }
}
