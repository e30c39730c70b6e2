/*
 * Holds one contract's price summary (low, high, open, close, volume, average) and a set of static
 * generic helpers. Each helper forwards to a single property, method or call on a database, UI,
 * HTTP or trading-API object. The helpers share no state. Two of them choose between two results
 * by an integer test on their extra arguments.
 */
using System;
using System.Data.Common;
using System.Net.Http;
using System.Windows.Forms;

namespace SymbolGrid {
    internal sealed class ContractSnapshot {
        public IBApi.Contract Contract;
        public double Low;
        public double High;
        public double Open2;
        public double Close;
        public double Volume;
        public double Average;
        /// <summary>
        /// Initialized to empty, so a newly built snapshot has a non-null Symbol.
        /// </summary>
        public string Symbol = string.Empty;

        public ContractSnapshot() {
        }

        /// <summary>
        /// Advances the reader one row and returns false once rows run out, so it can drive a while
        /// loop over a result set.
        /// </summary>
        internal static bool ReadNextRow<T0>(T0 reader, short key, int shift) where T0 : DbDataReader {
            return reader.Read();
        }

        internal static void ApplyStyleFromDb<T0>(T0 symbol, int idx, int len, short key, char shift) where T0 : DataFeed.OptionsSymbol {
            symbol.SetStyleMethodFromDB(idx, len);
        }

        internal static void SetPreventEnterBeep<T0>(T0 txt, bool prevent, short key, short shift) where T0 : DevComponents.DotNetBar.Controls.TextBoxX {
            txt.PreventEnterBeep = prevent;
        }

        internal static void SetDropDownStyle<T0>(T0 cb, ComboBoxStyle style, char key, int shift) where T0 : ComboBox {
            cb.DropDownStyle = style;
        }

        internal static void LogError<T0, T1>(T1 logger, T0 message, short key, int shift) where T1 : zalneBex.Logger {
            logger.Error(message);
        }

        internal static void OpenConnection<T0>(T0 connection, int key, int shift) where T0 : DbConnection {
            connection.Open();
        }

        /// <summary>
        /// Both arguments are cast to string, so any other type throws InvalidCastException. With
        /// type 'A' (65) and cnt 2, 65 XOR 2 is 67, and 67 minus 66 is 1, so the method returns
        /// value.EndsWith(suffix), which compares culture-sensitively. Any other pair returns true
        /// when the two strings differ by ordinal content.
        /// </summary>
        internal static bool IsSuffixMatch<T0, T1>(T1 value, T0 suffix, char type, int cnt) where T0 : class where T1 : class {
            if ((type ^ cnt) - 66 == 1)
                return ((string)(object)value).EndsWith((string)(object)suffix);

            return (string)(object)value != (string)(object)suffix;
        }

        /// <summary>
        /// value is passed by ref but only read, and the result is always 1 to 12.
        /// </summary>
        internal static int GetMonth(ref DateTime value, short key, int key2) {
            return value.Month;
        }

        /// <summary>
        /// name and field are cast to string and become the part's form name and file name in the
        /// multipart body.
        /// </summary>
        internal static void AddFormContent<T0, T1, T2, T3>(T1 form, T2 content, T0 name, T3 field, short key, char shift) where T0 : class where T1 : MultipartFormDataContent where T2 : HttpContent where T3 : class {
            form.Add(content, (string)(object)name, (string)(object)field);
        }

        internal static void SetShowOnlyPredefined<T0>(T0 window, bool only, char key, int shift) where T0 : DataFeed.SymbolSelectionWindow {
            window.ShowOnlyPredefined = only;
        }

        internal static Guid GetOrderId<T0>(T0 order, short key, char shift) where T0 : DataFeed.RealMarketOrder {
            return order.ID;
        }

        internal static void SetRequestDateTime<T0>(T0 order, DateTime time, short key, char shift) where T0 : DataFeed.RealMarketOrder {
            order.RequestDateTime = time;
        }

        internal static double GetMinCommission<T0>(T0 state, char shift, short key) where T0 : IBApi.OrderState {
            return state.MinCommissionAndFees;
        }

        internal static string GetAccount<T0>(T0 order, short key, char shift) where T0 : IBApi.Order {
            return order.Account;
        }

        /// <summary>
        /// Converting decimal to double can round, so 0.1m becomes the nearest double rather than
        /// exactly one tenth.
        /// </summary>
        internal static double ConvertToDouble(decimal length, int key, char shift) {
            return (double)length;
        }

        /// <summary>
        /// With key 80 and shift 2, 80 XOR 2 is 82, and 82 minus 81 is 1, so ModelCode is returned;
        /// every other pair returns Exchange.
        /// </summary>
        internal static string GetExecutionField<T0>(T0 execution, short key, char shift) where T0 : IBApi.Execution {
            if ((shift ^ key) - 81 == 1)
                return execution.ModelCode;

            return execution.Exchange;
        }

        /// <summary>
        /// Callers get whatever MultiLegTickCache.ProcessTick returns for this tick.
        /// </summary>
        internal static DataFeed.MultiLegTick ProcessMultiLegTick<T0>(T0 tick, int key, int shift) where T0 : DataFeed.MultiLegTick {
            return DataFeed.MultiLegTickCache.ProcessTick(tick);
        }

        /// <summary>
        /// obj must be a string holding the file path, because the cast throws InvalidCastException
        /// for any other type.
        /// </summary>
        internal static DataFeed.ChartSelectionList LoadChartSelectionList<T0>(T0 obj, short key, short shift) where T0 : class {
            return DataFeed.ChartSelectionList.LoadFromFile((string)(object)obj);
        }

        internal static int GetChartPeriodicity<T0>(T0 selection, int key, short shift) where T0 : DataFeed.ChartSelection {
            return selection.GetPeriodicity();
        }

        internal static DevComponents.DotNetBar.SuperGrid.Style.GroupHeaderVisualStyles GetGroupHeaderStyles<T0>(T0 styles, short key, short shift) where T0 : DevComponents.DotNetBar.SuperGrid.Style.DefaultVisualStyles {
            return styles.GroupHeaderStyles;
        }

        internal static DevComponents.DotNetBar.SuperGrid.ExpressionColors GetFilterExpressionColors<T0>(T0 grd, int key, int shift) where T0 : DevComponents.DotNetBar.SuperGrid.SuperGridControl {
            return grd.FilterExprColors;
        }

        internal static DevComponents.DotNetBar.Rendering.SuperTabColorTable GetTabStripColorTable<T0>(T0 tabs, short key, int shift) where T0 : DevComponents.DotNetBar.SuperTabControl {
            return tabs.TabStripColor;
        }

        internal static DevComponents.DotNetBar.SuperGrid.IGridCellEditControl GetEditControl<T0>(T0 args, short key, int shift) where T0 : DevComponents.DotNetBar.SuperGrid.GridEditEventArgs {
            return args.EditControl;
        }
    }
}
