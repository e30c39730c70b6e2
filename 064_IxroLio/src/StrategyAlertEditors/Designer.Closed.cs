/*
 * Static generic helpers on the panel: one adds a Nevron tree node to a node collection, the other
 * stores any value in a Nevron UI object's Tag property.
 */
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace StrategyAlertEditors
{
    internal sealed partial class StrategyAlertPanel : UserControl
    {
        [System.Security.SecuritySafeCritical]
        internal static int AddTreeNode<T0, T1>(T0 collection, T1 node, char first, char second)
            where T0 : NTreeNodeCollection
            where T1 : NTreeNode
        {
            // Passes back the collection's own Add result unchanged.
            return collection.Add(node);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetNodeTag<T0, T1>(T0 item, T1 tag, char first, char second)
            where T0 : NLightUIObject
        {
            item.Tag = tag;
        }
    }
}
