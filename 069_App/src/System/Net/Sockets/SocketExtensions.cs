using System;
using System.Collections;
using System.Data.Common;
using System.Net.Sockets;
using System.Windows.Forms;
using beeUI;
using zalneBex;

namespace System.Net.Sockets
{
    public static class SocketExtensions
    {
        /// <summary>
        /// Returns true once both socket calls succeed and false after logging a SocketException.
        /// Any other exception, such as ObjectDisposedException or one from a null socket, reaches
        /// the caller.
        /// </summary>
        public static bool SetKeepAlive(this Socket socket, ulong time, ulong interval)
        {
            try
            {
                // resulting structure
                byte[] keepAlive = new byte[sizeof(uint) * 3];

                // array or args
                ulong[] args = new ulong[] {
                    (ulong)(time == 0 || interval == 0 ? 0 : 1),   // on or off
                    time,                // timeout, ms
                    interval             // interval, ms
                };

                // copy set args into result array
                for (int i = 0; i < args.Length; i++)
                {
                    // Each argument is written as four little-endian bytes, so only its low 32
                    // bits survive. For example, time 5000 (0x1388) becomes 88 13 00 00, and
                    // anything above uint.MaxValue silently wraps.
                    keepAlive[i * 4 + 3] = (byte)((args[i] >> (8 * 3)) & 0xFF);
                    keepAlive[i * 4 + 2] = (byte)((args[i] >> (8 * 2)) & 0xFF);
                    keepAlive[i * 4 + 1] = (byte)((args[i] >> (8 * 1)) & 0xFF);
                    keepAlive[i * 4 + 0] = (byte)((args[i] >> (8 * 0)) & 0xFF);
                }

                // create bytes buffer for result
                byte[] result = BitConverter.GetBytes(0);

                // Keep-alive is switched on through the plain option first. The IOControl call
                // below then sets the timing, even when the on/off flag packed above is 0.
                socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);

                // write SIO_VALS to Socket IOControl
                socket.IOControl(IOControlCode.KeepAliveValues, keepAlive, result);
            }
            catch (System.Net.Sockets.SocketException e)
            {
                // The error code and message fill the logged format. Returning false lets callers
                // carry on with the socket rather than fail.
                zalneBex.Logger.DFIWBank.ErrorFormat(LannoVia.Properties.Resources.DecryptString(864819908, 4L, null, 7),
                    e.ErrorCode, e.Message);
                return false;
            }
            return true;
        }

        internal static System.Data.ConnectionState GetConnectionState<T0>(T0 connection, int key1, char key2)
            where T0 : DbConnection
        {
            return connection.State;
        }

        internal static MySql.Data.MySqlClient.MySqlDataReader ExecuteMySqlReader<T0>(T0 command, int key1, int key2)
            where T0 : class
        {
            // The caller owns the returned reader and must dispose it before the connection can
            // run another command.
            return ((MySql.Data.MySqlClient.MySqlCommand)(object)command).ExecuteReader();
        }

        internal static string ReadString<T0>(T0 reader, int index, short key1, int key2)
            where T0 : DbDataReader
        {
            return reader.GetString(index);
        }

        internal static double ReadDouble<T0>(T0 reader, int index, short key1, short key2)
            where T0 : DbDataReader
        {
            return reader.GetDouble(index);
        }

        internal static void SetSymbolName<T0, T1>(T0 symbol, T1 name, int key1, char key2)
            where T0 : DataFeed.SymbolSelection where T1 : class
        {
            // The cast throws InvalidCastException when name is a non-string reference. A null
            // name passes through as null.
            symbol.Name = (string)(object)name;
        }

        internal static void InsertSubItem<T0, T1>(T0 items, int index, T1 item, short key1, char key2)
            where T0 : DevComponents.DotNetBar.SubItemsCollection where T1 : DevComponents.DotNetBar.BaseItem
        {
            // The index must lie between 0 and the collection count.
            items.Insert(index, item);
        }

        internal static void SetDropDownStyle<T0>(T0 comboBox, ComboBoxStyle style, int key1, char key2)
            where T0 : ComboBox
        {
            comboBox.DropDownStyle = style;
        }

