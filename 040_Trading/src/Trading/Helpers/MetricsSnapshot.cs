/*
 * Holds five double values and a text label, and adds static one-line wrappers that each forward
 * to one framework or library call. The wrappers cover DotNetBar style parameters, combo
 * selection, enum values, grid columns and panel settings, delegate combination, double parsing,
 * task waits, order, tick and symbol properties, and formatted error logging. The wrappers keep no
 * state of their own, and each returns or sets just what the wrapped member does. The static
 * constructor calls ValueHelpers.RegisterResourceResolver before any wrapper first runs.
 */
using System;

namespace Trading.Helpers
{
    internal sealed class MetricsSnapshot
    {
        public double FirstValue;

        public double SecondValue;

        public double ThirdValue;

        public double FourthValue;

        public double FifthValue;

        /// <summary>
        /// Label starts as an empty string rather than null, so readers can use it without a null
        /// check.
        /// </summary>
        public string Label = string.Empty;

        /// <summary>
        /// The runtime runs this static constructor at most once, before the first static member is
        /// used or the first instance is made, so the registration is already done when any wrapper
        /// executes.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        static MetricsSnapshot()
        {
            ValueHelpers.RegisterResourceResolver();
        }

        [System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters GetMetroColorParameters(char key, short check)
        {
            return DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
        }

        [System.Security.SecuritySafeCritical]
        internal static object GetSelectedComboItem<T0>(T0 comboBox, short check, char key) where T0 : System.Windows.Forms.ComboBox
        {
            // SelectedItem is null when the combo box has no selection, so callers must handle a
            // null result.
            return comboBox.SelectedItem;
        }

        [System.Security.SecuritySafeCritical]
        internal static Array GetEnumValues<T0>(T0 enumType, char key, short check) where T0 : Type
        {
            // Enum.GetValues throws ArgumentException when the type is not an enum and
            // ArgumentNullException when it is null.
            return Enum.GetValues(enumType);
        }

        [System.Security.SecuritySafeCritical]
        internal static int AddGridColumn<T0, T1>(T0 columns, T1 column, short key, short check) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumnCollection where T1 : DevComponents.DotNetBar.SuperGrid.GridColumn
        {
            return columns.Add(column);
        }

        [System.Security.SecuritySafeCritical]
        internal static void AddSubItems<T0>(T0 subItems, DevComponents.DotNetBar.BaseItem[] items, char key, int check) where T0 : DevComponents.DotNetBar.SubItemsCollection
        {
            subItems.AddRange(items);
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Reflection.Assembly GetTypeAssembly<T0>(T0 type, short check, char key) where T0 : Type
        {
            return type.Assembly;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetGroupRowHeaderVisibility<T0>(T0 panel, DevComponents.DotNetBar.SuperGrid.RowHeaderVisibility visibility, int key, char check) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            panel.GroupRowHeaderVisibility = visibility;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetOrderStatus<T0>(T0 order, DataFeed.OrderStatus status, int key, char check) where T0 : DataFeed.RealMarketOrder
        {
            order.Status = status;
        }

        [System.Security.SecuritySafeCritical]
        internal static Delegate CombineDelegates<T0, T1>(T0 first, T1 second, short key, char check) where T0 : Delegate where T1 : Delegate
        {
            // Delegate.Combine returns the other argument when one is null and null when both are;
            // it throws ArgumentException when the two delegate types differ.
            return Delegate.Combine(first, second);
        }

        [System.Security.SecuritySafeCritical]
        internal static bool TryParseDouble<T0, T1>(T1 text, System.Globalization.NumberStyles styles, T0 provider, ref double value, char key, int check) where T0 : IFormatProvider where T1 : class
        {
            // The cast through object means text must be a string or null; any other reference
            // type throws InvalidCastException. When parsing fails, including for null text, value
            // is set to 0 and false is returned.
            return double.TryParse((string)(object)text, styles, provider, out value);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetBidSize<T0>(T0 tick, double size, int key, int check) where T0 : DataFeed.Tick
        {
            tick.BidSize = size;
        }

        [System.Security.SecuritySafeCritical]
        internal static int GetRectangleTop(ref System.Drawing.Rectangle rectangle, int key, short check)
        {
            // Top is the rectangle's Y coordinate.
            return rectangle.Top;
        }

        [System.Security.SecuritySafeCritical]
        internal static DataFeed.SymbolSelection GetHistoricalSymbol<T0>(T0 symbol, int key, short check) where T0 : DataFeed.SymbolSelection
        {
            return symbol.HistoricalDataSymbol;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetSymbol<T0, T1>(T1 order, T0 symbol, char key, short check) where T0 : DataFeed.SymbolSelection where T1 : DataFeed.SingleRealMarketOrder
        {
            order.Symbol = symbol;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool WaitTask<T0>(T0 task, int millisecondsTimeout, char key, int check) where T0 : System.Threading.Tasks.Task
        {
            // Returns false if the timeout passes before the task finishes, and a timeout of -1
            // waits without limit; a faulted or cancelled task throws AggregateException here.
            return task.Wait(millisecondsTimeout);
        }

        [System.Security.SecuritySafeCritical]
        internal static void LogErrorFormat<T0, T1, T2, T3>(T1 logger, T0 format, T3 firstArg, T2 secondArg, short key, int check) where T0 : class where T1 : zalneBex.Logger
        {
            // As with TryParseDouble, format must be a string or null, or the cast throws
            // InvalidCastException.
            logger.ErrorFormat((string)(object)format, firstArg, secondArg);
        }
    }
}
