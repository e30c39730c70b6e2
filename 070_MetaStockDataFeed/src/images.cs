// Proxy wrappers and the text holder that the files call on MetaStockDataFeed.images; the class is not in the tree.
using System.Windows.Forms;
using DevComponents.AdvTree;

namespace MetaStockDataFeed
{
    internal static class images
    {
        internal sealed class TextHolder
        {
            internal string Value;
        }

        internal static void AddToPortfolioGroup(torraNix.PortfolioGroup group, string path, bool isExisting, bool includeSubDirectories, int key1, int key2)
        {
            group.add(path, isExisting, includeSubDirectories);
        }

        internal static zalneBex.Logger GetLogger(int key1, char key2)
        {
            return zalneBex.Logger.Main;
        }

        internal static bool ValidateLogin(global::DataFeed.LoginControl ctl, char key1, int key2)
        {
            return ctl.ValidateLoginParameters();
        }

        internal static string GetTextBoxText<T0>(T0 box, int key1, int key2) where T0 : TextBox
        {
            return box.Text;
        }

        internal static void SetNodeVisible<T0>(T0 node, bool visible, char key1, char key2) where T0 : Node
        {
            node.Visible = visible;
        }

        internal static void SetCellAt<T0, T1>(T1 cells, int index, T0 cell, int key1, int key2) where T0 : Cell where T1 : CellCollection
        {
            cells[index] = cell;
        }
    }

    internal static class PropertyGridForm
    {
        internal static void ConfigureDoubleInput(beeUI.beeDoubleInput input, bool value, int key1, int key2)
        {
            input.ShowUpDown = value;
        }

        internal static string ConvertPathPart<T0>(T0 text, char key1, char key2) where T0 : class
        {
            return (text as string).ToUpper();
        }

        internal static void EnsureNodeVisible<T0>(T0 node, char key1, int key2) where T0 : Node
        {
            node.EnsureVisible();
        }
    }

    public partial class griglia
    {
        internal static bool IsMetafileUpToDate(torraNix.Metafile meta, char key1, int key2)
        {
            return meta.IsUpToDate;
        }
    }

    public partial class MetastockDataPreview
    {
        internal static NodeCollection GetNodeCollection<T0>(T0 tree, int key1, int key2) where T0 : AdvTree
        {
            return tree.Nodes;
        }

        internal static object GetNodeTag<T0>(T0 node, int key1, int key2) where T0 : Node
        {
            return node.Tag;
        }

        internal static bool GetSupportsMultiple(global::DataFeed.SymbolSelectionWindow window, int key1, int key2)
        {
            return window.SupportMultiple;
        }

        internal static void SetPanelCanvasColor(DevComponents.DotNetBar.Controls.GroupPanel panel, System.Drawing.Color color, int key1, char key2)
        {
            panel.CanvasColor = color;
        }

        public partial class TagPerPoints
        {
            internal static Form ShowTaskErrorDialog<T0, T1, T2>(T1 caption, T2 text, bool flag, T0 owner, char key1, int key2) where T0 : class, IWin32Window where T1 : class where T2 : class
            {
                return beeUI.beeDialogs.ShowTaskError(caption as string, text as string, flag, owner);
            }

            internal static string GetPortfolioPath<T0>(T0 portfolio, int key1, char key2) where T0 : torraNix.Portfolio
            {
                return portfolio.Path;
            }
        }
    }
}
