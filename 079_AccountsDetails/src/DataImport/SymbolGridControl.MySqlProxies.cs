/*
 * Static generic helpers that each forward one call or property read to the MySQL client,
 * WinForms, DotNetBar or DataFeed types, and return what that member returns. No helper keeps
 * state or relies on another, so they can be called in any order. Several helpers convert their
 * result with `as`, so a value of an unexpected runtime type comes back as null rather than
 * throwing.
 */
using System;
using System.Windows.Forms;

namespace DataImport
{
    internal sealed partial class SymbolGridControl : UserControl
    {
        [System.Security.SecuritySafeCritical]
        internal static MySql.Data.MySqlClient.MySqlParameterCollection GetCommandParameters<T0>(MySql.Data.MySqlClient.MySqlCommand command, int key, char seed)
        {
            System.Data.Common.DbParameterCollection parameters = command.Parameters;
            // If the collection's runtime type is not MySqlParameterCollection, the caller
            // receives null, so callers should check the result before adding parameters.
            return (object)parameters as MySql.Data.MySqlClient.MySqlParameterCollection;
        }

        [System.Security.SecuritySafeCritical]
        internal static MySql.Data.MySqlClient.MySqlDataReader ExecuteCommandReader<T0>(MySql.Data.MySqlClient.MySqlCommand command, short seed, int key)
        {
            // ExecuteReader needs the command's connection to be open. The returned reader belongs
            // to the caller, who must close or dispose it before running another command on the
            // same connection.
            System.Data.IDataRecord dataRecord = command.ExecuteReader();
            return (object)dataRecord as MySql.Data.MySqlClient.MySqlDataReader;
        }

        [System.Security.SecuritySafeCritical]
        internal static short ReadInt16<T0>(T0 reader, int ordinal, int key, char seed) where T0 : System.Data.Common.DbDataReader
        {
            // The reader must already be positioned on a row by Read, and the ordinal is
            // zero-based. A DBNull value in the column throws instead of giving zero.
            return reader.GetInt16(ordinal);
        }

        [System.Security.SecuritySafeCritical]
        internal static void PauseThread(int milliseconds, short seed, char key)
        {
            // This blocks the calling thread, so a call on the UI thread freezes the control for
            // that many milliseconds. A value of 0 gives up the rest of the time slice, -1 waits
            // forever, and any other negative value throws ArgumentOutOfRangeException.
            System.Threading.Thread.Sleep(milliseconds);
        }

        [System.Security.SecuritySafeCritical]
        internal static bool IsControlHandleCreated<T0>(T0 control, int key, char seed) where T0 : System.Windows.Forms.Control
        {
            // This is false until the window handle exists. Invoke and BeginInvoke on the control
            // need a created handle.
            return control.IsHandleCreated;
        }

        [System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.Rendering.SuperTabColorTable GetTabStripColorTable<T0>(T0 tabControl, int key, short seed) where T0 : DevComponents.DotNetBar.SuperTabControl
        {
            // This returns null when TabStripColor holds another type.
            return tabControl.TabStripColor as DevComponents.DotNetBar.Rendering.SuperTabColorTable;
        }

        [System.Security.SecuritySafeCritical]
        internal static void InsertSubItem<T0, T1>(T0 items, int index, T1 item, short seed, short key) where T0 : DevComponents.DotNetBar.SubItemsCollection where T1 : DevComponents.DotNetBar.BaseItem
        {
            items.Insert(index, item);
        }

        [System.Security.SecuritySafeCritical]
        internal static void AddControlToLayout<T0, T1>(T1 controls, T0 control, int column, int row, char seed, int key) where T0 : System.Windows.Forms.Control where T1 : System.Windows.Forms.TableLayoutControlCollection
        {
            // The column and row are zero-based cell coordinates in the table layout. Passing -1
            // for both lets the layout place the control in the next free cell.
            controls.Add(control, column, row);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetTextAlignment<T0>(T0 style, DevComponents.DotNetBar.eStyleTextAlignment alignment, char seed, int key) where T0 : DevComponents.DotNetBar.ElementStyle
        {
            style.TextAlignment = alignment;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetComboBoxStyle<T0>(T0 comboBox, DevComponents.DotNetBar.eDotNetBarStyle style, int key, short seed) where T0 : DevComponents.DotNetBar.Controls.ComboBoxEx
        {
            comboBox.Style = style;
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Globalization.CultureInfo GetInvariantCulture(int key, int seed)
        {
            // The invariant culture keeps parsing and formatting of numbers and dates the same
            // whatever the user's regional settings are.
            return System.Globalization.CultureInfo.InvariantCulture;
        }

        [System.Security.SecuritySafeCritical]
        internal static double GetAbsoluteValue(double value, int key, short seed)
        {
            // For example, -2.5 becomes 2.5 and -0.0 becomes 0.0, while NaN stays NaN.
            return Math.Abs(value);
        }

        [System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.ColorEx GetItemColor<T0>(T0 itemStyle, int key, char seed) where T0 : DevComponents.DotNetBar.ItemStyle
        {
            object color = itemStyle.BackColor1;
            // BackColor1 is read as an object, and the method returns null when it is not a
            // ColorEx.
            return color as DevComponents.DotNetBar.ColorEx;
        }

        [System.Security.SecuritySafeCritical]
        internal static string GetControlText<T0>(T0 control, int key, short seed) where T0 : System.Windows.Forms.Control
        {
            return control.Text;
        }

        [System.Security.SecuritySafeCritical]
        internal static Guid GetOrderId<T0>(T0 order, int key, char seed) where T0 : DataFeed.RealMarketOrder
        {
            return order.ID;
        }

        [System.Security.SecuritySafeCritical]
        internal static DataFeed.OrderRequest GetOrderRequest<T0>(T0 order, short key, char seed) where T0 : DataFeed.SingleRealMarketOrder
        {
            object request = order.Request;
            // This returns null when Request is not an OrderRequest.
            return request as DataFeed.OrderRequest;
        }

        [System.Security.SecuritySafeCritical]
        internal static DataFeed.BrokerOrderParameters CopyBrokerOrderParameters<T0>(T0 parameters, int key, int seed) where T0 : DataFeed.BrokerOrderParameters
        {
            // The factory's result is returned as BrokerOrderParameters, or as null if its runtime
            // type differs.
            object copy = DataFeed.BrokerOrderParameters.CreateCopyOrEmpty(parameters);
            return copy as DataFeed.BrokerOrderParameters;
        }
    }
}
