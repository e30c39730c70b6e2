namespace beeBook.Resources
{
    internal sealed partial class beeBook
    {
        internal sealed partial class ControlAccessors
        {
            [System.Security.SecuritySafeCritical]
            internal static double ConvertValueToDouble<T0>(T0 value, int keyA, short keyB)
            {
                return calneVo.Extensions.ConvertToDouble((object)value);
            }

            [System.Security.SecuritySafeCritical]
            internal static DevComponents.DotNetBar.SuperGrid.GridColumnCollection GetColumns<T0>(T0 panel, char keyA, char keyB) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
            {
                return panel.Columns;
            }

            [System.Security.SecuritySafeCritical]
            internal static DevComponents.DotNetBar.SuperGrid.GridFooter GetFooter<T0>(T0 panel, char keyA, int keyB) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
            {
                return panel.Footer;
            }

            [System.Security.SecuritySafeCritical]
            internal static void SetShortcut<T0>(T0 settings, DevComponents.DotNetBar.eShortcut shortcut, int keyA, short keyB) where T0 : DevComponents.Editors.InputButtonSettings
            {
                settings.Shortcut = shortcut;
            }

            [System.Security.SecuritySafeCritical]
            internal static System.Delegate CombineDelegates<T0, T1>(T1 first, T0 second, int keyA, char keyB) where T0 : System.Delegate where T1 : System.Delegate
            {
                return System.Delegate.Combine(first, second);
            }

            [System.Security.SecuritySafeCritical]
            internal static void EndComboBoxUpdate<T0>(T0 comboBox, short keyA, int keyB) where T0 : System.Windows.Forms.ComboBox
            {
                comboBox.EndUpdate();
            }

            [System.Security.SecuritySafeCritical]
            internal static void SetOrdersBackgroundColor<T0>(T0 cell, System.Drawing.Color color, int keyA, int keyB) where T0 : beeUI.PriceGridCell
            {
                cell.OrdersBackgroundColor = color;
            }

            [System.Security.SecuritySafeCritical]
            internal static DevComponents.DotNetBar.ColorEx GetStyleColor<T0>(T0 style, char keyA, short keyB) where T0 : DevComponents.DotNetBar.ItemStyle
            {
                object color = null;
                switch ((keyB ^ keyA) - 9)
                {
                    case 0:
                        color = style.ForeColor;
                        break;
                    case 1:
                        color = style.BackColor1;
                        break;
                }
                return (DevComponents.DotNetBar.ColorEx)color;
            }

            [System.Security.SecuritySafeCritical]
            internal static bool IsVisible<T0>(T0 element, short keyA, short keyB) where T0 : DevComponents.DotNetBar.SuperGrid.GridElement
            {
                return element.Visible;
            }

            [System.Security.SecuritySafeCritical]
            internal static Nevron.UI.WinForm.Controls.NProgressBarProperties GetProgressBarProperties<T0>(T0 progressBar, int keyA, int keyB) where T0 : Nevron.UI.WinForm.Controls.NProgressBar
            {
                return progressBar.Properties;
            }

            [System.Security.SecuritySafeCritical]
            internal static int GetRowIndex(ref System.Windows.Forms.TableLayoutPanelCellPosition position, short keyA, int keyB)
            {
                return position.Row;
            }

            [System.Security.SecuritySafeCritical]
            internal static void AddOrderStatusHandler<T0, T1>(T0 events, T1 handler, char keyA, short keyB) where T0 : DataFeed.RealMarketOrderEvents
            {
                events.OnOrderStatusChanged += (DataFeed.RealMarketOrderEvents.OnOrderStatusChangedDelegate)(object)handler;
            }

            [System.Security.SecuritySafeCritical]
            internal static bool PlaceRealMarketOrder<T0>(T0 order, ref System.Collections.Generic.List<string> messages, ref bool placed, short keyA, int keyB) where T0 : DataFeed.ComboRealMarketOrder
            {
                return order.PlaceRealMarket(ref messages, ref placed);
            }

            [System.Security.SecuritySafeCritical]
            internal static string BuildLineText(short keyA, char keyB)
            {
                return System.Environment.NewLine;
            }

            [System.Security.SecuritySafeCritical]
            internal static bool IsChecked<T0>(T0 menuItem, char keyA, int keyB) where T0 : System.Windows.Forms.ToolStripMenuItem
            {
                return menuItem.Checked;
            }

            [System.Security.SecuritySafeCritical]
            internal static void AddItems<T0>(T0 collection, System.Windows.Forms.ToolStripItem[] items, int keyA, short keyB) where T0 : System.Windows.Forms.ToolStripItemCollection
            {
                collection.AddRange(items);
            }

            [System.Security.SecuritySafeCritical]
            internal static void SetItemName<T0, T1>(T0 item, T1 name, short keyA, short keyB) where T0 : System.Windows.Forms.ToolStripItem where T1 : class
            {
                item.Name = (string)(object)name;
            }
        }
    }
}
