// Stand-in for Nevron UI: a tree node's Parent (the node whose Nodes hold it; the backtest report window, 003, names
// a report tab after its node's parent).
namespace Nevron.UI.WinForm.Controls
{
    public partial class NTreeNode
    {
        public NTreeNode Parent { get; internal set; }
    }

    public partial class NTreeNodeCollection
    {
        private readonly NTreeNode owner;

        public NTreeNodeCollection() { }

        internal NTreeNodeCollection(NTreeNode owner) { this.owner = owner; }

        protected override void OnInsertComplete(int index, object value)
        {
            if (owner != null && value is NTreeNode node) node.Parent = owner;
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            if (owner != null && value is NTreeNode node && node.Parent == owner) node.Parent = null;
        }
    }
}
