using System.Drawing;

namespace beeUI
{
    // Written for 053's PortfolioSettingsPanel designer (H053an): the cells' back colour it sets; the value is held.
    public partial class beeTableLayoutPanel
    {
        public Color CellBackColor { get; set; }
    }
}
