using System;
using System.ComponentModel;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.Editors;

namespace SymbolGrid
{
	/// <summary>
	/// Pairs a chosen symbol with an on/off flag and a level number. Only the level is guarded by a
	/// lock; Selection and IsEnabled are plain fields with no synchronization.
	/// </summary>
	internal sealed class SymbolSelectionHolder
	{
		public SymbolSelection Selection;

		public bool IsEnabled = true;

		/// <summary>
		/// Starts at 1 and is reset to 1 in the constructor, so a new holder always reports level 1
		/// until SetLevel is called.
		/// </summary>
		private int level = 1;

		public SymbolSelectionHolder(SymbolSelection selection)
		{
			Selection = selection;
			level = 1;
		}

		public int GetLevel()
		{
			// Locks on the instance itself, so any outside code that locks the same holder will
			// contend with these reads and writes.
			lock (this)
			{
				return level;
			}
		}

		/// <summary>
		/// Any int is stored as given; no range check is made here.
		/// </summary>
		public void SetLevel(int value)
		{
			lock (this)
			{
				level = value;
			}
		}

		internal static bool CheckFileExists<T0>(T0 path, int key1, char key2) where T0 : class
		{
			// A path that is not a string becomes null through the cast, and File.Exists then
			// returns false instead of throwing.
			return File.Exists(path as string);
		}

		internal static MetroColorGeneratorParameters BuildMetroColorParameters(short key1, short key2)
		{
			return StyleManager.MetroColorGeneratorParameters;
		}

		internal static ColorEx GetItemStyleColor<T0>(T0 style, char key1, int key2) where T0 : ItemStyle
		{
			return style.BackColor1;
		}

		internal static void SetItemBorder<T0>(T0 style, eBorderType border, int key1, char key2) where T0 : ItemStyle
		{
			style.Border = border;
		}

		internal static void ApplyPanelColorScheme<T0>(T0 panel, eDotNetBarStyle style, char key1, int key2) where T0 : PanelControl
		{
			panel.ColorSchemeStyle = style;
		}

		/// <summary>
		/// The same value goes into both Deposit and Account. If the account is not a string, both
		/// become null.
		/// </summary>
		internal static void AssignBrokerAccount<T0, T1>(T0 parameters, T1 account, char key1, char key2) where T0 : BrokerOrderParameters where T1 : class
		{
			parameters.Deposit = account as string;
			parameters.Account = account as string;
		}

		internal static string GetAssemblyLocation<T0>(T0 assembly, short key1, char key2) where T0 : Assembly
		{
			return assembly.Location;
		}

		internal static void PumpMessages(char key1, char key2)
		{
			// Runs pending window messages on the calling thread, so event handlers may re-enter
			// the caller before this returns.
			Application.DoEvents();
		}

		internal static void ApplyPopupStyle<T0>(T0 control, eDotNetBarStyle style, int key1, short key2) where T0 : PopupItemControl
		{
			control.Style = style;
		}

		internal static InputButtonSettings GetNumericButtonSettings<T0>(T0 input, short key1, char key2) where T0 : NumericInputBase
		{
			return input.ButtonFreeText;
		}

		internal static Size GetRectangleSize(ref Rectangle rectangle, short key1, char key2)
		{
			return rectangle.Size;
		}

		internal static bool StringStartsWith<T0, T1>(T0 text, T1 prefix, short key1, short key2) where T0 : class where T1 : class
		{
			// If either argument is not a string, the cast yields null. A null text throws
			// NullReferenceException and a null prefix throws ArgumentNullException. The
			// comparison follows the current culture.
			return (text as string).StartsWith(prefix as string);
		}

		internal static FuturesSymbol GetFuturesSymbol<T0>(T0 block, int key1, short key2) where T0 : ctlInfoFutureBlock
		{
			return block.Symbol;
		}

		internal static string GetSymbolIdentifier<T0>(T0 selection, char key1, int key2) where T0 : SymbolSelection
		{
			return selection.Identifier;
		}

		internal static void RefreshSharedData(short key1, int key2)
		{
			SymbolManagerConnector.Connection.ReadSharedDataIfNotAvailable();
		}

