// Stand-in for DevComponents DotNetBar (see DotNetBar.cs): members 055's master strategy editor uses: the tab
// control's double click on its tab strip (in the control's coordinates, as GetTabFromPoint takes them) and a tab's
// rectangle on the strip (empty while the tab is on no strip).
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public partial class SuperTabControl
    {
        MouseEventHandler tabStripMouseDoubleClick;

        public event MouseEventHandler TabStripMouseDoubleClick
        {
            add
            {
                if (tabStripMouseDoubleClick == null)
                    strip.MouseDoubleClick += OnStripMouseDoubleClick;
                tabStripMouseDoubleClick += value;
            }
            remove
            {
                tabStripMouseDoubleClick -= value;
                if (tabStripMouseDoubleClick == null)
                    strip.MouseDoubleClick -= OnStripMouseDoubleClick;
            }
        }

        void OnStripMouseDoubleClick(object sender, MouseEventArgs e) =>
            tabStripMouseDoubleClick?.Invoke(this, new MouseEventArgs(e.Button, e.Clicks, e.X + strip.Left, e.Y + strip.Top, e.Delta));

        internal Rectangle GetTabBounds(SuperTabItem tab)
        {
            foreach (ToolStripItem item in strip.Items)
                if (item.Tag == tab)
                    return new Rectangle(item.Bounds.X + strip.Left, item.Bounds.Y + strip.Top, item.Bounds.Width, item.Bounds.Height);
            return Rectangle.Empty;
        }
    }

    public partial class SuperTabItem
    {
        public Rectangle DisplayRectangle => (ContainerControl as SuperTabControl)?.GetTabBounds(this) ?? Rectangle.Empty;
    }
}
