namespace beeBook.Resources {
    using System;
    
    
    internal sealed partial class beeBook_it {
        
        [global::System.Security.SecuritySafeCritical]
        internal static object GetCellValue<T0>(T0 cell, int check1, char check2) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridCell {
            return cell.Value;
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static void SetLicenseKey<T0, T1>(T1 grid, T0 licenseKey, int check1, char check2) where T0 : class where T1 : global::DevComponents.DotNetBar.SuperGrid.SuperGridControl {
            grid.LicenseKey = (string)(object)licenseKey;
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static void SetColumnAutoSizeMode<T0>(T0 panel, global::DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode mode, int check1, int check2) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridPanel {
            panel.ColumnAutoSizeMode = mode;
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static global::DevComponents.DotNetBar.SuperGrid.GridFooter GetFooter<T0>(T0 panel, short check1, short check2) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridPanel {
            return panel.Footer;
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static void SetRowHeight<T0>(T0 row, int height, char check1, short check2) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridTextRow {
            row.RowHeight = height;
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static void SetColumnSpan<T0, T1>(T0 table, T1 control, int span, char check1, int check2) where T0 : global::System.Windows.Forms.TableLayoutPanel where T1 : global::System.Windows.Forms.Control {
            table.SetColumnSpan(control, span);
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static void SetShortcut<T0>(T0 settings, global::DevComponents.DotNetBar.eShortcut shortcut, short check1, char check2) where T0 : global::DevComponents.Editors.InputButtonSettings {
            settings.Shortcut = shortcut;
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static void SetNumericInputFlag<T0>(T0 input, bool value, char check1, int check2) where T0 : global::DevComponents.Editors.NumericInputBase {
            int selector = (check2 ^ check1) - 31;
            if (selector == 0) {
                input.ShowUpDown = value;
            }
            else if (selector == 1) {
                input.AllowEmptyState = value;
            }
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static void SetIntegerValue<T0>(T0 input, int value, char check1, short check2) where T0 : global::DevComponents.Editors.IntegerInput {
            input.Value = value;
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static void ResetInputPosition<T0>(T0 control, char check1, char check2) where T0 : global::DevComponents.Editors.VisualControlBase {
            control.ResetInputPosition();
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static global::DataFeed.OrderRequest GetOrderResult<T0>(T0 editor, short check1, char check2) where T0 : global::DataFeed.CtlGenericEditOrder {
            return (object)editor.Result as global::DataFeed.OrderRequest;
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static void RemoveMarketDepthHandler<T0, T1>(T1 source, T0 handler, int check1, int check2) where T0 : class where T1 : global::DataFeed.IChartSource {
            source.OnUpdateMarketDepth -= (global::DataFeed.UpdateMarketDepthHandler)(object)handler;
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static bool HasFlag<T0, T1>(T1 value, T0 flag, char check1, int check2) where T0 : global::System.Enum where T1 : global::System.Enum {
            return ((global::System.Enum)value).HasFlag((global::System.Enum)flag);
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static global::System.Windows.Forms.TableLayoutRowStyleCollection GetRowStyles<T0>(T0 table, char check1, short check2) where T0 : global::System.Windows.Forms.TableLayoutPanel {
            return table.RowStyles;
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static void EndComboUpdate<T0>(T0 comboBox, int check1, int check2) where T0 : global::System.Windows.Forms.ComboBox {
            comboBox.EndUpdate();
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static bool GuidsDiffer(global::System.Guid first, global::System.Guid second, short check1, char check2) {
            return first != second;
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static global::DevComponents.DotNetBar.SuperGrid.GridCellCollection GetCells<T0>(T0 row, short check1, int check2) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridRow {
            return row.Cells;
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static void SetHighlightPeriod<T0>(T0 cell, int period, short check1, char check2) where T0 : global::beeUI.PriceGridCell {
            cell.HighlightPeriod = period;
        }
    }
}