        internal static void SetItemName<T0, T1>(T1 item, T0 name, int key1, char key2)
            where T0 : class where T1 : DevComponents.DotNetBar.BaseItem
        {
            // The cast throws InvalidCastException when name is not a string. A null name is
            // assigned as null.
            item.Name = (string)(object)name;
        }

        internal static void SetSelectedTabIndex<T0>(T0 tabControl, int index, char key1, char key2)
            where T0 : DevComponents.DotNetBar.SuperTabControl
        {
            // The index must refer to an existing tab.
            tabControl.SelectedTabIndex = index;
        }

        internal static object GetSelectedItem<T0>(T0 comboBox, short key1, short key2)
            where T0 : ComboBox
        {
            return comboBox.SelectedItem;
        }

        internal static System.Drawing.Color GetStatusColor(int state, int key)
        {
            System.Drawing.Color color = default(System.Drawing.Color);

            // Only (key ^ state) values of 84, 85 and 86 map to a colour. Any other combination
            // returns default(Color), which is Color.Empty.
            switch ((key ^ state) - 84)
            {
                case 0:
                    color = System.Drawing.Color.IndianRed;
                    break;
                case 1:
                    color = System.Drawing.Color.PaleGreen;
                    break;
                case 2:
                    color = System.Drawing.Color.Coral;
                    break;
            }
            return color;
        }

