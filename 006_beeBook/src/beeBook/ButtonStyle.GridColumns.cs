/*
 * Thin static forwarders, each doing a single member access or call on a WinForms control,
 * SuperGrid object, editor, logger or order editor and handing back the result. Every method takes
 * extra key arguments. Most ignore them, but AreDatesEqual and ConfigureNumericInput XOR their two
 * keys and subtract a constant to choose which operation runs. The methods share no state and need
 * no call order. Their generic constraints make each call bind to the named library member.
 */
using zalneBex;

namespace beeBook
{
    public partial class ButtonStyle
    {
        internal sealed partial class AssemblyResolver
        {
            [System.Security.SecuritySafeCritical]
            internal static double ReadNumericValue<T0>(T0 input, char key1, short key2) where T0 : DevComponents.Editors.DoubleInput
            {
                return input.Value;
            }

            [System.Security.SecuritySafeCritical]
            internal static System.DateTime GetTimestamp(char key1, char key2)
            {
                // Returns local time, not UTC; neither key argument affects the result.
                return System.DateTime.Now;
            }

            [System.Security.SecuritySafeCritical]
            internal static bool AreDatesEqual(System.DateTime first, System.DateTime second, short key1, short key2)
            {
                // The selector is key1 XOR key2 minus 94. Keys whose XOR is 94 test inequality,
                // and keys whose XOR is 95 test equality; for example key1 = 90 and key2 = 5 give
                // 95 - 94 = 1. Any other pair returns true whatever the dates are.
                switch ((key1 ^ key2) - 94)
                {
                    case 0:
                        return first != second;
                    case 1:
                        return first == second;
                    default:
                        return true;
                }
            }

            [System.Security.SecuritySafeCritical]
            internal static System.Drawing.Point ToClientPoint<T0>(T0 control, System.Drawing.Point point, char key1, int key2) where T0 : System.Windows.Forms.Control
            {
                // Converts a screen coordinate into the control's client coordinates.
                return control.PointToClient(point);
            }

            [System.Security.SecuritySafeCritical]
            internal static void LogDebugMessage<T0, T1>(T0 logger, T1 message, char key1, char key2) where T0 : zalneBex.Logger
            {
                logger.Debug(message);
            }

            [System.Security.SecuritySafeCritical]
            internal static DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle GetCellVisualStyle<T0>(T0 args, int key1, int key2)
            	where T0 : DevComponents.DotNetBar.SuperGrid.GridGetCellStyleEventArgs
            {
                return args.Style;
            }

            [System.Security.SecuritySafeCritical]
            internal static DevComponents.DotNetBar.SuperGrid.GridRow GetGridRow<T0>(T0 cell, char key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridCell
            {
                return cell.GridRow;
            }

            [System.Security.SecuritySafeCritical]
            internal static DevComponents.DotNetBar.SuperGrid.GridColumn GetGridColumn<T0>(T0 cell, char key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridCell
            {
                return cell.GridColumn;
            }

            [System.Security.SecuritySafeCritical]
            internal static void SetPanelBorderStyle<T0>(T0 panel, System.Windows.Forms.BorderStyle borderStyle, int key1, int key2) where T0 : System.Windows.Forms.Panel
            {
                panel.BorderStyle = borderStyle;
            }

            [System.Security.SecuritySafeCritical]
            internal static int AddGridColumn<T0, T1>(T1 columns, T0 column, char key1, int key2)
                where T0 : DevComponents.DotNetBar.SuperGrid.GridColumn
                where T1 : DevComponents.DotNetBar.SuperGrid.GridColumnCollection
            {
                // Passes on the index that Add returns for the new column.
                return columns.Add(column);
            }

            [System.Security.SecuritySafeCritical]
            internal static void SetElementStyleClass<T0, T1>(T0 style, T1 styleClass, short key1, short key2)
                where T0 : DevComponents.DotNetBar.ElementStyle
                where T1 : class
            {
                // The cast through object lets a class-constrained generic argument be treated as
                // a string. A non-null argument that is not a string throws InvalidCastException
                // at run time, and null sets Class to null.
                style.Class = (string)(object)styleClass;
            }

            [System.Security.SecuritySafeCritical]
            internal static void ConfigureNumericInput<T0>(T0 input, bool value, int key1, int key2)
                where T0 : DevComponents.Editors.NumericInputBase
            {
                // Keys whose XOR is 12 set ShowUpDown, and keys whose XOR is 13 set
                // AllowEmptyState; for example key1 = 8 and key2 = 5 give 13 - 12 = 1. Any other
                // pair leaves the input unchanged.
                switch ((key1 ^ key2) - 12)
                {
                    case 0:
                        input.ShowUpDown = value;
                        break;
                    case 1:
                        input.AllowEmptyState = value;
                        break;
                }
            }

            [System.Security.SecuritySafeCritical]
            internal static System.Windows.Forms.Control.ControlCollection GetControls<T0>(T0 control, short key1, short key2)
                where T0 : System.Windows.Forms.Control
            {
                return control.Controls;
            }

            [System.Security.SecuritySafeCritical]
            internal static DataFeed.OrderRequest GetOrderRequest<T0>(T0 editor, int key1, int key2)
                where T0 : DataFeed.CtlGenericEditOrder
            {
                // Result is read as object and converted with as, so a result of any other type
                // yields null rather than throwing.
                object result = editor.Result;
                return result as DataFeed.OrderRequest;
            }

            [System.Security.SecuritySafeCritical]
            internal static System.Delegate RemoveDelegate<T0, T1>(T0 source, T1 value, char key1, char key2)
                where T0 : System.Delegate
                where T1 : System.Delegate
            {
                // Delegate.Remove builds a new delegate without the last occurrence of value's
                // invocation list, or returns null if nothing remains. Source itself is not
                // modified, so callers must store the returned delegate.
                return System.Delegate.Remove(source, value);
            }

            [System.Security.SecuritySafeCritical]
            internal static System.Windows.Forms.TableLayoutRowStyleCollection GetRowStyles<T0>(T0 panel, short key1, char key2)
                where T0 : System.Windows.Forms.TableLayoutPanel
            {
                return panel.RowStyles;
            }

            [System.Security.SecuritySafeCritical]
            internal static void BeginComboUpdate<T0>(T0 comboBox, char key1, char key2)
                where T0 : System.Windows.Forms.ComboBox
            {
                // BeginUpdate suspends repainting of the combo box until a matching EndUpdate
                // call, so every call here needs one.
                comboBox.BeginUpdate();
            }
        }
    }
}
