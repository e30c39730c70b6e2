// Stand-in for DotNetBar: the bar's DockTabClosed event and its rendering interface (the backtest report window, 003,
// unhooks a handler from the event and takes a bar as IRenderingSupport), and the ribbon's first-visible-tab
// selection (the window selects its first tab).
using System.Linq;

namespace DevComponents.DotNetBar
{
    public interface IRenderingSupport { }

    public partial class Bar : IRenderingSupport
    {
        public event DockTabClosingEventHandler DockTabClosed;
    }

    public partial class RibbonControl
    {
        public bool SelectFirstVisibleRibbonTab()
        {
            RibbonTabItem first = Items.OfType<RibbonTabItem>().FirstOrDefault(t => t.Visible);
            if (first == null)
            {
                return false;
            }
            SelectedRibbonTabItem = first;
            return true;
        }
    }
}
