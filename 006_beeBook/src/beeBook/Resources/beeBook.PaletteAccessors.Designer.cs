namespace beeBook.Resources {
    using System;

    internal sealed partial class beeBook {
        internal sealed partial class ControlAccessors {
            [System.Security.SecuritySafeCritical]
            internal static global::DevComponents.DotNetBar.SuperTabControlBox GetControlBox<T0>(T0 tabControl, char key1, short key2) where T0 : global::DevComponents.DotNetBar.SuperTabControl
            {
                return tabControl.ControlBox;
            }
            [System.Security.SecuritySafeCritical]
            internal static void SetTabLayoutType<T0>(T0 tabControl, global::DevComponents.DotNetBar.eSuperTabLayoutType layoutType, int key1, short key2) where T0 : global::DevComponents.DotNetBar.SuperTabControl
            {
                tabControl.TabLayoutType = layoutType;
            }
            [System.Security.SecuritySafeCritical]
            internal static void SetTabItem<T0, T1>(T0 panel, T1 tabItem, int key1, char key2) where T0 : global::DevComponents.DotNetBar.SuperTabControlPanel where T1 : global::DevComponents.DotNetBar.SuperTabItem
            {
                panel.TabItem = tabItem;
            }
            [System.Security.SecuritySafeCritical]
            internal static void SetGlobalItem<T0>(T0 item, bool globalItem, char key1, int key2) where T0 : global::DevComponents.DotNetBar.BaseItem
            {
                item.GlobalItem = globalItem;
            }
            [System.Security.SecuritySafeCritical]
            internal static void SetDrawZeroLine<T0>(T0 chartStyle, bool drawZeroLine, short key1, short key2) where T0 : global::DevComponents.DotNetBar.MicroCharts.LineMicroChartStyle
            {
                chartStyle.DrawZeroLine = drawZeroLine;
            }
            [System.Security.SecuritySafeCritical]
            internal static void SetCanvasColor<T0>(T0 panel, global::System.Drawing.Color color, int key1, char key2) where T0 : global::DevComponents.DotNetBar.PanelEx
            {
                panel.CanvasColor = color;
            }
            [System.Security.SecuritySafeCritical]
            internal static void SetColorSchemePart<T0>(T0 colorEx, global::DevComponents.DotNetBar.eColorSchemePart schemePart, int key1, char key2) where T0 : global::DevComponents.DotNetBar.ColorEx
            {
                colorEx.ColorSchemePart = schemePart;
            }
            [System.Security.SecuritySafeCritical]
            internal static void SetBlendStyle<T0>(T0 palette, global::Nevron.UI.BlendStyle blendStyle, char key1, short key2) where T0 : global::Nevron.UI.WinForm.Controls.NPalette
            {
                palette.BlendStyle = blendStyle;
            }
            [System.Security.SecuritySafeCritical]
            internal static void SetPaletteColor<T0>(T0 palette, global::System.Drawing.Color color, short key1, int key2) where T0 : global::Nevron.UI.WinForm.Controls.NPalette
            {
                switch ((key1 ^ key2) - 98)
                {
                    case 0:
                        palette.Control = color;
                        break;
                    case 1:
                        palette.ControlBorder = color;
                        break;
                    case 2:
                        palette.PressedDark = color;
                        break;
                }
            }
            [System.Security.SecuritySafeCritical]
            internal static void SetControlTextColor<T0>(T0 palette, global::System.Drawing.Color color, int key1, char key2) where T0 : global::Nevron.UI.WinForm.Controls.NPalette
            {
                palette.ControlText = color;
            }
            [System.Security.SecuritySafeCritical]
            internal static global::DataFeed.Tick GetCurrentTick<T0>(T0 selection, short key1, short key2) where T0 : global::DataFeed.SymbolSelection
            {
                return (global::DataFeed.Tick)global::DataFeed.TickCache.GetCurrentSnapshot(selection);
            }
            [System.Security.SecuritySafeCritical]
            internal static global::System.Type GetObjectType<T0>(T0 value, char key1, int key2)
            {
                return ((object)value).GetType();
            }
            [System.Security.SecuritySafeCritical]
            internal static string GetFullName<T0>(T0 type, int key1, int key2) where T0 : global::System.Type
            {
                return type.FullName;
            }
            [System.Security.SecuritySafeCritical]
            internal static int GetLevels<T0>(T0 book, short key1, short key2) where T0 : global::DataFeed.CtlBaseBook
            {
                return book.Levels;
            }
            [System.Security.SecuritySafeCritical]
            internal static void ClearTick<T0>(T0 tick, bool flag, char key1, short key2) where T0 : global::DataFeed.Tick
            {
                tick.Clear(flag);
            }
            [System.Security.SecuritySafeCritical]
            internal static void SetSelectedItem<T0, T1>(T0 comboBox, T1 item, char key1, short key2) where T0 : global::System.Windows.Forms.ComboBox
            {
                comboBox.SelectedItem = (object)item;
            }
            [System.Security.SecuritySafeCritical]
            internal static void LogInfo<T0, T1>(T0 logger, T1 message, short key1, char key2) where T0 : global::zalneBex.Logger
            {
                logger.Info((object)message);
            }
            [System.Security.SecuritySafeCritical]
            internal static global::DataFeed.OrderRequest GetOrderRequest<T0>(T0 order, char key1, char key2) where T0 : global::DataFeed.SingleRealMarketOrder
            {
                return order.Request as global::DataFeed.OrderRequest;
            }
        }
    }
}
