// Stand-in for the Nevron UI kit: the tree node's image and the tree view's adorner visibility, indent and image size
// (the backtest report window, 003, sets them on its report trees).
using System.Drawing;
using Nevron.GraphicsCore;

namespace Nevron.UI.WinForm.Controls
{
    public partial class NTreeNode
    {
        public Image Image { get; set; }
    }

    public partial class NTreeViewEx
    {
        public TreeViewAdornerVisibility AdornerVisibility { get; set; }

        public int Indent { get; set; } = 16;

        public NSize ImageSize { get; set; }
    }
}
