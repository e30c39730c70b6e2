/*
 * Holds static helpers on the symbol grid panel, each performing one call or member access on a
 * grid, editor, settings or order object and returning the result, plus a nested cache class of
 * static event-handler and selector delegate fields. The cache's static constructor runs
 * RequestDispatcher.InitializeTypes before creating the single Instance, so the first use of any
 * GridDelegateCache static member triggers both steps in that order. The cache's instance methods
 * match the signatures of the filter-popup, filter-help and cell-formatting event handler fields,
 * and each passes its event args on to a helper in another class.
 */
namespace SymbolGrid
{
    using System;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.SuperGrid;
    using System.Security;
    using System.Windows.Forms;
    using static SymbolManagerConnector.UnderlyingGrid;
    using System.IO;
    using DataFeed;
    using DevComponents.Editors.DateTimeAdv;

    internal sealed partial class SymbolGridPanel : UserControl
    {
        /// <summary>
        /// Reads HistoryCountSoftLimit from beeSettings.IB on every call and converts it with
        /// Convert.ToString, so a changed setting shows up the next time the text is requested.
        /// </summary>
        [SecuritySafeCritical]
        internal static string GetHistoryCountLimitText(short key1, short key2)
        {
            return Convert.ToString(beeSettings.IB.HistoryCountSoftLimit);
        }
        /// <summary>
        /// The rounding of value to tickSize is done entirely by calneVo.Extensions.RoundTick; this
        /// method adds no checks of its own, for example on a zero tick size.
        /// </summary>
        [SecuritySafeCritical]
        internal static double ComputeRoundedTick(double value, double tickSize, int key1, short key2)
        {
            return calneVo.Extensions.RoundTick(value, tickSize);
        }
        /// <summary>
        /// Replaces whatever request the order held with the given request; the generic constraints
        /// let callers pass derived order and request types without casting.
        /// </summary>
        [SecuritySafeCritical]
        internal static void AssignOrderRequest<T0, T1>(T0 order, T1 request, short key1, int key2) where T0 : SingleRealMarketOrder where T1 : OrderRequest
        {
            order.Request = request;
        }
        /// <summary>
        /// The text argument goes through object to string, so a null text reaches CreateTab as a
        /// null string, while a non-null T1 that is not a string throws InvalidCastException before
        /// any tab is created.
        /// </summary>
        [SecuritySafeCritical]
        internal static SuperTabItem CreateSuperTab<T0, T1>(T0 tabControl, T1 text, int key1, char key2) where T0 : SuperTabControl where T1 : class
        {
            return tabControl.CreateTab((string)(object)text);
        }
        /// <summary>
        /// Serialization is handed to SerializationSupport.Write; the writer is neither flushed nor
        /// closed here, so the caller keeps ownership of the stream.
        /// </summary>
        [SecuritySafeCritical]
        internal static void WriteSymbolSelection<T0, T1>(T1 writer, T0 selection, short key1, char key2) where T0 : DataFeed.SymbolSelection where T1 : BinaryWriter
        {
            SerializationSupport.Write(writer, selection);
        }
        /// <summary>
        /// In WinForms, setting Sorted to true sorts the items already in the list and keeps later
        /// additions in order; on a data-bound ComboBox it throws ArgumentException.
        /// </summary>
        [SecuritySafeCritical]
        internal static void SetComboBoxSorted<T0>(T0 comboBox, bool sorted, int key1, char key2) where T0 : ComboBox
        {
            comboBox.Sorted = sorted;
        }
        /// <summary>
        /// Returns the value produced by SubItemsCollection.Add, which callers can use to locate
        /// the new item.
        /// </summary>
        [SecuritySafeCritical]
        internal static int AddSubItem<T0, T1>(T0 items, T1 item, int key1, char key2) where T0 : SubItemsCollection where T1 : BaseItem
        {
            return items.Add(item);
        }
        /// <summary>
        /// Assigning Value goes through the DateTimeInput property setter, so the control's own
        /// value-change handling runs as part of this call.
        /// </summary>
        [SecuritySafeCritical]
        internal static void SetDateTimeValue<T0>(T0 input, DateTime value, int key1, int key2) where T0 : DateTimeInput
        {
            input.Value = value;
        }
        /// <summary>
        /// Returns the calendar's BackgroundStyle as the control exposes it.
        /// </summary>
        [SecuritySafeCritical]
        internal static ElementStyle GetCalendarBackgroundStyle<T0>(T0 calendar, char key1, short key2) where T0 : CalendarBase
        {
            return calendar.BackgroundStyle;
        }
        /// <summary>
        /// Reports the panel's current Expanded state.
        /// </summary>
        [SecuritySafeCritical]
        internal static bool GetIsExpanded<T0>(T0 panel, char key1, int key2) where T0 : ExpandablePanel
        {
            return panel.Expanded;
        }
        [SecuritySafeCritical]
        internal static ItemStyle GetExpandablePanelTitleStyle<T0>(T0 panel, char key1, char key2) where T0 : ExpandablePanel
        {
            return panel.TitleStyle;
        }
        /// <summary>
        /// index is passed by reference, so GetNextIndex writes the next position into the caller's
        /// variable, and the bool result tells a loop over the selected elements whether to
        /// continue.
        /// </summary>
        [SecuritySafeCritical]
        internal static bool GetNextSelectedIndex<T0>(T0 elements, ref int index, int key1, short key2) where T0 : SelectedElements
        {
            return elements.GetNextIndex(ref index);
        }
        [Serializable]
        private sealed partial class GridDelegateCache
        {
            /// <summary>
            /// Set once by the static constructor, so code that reads it never sees null.
            /// </summary>
            public static readonly GridDelegateCache Instance;
            /// <summary>
            /// The filter, cell-formatting and generic handler fields have no initializer and are
            /// not assigned in this class, so each stays null until some code sets it.
            /// </summary>
            public static EventHandler<GridFilterPopupLoadEventArgs> FilterPopupLoadHandler;
            public static EventHandler<GridFilterHelpOpeningEventArgs> FilterHelpOpeningHandler;
            public static EventHandler<GridGetCellFormattedValueEventArgs> CellFormattedValueHandler;
            public static EventHandler<GridGetCellStyleEventArgs> CellStyleHandler;
            public static EventHandler GenericEventHandler;
            /// <summary>
            /// Selector fields over PreloadedSymbolData, grouped by result type (bool, string, int,
            /// double, nullable DateTime); like the handler fields they start as null, so callers
            /// need a null check before invoking one.
            /// </summary>
            public static Func<PreloadedSymbolData, bool> BoolSelector1;
            public static Func<PreloadedSymbolData, bool> BoolSelector2;
            public static Func<PreloadedSymbolData, string> StringSelector1;
            public static Func<PreloadedSymbolData, string> StringSelector2;
            public static Func<PreloadedSymbolData, string> StringSelector3;
            public static Func<PreloadedSymbolData, string> StringSelector4;
            public static Func<PreloadedSymbolData, int> IntSelector1;
            public static Func<PreloadedSymbolData, int> IntSelector2;
            public static Func<PreloadedSymbolData, int> IntSelector3;
            public static Func<PreloadedSymbolData, int> IntSelector4;
            public static Func<PreloadedSymbolData, string> StringSelector5;
            public static Func<PreloadedSymbolData, string> StringSelector6;
            public static Func<PreloadedSymbolData, string> StringSelector7;
            public static Func<PreloadedSymbolData, string> StringSelector8;
            public static Func<PreloadedSymbolData, int> IntSelector5;
            public static Func<PreloadedSymbolData, int> IntSelector6;
            public static Func<PreloadedSymbolData, int> IntSelector7;
            public static Func<PreloadedSymbolData, int> IntSelector8;
            /// <summary>
            /// The DateTime? selectors let a row carry no date; a null result is a legitimate
            /// value, not a failure.
            /// </summary>
            public static Func<PreloadedSymbolData, DateTime?> NullableDateSelector1;
            public static Func<PreloadedSymbolData, DateTime?> NullableDateSelector2;
            public static Func<PreloadedSymbolData, DateTime?> NullableDateSelector3;
            public static Func<PreloadedSymbolData, DateTime?> NullableDateSelector4;
            public static Func<PreloadedSymbolData, bool> BoolSelector3;
            public static Func<PreloadedSymbolData, bool> BoolSelector4;
            public static Func<PreloadedSymbolData, bool> BoolSelector5;
            public static Func<PreloadedSymbolData, bool> BoolSelector6;
            public static Func<PreloadedSymbolData, string> StringSelector9;
            public static Func<PreloadedSymbolData, string> StringSelector10;
            public static Func<PreloadedSymbolData, string> StringSelector11;
            public static Func<PreloadedSymbolData, string> StringSelector12;
            /// <summary>
            /// The double selectors return plain double, so the absence of a value can't be shown
            /// as null the way the date selectors can.
            /// </summary>
            public static Func<PreloadedSymbolData, double> DoubleSelector1;
            public static Func<PreloadedSymbolData, double> DoubleSelector2;
            public static Func<PreloadedSymbolData, double> DoubleSelector3;
            public static Func<PreloadedSymbolData, double> DoubleSelector4;
            public static Func<PreloadedSymbolData, string> StringSelector13;
            public static Func<PreloadedSymbolData, string> StringSelector14;
            public static Func<PreloadedSymbolData, string> StringSelector15;
            public static Func<PreloadedSymbolData, string> StringSelector16;
            public static Func<PreloadedSymbolData, int> IntSelector9;
            public static Func<PreloadedSymbolData, int> IntSelector10;
            public static Func<PreloadedSymbolData, int> IntSelector11;
            public static Func<PreloadedSymbolData, int> IntSelector12;
            public static Func<PreloadedSymbolData, string> StringSelector17;
            public static Func<PreloadedSymbolData, string> StringSelector18;
            public static Func<PreloadedSymbolData, string> StringSelector19;
            public static Func<PreloadedSymbolData, string> StringSelector20;
            public static Func<PreloadedSymbolData, int> IntSelector13;
            public static Func<PreloadedSymbolData, int> IntSelector14;
            public static Func<PreloadedSymbolData, int> IntSelector15;
            public static Func<PreloadedSymbolData, int> IntSelector16;
            public static Func<PreloadedSymbolData, double> DoubleSelector5;
            public static Func<PreloadedSymbolData, double> DoubleSelector6;
            public static Func<PreloadedSymbolData, double> DoubleSelector7;
            public static Func<PreloadedSymbolData, double> DoubleSelector8;
            public static Func<PreloadedSymbolData, string> StringSelector21;
            public static Func<PreloadedSymbolData, string> StringSelector22;
            public static Func<PreloadedSymbolData, string> StringSelector23;
            public static Func<PreloadedSymbolData, string> StringSelector24;
            public static Func<PreloadedSymbolData, int> IntSelector17;
            public static Func<PreloadedSymbolData, int> IntSelector18;
            public static Func<PreloadedSymbolData, int> IntSelector19;
            public static Func<PreloadedSymbolData, int> IntSelector20;
            public static Func<PreloadedSymbolData, string> StringSelector25;
            public static Func<PreloadedSymbolData, string> StringSelector26;
            public static Func<PreloadedSymbolData, string> StringSelector27;
            public static Func<PreloadedSymbolData, string> StringSelector28;
            public static Func<PreloadedSymbolData, string> StringSelector29;
            public static Func<PreloadedSymbolData, string> StringSelector30;
            public static Func<PreloadedSymbolData, string> StringSelector31;
            public static Func<PreloadedSymbolData, string> StringSelector32;
            public static Func<PreloadedSymbolData, int> IntSelector21;
            public static Func<PreloadedSymbolData, int> IntSelector22;
            public static Func<PreloadedSymbolData, int> IntSelector23;
            public static Func<PreloadedSymbolData, int> IntSelector24;
            public static Func<PreloadedSymbolData, bool> BoolSelector7;
            public static Func<PreloadedSymbolData, bool> BoolSelector8;
            public static Func<PreloadedSymbolData, bool> BoolSelector9;
            public static Func<PreloadedSymbolData, bool> BoolSelector10;
            public static Func<PreloadedSymbolData, string> StringSelector33;

