/*
 * Static one-line wrappers that each forward to a single member of a WinForms, DotNetBar, chart,
 * script-editor or search-engine object, such as setting a property, reading one, calling a method
 * or loading an assembly from bytes. Each wrapper takes its target as the first argument, typed by
 * a generic parameter constrained to the class that declares the member it uses. No state is
 * shared, so the wrappers can be called in any order.
 */
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Security;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Search.Engine;
using beeScriptEditor;
using beeUI;

namespace Ui.Helpers {

	internal sealed partial class SearchPanel : UserControl {

		/// <summary>
		/// The rows come back as a non-generic IEnumerable, so callers must cast each item
		/// themselves.
		/// </summary>
		internal static IEnumerable GetSelectedRows<T0>(T0 panel, char flag, int token) where T0 : GridPanel {
			return panel.SelectedRows;
		}

		/// <summary>
		/// Title and message are converted with "as string", so any non-string argument reaches
		/// ShowTaskError as null instead of throwing; the owner window is passed through unchanged.
		/// </summary>
		internal static Form ShowTaskErrorForm<T0, T1, T2>(T2 title, T1 message, bool showDetails, T0 owner, short flag, int token) where T0 : IWin32Window where T1 : class where T2 : class {
			return beeDialogs.ShowTaskError(title as string, message as string, showDetails, owner);
		}

		internal static void SetBackColor<T0>(T0 control, Color color, int flag, int token) where T0 : Control {
			control.BackColor = color;
		}

		internal static string GetPhaseText(SearchPhase phase, int flag, short token) {
			return phase.GetString();
		}

		internal static void EndComboUpdate<T0>(T0 comboBox, char flag, char token) where T0 : ComboBox {
			comboBox.EndUpdate();
		}

		internal static void SetColumnCount<T0>(T0 panel, int count, int flag, int token) where T0 : TableLayoutPanel {
			panel.ColumnCount = count;
		}

		internal static void SetMoneynessFilter<T0, T1>(T1 leg, T0 range, char flag, int token) where T0 : SearchOptionMoneynessRange where T1 : SearchLeg {
			leg.OptionMoneynessRangeFilter = range;
		}

		/// <summary>
		/// This uses the Assembly.Load overload that takes the raw image bytes, the raw
		/// symbol-store bytes and the security context source, and returns the loaded assembly.
		/// </summary>
		internal static Assembly LoadAssembly(byte[] rawAssembly, byte[] rawSymbolStore, SecurityContextSource securityContextSource, int flag, char token) {
			return Assembly.Load(rawAssembly, rawSymbolStore, securityContextSource);
		}

		/// <summary>
		/// The "as" cast yields null when Border is not an ElementStyle.
		/// </summary>
		internal static DevComponents.DotNetBar.ElementStyle GetBorderStyle<T0>(T0 textBox, int flag, int token) where T0 : TextBoxX {
			return textBox.Border as DevComponents.DotNetBar.ElementStyle;
		}

		internal static void SetDisabledBackColor<T0>(T0 listView, Color color, int flag, short token) where T0 : ListViewEx {
			listView.DisabledBackColor = color;
		}

		internal static ProfitLossPrice GetProfitLossPrice<T0>(T0 parameters, char flag, int token) where T0 : SearchStrategyAdminParameters {
			return parameters.PLPrice;
		}

		/// <summary>
		/// The cast through object throws InvalidCastException for a non-string connection, while
		/// null passes through as a null DBConnection.
		/// </summary>
		internal static void SetDbConnection<T0, T1>(T1 editor, T0 connection, int flag, int token) where T0 : class where T1 : torleDexScriptEditor {
			editor.DBConnection = (string)(object)connection;
		}

		internal static float GetElementHeight<T0>(T0 position, short flag, char token) where T0 : ElementPosition {
			return position.Height;
		}

		internal static DataPointCollection GetDataPoints<T0>(T0 series, short flag, char token) where T0 : Series {
			// The result is null if Points is not a DataPointCollection.
			return series.Points as DataPointCollection;
		}

		internal static void SetMarkerColor<T0>(T0 properties, Color color, int flag, int token) where T0 : DataPointCustomProperties {
			properties.MarkerColor = color;
		}

		internal static void SetMarkerSize<T0>(T0 properties, int size, int flag, char token) where T0 : DataPointCustomProperties {
			properties.MarkerSize = size;
		}

		internal static void SetDockedChartArea<T0, T1>(T0 title, T1 chartArea, char flag, int token) where T0 : Title where T1 : class {
			// As with the database connection wrapper, any non-string chart area throws on the
			// cast, and null clears the docking name.
			title.DockedToChartArea = (string)(object)chartArea;
		}
	}
}
