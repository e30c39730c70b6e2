/*
 * Static one-call helpers that each forward to a single property, method or library call on
 * WinForms, DotNetBar, SuperGrid, AdvTree, WebSocketSharp, Json.NET or DataFeed objects, returning
 * its result or setting one value. The generic type parameters only restrict which kind of object
 * may be passed; the member touched on it is fixed per helper. The trailing key or selector
 * arguments choose a branch only in OffsetDateTime and SetControlVisibility, where the XOR of the
 * two values picks one of two operations. The helpers share no state with each other.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SymbolManagerConnector;

namespace App.Instruments
{
    internal sealed class ResourceLoader : CurrencyDescription
    {
        public int Counter;

        /// <summary>
        /// Returns whatever int NodeCollection.Add yields for the node; T0 and T1 only restrict the
        /// arguments to AdvTree collection and node types.
        /// </summary>
        internal static int AddNodeToCollection<T0, T1>(T0 nodes, T1 node, char key1, char key2)
            where T0 : DevComponents.AdvTree.NodeCollection
            where T1 : DevComponents.AdvTree.Node
        {
            return nodes.Add(node);
        }

        /// <summary>
        /// ColorTranslator.ToHtml yields a name for system or named colours and "#RRGGBB"
        /// otherwise, dropping alpha; for example Color.FromArgb(16, 32, 48) becomes "#102030".
        /// </summary>
        internal static string ColorToHtml(Color color, char key1, char key2)
        {
            return ColorTranslator.ToHtml(color);
        }

        /// <summary>
        /// The collection's three-argument Add takes the column before the row, so passing column 2
        /// and row 0 places the control in the third column of the first row.
        /// </summary>
        internal static void AddControlToLayout<T0, T1>(T0 controls, T1 control, int column, int row, int key1, char key2)
            where T0 : TableLayoutControlCollection
            where T1 : Control
        {
            controls.Add(control, column, row);
        }

        internal static void SetColumnAutoSize<T0>(T0 width, bool autoSize, char key1, int key2)
            where T0 : DevComponents.AdvTree.ColumnWidth
        {
            width.AutoSize = autoSize;
        }

        /// <summary>
        /// The (string)(object) cast compiles because T0 is a reference type; a format that is not
        /// a string throws InvalidCastException, and a null format makes string.Format throw
        /// ArgumentNullException. Example: format "{0:F2}" with 1.5 returns "1.50".
        /// </summary>
        internal static string FormatString<T0, T1>(T0 format, T1 argument, int key1, short key2)
            where T0 : class
        {
            return string.Format((string)(object)format, argument);
        }

        /// <summary>
        /// True for positive and negative infinity, false for NaN and every finite value, so NaN
        /// needs its own check.
        /// </summary>
        internal static bool IsInfiniteValue(double value, short key1, short key2)
        {
            return double.IsInfinity(value);
        }

        /// <summary>
        /// Reads IsText from the WebSocketSharp message arguments, which is false for messages that
        /// are not text.
        /// </summary>
        internal static bool IsTextMessage<T0>(T0 args, int key1, char key2)
            where T0 : WebSocketSharp.MessageEventArgs
        {
            return args.IsText;
        }

        /// <summary>
        /// date is read through the ref but never changed, since AddMinutes and AddHours return new
        /// values. The branch is (key1 XOR selector) minus 35: key1 33 with selector 2 gives 33 ^ 2
        /// = 35, so value minutes are added; 32 with 4 gives 36, adding hours; any other pair
        /// returns DateTime.MinValue. A result outside the DateTime range throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal static DateTime OffsetDateTime(ref DateTime date, double value, int key1, char selector)
        {
            switch ((key1 ^ selector) - 35)
            {
                case 0:
                    return date.AddMinutes(value);
                case 1:
                    return date.AddHours(value);
                default:
                    return default(DateTime);
            }
        }

        /// <summary>
        /// The first argument is the text and the second the suffix, the reverse of the generic
        /// parameter order; EndsWith(string) compares using the current culture, and a null suffix
        /// throws ArgumentNullException.
        /// </summary>
        internal static bool EndsWithText<T0, T1>(T1 text, T0 suffix, char key1, int key2)
            where T0 : class
            where T1 : class
        {
            return ((string)(object)text).EndsWith((string)(object)suffix);
        }

        /// <summary>
        /// Uses Json.NET's default settings, so a null value becomes the text "null".
        /// </summary>
        internal static string SerializeToJson<T0>(T0 value, char key1, short key2)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(value);
        }

        internal static System.Net.IPEndPoint GetLocalEndPoint<T0>(T0 connection, char key1, char key2)
            where T0 : System.Net.NetworkInformation.TcpConnectionInformation
        {
            return connection.LocalEndPoint;
        }

        internal static void SetControlSize<T0>(T0 control, Size size, short key1, int key2)
            where T0 : Control
        {
            control.Size = size;
        }

        internal static DataFeed.OrderRequest GetOrderRequest<T0>(T0 editor, short key1, int key2)
            where T0 : DataFeed.CtlGenericEditOrder
        {
            return editor.Result;
        }

        /// <summary>
        /// This setter and the next two each write one separate flag on the same symbol window type
        /// and leave the other flags as they were.
        /// </summary>
        internal static void SetSupportMultiple<T0>(T0 window, bool value, char key1, char key2)
            where T0 : DataFeed.SymbolSelectionWindow
        {
            window.SupportMultiple = value;
        }

        internal static void SetShowOnlyOptions<T0>(T0 window, bool value, char key1, char key2)
            where T0 : DataFeed.SymbolSelectionWindow
        {
            window.ShowOnlyOptions = value;
        }

        internal static void SetShowOnlyCustom<T0>(T0 window, bool value, char key1, char key2)
            where T0 : DataFeed.SymbolSelectionWindow
        {
            window.ShowOnlyCustom = value;
        }

        /// <summary>
        /// Math.Round with a digit count rounds halves to even: 2.5 at 0 digits gives 2 and 3.5
        /// gives 4; digits outside 0 to 15 throw ArgumentOutOfRangeException.
        /// </summary>
        internal static double RoundValue(double value, int digits, short key1, int key2)
        {
            return Math.Round(value, digits);
        }

        /// <summary>
        /// Hands the selection to the static DataFeed.TickCache.TryGetLast and returns its double
        /// unchanged.
        /// </summary>
        internal static double GetLastTickPrice<T0>(T0 selection, char key1, char key2)
            where T0 : DataFeed.SymbolSelection
        {
            return DataFeed.TickCache.TryGetLast(selection);
        }

        internal static void SetTickCount<T0>(T0 bar, long tickCount, short key1, int key2)
            where T0 : DataFeed.BarInterface
        {
            bar.TickCount = tickCount;
        }

        internal static int GetRowCount<T0>(T0 depth, char key1, short key2)
            where T0 : DataFeed.MarketDepth
        {
            return depth.NumRows;
        }

        /// <summary>
        /// Alpha is fixed at 255; a component outside 0 to 255 throws ArgumentException, so 255,
        /// 128, 0 gives an opaque colour while 256 for any component fails.
        /// </summary>
        internal static Color CreateColor(int red, int green, int blue, short key1, short key2)
        {
            return Color.FromArgb(red, green, blue);
        }

        /// <summary>
        /// The branch is (key1 XOR selector) minus 26: key1 24 with selector 2 gives 26 and sets
        /// Visible, 24 with 3 gives 27 and sets AutoSize, and any other result leaves the control
        /// unchanged.
        /// </summary>
        internal static void SetControlVisibility<T0>(T0 control, bool value, int key1, char selector)
            where T0 : Control
        {
            switch ((key1 ^ selector) - 26)
            {
                case 0:
                    control.Visible = value;
                    break;
                case 1:
                    control.AutoSize = value;
                    break;
            }
        }

        internal static void SetRowHeight<T0>(T0 header, int height, int key1, int key2)
            where T0 : DevComponents.DotNetBar.SuperGrid.GridColumnHeader
        {
            header.RowHeight = height;
        }

        internal static void SetReadOnly<T0>(T0 container, bool readOnly, char key1, short key2)
            where T0 : DevComponents.DotNetBar.SuperGrid.GridContainer
        {
            container.ReadOnly = readOnly;
        }

        /// <summary>
        /// Message is a struct; taking it by ref reads the caller's variable directly, and only its
        /// Msg code is returned.
        /// </summary>
        internal static int GetMessageId(ref Message message, int key1, int key2)
        {
            return message.Msg;
        }

        internal static bool IsConnected<T0>(T0 book, int key1, char key2)
            where T0 : DataFeed.CtlBaseBook
        {
            return book.Connected;
        }

        internal static void SelectAccount2<T0, T1>(T0 control, T1 parameters, int key1, short key2)
            where T0 : DataFeed.AccountsDetailsControl
            where T1 : DataFeed.BrokerOrderParameters
        {
            control.SelectAccount(parameters);
        }

        /// <summary>
        /// The text goes through the same (string)(object) cast as FormatString, so an argument
        /// that is not a string throws InvalidCastException; the tab item that CreateTab returns is
        /// passed back.
        /// </summary>
        internal static DevComponents.DotNetBar.SuperTabItem CreateTab2<T0, T1>(T0 tabControl, T1 text, int key1, int key2)
            where T0 : DevComponents.DotNetBar.SuperTabControl
            where T1 : class
        {
            return tabControl.CreateTab((string)(object)text);
        }

        /// <summary>
        /// Takes no object and reads only the static CurrentLanguageID setting.
        /// </summary>
        internal static calneVo.LanguageSettings.Language GetCurrentLanguage(int key1, short key2)
        {
            return calneVo.LanguageSettings.CurrentLanguageID;
        }

        internal static DataFeed.SymbolSelection GetSymbolSelection<T0>(T0 depth, int key1, short key2)
            where T0 : DataFeed.MarketDepth
        {
            return depth.SymbolSelection;
        }

        internal static DevComponents.DotNetBar.SuperGrid.GridRow GetVirtualRow<T0>(T0 args, short key1, short key2)
            where T0 : DevComponents.DotNetBar.SuperGrid.GridVirtualRowEventArgs
        {
            return args.GridRow;
        }

        internal static DevComponents.DotNetBar.SuperGrid.GridColumn GetGridColumn<T0>(T0 cell, int key1, int key2)
            where T0 : DevComponents.DotNetBar.SuperGrid.GridCell
        {
            return cell.GridColumn;
        }

        internal static int GetOffers<T0>(T0 item, int key1, short key2)
            where T0 : DataFeed.MarketDepthItem
        {
            return item.Offers;
        }

        /// <summary>
        /// SetColor1 and SetColor2 write the two colours of a SuperGrid background separately, so
        /// setting both needs both calls.
        /// </summary>
        internal static void SetColor1<T0>(T0 background, Color color, int key1, short key2)
            where T0 : DevComponents.DotNetBar.SuperGrid.Style.Background
        {
            background.Color1 = color;
        }

        internal static void SetColor2<T0>(T0 background, Color color, short key1, int key2)
            where T0 : DevComponents.DotNetBar.SuperGrid.Style.Background
        {
            background.Color2 = color;
        }

        internal static void InvalidateCellStyle<T0>(T0 cell, int key1, char key2)
            where T0 : DevComponents.DotNetBar.SuperGrid.GridCell
        {
            cell.InvalidateStyle();
        }

        /// <summary>
        /// The control comes first and the cursor second, although the generic parameters declare
        /// the cursor type first.
        /// </summary>
        internal static void SetCursor<T0, T1>(T1 control, T0 cursor, short key1, char key2)
            where T0 : Cursor
            where T1 : Control
        {
            control.Cursor = cursor;
        }

        internal static int GetTop<T0>(T0 control, short key1, int key2)
            where T0 : Control
        {
            return control.Top;
        }

        internal static void SetTabAlignment<T0>(T0 tabControl, DevComponents.DotNetBar.eTabStripAlignment alignment, char key1, short key2)
            where T0 : DevComponents.DotNetBar.SuperTabControl
        {
            tabControl.TabAlignment = alignment;
        }

        internal static void SetShowCheckBox<T0>(T0 container, bool show, int key1, int key2)
            where T0 : DevComponents.DotNetBar.SuperGrid.GridContainer
        {
            container.ShowCheckBox = show;
        }

        /// <summary>
        /// The text must be a string or null, or the cast throws InvalidCastException.
        /// </summary>
        internal static void SetHeaderText<T0, T1>(T1 column, T0 text, int key1, char key2)
            where T0 : class
            where T1 : DevComponents.DotNetBar.SuperGrid.GridColumn
        {
            column.HeaderText = (string)(object)text;
        }

        internal static void SetColumnReadOnly<T0>(T0 column, bool readOnly, char key1, int key2)
            where T0 : DevComponents.DotNetBar.SuperGrid.GridColumn
        {
            column.ReadOnly = readOnly;
        }

        internal static DevComponents.DotNetBar.MicroCharts.LineMicroChartStyle GetLineChartStyle<T0>(T0 chart, char key1, char key2)
            where T0 : DevComponents.DotNetBar.MicroChart
        {
            return chart.LineChartStyle;
        }

        internal static void SetTextAlign<T0>(T0 label, ContentAlignment alignment, short key1, int key2)
            where T0 : Label
        {
            label.TextAlign = alignment;
        }

        internal static void SetValue<T0>(T0 input, int value, short key1, int key2)
            where T0 : DevComponents.Editors.IntegerInput
        {
            input.Value = value;
        }
    }
}
