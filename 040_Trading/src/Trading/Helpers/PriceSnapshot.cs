/*
 * Holds a bid, ask and last price and renders them as text, and also gathers small generic static
 * methods that each perform one member access or call on a typed argument, such as reading a key
 * code, setting a combo box draw mode, reading a socket's connection state or a file's write time.
 * Each generic method constrains its type parameter to the class whose member it touches, so calls
 * are checked at compile time. The trailing numeric and character arguments of these methods do
 * not affect their results. The static constructor registers a resource resolver once, before any
 * member of the type is first used.
 */
using System;
using DataFeed;
using System.IO;
using System.Net.Sockets;
using System.Globalization;
using System.Windows.Forms;
using System.Reflection;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;

namespace Trading.Helpers
{
    internal sealed class PriceSnapshot
    {
        /// <summary>
        /// Prices are plain doubles with no validation, so NaN, infinity or negative values reach
        /// ToString unchanged.
        /// </summary>
        public double Bid;
        public double Ask;
        public double Last;

        /// <summary>
        /// The runtime runs this once, before the first instance or static member is used, so
        /// registration precedes every helper below.
        /// </summary>
        static PriceSnapshot()
        {
            ValueHelpers.RegisterResourceResolver();
        }

        public override string ToString()
        {
            // The pattern and the three numeric format specifiers come from lookup calls; Last
            // always uses the invariant culture, while Bid and Ask use the cultures returned by
            // GetCultureInfo, so their separators can differ from Last's.
            return string.Format(QuoteSnapshot.DecodeString(15, 18, 1590637871, 7),
                Bid.ToString(MarketDataFeed.LookupString(325514640, '\u007F', 2), BracketOrderForm.GetCultureInfo(612, 593)),
                Ask.ToString(MarketDataFeed.LookupString(325514646, '\u0082', 4), BracketOrderForm.GetCultureInfo(522, 575)),
                Last.ToString(MarketDataFeed.LookupString(325514644, 'R', 6), CultureInfo.InvariantCulture));
        }

