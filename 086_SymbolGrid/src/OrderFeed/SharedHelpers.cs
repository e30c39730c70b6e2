/*
 * Static helpers that each wrap one library call and return its result, usually through a cast or
 * an as conversion. The calls cover reflection, MySQL parameters, SQLite transactions, WinForms
 * and DotNetBar control properties, date arithmetic and RestSharp request timeouts. The helpers
 * share no state. The static constructor calls SymbolDetailsPanel.HookResourceResolve once, before
 * any helper runs. Every helper takes two trailing char, short or int arguments that its body
 * never reads, so any values may be passed.
 */
using RestSharp;
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Reflection;
using System.Security;
using System.Windows.Forms;
using System.Data.SQLite;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;

namespace OrderFeed
{
    internal sealed class SharedHelpers
    {
        public ItemState Primary;
        public ItemHandler Secondary;
        public FeedSession Context;
        /// <summary>
        /// Starts as an empty string, so reads before the first assignment see "" rather than null.
        /// </summary>
        public string Label = string.Empty;

        /// <summary>
        /// The runtime runs this once per AppDomain, before the first static member is used or the
        /// first instance is created. That puts the HookResourceResolve call ahead of every helper
        /// below.
        /// </summary>
        [SecuritySafeCritical]
        static SharedHelpers()
        {
            SymbolDetailsPanel.HookResourceResolve();
        }
        [SecuritySafeCritical]
        internal static Assembly GetAssembly<T0>(T0 type, char unused1, char unused2) where T0 : Type
        {
            Assembly result = default;
            var value = type.Assembly;
            result = value;
            return (Assembly)result;
        }
        [SecuritySafeCritical]
        internal static MySql.Data.MySqlClient.MySqlParameter AddParameter<T0, T1>(T0 parameters, T1 parameter, int unused1, char unused2)
        {
            IDbDataParameter result = default;
            // Both types are sealed, which C# refuses as constraints (CS0701): the casts stand in for them.
            var value = ((MySql.Data.MySqlClient.MySqlParameterCollection)(object)parameters).Add((MySql.Data.MySqlClient.MySqlParameter)(object)parameter);
            result = value;
            return result as MySql.Data.MySqlClient.MySqlParameter;
        }
        [SecuritySafeCritical]
        internal static void CloseReader<T0>(T0 reader, char unused1, char unused2) where T0 : System.Data.Common.DbDataReader
        {
            reader.Close();
        }
        [SecuritySafeCritical]
        internal static AppDomain GetCurrentDomain(int unused1, char unused2)
        {
            object result = default;
            var value = AppDomain.CurrentDomain;
            result = value;
            return (AppDomain)result;
        }
        [SecuritySafeCritical]
        internal static void SetBorderColorScheme<T0>(T0 style, eColorSchemePart part, int unused1, char unused2) where T0 : ElementStyle
        {
            ((ElementStyle)(object)style).BorderColorSchemePart = part;
        }
        [SecuritySafeCritical]
        internal static Assembly GetEntryAssembly(short unused1, int unused2)
        {
            object result = default;
            var value = Assembly.GetEntryAssembly();
            result = value;
            return result as Assembly;
        }
        /// <summary>
        /// Delegate.Remove drops the last occurrence of value's invocation list from source. For
        /// source A+B+A with value A, the result is A+B. If value is not found, source comes back
        /// unchanged. If nothing remains, the result is null.
        /// </summary>
        [SecuritySafeCritical]
        internal static Delegate RemoveDelegate<T0, T1>(T1 source, T0 value, short unused1, int unused2) where T0 : Delegate where T1 : Delegate
        {
            Delegate result = default;
            var remaining = Delegate.Remove(source, value);
            result = remaining;
            return (Delegate)result;
        }
        [SecuritySafeCritical]
        internal static void SetChecked<T0>(T0 checkBox, bool value, short unused1, char unused2) where T0 : DevComponents.DotNetBar.Controls.CheckBoxX
        {
            checkBox.Checked = value;
        }
        /// <summary>
        /// One flag drives both AllowEdit and ShowTreeLines, so this helper cannot set them to
        /// different values.
        /// </summary>
        [SecuritySafeCritical]
        internal static void ConfigureGridPanel<T0>(T0 panel, bool value, short unused1, int unused2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            panel.AllowEdit = value;
            panel.ShowTreeLines = value;
        }
        [SecuritySafeCritical]
        internal static void SetVirtualRowCount<T0>(T0 panel, int count, int unused1, short unused2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            ((DevComponents.DotNetBar.SuperGrid.GridPanel)(object)panel).VirtualRowCount = count;
        }
        /// <summary>
        /// For typeof(int) the result is TypeCode.Int32. For an enum it is the code of the
        /// underlying integral type, for a non-primitive class it is Object, and for a null type it
        /// is TypeCode.Empty.
        /// </summary>
        [SecuritySafeCritical]
        internal static TypeCode GetTypeCode<T0>(T0 type, int unused1, int unused2) where T0 : Type
        {
            TypeCode result = default;
            var value = Type.GetTypeCode(type);
            result = value;
            return result;
        }
        /// <summary>
        /// The ref argument is only read, never written. Date keeps the Kind and zeroes the time of
        /// day, so a value at 14:45 comes back as midnight of the same day.
        /// </summary>
        [SecuritySafeCritical]
        internal static DateTime GetDatePart(ref DateTime date, int unused1, char unused2)
        {
            DateTime result = default;
            var value = default(DateTime);
            value = date.Date;
            result = value;
            return result;
        }
        /// <summary>
        /// GridContainer is the static type of GridRow. Casting it back throws InvalidCastException
        /// for any other container and passes null through.
        /// </summary>
        [SecuritySafeCritical]
        internal static GridRow GetGridRow<T0>(T0 args, short unused1, char unused2) where T0 : GridVirtualRowEventArgs
        {
            GridContainer result = default;
            var value = ((DevComponents.DotNetBar.SuperGrid.GridVirtualRowEventArgs)(object)args).GridRow;
            result = value;
            return (GridRow)(object)result;
        }
        /// <summary>
        /// Returns true when the control is disposing or already disposed, and false only for a
        /// live control.
        /// </summary>
        [SecuritySafeCritical]
        internal static bool IsControlAvailable<T0>(T0 control, short unused1, short unused2) where T0 : Control
        {
            bool result = default;
            var value = control.Disposing;
            result = value || control.IsDisposed;
            return result;
        }
        /// <summary>
        /// Runs queued window messages on the calling thread, so event handlers may re-enter the
        /// caller before this returns.
        /// </summary>
        [SecuritySafeCritical]
        internal static void ProcessPendingEvents(char unused1, char unused2)
        {
            Application.DoEvents();
        }
        [SecuritySafeCritical]
        internal static ElementStyle GetBackgroundStyle<T0>(T0 control, char unused1, short unused2) where T0 : DevComponents.DotNetBar.BaseItemControl
        {
            object result = default;
            var value = control.BackgroundStyle;
            result = value;
            return result as ElementStyle;
        }
        /// <summary>
        /// A text or format that is not a string becomes null through the as conversion, and the
        /// parse then fails. On failure date is set to DateTime.MinValue and false is returned.
        /// Success needs an exact match of format under the given provider and styles.
        /// </summary>
        [SecuritySafeCritical]
        internal static bool TryParseDate<T0, T1, T2>(T0 text, T1 format, T2 provider, DateTimeStyles styles, ref DateTime date, short unused1, int unused2) where T0 : class where T1 : class where T2 : IFormatProvider
        {
            bool result = default;
            var value = DateTime.TryParseExact(text as string, format as string, provider, styles, out date);
            result = value;
            return result;
        }
        /// <summary>
        /// DateTime comparison uses ticks only and ignores Kind. Equal values give false.
        /// </summary>
        [SecuritySafeCritical]
        internal static bool IsEarlierThan(DateTime first, DateTime second, short unused1, char unused2)
        {
            bool result = default;
            var value = first < second;
            result = value;
            return result;
        }
        [SecuritySafeCritical]
        internal static void ReadSharedData(short unused1, int unused2)
        {
            SymbolManagerConnector.Connection.ReadSharedDataIfNotAvailable();
        }
        [SecuritySafeCritical]
        internal static RealMarketOrder GetMarketOrderById(Guid id, int unused1, int unused2)
        {
            object result = default;
            var value = RealMarketOrder.GetByID(id);
            result = value;
            return result as RealMarketOrder;
        }
        /// <summary>
        /// Subtracts second from first. For 10:30 and 09:00 on the same day the result is 1:30, and
        /// with the arguments swapped it is -1:30.
        /// </summary>
        [SecuritySafeCritical]
        internal static TimeSpan GetTimeSpanBetween(DateTime first, DateTime second, char unused1, short unused2)
        {
            TimeSpan result = default;
            var value = default(TimeSpan);
            value = first - second;
            result = value;
            return result;
        }
        [SecuritySafeCritical]
        internal static bool AreGuidsEqual(Guid first, Guid second, int unused1, char unused2)
        {
            bool result = default;
            var value = first == second;
            result = value;
            return result;
        }
        /// <summary>
        /// A non-string path reaches SaveToFile as null. The bool is whatever SaveToFile returns.
        /// </summary>
        [SecuritySafeCritical]
        internal static bool SaveSelectionCache<T0, T1>(T1 cache, T0 path, short unused1, short unused2) where T0 : class where T1 : SymbolSelectionCache
        {
            bool result = default;
            var value = cache.SaveToFile(path as string);
            result = value;
            return result;
        }
        [SecuritySafeCritical]
        internal static SQLiteTransaction BeginSQLiteTransaction<T0>(T0 connection, char unused1, int unused2)
        {
            // SQLiteConnection is sealed, which C# refuses as a constraint (CS0701): the cast stands in for it.
            // The transaction belongs to the caller, who must commit or roll it back and dispose
            // of it. SQLite allows only one open transaction per connection.
            SQLiteTransactionBase result = default;
            var value = ((System.Data.SQLite.SQLiteConnection)(object)connection).BeginTransaction();
            result = value;
            return result as SQLiteTransaction;
        }
        [SecuritySafeCritical]
        internal static void SetRequestTimeout<T0>(T0 request, int timeout, char unused1, char unused2) where T0 : RestSharp.RestRequest
        {
            ((RestSharp.RestRequest)(object)request).Timeout = timeout;
        }
        /// <summary>
        /// IndexOf(string) compares using the current culture. For "ABCD" and "CD" it returns 2,
        /// for a missing value -1, and for an empty value 0. A null or non-string text throws
        /// NullReferenceException. A null value throws ArgumentNullException.
        /// </summary>
        [SecuritySafeCritical]
        internal static int IndexOfText<T0, T1>(T1 text, T0 value, short unused1, char unused2) where T0 : class where T1 : class
        {
            int result = default;
            var index = (text as string).IndexOf(value as string);
            result = index;
            return result;
        }
        [SecuritySafeCritical]
        internal static void HideControl<T0>(T0 control, int unused1, int unused2) where T0 : Control
        {
            control.Hide();
        }
        /// <summary>
        /// The cast to IEnumerable throws InvalidCastException for a non-enumerable argument. A
        /// null argument gets through the cast and then fails on GetEnumerator.
        /// </summary>
        [SecuritySafeCritical]
        internal static global::System.Collections.IEnumerator GetItemEnumerator<T0>(T0 items, int unused1, short unused2)
        {
            global::System.Collections.IEnumerator result = default;
            var value = ((IEnumerable)(object)items).GetEnumerator();
            result = value;
            return result as global::System.Collections.IEnumerator;
        }
        [SecuritySafeCritical]
        internal static void SetButtonColorTable<T0>(T0 button, eButtonColor color, short unused1, short unused2) where T0 : ButtonX
        {
            ((ButtonX)(object)button).ColorTable = color;
        }
        [SecuritySafeCritical]
        internal static void SetAutoCheckOnClick<T0>(T0 button, bool value, short unused1, short unused2) where T0 : ButtonX
        {
            button.AutoCheckOnClick = value;
        }
        /// <summary>
        /// Tag takes any object, so T1 is constrained to BaseItem and T0 is left open.
        /// </summary>
        [SecuritySafeCritical]
        internal static void SetItemTag<T0, T1>(T1 item, T0 tag, short unused1, int unused2) where T1 : BaseItem
        {
            ((BaseItem)(object)item).Tag = tag;
        }
        /// <summary>
        /// SelectedPanel is typed as PanelControl. Casting it back throws for any panel that is not
        /// a SuperTabControlPanel and returns null when nothing is selected.
        /// </summary>
        [SecuritySafeCritical]
        internal static SuperTabControlPanel GetSelectedPanel<T0>(T0 tabControl, char unused1, char unused2) where T0 : SuperTabControl
        {
            PanelControl result = default;
            var value = tabControl.SelectedPanel;
            result = value;
            return (SuperTabControlPanel)(object)result;
        }
        /// <summary>
        /// Holds references to a grid row, its selection, a tab, and a set of input controls. It
        /// has no logic of its own, and nothing in SharedHelpers links it to the outer instance
        /// fields.
        /// </summary>
        internal sealed class FormControls
        {
            internal GridRow Row;
            internal SymbolSelection Selection;
            internal SuperTabControl TabControl;
            internal SuperTabItem TabItem;
            internal TextBoxX TextBox;
            internal ComboBoxEx FirstComboBox;
            internal ComboBoxEx SecondComboBox;
            internal beeDoubleInput FirstInput;
            internal beeDoubleInput SecondInput;
            internal ComboBoxEx ThirdComboBox;
            internal ComboBoxEx FourthComboBox;
            internal CheckBoxX CheckBox;
        }
    }
}
