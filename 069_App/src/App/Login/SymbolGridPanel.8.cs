/*
 * Static forwarding helpers for the SymbolGridPanel control, each reading or writing one property
 * or calling one method on its first argument and returning any result. The generic type
 * parameters are constrained to socket, data-feed bar, WinForms, DotNetBar and reflection types,
 * so each call resolves to that type's own member. No state is shared between the helpers and they
 * can be called in any order.
 */
using System.Windows.Forms;

namespace App.Login
{
    internal sealed partial class SymbolGridPanel : UserControl
    {
        /// <summary>
        /// Socket.Connected reports the state as of the most recent send or receive, so a dropped
        /// peer can still read true here until a later I/O call fails.
        /// </summary>
        [System.Security.SecuritySafeCritical] internal static bool CheckSocketConnected<T0>(T0 socket, short tokenA, char tokenB) where T0 : System.Net.Sockets.Socket
        {
            return socket.Connected;
        }
        [System.Security.SecuritySafeCritical] internal static void SetBarClose<T0>(T0 bar, double close, char tokenA, short tokenB) where T0 : DataFeed.BarInterface
        {
            bar.Close = close;
        }
        /// <summary>
        /// Passes straight to Math.Min, so GetMinimum(3, 7, …) returns 3, and equal inputs return
        /// that same value.
        /// </summary>
        [System.Security.SecuritySafeCritical] internal static int GetMinimum(int first, int second, int tokenA, short tokenB)
        {
            return System.Math.Min(first, second);
        }
        /// <summary>
        /// The answer comes entirely from SymbolManagerConnector.UnderlyingGrid.HasOptions on the
        /// given row.
        /// </summary>
        [System.Security.SecuritySafeCritical] internal static bool HasRowOptions<T0>(T0 row, char tokenA, int tokenB) where T0 : SymbolManagerConnector.GridRowExt
        {
            return SymbolManagerConnector.UnderlyingGrid.HasOptions(row);
        }
        /// <summary>
        /// Returns the index that TableLayoutColumnStyleCollection.Add assigns, so a first style
        /// added to an empty collection yields 0.
        /// </summary>
        [System.Security.SecuritySafeCritical] internal static int AddColumnStyle<T0, T1>(T1 styles, T0 style, short tokenA, short tokenB) where T0 : System.Windows.Forms.ColumnStyle where T1 : System.Windows.Forms.TableLayoutColumnStyleCollection
        {
            return styles.Add(style);
        }
        [System.Security.SecuritySafeCritical] internal static string GetControlText<T0>(T0 control, char tokenA, int tokenB) where T0 : System.Windows.Forms.Control
        {
            return control.Text;
        }
        /// <summary>
        /// For ListBox and ComboBox, SelectedIndex is -1 when nothing is selected, so callers must
        /// check for it before indexing.
        /// </summary>
        [System.Security.SecuritySafeCritical] internal static int GetSelectedIndex<T0>(T0 list, char tokenA, int tokenB) where T0 : System.Windows.Forms.ListControl
        {
            return list.SelectedIndex;
        }
        [System.Security.SecuritySafeCritical] internal static void SetHotTrackingStyle<T0>(T0 button, DevComponents.DotNetBar.eHotTrackingStyle style, int tokenA, char tokenB) where T0 : DevComponents.DotNetBar.ButtonX
        {
            button.HotTrackingStyle = style;
        }
        [System.Security.SecuritySafeCritical] internal static void SetExpanded<T0>(T0 panel, bool expanded, int tokenA, int tokenB) where T0 : DevComponents.DotNetBar.ExpandablePanel
        {
            panel.Expanded = expanded;
        }
        [System.Security.SecuritySafeCritical] internal static void SetExpandOnTitleClick<T0>(T0 panel, bool expandOnTitleClick, short tokenA, char tokenB) where T0 : DevComponents.DotNetBar.ExpandablePanel
        {
            panel.ExpandOnTitleClick = expandOnTitleClick;
        }
        [System.Security.SecuritySafeCritical] internal static DevComponents.DotNetBar.SuperTabControlPanel GetSelectedPanel<T0>(T0 tabControl, char tokenA, char tokenB) where T0 : DevComponents.DotNetBar.SuperTabControl
        {
            return tabControl.SelectedPanel;
        }
        [System.Security.SecuritySafeCritical] internal static string GetMemberName<T0>(T0 member, char tokenA, int tokenB) where T0 : System.Reflection.MemberInfo
        {
            return member.Name;
        }
        /// <summary>
        /// The target is passed as object to PropertyInfo.GetValue, which ignores it for a static
        /// property and needs a matching instance otherwise.
        /// </summary>
        [System.Security.SecuritySafeCritical] internal static object GetPropertyValue<T0, T1>(T1 property, T0 target, int tokenA, char tokenB) where T1 : System.Reflection.PropertyInfo
        {
            return property.GetValue(target);
        }
        /// <summary>
        /// Assigns only the bottom edge of the pattern, leaving the other edges as they were.
        /// </summary>
        [System.Security.SecuritySafeCritical] internal static void SetBottomBorder<T0>(T0 border, DevComponents.DotNetBar.SuperGrid.Style.LinePattern pattern, int tokenA, char tokenB) where T0 : DevComponents.DotNetBar.SuperGrid.Style.BorderPattern
        {
            border.Bottom = pattern;
        }
        /// <summary>
        /// Sets the expand button style for the whole SuperGridControl, not for a single row.
        /// </summary>
        [System.Security.SecuritySafeCritical] internal static void SetExpandButtonType<T0>(T0 grid, DevComponents.DotNetBar.SuperGrid.ExpandButtonType buttonType, short tokenA, int tokenB) where T0 : DevComponents.DotNetBar.SuperGrid.SuperGridControl
        {
            grid.ExpandButtonType = buttonType;
        }
    }
}