		[global::System.Security.SecuritySafeCritical]
		internal static Keys GetKeyCode<T>(T args, char key1, char key2) where T : KeyEventArgs
        {
			return args.KeyCode;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static void SuspendAndCreate<T>(T control, short key1, short key2) where T : Control
        {
			// Layout stays suspended after this returns, because nothing here calls ResumeLayout;
			// the caller must resume it once setup is done.
			control.SuspendLayout();
			control.CreateControl();
		}

		[global::System.Security.SecuritySafeCritical]
		internal static void SetDrawMode<T>(T comboBox, DrawMode mode, int key1, int key2) where T : ComboBox
        {
			comboBox.DrawMode = mode;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static void SetFormattingEnabled<T>(T control, bool value, int key1, char key2) where T : ListControl
        {
			control.FormattingEnabled = value;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static int GetSelectedIndex<T>(T control, short key1, short key2) where T : ListControl
        {
			return control.SelectedIndex;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static void SetSelectedIndex<T>(T control, int index, short key1, short key2) where T : ListControl
        {
			control.SelectedIndex = index;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static void SetDisplayFormat<T, TU>(TU input, T format, short key1, char key2) where T : class where TU : NumericInputBase
        {
			// The cast through object throws InvalidCastException when format is not a string,
			// while a null format passes through as a null display format.
			input.DisplayFormat = (string)(object)format;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static ElementStyle GetBackgroundStyle<T>(T control, int key1, int key2) where T : VisualControlBase
        {
			return control.BackgroundStyle;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static void SetExpandOnTitleClick<T>(T panel, bool value, int key1, short key2) where T : ExpandablePanel
        {
			panel.ExpandOnTitleClick = value;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static ColorEx GetBackColor<T>(T style, char key1, char key2) where T : ItemStyle
        {
			return style.BackColor1;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static void SetAutoEllipsis<T>(T label, bool value, char key1, int key2) where T : System.Windows.Forms.Label
        {
			label.AutoEllipsis = value;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static void SetColumnAutoSizeMode<T>(T panel, ColumnAutoSizeMode mode, short key1, short key2) where T : GridPanel
        {
			panel.ColumnAutoSizeMode = mode;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static string GetAccountString<T>(T parameters, short key1, char key2) where T : BrokerOrderParameters
        {
			return parameters.Account;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static void SetShowPanelFilterExpr<T>(T filter, bool value, char key1, int key2) where T : GridFilter
        {
			filter.ShowPanelFilterExpr = value;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static string NormalizeText<T>(T text, char key1 = default, short key2 = 0) where T : class
        {
			// ToUpper uses the current culture, so results can vary by locale, and a null text
			// throws NullReferenceException.
			return ((string)(object)text).ToUpper();
		}

		[global::System.Security.SecuritySafeCritical]
		internal static GridCell GetGridCell<T, TU>(TU cells, T column, char key1, int key2) where T : GridColumn where TU : GridCellCollection
        {
			// The as cast yields null when the indexer returns a cell that is not a GridCell,
			// instead of throwing.
			return cells[column] as GridCell;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static string FormatGuid<T>(ref Guid guid, T format, short key1, int key2) where T : class
        {
			// guid is only read here, and a null format gives the default hyphenated form.
			return guid.ToString((string)(object)format);
		}

		[global::System.Security.SecuritySafeCritical]
		internal static void StartOrderBrackets<T>(T order, int key1, char key2) where T : RealMarketOrder
        {
			order.StartBrackets();
		}

		[global::System.Security.SecuritySafeCritical]
		internal static bool IsConnected<T>(T socket, short key1, char key2) where T : Socket
        {
			// Connected reflects the state at the last send or receive, so it can still be true
			// after the peer has gone until an operation fails.
			return socket.Connected;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static bool StartsWithText<T, TU>(T text, TU prefix, char key1, int key2) where T : class where TU : class
        {
			// StartsWith(string) compares using the current culture, and a null prefix throws
			// ArgumentNullException.
			return ((string)(object)text).StartsWith((string)(object)prefix);
		}

		[global::System.Security.SecuritySafeCritical]
		internal static int GetPeriodicity<T>(T selection, short key1, char key2) where T : ChartSelection
        {
			return selection.GetPeriodicity();
		}

		[global::System.Security.SecuritySafeCritical]
		internal static string[] GetResourceNames<T>(T assembly, char key1, int key2) where T : Assembly
        {
			return assembly.GetManifestResourceNames();
		}

		[global::System.Security.SecuritySafeCritical]
		internal static void LogError<T, TU>(TU logger, T message, char key1, char key2) where TU : global::zalneBex.Logger
        {
			logger.Error(message);
		}

		[global::System.Security.SecuritySafeCritical]
		internal static DateTime SpecifyDateTimeKind(DateTime value, DateTimeKind kind, short key1, short key2)
        {
			// SpecifyKind only relabels the kind while keeping the ticks, so no time zone
			// conversion happens.
			return DateTime.SpecifyKind(value, kind);
		}

		[global::System.Security.SecuritySafeCritical]
		internal static void SetTag<T, TU>(T order, TU tag, short key1, int key2) where T : RealMarketOrder
        {
			// TU has no constraint, so a value-type tag is boxed when stored in Tag.
			order.Tag = tag;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static void ConfigureSymbolWindow<T>(T window, bool value, char key1, int key2) where T : SymbolSelectionWindow
        {
			// Setting SupportMultiple to true allows the window to accept more than one symbol.
			window.SupportMultiple = value;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static DateTime GetFileWriteTime<T>(T path, int key1, int key2) where T : class
        {
			// The result is in local time, and a path that does not exist yields a fixed earliest
			// file time instead of an exception.
			return File.GetLastWriteTime((string)(object)path);
		}
    }
}