        internal static void SetExpandButtonType<T0>(T0 panel, DevComponents.DotNetBar.SuperGrid.ExpandButtonType type, int key1, int key2)
            where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            panel.ExpandButtonType = type;
        }

        internal static DateTime GetDatePart(ref DateTime value, short key1, short key2)
        {
            // The time of day is dropped and Kind is kept. For example, 14:30 on a given day
            // becomes 00:00 of that day.
            return value.Date;
        }

        internal static object GetTag<T0>(T0 element, char key1, int key2)
            where T0 : DevComponents.DotNetBar.SuperGrid.GridElement
        {
            return element.Tag;
        }

        internal static void SetCellValue<T0, T1>(T0 cell, T1 value, int key1, char key2)
            where T0 : DevComponents.DotNetBar.SuperGrid.GridCell
        {
            cell.Value = value;
        }

        internal static System.Windows.Forms.ScrollEventArgs GetScrollEventArgs<T0>(T0 args, int key1, short key2)
            where T0 : DevComponents.DotNetBar.SuperGrid.GridScrollEventArgs
        {
            return args.ScrollEventArgs;
        }

        internal static Keys GetKeyCode<T0>(T0 args, char key1, char key2)
            where T0 : KeyEventArgs
        {
            return args.KeyCode;
        }

        internal static IEnumerable GetSelectedRows<T0>(T0 panel, int key1, short key2)
            where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            // When SelectedRows is not an IEnumerable, the 'as' cast yields null instead of
            // throwing.
            return panel.SelectedRows as IEnumerable;
        }

        internal static byte[] ToByteArray<T0>(T0 stream, short key1, int key2)
            where T0 : System.IO.MemoryStream
        {
            // ToArray copies only the written length, not the whole capacity, and works even after
            // the stream is closed.
            return stream.ToArray();
        }

        internal static DataFeed.SymbolSelection CreateSymbolCopy<T0>(T0 symbol, short key1, short key2)
            where T0 : DataFeed.SymbolSelection
        {
            // This yields null when CreateCopy returns something other than a SymbolSelection.
            return symbol.CreateCopy();
        }

        internal static DataFeed.BrokerOrderParameters CopyBrokerOrderParameters<T0>(T0 parameters, short key1, char key2)
            where T0 : DataFeed.BrokerOrderParameters
        {
            return DataFeed.BrokerOrderParameters.CreateCopyOrEmpty(parameters);
        }

        internal static string FormatString<T0, T1, T2, T3>(T0 format, T3 arg0, T2 arg1, T1 arg2, char key1, short key2)
            where T0 : class
        {
            // Arguments are passed in the order arg0, arg1, arg2, so {0}..{2} in the format match
            // them. A non-string format throws InvalidCastException.
            return string.Format((string)(object)format, arg0, arg1, arg2);
        }

        internal static Guid CreateGuid(int key1, char key2)
        {
            return Guid.NewGuid();
        }

        internal static void InitializeWindow<T0, T1>(T0 window, T1 symbol, short key1, int key2)
            where T0 : DataFeed.SymbolSelectionWindow where T1 : DataFeed.SymbolSelection
        {
            window.Initialize(symbol);
        }

        internal static System.Data.SQLite.SQLiteDataReader ExecuteSQLiteReader<T0>(T0 command, short key1, short key2)
            where T0 : class
        {
            // The caller owns the returned reader and should dispose it so the connection is
            // released.
            return ((System.Data.SQLite.SQLiteCommand)(object)command).ExecuteReader();
        }

        internal static string RemoveText<T0>(T0 text, int startIndex, int count, int key1, int key2)
            where T0 : class
        {
            // This throws ArgumentOutOfRangeException when startIndex + count runs past the end of
            // the text.
            return ((string)(object)text).Remove(startIndex, count);
        }

        internal static double ParseDouble<T0, T1>(T1 text, T0 provider, char key1, int key2)
            where T0 : IFormatProvider where T1 : class
        {
            // The provider decides the decimal separator. For example, "1,5" parses as 1.5 only
            // under a culture that uses a comma, and invalid text throws FormatException.
            return double.Parse((string)(object)text, provider);
        }

        internal static System.Data.SQLite.SQLiteTransaction BeginSQLiteTransaction<T0>(T0 connection, short key1, short key2)
            where T0 : class
        {
            // This yields null when BeginTransaction does not return a SQLiteTransaction.
            return ((System.Data.SQLite.SQLiteConnection)(object)connection).BeginTransaction();
        }

        internal static int GetChartPeriodicity<T0>(T0 selection, short key1, char key2)
            where T0 : DataFeed.ChartSelection
        {
            return selection.GetPeriodicity();
        }

        internal static void PrepareCommand<T0>(T0 command, int key1, char key2)
            where T0 : DbCommand
        {
            // Prepare must run after the command text and parameters are set and while the
            // connection is open.
            command.Prepare();
        }

        internal static void SetProgressValue<T0>(T0 progressBar, int value, char key1, short key2)
            where T0 : DevComponents.DotNetBar.Controls.ProgressBarX
        {
            // The value must lie within the progress bar's range.
            progressBar.Value = value;
        }

        internal static bool IsPanelExpanded<T0>(T0 panel, int key1, int key2)
            where T0 : DevComponents.DotNetBar.ExpandablePanel
        {
            return panel.Expanded;
        }

        internal static void SetHotTrackingStyle<T0>(T0 button, DevComponents.DotNetBar.eHotTrackingStyle style, short key1, short key2)
            where T0 : DevComponents.DotNetBar.ButtonX
        {
            button.HotTrackingStyle = style;
        }

        internal static void BringControlToFront<T0>(T0 control, char key1, int key2)
            where T0 : Control
        {
            control.BringToFront();
        }

        internal static void SetReadOnly<T0>(T0 textBox, bool value, char key1, int key2)
            where T0 : TextBoxBase
        {
            textBox.ReadOnly = value;
        }

        internal static void SetThicknessEdges<T0>(T0 thickness, int value, char key1, int key2)
            where T0 : DevComponents.DotNetBar.SuperGrid.Style.Thickness
        {
            // Only (key2 ^ key1) values of 82 and 83 pick an edge, Bottom or Right. Any other
            // combination leaves the thickness unchanged.
            switch ((key2 ^ key1) - 82)
            {
                case 0:
                    thickness.Bottom = value;
                    break;
                case 1:
                    thickness.Right = value;
                    break;
            }
        }

        internal static DevComponents.DotNetBar.SuperGrid.GridColumnHeader GetColumnHeader<T0>(T0 panel, char key1, short key2)
            where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            // This yields null when ColumnHeader is not a GridColumnHeader.
            return panel.ColumnHeader as DevComponents.DotNetBar.SuperGrid.GridColumnHeader;
        }

        internal sealed class ComboBoxHolder
        {
            internal DevComponents.DotNetBar.Controls.ComboBoxEx Combo;

            internal ComboBoxHolder()
            {
            }
        }

        internal sealed class TableLayoutHolder
        {
            internal beeUI.beeTableLayoutPanel Panel;

            internal TableLayoutHolder()
            {
            }
        }
    }
}
