namespace beeBook.Resources {
    using global::System;
    
    
    internal sealed partial class beeBook {

        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static global::DevComponents.DotNetBar.ElementStyle GetBackgroundStyle<T0>(T0 e, int m, char v) where T0 : global::DevComponents.DotNetBar.BaseItemControl {
            return e.BackgroundStyle;
        }
        
        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static void ApplyLicenseKey<T0, T1>(T1 e, T0 m, int v, char @as) where T0 : class where T1 : global::DevComponents.DotNetBar.SuperGrid.SuperGridControl {
            e.LicenseKey = (string)(object)m;
        }
        
        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static void ConfigureColumnEditing<T0>(T0 e, bool m, int v, short @as) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridColumn {
            switch (@as ^ v) {
                case 0:
                    e.AllowEdit = m;
                    break;
                case 1:
                    e.ReadOnly = m;
                    break;
            }
        }
        
        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static void SetInputAlignment<T0>(T0 e, global::DevComponents.Editors.eHorizontalAlignment m, int v, short @as) where T0 : global::DevComponents.Editors.VisualControlBase {
            e.InputHorizontalAlignment = m;
        }
        
        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static global::System.Guid GetOrderId<T0>(T0 e, char m, short v) where T0 : global::DataFeed.RealMarketOrder {
            return e.ID;
        }

        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static string ColorToHtml(global::System.Drawing.Color e, short m, short v) {
            return global::System.Drawing.ColorTranslator.ToHtml(e);
        }

        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static void UnsubscribeMarketDepth<T0, T1>(T1 e, T0 m, char v, char @as) where T0 : class where T1 : global::DataFeed.IChartSource {
            e.OnUpdateMarketDepth -= (global::DataFeed.UpdateMarketDepthHandler)(object)m;
        }

        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static void SetControlBounds<T0>(T0 e, int m, char v, int @as) where T0 : global::System.Windows.Forms.Control {
            switch ((@as ^ v) - 32) {
                case 0:
                    e.Height = m;
                    break;
                case 1:
                    e.Left = m;
                    break;
                case 2:
                    e.Top = m;
                    break;
                case 3:
                    e.Width = m;
                    break;
            }
        }

        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static void SetRowHeight<T0>(T0 e, float m, int v, char @as) where T0 : global::System.Windows.Forms.RowStyle {
            e.Height = m;
        }

        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static global::System.Guid GetChartSourceId<T0>(T0 e, short m, char v) where T0 : global::DataFeed.IChartSource {
            return e.GetID();
        }

        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static int GetHeaderRowHeight<T0>(T0 e, int m, char v) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridColumnHeader {
            return e.RowHeight;
        }

        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static int GetDecimalPlaces<T0>(T0 e, short m, char v) where T0 : global::DataFeed.IChartSource {
            return e.GetDecimalDigits();
        }

        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static void SetPriceFormat<T0, T1>(T1 e, T0 m, int v, char @as) where T0 : class where T1 : global::beeUI.PriceGridCell {
            e.PriceFormatString = (string)(object)m;
        }

        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static global::DevComponents.DotNetBar.SuperGrid.GridCell GetCellForColumn<T0, T1>(T0 e, T1 m, int v, char @as) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridCellCollection where T1 : global::DevComponents.DotNetBar.SuperGrid.GridColumn {
            global::DevComponents.DotNetBar.SuperGrid.GridElement cell = e[(global::DevComponents.DotNetBar.SuperGrid.GridColumn)m];
            return cell as global::DevComponents.DotNetBar.SuperGrid.GridCell;
        }

        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static long GetTicks(ref global::System.DateTime e, char m, char v) {
            return e.Ticks;
        }

        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static global::System.Collections.IEnumerator GetCollectionEnumerator<T0>(T0 e, char m, short v) where T0 : global::System.Collections.CollectionBase {
            return e.GetEnumerator();
        }

        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static void SetButtonTextColor<T0>(T0 e, global::System.Drawing.Color m, char v, int @as) where T0 : global::DevComponents.DotNetBar.ButtonX {
            e.TextColor = m;
        }
    }
}