		internal static bool TryParseDouble<T0, T1>(T1 text, NumberStyles styles, T0 provider, ref double result, short key1, int key2) where T0 : IFormatProvider where T1 : class
		{
			// Text that is not a string becomes null, so parsing fails and result is set to 0.
			return double.TryParse(text as string, styles, provider, out result);
		}

		internal static void LogError<T0, T1, T2>(T1 logger, T0 format, T2 argument, short key1, int key2) where T0 : class where T1 : Logger
		{
			logger.ErrorFormat(format as string, argument);
		}

		internal static void SetRequestSide<T0>(T0 order, Side side, short key1, char key2) where T0 : RealMarketOrder
		{
			order.RequestSide = side;
		}

		internal static OptionChain LoadOptionChain<T0>(T0 path, int key1, int key2) where T0 : class
		{
			return OptionChain.LoadFromFile(path as string);
		}

		internal static void NotifyMultiLegCompleted<T0, T1>(T1 callback, T0 symbol, SubscriptionConnectionResult result, int key1, short key2) where T0 : MultiLegSymbol
		{
			// The delegate type is sealed, which C# refuses as a constraint (CS0701): the cast stands in for it.
			((OnMultiLegSubscriptionCompletedDelegate)(object)callback)(symbol, result);
		}

		internal static Tick ProcessTickData<T0>(T0 tick, short key1, char key2) where T0 : Tick
		{
			// The cached result is cast back to Tick, so a value of another type comes back as
			// null.
			return TickCache.ProcessTick(tick);
		}

		internal static long GetElapsedMilliseconds<T0>(T0 stopwatch, char key1, short key2) where T0 : Stopwatch
		{
			return stopwatch.ElapsedMilliseconds;
		}

		internal static int AddParameter<T0, T1>(T0 parameters, T1 parameter, short key1, int key2)
		{
			// Both types are sealed, which C# refuses as constraints (CS0701): the casts stand in for them.
			return ((SQLiteParameterCollection)(object)parameters).Add((SQLiteParameter)(object)parameter);
		}

		internal static void CloseSocket<T0>(T0 socket, int key1, int key2) where T0 : Socket
		{
			// Close is called before Dispose. A socket already closed by another path reaches
			// Dispose a second time.
			socket.Close();
			socket.Dispose();
		}

		internal static void SetOffers<T0>(T0 item, int offers, int key1, int key2) where T0 : MarketDepthItem
		{
			item.Offers = offers;
		}

		internal static ItemStyle GetTitleStyle<T0>(T0 panel, int key1, short key2) where T0 : ExpandablePanel
		{
			return panel.TitleStyle;
		}

		internal static BrokerCosts GetBrokerCosts(int brokerId, int key1, short key2)
		{
			return SymbolManagerConnector.Connection.GetBrokerCosts(brokerId);
		}

		internal static DefaultVisualStyles GetDefaultVisualStyles<T0>(T0 grid, int key1, int key2) where T0 : SuperGridControl
		{
			return grid.DefaultVisualStyles;
		}

		internal static ColumnHeaderVisualStyles GetColumnHeaderStyles<T0>(T0 styles, short key1, int key2) where T0 : DefaultVisualStyles
		{
			return styles.ColumnHeaderStyles;
		}

		internal static void SetForeColor<T0>(T0 control, Color color, int key1, short key2) where T0 : Control
		{
			control.ForeColor = color;
		}

		internal sealed class LayoutControls
		{
			internal beeTableLayoutPanel TableLayout;

			internal Label NameLabel;

			internal Label ValueLabel;

			internal TextBoxX FirstTextBox;

			internal TextBoxX SecondTextBox;

			internal TextBoxX ThirdTextBox;

			internal LayoutControls()
			{
			}
		}

		internal sealed class OrderFormControls
		{
			internal Obbeno.Obbeno MainForm;

			internal Side Side;

			internal IContainer Components;

			internal Label TitleLabel;

			internal PanelEx ContentPanel;

			internal ComboBoxEx FirstComboBox;

			internal ComboBoxEx SecondComboBox;

			internal IntegerInput QuantityInput;

			internal ButtonX SubmitButton;

			internal OrderFormControls()
			{
			}
		}

		internal sealed class HostPanelControls
		{
			internal PanelEx HostPanel;

			internal HostPanelControls()
			{
			}
		}
	}
}
