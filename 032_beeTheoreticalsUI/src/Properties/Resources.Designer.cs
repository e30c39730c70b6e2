#pragma warning disable 1591

namespace beeTheoreticalsUI.Properties {
    internal sealed partial class Resources {
        [global::System.Security.SecuritySafeCritical]
        internal static global::System.Windows.Forms.DataVisualization.Charting.SeriesCollection GetSeries<T0>(T0 chart, char key1, char key2) where T0 : global::System.Windows.Forms.DataVisualization.Charting.Chart {
            switch ((key2 ^ key1) - 41) {
            case 0: return chart.Series;
            default: return null;
            }
        }
        [global::System.Security.SecuritySafeCritical]
        internal static void SetRowHeight<T0>(T0 header, global::System.Int32 value, global::System.Int32 key1, global::System.Int16 key2) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridColumnHeader {
            switch ((key2 ^ key1) - 84) {
            case 0: header.RowHeight = value; break;
            }
        }
        [global::System.Security.SecuritySafeCritical]
        internal static global::DevComponents.DotNetBar.SuperGrid.GridColumnCollection GetColumns<T0>(T0 panel, char key1, int key2) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridPanel {
            switch ((key2 ^ key1) - 52) {
            case 0: return panel.Columns;
            default: return null;
            }
        }
        [global::System.Security.SecuritySafeCritical]
        internal static void SetColumnFlag<T0>(T0 column, global::System.Boolean value, global::System.Int16 key1, global::System.Int16 key2) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridColumn {
            switch ((key2 ^ key1) - 98) {
            case 0: column.AllowEdit = value; break;
            case 1: column.EnableHeaderMarkup = value; break;
            case 2: column.ReadOnly = value; break;
            }
        }
        [global::System.Security.SecuritySafeCritical]
        internal static global::DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyles GetColumnCellStyles<T0>(T0 column, global::System.Int32 key1, global::System.Char key2) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridColumn {
            switch ((key1 ^ key2) - 108) {
            case 0: return column.CellStyles;
            default: return null;
            }
        }
        [global::System.Security.SecuritySafeCritical]
        internal static global::DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyles GetDefaultCellStyles<T0>(T0 styles, global::System.Int32 key1, global::System.Char key2) where T0 : global::DevComponents.DotNetBar.SuperGrid.Style.DefaultVisualStyles {
            var result = default(global::DevComponents.DotNetBar.SuperGrid.Style.VisualStyles<global::DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle>);
            switch ((key1 ^ key2) - 33) {
            case 0: result = styles.CellStyles; break;
            default: result = null; break;
            }
            return (object)result as global::DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyles;
        }
        [global::System.Security.SecuritySafeCritical]
        internal static void SetBackgroundColor<T0>(T0 background, global::System.Drawing.Color value, global::System.Int16 key1, global::System.Char key2) where T0 : global::DevComponents.DotNetBar.SuperGrid.Style.Background {
            switch ((key1 ^ key2) - 123) {
            case 0: background.Color1 = value; break;
            case 1: background.Color2 = value; break;
            }
        }
        [global::System.Security.SecuritySafeCritical]
        internal static global::System.Drawing.Color GetTextColor<T0>(T0 style, global::System.Int32 key1, global::System.Char key2) where T0 : global::DevComponents.DotNetBar.SuperGrid.Style.VisualStyle {
            switch ((key1 ^ key2) - 122) {
            case 0: return style.TextColor;
            default: return default(global::System.Drawing.Color);
            }
        }
        [global::System.Security.SecuritySafeCritical]
        internal static global::System.Boolean PostMessage(global::System.Runtime.InteropServices.HandleRef handle, global::System.UInt32 message, global::System.IntPtr wParam, global::System.IntPtr lParam, global::System.Char key1, global::System.Char key2) {
            switch ((key1 ^ key2) - 107) {
            case 0: return global::beeUI.UIExtensions.PostMessage(handle, message, wParam, lParam);
            default: return true;
            }
        }
        [global::System.Security.SecuritySafeCritical]
        internal static global::System.Double Power(global::System.Double value, global::System.Double exponent, global::System.Int16 key1, global::System.Int32 key2) {
            switch ((key1 ^ key2) - 115) {
            case 0: return global::System.Math.Pow(value, exponent);
            default: return 0.8017490780107206;
            }
        }
        [global::System.Security.SecuritySafeCritical]
        internal static global::System.Windows.Forms.DataVisualization.Charting.ElementPosition GetAreaPosition<T0>(T0 area, global::System.Int16 key1, global::System.Char key2) where T0 : global::System.Windows.Forms.DataVisualization.Charting.ChartArea {
            object result;
            switch ((key1 ^ key2) - 69) {
            case 0: result = area.Position; break;
            case 1: result = area.InnerPlotPosition; break;
            default: result = null; break;
            }
            return result as global::System.Windows.Forms.DataVisualization.Charting.ElementPosition;
        }
        [global::System.Security.SecuritySafeCritical]
        internal static global::System.Windows.Forms.DataVisualization.Charting.AxisScaleView GetScaleView<T0>(T0 axis, global::System.Int32 key1, global::System.Int32 key2) where T0 : global::System.Windows.Forms.DataVisualization.Charting.Axis {
            switch ((key1 ^ key2) - 97) {
            case 0: return axis.ScaleView;
            default: return null;
            }
        }
        [global::System.Security.SecuritySafeCritical]
        internal static global::System.Reflection.Assembly GetAssembly<T0>(T0 type, global::System.Int16 key1, global::System.Int16 key2) where T0 : global::System.Type {
            switch ((key2 ^ key1) - 58) {
            case 0: return type.Assembly;
            default: return null;
            }
        }
        [global::System.Security.SecuritySafeCritical]
        internal static global::System.Windows.Forms.TableLayoutColumnStyleCollection GetColumnStyles<T0>(T0 panel, global::System.Int32 key1, global::System.Char key2) where T0 : global::System.Windows.Forms.TableLayoutPanel {
            global::System.Windows.Forms.TableLayoutStyleCollection result;
            switch ((key2 ^ key1) - 115) {
            case 0: result = panel.ColumnStyles; break;
            default: result = null; break;
            }
            return (object)result as global::System.Windows.Forms.TableLayoutColumnStyleCollection;
        }
        [global::System.Security.SecuritySafeCritical]
        internal static global::System.Drawing.Image LoadImage<T0>(T0 fileName, global::System.Boolean useEmbeddedColorManagement, global::System.Int16 key1, global::System.Int32 key2) where T0 : class {
            object result;
            switch ((key2 ^ key1) - 102) {
            case 0: result = global::System.Drawing.Image.FromFile((global::System.String)(object)fileName, useEmbeddedColorManagement); break;
            default: result = null; break;
            }
            return result as global::System.Drawing.Image;
        }
    }
}

#pragma warning restore 1591
