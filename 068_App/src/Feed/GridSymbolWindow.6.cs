/*
 * Supplies the symbol-selection window with small helpers that each set or read one property of a
 * grid, style, list control or date, plus closure classes that carry captured state into
 * delegates. The query closure runs SQL with optional parameters, collects the first column of
 * every row into a list, and passes that list to the UI thread through the window's Invoke while
 * the window is still alive.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace App.Feed;
using SymbolSelection = DataFeed.SymbolSelection;

internal sealed partial class GridSymbolWindow : SymbolSelectionWindow {
	/// <summary>
	/// Compares the full values, time of day included, so two moments on the same calendar day
	/// still count as different.
	/// </summary>
	internal static bool AreDatesDifferent(DateTime first, DateTime second, int code1, short code2) {
		return first != second;
	}

	/// <summary>
	/// Returns only the date part, with the time set to midnight; the ref argument is read but not
	/// changed. For example, 14:30 on a given day gives 00:00 of that same day.
	/// </summary>
	internal static DateTime ReadDate(ref DateTime value, int code1, short code2) {
		return value.Date;
	}

	internal static void ApplyGridContainerOptions<TContainer>(TContainer container, bool readOnly, int code1, int code2) where TContainer : GridContainer {
		container.ReadOnly = readOnly;
	}

	internal static void ApplyExpandButton<TPanel>(TPanel panel, ExpandButtonType expandButtonType, short code1, int code2) where TPanel : GridPanel {
		panel.ExpandButtonType = expandButtonType;
	}

	internal static Keys GetKeyCode<TArgs>(TArgs args, char code1, int code2) where TArgs : KeyEventArgs {
		return args.KeyCode;
	}

	internal static void BeginComboUpdate<TCombo>(TCombo comboBox, char code1, short code2) where TCombo : ComboBox {
		comboBox.BeginUpdate();
	}

	internal static object GetElementTag<TElement>(TElement element, short code1, int code2) where TElement : GridElement {
		return element.Tag;
	}

	internal static void SetAlignment<TStyle>(TStyle style, StringAlignment alignment, short code1, char code2) where TStyle : ItemStyle {
		style.Alignment = alignment;
	}

	internal static void SetBorder<TStyle>(TStyle style, eBorderType border, int code1, char code2) where TStyle : ItemStyle {
		style.Border = border;
	}

	internal static void SetFormattingEnabled<TList>(TList listControl, bool enabled, int code1, int code2) where TList : ListControl {
		listControl.FormattingEnabled = enabled;
	}

	internal static void SetCellColumnSpan<TPanel, TControl>(TPanel panel, TControl control, int span, short code1, short code2) where TPanel : TableLayoutPanel where TControl : Control {
		panel.SetColumnSpan(control, span);
	}

	/// <summary>
	/// The key is cast to string through object, so a key that is neither null nor a string throws
	/// InvalidCastException.
	/// </summary>
	internal static void SetLicenseKey<TGrid, TKey>(TGrid grid, TKey key, short code1, short code2) where TGrid : SuperGridControl where TKey : class {
		grid.LicenseKey = (string)(object)key;
	}

	private sealed class ColumnDescriptor {
		public string Symbol;
		public string Exchange;
		public string Market;
		public string Currency;
		public string Sector;
		public string Industry;
		public string Category;
		public string Description;
	}

	private sealed class InitializeHandler {
		public SymbolSelection Selection;
		public GridSymbolWindow Owner;

		internal void AssignSelection() {
			// A null selection leaves the controls' current value in place rather than clearing
			// it.
			if (Selection == null) {
				return;
			}
			Owner.controls.Ⴃ = Selection;
		}
	}

	private sealed class MultiSelectClosure {
		public GridSymbolWindow Owner;
		public bool MultiSelect;

		internal void ApplyMultiSelect() {
			// Applies the captured flag to the panel returned for the result grid, so the grid's
			// multi-select setting follows the value captured when this closure was built.
			QuoteRecord.GetPrimaryGridPanel<SuperGridControl>(Owner.resultGrid, 533, 548).MultiSelect = MultiSelect;
		}
	}

	private sealed class EventRaiseClosure {
		public GridSymbolWindow Owner;
		public object Sender;
		public EventArgs Args;

		/// <summary>
		/// Passes the captured sender and arguments unchanged to the window's refresh method.
		/// </summary>
		internal void InvokeChanged() {
			Owner.RefreshOnUiThread(Sender, Args);
		}
	}

	private sealed class DatabaseLoadClosure {
		public string Sql;
		public GridSymbolWindow Owner;
		public SQLiteParameter SymbolParameter;
		public SQLiteParameter DateParameter;
		public SQLiteParameter LimitParameter;

		/// <summary>
		/// Builds the command on the connection held by the window's config and binds only the
		/// parameters that were set, so one closure serves queries with any mix of symbol, date and
		/// limit filters.
		/// </summary>
		internal void ExecuteQuery() {
			ResultHolder holder = new ResultHolder();
			holder.Closure = this;
			holder.Results = new List<string>();
			using (SQLiteCommand command = new SQLiteCommand(Sql, Owner.config.Connection)) {
				if (SymbolParameter != null) {
					SymbolFeedHandler.AddParameter<SQLiteParameter, SQLiteParameterCollection>(GetParameters<SQLiteCommand>(command, '\u0335', 831), SymbolParameter, 804, '\u033E');
				}
				if (DateParameter != null) {
					SymbolFeedHandler.AddParameter<SQLiteParameter, SQLiteParameterCollection>(GetParameters<SQLiteCommand>(command, '\u01CE', 452), DateParameter, 787, '\u0309');
				}
				if (LimitParameter != null) {
					SymbolFeedHandler.AddParameter<SQLiteParameter, SQLiteParameterCollection>(GetParameters<SQLiteCommand>(command, '\u01BE', 436), LimitParameter, 196, '\u00DE');
				}
				using (DbDataReader reader = SymbolFeedHandler.ExecuteQuery<SQLiteCommand>(command, '\u0384', 987)) {
					while (MainForm.ReadRecord<DbDataReader>(reader, '\u021C', '\u0250')) {
						// Only column 0 of each row is kept; a query with no rows leaves the list
						// empty, but the list is still passed on.
						holder.Results.Add(MessageHub.ReadString<DbDataReader>(reader, 0, 854, '\u034B'));
					}
					QuoteRecord.CloseReader<DbDataReader>(reader, '\u02C3', '\u02C0');
				}
			}
			// The hand-off is skipped while the window is disposing or already disposed. Otherwise
			// Invoke runs the delegate on the thread that owns the window's handle and blocks
			// until it finishes.
			if (!Owner.IsDisposed && !Owner.Disposing) {
				Owner.Invoke(new MethodInvoker(holder.ႰႣ));
			}
		}
	}

	private sealed partial class ResultHolder {
		/// <summary>
		/// Holds the values read by the query in reader order, together with the closure that
		/// produced them.
		/// </summary>
		public List<string> Results;
		public DatabaseLoadClosure Closure;
	}
}
