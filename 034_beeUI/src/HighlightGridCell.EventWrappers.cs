/*
 * Provides generic static helpers that attach WinForms event handlers, read a tree node's tag and
 * set a grid column's name, converting each generic argument to its concrete delegate or string
 * type by casting through object.
 */
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.SuperGrid;

namespace beeUI
{
    public partial class HighlightGridCell : PriceGridCell
    {
        /// <summary>
        /// The cast throws InvalidCastException unless handler really is a MouseEventHandler; other
        /// delegate types are not converted.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void AddMouseMoveHandler<TControl, THandler>(TControl control, THandler handler, short key, int seed)
            where TControl : Control
            where THandler : System.Delegate
            => control.MouseMove += (MouseEventHandler)(object)handler;

        /// <summary>
        /// Returns the node's Tag as is, which may be null.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static object GetNodeTag<TNode>(TNode node, short key, short seed)
            where TNode : Node
            => node.Tag;

        /// <summary>
        /// A null name sets Name to null; any non-string reference makes the cast throw.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void SetColumnName<TColumn, TName>(TColumn column, TName name, char key, int seed)
            where TColumn : GridColumn
            where TName : class
            => ((GridColumn)column).Name = (string)(object)name;

        /// <summary>
        /// Handler must be a WebBrowserDocumentCompletedEventHandler, or the cast throws.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void AddDocumentCompletedHandler<THandler, TBrowser>(TBrowser browser, THandler handler, int key, short seed)
            where THandler : System.Delegate
            where TBrowser : WebBrowser
            => browser.DocumentCompleted += (WebBrowserDocumentCompletedEventHandler)(object)handler;
    }
}