            /// <summary>
            /// The type initializer runs once per AppDomain; if RequestDispatcher.InitializeTypes
            /// throws, Instance is never created and every later access to the class raises
            /// TypeInitializationException.
            /// </summary>
            [SecuritySafeCritical]
            static GridDelegateCache()
            {
                RequestDispatcher.InitializeTypes();
                Instance = new GridDelegateCache();
            }

            /// <summary>
            /// The constructor does no work, so creating Instance has no side effects beyond those
            /// of the static constructor.
            /// </summary>
            public GridDelegateCache()
            {
            }

            /// <summary>
            /// Its signature matches EventHandler&lt;GridFilterPopupLoadEventArgs&gt;, so it can be
            /// bound to FilterPopupLoadHandler; it passes the event args and true on to
            /// SetFilterPopupLoadOption.
            /// </summary>
            internal void OnFilterPopupLoad(object sender, GridFilterPopupLoadEventArgs e)
            {
                global::IB.Resources.IB.SetFilterPopupLoadOption<GridFilterPopupLoadEventArgs>(e, true, 618, 'Ⱥ');
            }

            /// <summary>
            /// Matches EventHandler&lt;GridFilterHelpOpeningEventArgs&gt;; the args and true go to
            /// ContractSerializer.SetGridFilterCancel, so any effect on the opening help comes from
            /// that call.
            /// </summary>
            internal void OnFilterHelpOpening(object sender, GridFilterHelpOpeningEventArgs e)
            {
                ContractSerializer.SetGridFilterCancel<GridFilterHelpOpeningEventArgs>(e, true, 'Ť', 'ĳ');
            }

            /// <summary>
            /// Matches EventHandler&lt;GridGetCellFormattedValueEventArgs&gt;; the formatted value
            /// is decided in StringDecoder.ForwardCellFormattedValue, which receives the same args
            /// object the grid raised.
            /// </summary>
            internal void OnCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e)
            {
                StringDecoder.ForwardCellFormattedValue<GridGetCellFormattedValueEventArgs>(e, 'D', '1');
            }
        }
    }
}
